/*
 * Moves a sprite from a start point toward a spot beside the mouth of the BaseElravo in mTagDog,
 * and recomputes that spot every frame from the elravo's position, flip, scale and offsets.
 * SetTarget or SetTarget2 arm it by resetting the position to mDefault and setting mStep, and
 * Update does nothing while mStep is 0. In step 1 it moves 4 units a frame and queues itself for
 * background drawing. On arrival it calls SetPlayerAuto once and settles in step 2, where it
 * restarts from mDefault on each arrival and carries mWater along.
 */
using System;
using SecureString = System.String;
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	//=====================================================================
	//
	//オーメ
	//
	//=====================================================================
	public class AutoRing : BaseSprite
	{
		//ステップ
		public int			mStep;
		//距離
		public float		mDist;
		//対象ロードム
		public BaseElravo	mTagDog;

		//初期値
		public Vector2 mDefault;

		public BaseSprite mWater;

		public AutoRing()
		{
		}

		//***************************************************
		//更新
		//***************************************************
		public override void Update()
		{
			if(mStep == 0) return;

			if(mTagDog.mFlip)
			{
				// The target sits on the side given by mFlip: with mMouthX at 100 the target X is
				// 65 when flipped and 135 otherwise.
				mTarget.X = mTagDog.mMouthX - 35;
			}
			else
			{
				mTarget.X = mTagDog.mMouthX + 35;
			}

			mTarget.Y = mTagDog.mPos.Y - mTagDog.head_ofs[1]*mTagDog.mScale - mTagDog.body_ofs[1]*mTagDog.mScale + 20;

			Vector2 vec = mTarget - mPos;
			mDist = vec.Length();

			vec = vec.Normalize();
			//飛んでる
			if(mStep == 1)
			{
				mPos = mPos + (vec*4);
			}
			else
			{
				mPos = mPos + (vec*3);
			}

			// Arrival snaps back to mDefault, so step 2 repeats the approach; a sound plays only
			// on a roll of 0 or 1 out of 6.
			if(mDist < 3)
			{
				if(mStep == 1)
				{
					SpriteManager.mpInstance.SetPlayerAuto();
				}
				mStep = 2;

				mPos = mDefault;

				switch(CUtil.Rand%6)
				{
				case 0:
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.auto2);
					break;

				case 1:
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.auto3);
					break;
				}
				return;
			}

			//追尾中
			if(mStep == 1)
			{
				if(pSprite != null)
				{
					//空きがあるときだけ
					if(pSprite.mpBatch.IncreaseQuadCount())
					{
						CUtil.mpDrawListBGRef.Add(this);
					}
				}
			}
			//時間待ち
			else if(mStep == 2)
			{
				if(mWater == null) return;

				mWater.mPos = mPos;
				mWater.Update();
			}

		}

		//***************************************************
		//ターゲット設定
		//***************************************************
		public void SetTarget(BaseElravo dog)
		{
			mTagDog = dog;
			mStep ++;
			mPos = mDefault;
			mRender = true;
		}

		//***************************************************
		//ターゲット設定
		//***************************************************
		public void SetTarget2()
		{
			// mTagDog is left as it is here, so it must already be set before Update runs.
			mStep = 2;
			mPos = mDefault;
			mRender = true;
		}

	}
}
