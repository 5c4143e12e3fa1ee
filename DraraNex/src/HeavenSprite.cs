/*
 * Drives a floating sprite in two phases chosen by mState: in state 0 it drifts diagonally up and
 * sideways until it is clamped just off screen, otherwise it slides down by raising OfsY to zero.
 * Init must run first, because it fills the frame table, waits, scale and texture that Update
 * reads, and it takes the tile size from the texture picked by mSprType. Update alternates between
 * two frames of the current pattern and then hands off to BaseSprite.Update.
 */
using Sce.PlayStation.Core;
using static PSM_Pygmy_Lib.Pyg_Graphics;
namespace DraraNex
{
	public class HeavenSprite :BaseSprite
	{
		/// <summary>
		/// ステータス
		/// </summary>
		public int	mState 		= 0;
		
		/// <summary>
		/// ウインドウサイズ
		/// </summary>
		public int	mWindowWidth	= 0;
		
		/// <summary>
		/// 0 = 天使 , 1 = 幽霊
		/// </summary>
		public int	mSprType = 0;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HeavenSprite()
		{
			
		}
		
		/// <summary>
		/// 初期設定
		/// </summary>
		public void Init()
		{
			// Only pattern 0 has two distinct frames. Type 0 alternates columns 0 and 1 on row 0,
			// and every other type alternates rows 0 and 1 on column 0. Patterns 1 to 4 all show
			// cell (0,0), and type 2 also takes the else branch.
			if(mSprType == 0){
				mPtn_f_num[0][0][0]	= 0;
				mPtn_f_num[0][0][1]	= 0;
				mPtn_f_num[0][1][0]	= 1;
				mPtn_f_num[0][1][1]	= 0;
				mPtn_f_num[1][0][0]	= 0;
				mPtn_f_num[1][0][1]	= 0;
				mPtn_f_num[1][1][0]	= 0;
				mPtn_f_num[1][1][1]	= 0;
				mPtn_f_num[2][0][0]	= 0;
				mPtn_f_num[2][0][1]	= 0;
				mPtn_f_num[2][1][0]	= 0;
				mPtn_f_num[2][1][1]	= 0;
				mPtn_f_num[3][0][0]	= 0;
				mPtn_f_num[3][0][1]	= 0;
				mPtn_f_num[3][1][0]	= 0;
				mPtn_f_num[3][1][1]	= 0;
				mPtn_f_num[4][0][0]	= 0;
				mPtn_f_num[4][0][1]	= 0;
				mPtn_f_num[4][1][0]	= 0;
				mPtn_f_num[4][1][1]	= 0;
				mScale				= 1.4f;
			}else{
				mPtn_f_num[0][0][0]	= 0;
				mPtn_f_num[0][0][1]	= 0;
				mPtn_f_num[0][1][0]	= 0;
				mPtn_f_num[0][1][1]	= 1;
				mPtn_f_num[1][0][0]	= 0;
				mPtn_f_num[1][0][1]	= 0;
				mPtn_f_num[1][1][0]	= 0;
				mPtn_f_num[1][1][1]	= 0;
				mPtn_f_num[2][0][0]	= 0;
				mPtn_f_num[2][0][1]	= 0;
				mPtn_f_num[2][1][0]	= 0;
				mPtn_f_num[2][1][1]	= 0;
				mPtn_f_num[3][0][0]	= 0;
				mPtn_f_num[3][0][1]	= 0;
				mPtn_f_num[3][1][0]	= 0;
				mPtn_f_num[3][1][1]	= 0;
				mPtn_f_num[4][0][0]	= 0;
				mPtn_f_num[4][0][1]	= 0;
				mPtn_f_num[4][1][0]	= 0;
				mPtn_f_num[4][1][1]	= 0;
				mScale				= 0.7f;
			}
			mAnmWait[0]	  = 15;
			mAnmWait[1]	  = 20;
			mAnmWait[2]	  = 20;
			mAnmWait[3]	  = 20;
			mAnmWait[4]	  = 20;
			
			mWindowWidth = ElravoApp.mpInstance.mDrawWidth;
			
			if(mSprType==0){
				pSprite			= SpriteMgr.GetTileSprite(CharaParam.mParams[10].mFilename);
			}else if(mSprType==1){
				pSprite			= SpriteMgr.GetTileSprite(CharaParam.mParams[178].mFilename);
			}else if(mSprType==2){
				pSprite			= SpriteMgr.GetTileSprite(CharaParam.mParams[179].mFilename);
			}
				
			mRange[0]		= pSprite.GetTileWidth(0);
			mRange[1]		= pSprite.GetTileHeight(0);
		}
		
		/// <summary>
		/// 更新
		/// </summary>
		public override void Update()
		{
			//フレーム
			mFrame++;
			// Because the test is strictly greater than, a wait of 15 holds each frame for 16
			// updates before mAnmPtn2 flips between 0 and 1.
			if(mFrame > mAnmWait[mAnmPtn]){
				mFrame	= 0;
				mAnmPtn2++;
				if(mAnmPtn2>1)mAnmPtn2 = 0;
			}
			mCol	= mPtn_f_num[mAnmPtn][mAnmPtn2][0];
			mRow	= mPtn_f_num[mAnmPtn][mAnmPtn2][1];
			
			
			//移動
			if(mState == 0){
				//侵入中
				if(mFlip){
					mPos.X	+= 3;
				}else{
					mPos.X	+= -3;
				}
				mPos.Y	+= -1;
				// These clamps park the sprite no higher than -300 and 100 px past the left or
				// right edge instead of letting it move forever.
				if(mPos.Y	< -300)mPos.Y = -300;
				if(mFlip){
					if(mPos.X > mWindowWidth+100)mPos.X = mWindowWidth+100;
				}else{
					if(mPos.X < -100)mPos.X = -100;
				}
			}else{//退出中
				OfsY	+= 5;
				if(OfsY >= 0)OfsY = 0;
			}
			base.Update();
		}
		
		/// <summary>
		/// 描画
		/// </summary>
		public override void Render()
		{
			base.Render();
		}
		
		
	}
}
