/*
 * A seed that plays a two-frame animation, moves with damped vertical speed unless held, and loses
 * HP to point tests until it is released from its holder.
 */
using PSM_Pygmy_Lib;
using static PSM_Pygmy_Lib.Pyg_Graphics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;


namespace DraraNex
{
	public class SeedSprite : ObjSprite
	{
		public SeedSprite()
		{
			// Pattern 0 maps animation step 0 to tile column 0 and step 1 to column 1, both on row
			// 0, switching every 31 frames.
			mPtn_f_num[0][0][0] = 0;
			mPtn_f_num[0][0][1] = 0;
			mPtn_f_num[0][1][0] = 1;
			mPtn_f_num[0][1][1] = 0;

			mAnmWait[0] = 30;
			mAnmWait[1] = 30;
		}

		public void Set(int stg, int objId, int col, int row)
		{
			mStg = stg;
			pSprite = SpriteMgr.GetTileSprite("seed.png");

			mCol = col;
			mRow = row;
			mRange[0] = pSprite.GetTileWidth(0);
			mRange[1] = pSprite.GetTileHeight(0);
			mScale = 1.0f;
			mRangeCol[0] = mRange[0] * mScale;
			mRangeCol[1] = mRange[1] * mScale;
			Zdepth = 0.3f;

			mActive = true;
			mRender = true;

			mHp = mHpMax = 2;
			mGravity = true;
			OfsY = 0.0f;
		}



		public override void Update()
		{
			// Seeds on a stage that is not in view are frozen entirely.
			if ( mStg != StageManger.mpInstance.mViewTargrt ) return;
			mFrame++;
			if ( mFrame > mAnmWait[mAnmPtn] )
			{
				mFrame = 0;
				mAnmPtn2++;
				if ( mAnmPtn2 > 1 ) mAnmPtn2 = 0;
			}
			mCol = mPtn_f_num[mAnmPtn][mAnmPtn2][0];
			mRow = mPtn_f_num[mAnmPtn][mAnmPtn2][1];

			if ( !isHold )
			{
				GroundCheck();
				UpdatePos();
			}
			DmgUpdate();
			UpdateSprite(); 
		}

		public void UpdatePos()
		{
			mPos.Y += mAcc.Y;
			mAcc.Y *= 0.8f;
		}

		// 座標は中央
		public bool Contain(float x, float y)
		{
			bool ret = false;

			if ( mPos.X + mRange[0] / 2 * mScale > x && mPos.X - mRange[0] / 2 * mScale < x &&
				 mPos.Y - mRange[1] / 2 * mScale < y && mPos.Y + mRange[1] / 2 * mScale > y )
			{
				ret = true;
				mHp--;
				// Each hit inside the centred box costs one HP; starting from 2, the third hit
				// takes HP below zero and releases the seed.
				if ( mHp < 0 )
				{
					mHp = 0;
					mHoldOwner = null;
					isHold = false;
				}
			}

			return ret;
		}
	}
}
