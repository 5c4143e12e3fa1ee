/*
 * Owns a second BaseSprite that carries the light01.png tile. Init must run before Update because
 * it creates that child. Each Update copies this sprite's position onto the child, so the child's
 * start position of (200,400) is overwritten on the first frame.
 */
using Sce.PlayStation.Core;
using static PSM_Pygmy_Lib.Pyg_Graphics;
namespace DraraNex
{
	public class LightSprite : BaseSprite
	{
		public int mSprType = 0;		//0 = white , 1 = red
		public BaseSprite	mLightSpr	= null;//サブで表示する光源スプライト
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LightSprite ()
		{
			
		}
		
		/// <summary>
		/// 初期設定
		/// </summary>
		public void Init()
		{
			//木構造生成
			mLightSpr	= new BaseSprite();
			
			//位置リセット
			mLightSpr.mPos.X	= 200;
			mLightSpr.mPos.Y	= 400;
			
			//テクスチャファイルセット
			mLightSpr.pSprite	= SpriteMgr.GetTileSprite("light01.png");
			
			//サイズセット
			mLightSpr.mRange[0]	= mLightSpr.pSprite.GetTileWidth(0);
			mLightSpr.mRange[1]	= mLightSpr.pSprite.GetTileHeight(0);
			
			
			//絵の設定
			if(mSprType == 0){
				// Type 0 uses row 1 with offset (-50,100); any other type uses row 0 with offset
				// (70,115).
				mLightSpr.mRow		= 1;
				mLightSpr.OfsX		= -50;
				mLightSpr.OfsY		= 100;
			}else{
				mLightSpr.mRow		= 0;
				mLightSpr.OfsX		= 70;
				mLightSpr.OfsY		= 115;
			}
			
			//奥行き設定
			mLightSpr.Zdepth		= 0.2f;
			mLightSpr.mScale		= 0.5f;
		}
		
		/// <summary>
		/// 更新
		/// </summary>
		public override void Update()
		{
			base.Update();
			
			//木構造更新
			mLightSpr.mPos	= mPos;
			mLightSpr.Update();
		}
	}
}
