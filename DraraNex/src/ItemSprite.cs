/*
 * Shows one gallery item, picked at random or from five reserved IDs. Once mAttr is set to -99 it
 * flies toward mTarget at 4 px per update, swells to scale 0.6 on arrival, then shrinks to 0.1 and
 * switches itself off. SetItem is the shared path: it loads the texture and cell from
 * GalleryItemList and leaves the sprite hidden.
 */
using System;
using Sce.PlayStation.Core;

using static PSM_Pygmy_Lib.Pyg_Graphics;
namespace DraraNex
{
	public class ItemSprite :BaseSprite
	{
		/// <summary>
		/// ステップ
		/// </summary>
		public int	mStep = 0;
		
		/// <summary>
		/// 距離
		/// </summary>
		public float	mDist	= 0;
		
		/// <summary>
		/// アイテム位置ID
		/// </summary>
		public int[]	mPreItemID	= new int[5];
		
		/// <summary>
		/// テクスチャファイル名
		/// </summary>
		public string[]	mTexFile	= new string[]{
			"g_item1.png",
			"g_item2.png",
			"g_item3.png",
		};
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ItemSprite()
		{
			mPreItemID[0]	= 1;
			mPreItemID[1]	= 12;
			mPreItemID[2]	= 25;
			mPreItemID[3]	= 46;
			mPreItemID[4]	= 53;
		}
		
		
		/// <summary>
		/// 更新
		/// </summary>
		public override void Update()
		{
			if(!mActive)return ;
			
			Vector2	dir	= mTarget-mPos;
			mDist	= dir.Length();
			
			//ステータスステップ
			if(mStep==0){
				if(mAttr==-99)mStep++;
			}else if(mStep==1){
				if(mDist<5)mStep=2;	
			}else if(mStep==2){
				mScale	+= 0.02f;
				if(mScale>=0.6f){
					mScale	= 0.6f;
					mStep++;
				}
			}else if(mStep==3){
				mScale	-= 0.02f;
				if(mScale<=0.1f){
					mScale	= 0.1f;
					mStep=4;
					mActive	= false;
					mRender	= false;
				}
			}
			
			if(mStep!=0){
				mPos += dir.Normalize().Multiply(4.0f);
			}
			bool	isDraw	= pSprite.mpBatch.IncreaseQuadCount();
			if(isDraw){
				CUtil.mpDrawListBGRef.Add(this);
			}
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		public void Init()
		{
			SetRand();
		}
		
		
		/// <summary>
		/// 重複なしランダム抽選
		/// </summary>
		public void SetRand()
		{
			// Values equal to the five mPreItemID entries are drawn again, so a random pick never
			// lands on a reserved item. Only SetValue reaches those, with n from 0 to 4.
			int	n	= CUtil.Rand%60;
			switch(n){
			case 1:
			case 12:
			case 25:
			case 46:
			case 53:
				SetRand();
				return ;
			}
			SetItem(n);
		}
		
		public override void SetValue(int n)
		{
			SetItem(mPreItemID[n]);
		}
		
		/// <summary>
		/// アイテム登録
		/// </summary>
		public void SetItem(int n)
		{
			pSprite	= SpriteMgr.GetTileSprite(mTexFile[GalleryItemList.mTexId[n]]);
			mRange[0]	= pSprite.GetTileWidth(0);
			mRange[1]	= pSprite.GetTileHeight(0);
			mCol		= GalleryItemList.mTexPos[n][0];
			mRow		= GalleryItemList.mTexPos[n][1];
			mScale		= 0.5f;
			// The collision half-size follows the scale: a 64 px tile gives (64>>1)*0.5 = 16.
			mRangeCol[0]=(mRange[0]>>1)*mScale;
			mRangeCol[1]=(mRange[1]>>1)*mScale;
			Zdepth		= 0.1f;
			mRender		= false;
			mStg		= n;
		}
	}
}
