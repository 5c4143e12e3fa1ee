/*
 * Represents a leaf object that animates between two tiles from one sheet, falls while not held,
 * and is deactivated when its HP runs out. The constructor fills the animation table, and Set
 * places the leaf on a stage and sizes it from the sheet's first tile. Update does all per-frame
 * work only while the leaf's stage is the one being viewed.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using PSM_Pygmy_Lib;


namespace DraraNex
{
	/// <summary>
	/// 嘔吐した葉っぱクラス.
	/// </summary>
	public class VomitLeaf : ObjSprite
	{
		//-------------------------------------------------------------------------
		//! コンストラクタ.
		//-------------------------------------------------------------------------
		public VomitLeaf()
		{
			// Pattern 0 alternates between tile column/row (1,2) and (2,2); Update copies these
			// into mCol and mRow.
			mPtn_f_num[ 0 ][ 0 ][ 0 ] = 1;
			mPtn_f_num[ 0 ][ 0 ][ 1 ] = 2;
			mPtn_f_num[ 0 ][ 1 ][ 0 ] = 2;
			mPtn_f_num[ 0 ][ 1 ][ 1 ] = 2;
			
			mAnmWait[ 0 ] = 30;
			mAnmWait[ 1 ] = 30;			
		}

		//-------------------------------------------------------------------------
		//! 設定.
		//-------------------------------------------------------------------------
		public void Set( int stg, int objId, int col, int row )
		{
			mStg = stg;

			pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("wood10.png");

			mCol = col;
			mRow = row;	
			mRange[0] = pSprite.GetTileWidth(0);
			mRange[1] = pSprite.GetTileHeight(0);
			mScale = 1.0f;

			mUniScale = 1.0f;
			mFoodScale = 0.5f;

			// The collision half-size is the tile size shifted right by one, times the scale; for
			// example, 64 becomes 32.
			mRangeCol[ 0 ] = (mRange[ 0 ]>>1) * mScale;
			mRangeCol[ 1 ] = (mRange[ 1 ]>>1) * mScale;
			
			Zdepth = 0.3f;
			
			mActive	= true;
			mRender	= true;
			 
			mHp 	= 2;
			mHpMax  = 2;
			
			mGravity = true;	
				
			SetInfo( 0, 0, 0, 0, 0, 0, 0, 0, -1 );
			
			OfsY = 0;
		}
		
		//-------------------------------------------------------------------------
		//! 更新.
		//-------------------------------------------------------------------------
		public override void Update()
		{
			// On a stage that is not in view, the leaf is frozen completely, including HP and
			// falling.
			if( mStg!=StageManger.mpInstance.mViewTargrt )return;

			mFrame++;
			// The strict comparison means each tile shows for 31 updates when the wait is 30.
			if( mFrame > mAnmWait[ mAnmPtn ] ){
				mFrame = 0;
				mAnmPtn2++;
				if( mAnmPtn2 > 1 ){
					mAnmPtn2 = 0;
				}
			}

			mCol = mPtn_f_num[ mAnmPtn ][ mAnmPtn2 ][ 0 ];
			mRow = mPtn_f_num[ mAnmPtn ][ mAnmPtn2 ][ 1 ];
			
			LifeUpdate();
			
			if( mHp <= 0 )
			{
				mHp = 0;

				mActive = false;
				mHoldOwner = null;
			}
			
			if( !isHold ){
				GroundCheck();
				
				UpdatePos();
			}
			
			DmgUpdate();
			UpdateSprite();
		}
		
		//-------------------------------------------------------------------------
		//! 位置更新.
		//-------------------------------------------------------------------------
		public void UpdatePos()
		{
			mPos.Y += mAcc.Y;
			// Vertical speed decays to 80% each update, for example 10, then 8, then 6.4.
			mAcc.Y *= 0.8f;
		}
	}
}
