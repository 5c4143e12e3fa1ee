/*
 * Runs the hammer enemy: HammerSprite.Init sets fixed stats and attaches a HammerUpdater, and
 * HammerSprite.Update calls it unless isHold is set. The updater keeps Y at 80 or more, refreshes
 * its target through CheckCharacter every 61 frames, chases in state 1 and pushes right in state
 * 2. It also jitters on both axes every 5 to 14 frames and swings every 180 frames whether or not
 * a target exists. Experience is given once on death, either in Update or in AddDamage, depending
 * on whether the stage is in view.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	public class HammerUpdater : AnimalUpdater
	{
		/// <summary>
		/// Counts down each active frame; at 0 it swings and resets to 180.
		/// </summary>
		public int mWaitAtk;

		public HammerUpdater(AnimalSprite obj):base(obj)
		{
		}

		public override void Update()
		{
			//地面のチェック 何故かここに入れないと動作しない
			mObj.GroundCheck();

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
				// Y stops at 80 and vertical acceleration is dropped there.
				if (mObj.mPos.Y < 80) { mObj.mPos.Y = 80; mObj.mAcc.Y = 0; }
				//ディレイ時間のカウント
				mObj.mRootWait++;

				//攻撃ディレイ
				mWaitAtk--;
				if (mWaitAtk <= 0) { mWaitAtk = 0; }

				//目撃時間
				if (mObj.mRootWait > 60)
				{
					mObj.mRootWait = 0;
					mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 0);
				}

				//追跡行動*****************
				if (mObj.mState != 0)
				{
					if (mObj.mState == 1)//追跡
					{
						mObj.tagVec.Y = 0;
						if (mObj.mTagDog != null)
						{
							if (mObj.mTagDog.mStg == mObj.mStg)
							{
								mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;
								mObj.tagDist = mObj.tagVec.Length();
								mObj.tagVec = mObj.tagVec.Normalize();

								// With mDex 10 the chase push is at most 3.5 per frame; within 10
								// units it stops pushing and only records the full distance.
								if (mObj.tagDist > 10) { mObj.mAcc.X += mObj.tagVec.X * mObj.mDex * 0.35f;}
								else
								{
									mObj.tagVec.Y = mObj.mTagDog.mPos.Y - mObj.mPos.Y;
									mObj.tagDist2 = mObj.tagVec.Length();
								}
							}
							else
							{
								mObj.mState = 0;
							}
						}
						else if (mObj.mTagSpr != null)
						{
							mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;
							mObj.tagDist = mObj.tagVec.Length();
							mObj.tagVec = mObj.tagVec.Normalize();
							if (mObj.tagDist > 10) { mObj.mAcc.X += mObj.tagVec.X * mObj.mDex * 0.35f;}
							else
							{
								mObj.tagVec.Y = mObj.mTagSpr.mPos.Y - mObj.mPos.Y;
								mObj.tagDist2 = mObj.tagVec.Length();
							}
						}
					}
					else if (mObj.mState == 2)
					{
						// State 2 adds mDex (10) to the right every frame.
						mObj.mAcc.X += mObj.mDex;
					}
				}
				//************************
				//ランダム行動
				if (mObj.mWait <= 0)
				{
					// The guard keeps the modulus off zero. With mDex 10 each axis gets Rand % 20
					// - 10.
					if (mObj.mDex != 0)
					{
						mObj.mAcc.X += (CUtil.Rand % (mObj.mDex * 2) - mObj.mDex);
						mObj.mAcc.Y += (CUtil.Rand % (mObj.mDex * 2) - mObj.mDex);
					}

					mObj.mWait = CUtil.Rand % 10 + 5;
				}

				mObj.mWait--;

				//ハンマーで攻撃
				if (mWaitAtk == 0)
				{
					mObj.mAtk.mType = 1;//攻撃タイプ
					mObj.mAtk.mDmg = (CUtil.Rand % mObj.mPow + 1)*2;//ダメージ
					mObj.mAtk.mPos = mObj.mPos;//座標
					mObj.mAtk.mStg = mObj.mStg;//ステージNo
					mObj.mAtk.mActive = true;//描画ON.OFF
					mObj.mAtk.mFrame = 1;//攻撃あたり判定時間
					mObj.mAtk.mRange = mObj.mRange[0];//攻撃判定矩形
					AtkManager.mpInstance.Add(mObj.mAtk);
					mWaitAtk = 180;
				}
			}

			mObj.UpdatePos();
		}
	}

	public class HammerSprite : AnimalSprite
	{
		public HammerSprite():base() { }

		public override void Init()
		{
			// All patterns use the same two frames on row 0. The sprite has 300 HP and no life
			// gauge.
			mUpdater = new HammerUpdater(this);

			mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 0; mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 0;//L frame0,1
			mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 0; mPtn_f_num[1][1][0] = 1; mPtn_f_num[1][1][1] = 0;//R
			mPtn_f_num[2][0][0] = 0; mPtn_f_num[2][0][1] = 0; mPtn_f_num[2][1][0] = 1; mPtn_f_num[2][1][1] = 0;//L_Atk
			mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 0; mPtn_f_num[3][1][0] = 1; mPtn_f_num[3][1][1] = 0;//R_Atk
			mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 0; mPtn_f_num[4][1][0] = 1; mPtn_f_num[4][1][1] = 0;//Dead
			mAnmWait[0] = 5; mAnmWait[1] = 5; mAnmWait[2] = 5; mAnmWait[3] = 5; mAnmWait[4] = 5;//Anm_wait
			
			mAtk = new AttackCollision();
			mAttr = 2;
			mHp =  mHpMax = 300;
			mDex = 10;
			mPow = 100;
			isLifeGage = false;
			mType = ObjectType.Unique;

		}
		public override void Update()
		{
			if (mPause) { return; }
			if (!mActive) { return; }
			// A held hammer skips all AI, including movement.
			if (!isHold) { mUpdater.Update(); }
			if (isDead)
			{
				// Flash counters are cleared so the dead sprite stays drawn.
				mDmgFlashCount = 0; mDmgFlashStep = 0; mDmgFlashFrame = 0; mRender = true;
				//プレイヤーに経験値加算
				if (mDeadFrame == 0 && mStg == StageManger.mpInstance.mViewTargrt) { SpriteManager.mpInstance.SetExp(100); }
				mAnmPtn = 2;
				mDeadFrame++;
				// Unlike ChildSprite, the dead timer runs before the view check, so a hammer out
				// of view still switches off after 600 frames.
				if (mDeadFrame > 600)
				{
					mDeadFrame = 0;
					mActive = false;
					return;
				}
			}
			if (mStg != StageManger.mpInstance.mViewTargrt) { return; }

			if (!isDead)
			{
				mFrame++;
				if (mFrame > mAnmWait[mAnmPtn])
				{
					mFrame = 0;
					mAnmPtn2++;
					if (mAnmPtn2 > 1) { mAnmPtn2 = 0; }
				}
			}
			mCol = mPtn_f_num[mAnmPtn][mAnmPtn2][0];
			mRow = mPtn_f_num[mAnmPtn][mAnmPtn2][1];
			DmgUpdate();
			UpdateSprite();
			if (isDead) { return; }
			//サウンドの追加
			if (mStg == StageManger.mpInstance.mViewTargrt)
			{
				mSoundFrame++;
				if (mSoundFrame >= 120)
				{
					mSoundFrame = 0;
					if (CUtil.Rand % 2 == 0) { Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.hammer1, 1.0f, true); }
				}
			}
		}

		public override void UpdatePos()
		{
			pos_old = mPos;
			mPos.X += mAcc.X;
			mPos.Y += mAcc.Y;
			// X damping 0.4: 10, then 4, then 1.6.
			mAcc.X *= 0.4f;
			if (mAcc.X > 0) { mFlip = true; }
			else { mFlip = false; }

			// At the window edge X is reverted and facing reversed, with a 1 in 2 chance to flip
			// mCompass; no stage change is reported.
			if (mPos.X > mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50)
            {
				mPos.X = pos_old.X;
				mFlip = !mFlip;
				if (CUtil.Rand % 2 == 0) { mCompass = !mCompass; }
            }
			else if (mPos.X < mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50)
			{
				mPos.X = pos_old.X;
				mFlip = !mFlip;
				if (CUtil.Rand % 2 == 0) { mCompass = !mCompass; }
			}
		}

		public override void Render()
		{
			base.Render();
		}

		public override void AddDamage(int dmg, int type = 0)
		{
			if (isDead) { return; }
			// Damage after death is ignored.
			base.AddDamage(dmg, type);
			if (mHp <= 0)
			{
				mHp = 0; isDead = true;
				if (mStg != StageManger.mpInstance.mViewTargrt) { SpriteManager.mpInstance.SetExp(100); }
			}
		}
	}
}
