/*
 * A sprite that cycles through tiles, moves within Y 300 to 330, queues a damage hit every 120
 * frames and may vanish at random. UpdateSprite adds it, and any held sprite, to the background
 * draw list.
 */
using PSM_Pygmy_Lib;
using static PSM_Pygmy_Lib.Pyg_Graphics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace DraraNex
{
	// キャラクターのスプライト
	public class WaveSprite : ObjSprite
	{
		public int mWait;
		public int mAtkWait;
		public bool isVanish;	// 消えやすさ?

		public WaveSprite() : base()
		{
		}

		public virtual void Set(int stg, int num = 0)
		{
			mStg = stg;
			pSprite = SpriteMgr.GetTileSprite(CharaParam.mParams[145].mFilename);
			mRange[0] = pSprite.GetTileWidth(0);
			mRange[1] = pSprite.GetTileHeight(0);
			mScale = 1.4f;

			mRangeCol[0] = mRange[0] * mScale;
			mRangeCol[1] = mRange[1] * mScale;
			Zdepth = 0.3f;

			mActive = true;

			mHp = mHpMax = 2;
			mAtk = new AttackCollision();
			// Start tile: num 1 gives column 1, row 0, which becomes column 2 because columns 0
			// and 1 of row 0 are skipped; mWait starts between 0 and num.
			mCol = num % 8;
			mRow = num / 4;
			if ( (mCol == 0 || mCol == 1) && mRow == 0 ) mCol = 2;

			mWait = CUtil.Rand % (num + 1);
		}

		public override void Update()
		{
			if ( !mActive )
			{
				return;
			}

			mWait++;
			mAtkWait++;
			if ( mWait >= 30 )
			{
				mWait = 0;
				// Every 30 frames the tile advances, wrapping within columns 0 to 3 and rows 0 to
				// 1, skipping the same two tiles.
				mCol++;
				if ( mCol >= 4 )
				{
					mCol = 0;
					mRow++;
				}
				if ( mRow > 1 ) mRow = 0;
				if ( (mCol == 0 || mCol == 1) && mRow == 0 ) mCol = 2;

				// For non-negative Rand the new Y kick is -10 to 19.
				mAcc.Y = CUtil.Rand % 30 - 10;

				if ( isVanish )
				{
					if ( CUtil.Rand % 10 == 0 )
					{
						mHp = 0;
						mActive = false;
						return;
					}
				}
			}

			if ( mAtkWait >= 120 )
			{
				mAtkWait = 0;
				mAtk.mDmg = 4;
				mAtk.mPos.X = mPos.X + (mRange[0] >> 1);
				mAtk.mPos.Y = mPos.Y;
				mAtk.mStg = mStg;
				mAtk.mActive = true;
				mAtk.mFrame = 1;
				mAtk.mType = 2;
				mAtk.mRange = mRange[0] * 0.6f;
				AtkManager.mpInstance.Add(mAtk);
			}

			mPos.X += mAcc.X;
			mPos.Y += mAcc.Y;
			mAcc.X *= 0.8f;
			mAcc.Y *= 0.8f;

			if ( mPos.Y <= 300 ) mPos.Y = 300;
			else if ( mPos.Y > 330 ) mPos.Y = 330;

			UpdateSprite();
		}

		public void UpdateSprite()
		{
			if ( pSprite == null )
			{
				return;
			}

			if ( !mRender )
			{
				return;
			}

			if ( mStg != StageManger.mpInstance.mViewTargrt ) return;

			// スプライトIDを更新してから登録
			bool set = pSprite.mpBatch.IncreaseQuadCount();
			// The sprite is listed only if its batch accepted another quad, but a held sprite is
			// placed at mHoldOfs and listed either way.
			if ( set ) CUtil.mpDrawListBGRef.Add(this);
			if ( mHoldSprite != null )
			{
				mHoldSprite.mPos = mPos + mHoldOfs;
				mHoldSprite.pSprite.mpBatch.IncreaseQuadCount();
				CUtil.mpDrawListBGRef.Add(mHoldSprite);
			}	
		}
	}
}
