/*
 * Runs the small animals and piglets whose kind is chosen by mOpsionType. ChildSprite.Init sets
 * stats and animation frames for that kind and attaches a ChildUpdater. ChildSprite.Update calls
 * the updater on every active, unpaused frame, then handles animation, damage and sound. The
 * updater picks a state in mObj.mState (0 wander, 1 chase a tagged target, 2 react to a quake, 3
 * chase a searched target), adds to mObj.mAcc, and ends with mObj.UpdatePos; kinds 6 and 7 use the
 * position override below. Kind 7 also fires beams in timed bursts.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
 
using PSM_Pygmy_Lib;

namespace DraraNex
{
	public class ChildUpdater : AnimalUpdater
	{
		/// <summary>
		/// Cooldown for the state 1 melee hit, set to 120 after a hit; Update never counts it down,
		/// so it only returns to 0 through the random check on dex and mPow.
		/// </summary>
		public int mWaitAtk;
		/// <summary>
		/// Frames until kind 7 fires its next beam; counted down only while alive and not
		/// surprised, and held at 0.
		/// </summary>
		public int mWaitAtk2;
		/// <summary>
		/// Position in the kind 7 burst: steps 0 to 4 each fire and wait 10 frames, step 5 fires,
		/// resets to 0 and waits 300 plus Rand % 60, so one cycle fires six beams.
		/// </summary>
		public int mStepAtk2;

		public ChildUpdater(AnimalSprite obj):base(obj)
		{
		}

		/// <summary>
		/// Decides movement for this frame by writing mObj.mAcc and mObj.mState, then moves the
		/// sprite; the movement code below depends on the range found in this same call.
		/// </summary>
		public override void Update()
		{
			//地面のチェックを何故かここに入れねばならない
			mObj.GroundCheck();

			// A surprised animal makes no decisions for 600 frames, but it still moves at the end
			// through UpdatePos.
			if (isSurprise)
			{
				mSurpriseFrame++;
				if (mSurpriseFrame >= 600)
				{
					mSurpriseFrame = 0;
					isSurprise = false;
				}
			}

			if (!mObj.isDead && !isSurprise)
			{
				// -1 means nothing was found; range is only filled in during the sighting check
				// every 61 frames, so states 2 and 3 match no code and add no push on other
				// frames.
				int range=-1;

				//ディレイ時間のカウント
				mObj.mRootWait++;

				//屁のディレイ
				float dex = (float)(CUtil.Rand % mObj.mDex + 1);
				// dex is 1 to mDex and is reused below as the push size; mDex must not be 0
				// because it is a modulus. Example for kind 0 (mPow 1) with dex 2: the cooldown
				// clears only when Rand % 600 is 0 or 1.
				if ((mObj.mPow * dex) > CUtil.Rand % 600) { mWaitAtk = 0; }
				mWaitAtk2--;
				if (mWaitAtk2 <= 0) { mWaitAtk2 = 0; }

				//目撃時間
				if (mObj.mRootWait > 60)
				{
					mObj.mRootWait = 0;
					// A quake result wins over everything else and skips the target search.
					range = StageManger.mpInstance.CheckQuake(mObj.mStg);
					if (range != -1) { mObj.mState = 2; }
					else
					{
						// CheckCharacter may hand back the object this updater drives from now on;
						// a state of 1 afterwards means a target is already tagged, so no search
						// is done.
						mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 0);
						// Kind 6 searches with argument 3, kinds 4 and 5 look for the player,
						// kinds 0 to 2 search with argument 4 and fall back to the player, and
						// kind 3 and kinds 7 and up keep -1.
						if (mObj.mState != 1)
						{
							if (mObj.mOpsionType == 6) { range = SpriteManager.mpInstance.SearchChild(mObj.mStg, 3); }//子豚３
							else if (mObj.mOpsionType == 4 || mObj.mOpsionType == 5) { range = SpriteManager.mpInstance.SearchPlayer(mObj.mStg); }//運命兎兄弟の兄、弟
							else if (mObj.mOpsionType == 3) { range = -1; }//木
							else if (mObj.mOpsionType < 3)//とんず、ハリモグラ、ケナガネズミ、ウォンバット
							{
								range = SpriteManager.mpInstance.SearchChild(mObj.mStg, 4);
								if (range == -1) { range = SpriteManager.mpInstance.SearchPlayer(mObj.mStg); }
							}
							if (range != -1) { mObj.mState = 3; }
						}
					}
				}
				// A 1 in 100 chance each frame to go back to wandering and restart the sighting
				// timer; this can undo a state set earlier in the same frame.
				if (CUtil.Rand % 100 == 0)
				{
					mObj.mState = 0;
					mObj.mRootWait = 0;
				}
				if (mObj.mState == 0)//普通
				{
					if (mObj.mGround)
					{
						// Only on the ground: a push of dex left or right, then a pause of 60 plus
						// Rand % 60 frames.
						if (mObj.mWait <= 0)
						{
							if (CUtil.Rand % 2 == 0)
							{
								mObj.mAcc.X += dex;
							}
							else
							{
								mObj.mAcc.X -= dex;
							}
							mObj.mWait = CUtil.Rand % 60 + 60;
						}
						mObj.mWait--;
					}
				}
				else if (mObj.mState == 1)//兄弟追跡
				{
					// Y is zeroed so tagDist is the horizontal gap only; Y is filled in only when
					// within 10 units, so tagDist2 is the full distance.
					mObj.tagVec.Y = 0;
					if (mObj.mTagDog != null)
					{
						if (mObj.mTagDog.mStg == mObj.mStg)
						{
							mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;
							mObj.tagDist = mObj.tagVec.Length();
							mObj.tagVec = mObj.tagVec.Normalize();

							if (mObj.tagDist > 10)
							{
								mObj.mAcc.X += mObj.tagVec.X * dex * 0.35f;
							}
							else
							{
								mObj.tagVec.Y = mObj.mTagDog.mPos.Y - mObj.mPos.Y;
								mObj.tagDist2 = mObj.tagVec.Length();
								// A hit needs the cooldown at 0 and a full distance under 10.
								// Damage is (Rand % mPow + 1) * 2, so kind 0 (mPow 1) always deals
								// 2.
								if (mWaitAtk == 0)
								{
									if (mObj.tagDist2 < 10)
									{
										mObj.mAtk.mDmg = (CUtil.Rand % mObj.mPow + 1) * 2;
										mObj.mAtk.mPos = mObj.mPos;
										mObj.mAtk.mStg = mObj.mStg;
										mObj.mAtk.mType = 1;
										mObj.mAtk.mActive = true;
										mObj.mAtk.mFrame = 1;
										mObj.mAtk.mRange = mObj.mRange[0];
										AtkManager.mpInstance.Add(mObj.mAtk);
										mWaitAtk = 120;
									}
								}
							}
						}
						else
						{
							// The tagged target is on another stage, so the chase is dropped.
							mObj.mState = 0;
						}
					}
					else if (mObj.mTagSpr != null)
					{
						mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;
						mObj.tagDist = mObj.tagVec.Length();
						mObj.tagVec = mObj.tagVec.Normalize();
						if (mObj.tagDist > 10)
						{
							// This branch pushes with a fixed 1.75 instead of dex and never
							// attacks.
							mObj.mAcc.X += mObj.tagVec.X * 1.75f;
						}
						else
						{
							mObj.tagVec.Y = mObj.mTagSpr.mPos.Y - mObj.mPos.Y;
							mObj.tagDist2 = mObj.tagVec.Length();
						}
					}
				}
				else if (mObj.mState == 2)//地震時
				{
					// Codes 5 and 1 set mCompass true, codes 3 and 7 set it false, each with a
					// half-dex push. For other codes the current mCompass decides whether 8/2 or
					// 6/8 push right.
					if (range == 5)
					{
						mObj.mCompass = true;
						mObj.mAcc.X -= dex * 0.5f;
					}
					else if (range == 1)
					{
						mObj.mCompass = true;
						mObj.mAcc.X += dex * 0.5f;
					}
					else if (range == 3)
					{
						mObj.mCompass = false;
						mObj.mAcc.X -= dex * 0.5f;
					}
					else if (range == 7)
					{
						mObj.mCompass = false;
						mObj.mAcc.X += dex * 0.5f;
					}
					else
					{
						if (mObj.mCompass)
						{
							if (range == 8 || range == 2)
							{
								mObj.mAcc.X += dex * 0.5f;
							}
							else if (range == 6 || range == 4)
							{
								mObj.mAcc.X -= dex * 0.5f;
							}
						}
						else
						{
							if (range == 6 || range == 8)
							{
								mObj.mAcc.X += dex * 0.5f;
							}
							else if (range == 2 || range == 4)
							{
								mObj.mAcc.X -= dex * 0.5f;
							}
						}
					}
				}
				else if (mObj.mState == 3)//探索追跡
				{
					// Codes 2 and 4 clear mCompass and codes 3 and 1 set it, each with a push of
					// dex * 10, far stronger than the other states.
					if (range == 2)//右
					{
						mObj.mCompass = false;
						mObj.mAcc.X += dex * 10;
					}
					else if (range == 4)//左
					{
						mObj.mCompass = false;
						mObj.mAcc.X -= dex * 10;
					}
					else if (range == 3)//右
					{
						mObj.mCompass = true;
						mObj.mAcc.X += dex * 10;
					}
					else if (range == 1)//左
					{
						mObj.mCompass = true;
						mObj.mAcc.X -= dex * 10;
					}

				}
			}
			// Runs even when dead or surprised, so leftover acceleration still moves and decays.
			mObj.UpdatePos();
			//子豚３攻撃
			if (mObj.mOpsionType == 7)
			{
				// The beam timer is checked outside the alive and surprise guard.
				if (mWaitAtk2 == 0)
				{
					if (mStepAtk2 < 5) { mStepAtk2++; mWaitAtk2 = 10; }
					else { mStepAtk2 = 0; mWaitAtk2 = CUtil.Rand % 60 + 300; }
					// For kind 7, mFlip was just set by UpdatePos from the sign of mAcc.X; the
					// beam starts 50 above the sprite and gets 5 or -5 by facing.
					if (mObj.mFlip)
					{
						SpriteManager.mpInstance.addElementBeam(mObj.mStg, mObj.mAttr, (int)(mObj.mPos.X), (int)mObj.mPos.Y - 50, 5, 0, 30);
					}
					else
					{
						SpriteManager.mpInstance.addElementBeam(mObj.mStg, mObj.mAttr, (int)(mObj.mPos.X), (int)mObj.mPos.Y - 50, -5, 0, 30);
					}
				}
			}
		}
	}

	public class ChildSprite : AnimalSprite
	{
		public ChildSprite():base() { }

		public override void Init()
		{
			// mOpsionType must be set before Init. Kinds 0 to 7 each set stats, and any other
			// value leaves them untouched.
			mUpdater=new ChildUpdater(this);
			// mPtn_f_num[pattern][frame] holds a sheet column at index 0 and a row at index 1,
			// read in Update through mAnmPtn and mAnmPtn2.
			if (mOpsionType == 0)
			{
				mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 0; mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 0;
				mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 0; mPtn_f_num[1][1][0] = 1; mPtn_f_num[1][1][1] = 0;
				mPtn_f_num[2][0][0] = 2; mPtn_f_num[2][0][1] = 1; mPtn_f_num[2][1][0] = 3; mPtn_f_num[2][1][1] = 1;
				mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 0; mPtn_f_num[3][1][0] = 1; mPtn_f_num[3][1][1] = 0;
				mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 0; mPtn_f_num[4][1][0] = 1; mPtn_f_num[4][1][1] = 0;
				mAnmWait[0] = 20; mAnmWait[1] = 20; mAnmWait[2] = 20; mAnmWait[3] = 20; mAnmWait[4] = 20;
				mPow = 1; mHp = 10; mDex = 3; OfsY = 20;
				SetInfo(4, 1, 1, 4, 1, 10, 3, 0, 0);
			}

			else if (mOpsionType == 1)
			{
				mPtn_f_num[0][0][0] = 2; mPtn_f_num[0][0][1] = 0; mPtn_f_num[0][1][0] = 3; mPtn_f_num[0][1][1] = 0;
				mPtn_f_num[1][0][0] = 2; mPtn_f_num[1][0][1] = 0; mPtn_f_num[1][1][0] = 3; mPtn_f_num[1][1][1] = 0;
				mPtn_f_num[2][0][0] = 2; mPtn_f_num[2][0][1] = 1; mPtn_f_num[2][1][0] = 3; mPtn_f_num[2][1][1] = 1;
				mPtn_f_num[3][0][0] = 2; mPtn_f_num[3][0][1] = 0; mPtn_f_num[3][1][0] = 3; mPtn_f_num[3][1][1] = 0;
				mPtn_f_num[4][0][0] = 2; mPtn_f_num[4][0][1] = 0; mPtn_f_num[4][1][0] = 3; mPtn_f_num[4][1][1] = 0;
				mAnmWait[0] = 20; mAnmWait[1] = 20; mAnmWait[2] = 20; mAnmWait[3] = 20; mAnmWait[4] = 20;
				mPow = 2; mHp = 20; mDex = 2; OfsY = 20;
				SetInfo(1, 4, 1, 4, 5, 20, 2, 0, 0);
			}
			else if (mOpsionType == 2)
			{
				mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 1; mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 1;
				mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 1; mPtn_f_num[1][1][0] = 1; mPtn_f_num[1][1][1] = 1;
				mPtn_f_num[2][0][0] = 2; mPtn_f_num[2][0][1] = 1; mPtn_f_num[2][1][0] = 3; mPtn_f_num[2][1][1] = 1;
				mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 1; mPtn_f_num[3][1][0] = 1; mPtn_f_num[3][1][1] = 1;
				mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 1; mPtn_f_num[4][1][0] = 1; mPtn_f_num[4][1][1] = 1;
				mAnmWait[0] = 20; mAnmWait[1] = 20; mAnmWait[2] = 20; mAnmWait[3] = 20; mAnmWait[4] = 20;
				mPow = 3; mHp = 30; mDex = 5; OfsY = 20;
				SetInfo(1, 1, 4, 4, 10, 20, 5, 0, 0);
			}
			else if (mOpsionType == 3)
			{
				mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 2; mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 2;
				mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 2; mPtn_f_num[1][1][0] = 1; mPtn_f_num[1][1][1] = 2;
				mPtn_f_num[2][0][0] = 2; mPtn_f_num[2][0][1] = 2; mPtn_f_num[2][1][0] = 3; mPtn_f_num[2][1][1] = 2;
				mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 2; mPtn_f_num[3][1][0] = 1; mPtn_f_num[3][1][1] = 2;
				mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 2; mPtn_f_num[4][1][0] = 1; mPtn_f_num[4][1][1] = 2;
				mAnmWait[0] = 20; mAnmWait[1] = 20; mAnmWait[2] = 20; mAnmWait[3] = 20; mAnmWait[4] = 20;
				mPow = 2; mHp = 40; mDex = 6; OfsY = 20;
				SetInfo(2, 2, 2, 4, -10, 70, 6, 0, 0);
			}
			else if (mOpsionType == 4)
			{
				mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 3; mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 3;
				mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 3; mPtn_f_num[1][1][0] = 1; mPtn_f_num[1][1][1] = 3;
				mPtn_f_num[2][0][0] = 2; mPtn_f_num[2][0][1] = 3; mPtn_f_num[2][1][0] = 3; mPtn_f_num[2][1][1] = 3;
				mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 3; mPtn_f_num[3][1][0] = 1; mPtn_f_num[3][1][1] = 3;
				mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 3; mPtn_f_num[4][1][0] = 1; mPtn_f_num[4][1][1] = 3;
				mAnmWait[0] = 20; mAnmWait[1] = 20; mAnmWait[2] = 20; mAnmWait[3] = 20; mAnmWait[4] = 20;
				mPow = 4; mHp = 50; mDex = 3; OfsY = 20;
				SetInfo(4, 1, 1, 4, 15, 10, 3, 0, 0);
			}
			else if (mOpsionType == 5)
			{
				mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 4; mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 4;
				mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 4; mPtn_f_num[1][1][0] = 1; mPtn_f_num[1][1][1] = 4;
				mPtn_f_num[2][0][0] = 2; mPtn_f_num[2][0][1] = 4; mPtn_f_num[2][1][0] = 3; mPtn_f_num[2][1][1] = 4;
				mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 4; mPtn_f_num[3][1][0] = 1; mPtn_f_num[3][1][1] = 4;
				mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 4; mPtn_f_num[4][1][0] = 1; mPtn_f_num[4][1][1] = 4;
				mAnmWait[0] = 20; mAnmWait[1] = 20; mAnmWait[2] = 20; mAnmWait[3] = 20; mAnmWait[4] = 20;
				mPow = 10; mHp = 100; mDex = 4; OfsY = 20;
				SetInfo(1, 1, 4, 4, 20, 5, 4, 0, 0);
			}
			else if (mOpsionType == 6)//子豚１
			{
				mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 0; mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 0;
				mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 0; mPtn_f_num[1][1][0] = 1; mPtn_f_num[1][1][1] = 0;
				mPtn_f_num[2][0][0] = 2; mPtn_f_num[2][0][1] = 0; mPtn_f_num[2][1][0] = 3; mPtn_f_num[2][1][1] = 0;
				mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 0; mPtn_f_num[3][1][0] = 1; mPtn_f_num[3][1][1] = 0;
				mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 0; mPtn_f_num[4][1][0] = 1; mPtn_f_num[4][1][1] = 0;
				mAnmWait[0] = 20; mAnmWait[1] = 20; mAnmWait[2] = 20; mAnmWait[3] = 20; mAnmWait[4] = 20;
				// Kinds 6 and 7 use OfsY -20 and the custom UpdatePos branch.
				mPow = 20; mHp = 150; mDex = 3; OfsY = -20;
				SetInfo(2, 3, 1, 4, 30, 50, 3, 0, 0);
			}
			else if (mOpsionType == 7)//子豚３
			{
				mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 1; mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 1;
				mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 1; mPtn_f_num[1][1][0] = 1; mPtn_f_num[1][1][1] = 1;
				mPtn_f_num[2][0][0] = 2; mPtn_f_num[2][0][1] = 1; mPtn_f_num[2][1][0] = 3; mPtn_f_num[2][1][1] = 1;
				mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 1; mPtn_f_num[3][1][0] = 1; mPtn_f_num[3][1][1] = 1;
				mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 1; mPtn_f_num[4][1][0] = 1; mPtn_f_num[4][1][1] = 1;
				mAnmWait[0] = 20; mAnmWait[1] = 20; mAnmWait[2] = 20; mAnmWait[3] = 20; mAnmWait[4] = 20;
				mPow = 40; mHp = 200; mDex = 1; OfsY = -20;
				SetInfo(1, 1, 4, 4, 45, 40, 1, 0, 0);
			}

			mType = ObjectType.Unique;
			mAtk = new AttackCollision();
		}

		/// <summary>
		/// The updater runs on any stage, but animation, the dead timer and sound only run when
		/// this stage is the viewed one, so a dead sprite off view is never switched off here.
		/// </summary>
		public override void Update()
		{
			if (mPause) { return; }
			if (!mActive) { return; }

			mUpdater.Update();

			if (mStg != StageManger.mpInstance.mViewTargrt) { return; }

			mFrame++;
			if (isDead)
			{
				mAnmPtn = 2;
				mDeadFrame++;
				if (mDeadFrame > 600)
				{
					mDeadFrame = 0;
					mActive = false;
					return;
				}
			}

			// With mAnmWait 20 the frame toggles between 0 and 1 once mFrame reaches 21.
			if (mFrame > mAnmWait[mAnmPtn])
			{
				mFrame = 0;
				mAnmPtn2++;
				if (mAnmPtn2 > 1) { mAnmPtn2 = 0; }
			}

			mCol = mPtn_f_num[mAnmPtn][mAnmPtn2][0];
			mRow = mPtn_f_num[mAnmPtn][mAnmPtn2][1];

			DmgUpdate();

			UpdateSprite();

			if (isDead) { return; }

			//サウンドの追加
			if (mStg == StageManger.mpInstance.mViewTargrt)
			{
				// Every 120 frames there is a 1 in 6 chance of a sound, picked evenly from two.
				mSoundFrame++;
				if (mSoundFrame >= 120)
				{
					mSoundFrame = 0;
					if (CUtil.Rand % 6 == 0)
					{
						if (CUtil.Rand % 2 == 0) { Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.enzi1, 1.0f, true); }
						else { Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.enzi2, 1.0f, true); }
					}
				}
			}
		}

		public override void Render()
		{
			base.Render();
		}

		public override void UpdatePos()
		{
			// Kinds below 6 use the base movement. Kinds 6 and 7 move by mAcc and damp X by 0.6
			// (10, then 6, then 3.6), and facing follows the sign of mAcc.X.
			if (mOpsionType < 6) { 
			base.UpdatePos(); 
		}
			else
			{
				pos_old = mPos;
				mPos.X += mAcc.X;
				mPos.Y += mAcc.Y;
				mAcc.X *= 0.6f;
				if (mAcc.X > 0) { mFlip = true; }
				else { mFlip = false; }

				// Leaving the window mStage_Width ± (mStgColWidthH + 50) reports the side to
				// CollStage, puts X back inside and reverses facing.
				if (mPos.X > mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50)
				{
					StageManger.mpInstance.CollStage(mStg, false, mCompass);

					// pos_old is clamped first so the restored X lies on the bound even if the
					// previous frame was already outside.
					if (pos_old.X > mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50) { pos_old.X = mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50; }
					mPos.X = pos_old.X;
					mFlip = !mFlip;
				}
				else if (mPos.X < mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50)
				{
					StageManger.mpInstance.CollStage(mStg, true, mCompass);
					if (pos_old.X < mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50) { pos_old.X = mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50; }
					mPos.X = pos_old.X;
					mFlip = !mFlip;

				}
			}
		}

		/// <summary>
		/// Hits on a dead animal are ignored; HP is clamped at 0 when it dies.
		/// </summary>
		public override void AddDamage(int dmg, int type = 0)
		{
			if (isDead) { return; }
			base.AddDamage(dmg, type);
			if (mHp <= 0) { mHp = 0; isDead = true; }
		}
	}
}
