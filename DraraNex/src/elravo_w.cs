/*
 * Gives WaterElravo its behaviour through WElravoUpdater, which Init installs. Every frame the
 * updater runs the ground check. Every 61 frames it picks a state from the BaseElravo returned by
 * GetElravo: approach that elravo (1), move in the direction SearchPlayer reports when the elravo
 * is on another stage (2), or attack whatever the elravo is attacking (3). Between these picks it
 * keeps applying the chosen state, and it always finishes with UpdatePos. WaterElravo also sets
 * fixed stats and frame tables, and plays an occasional sound while its stage is on view.
 */
using System;
using SecureString = System.String;
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	//=====================================================================
	//
	//ロードム　更新系
	//
	//=====================================================================
	public class WElravoUpdater : AnimalUpdater
	{
		public int mWaitAtk;

		//-------------------------------------------
		//コンストラクタ
		//継承時に必ず呼ばれます。
		//-------------------------------------------
		public WElravoUpdater(AnimalSprite obj):base(obj)
		{
		}

		//***************************************************
		//更新処理
		//***************************************************
		public override void Update()
		{
			mObj.GroundCheck();

			if(!mObj.isDead)
			{
				mObj.mRootWait++;

				// dir is set only on a frame that picks a new state, so state 2 pushes only on
				// those frames and adds nothing in between.
				int dir = -1;

				//60フレームに１回
				if(mObj.mRootWait > 60)
				{
					mObj.mRootWait = 0;

					BaseElravo tagDog = SpriteManager.mpInstance.GetElravo();

					if(tagDog != null)
					{
						if(tagDog.mStg == mObj.mStg)
						{
							// If the elravo has a target and is attacking, this object joins the
							// attack on that target, using mPreObj when set and mTagDog otherwise;
							// in every other case it approaches the elravo itself.
							if(tagDog.mTagDog != null || tagDog.mPreObj != null)
							{
								if(tagDog.mStateF == ElravoFState.Attack)
								{
									mObj.mState   = 3;
									if(tagDog.mPreObj == null)
									{
										mObj.mTagDog  = tagDog.mTagDog;
										mObj.mTagSpr = null;
									}
									else
									{
										mObj.mTagSpr = tagDog.mPreObj;
										mObj.mTagDog  = null;
									}
								}
								else
								{
									mObj.mState = 1;
									mObj.mTagDog  = tagDog;
								}
							}
							else
							{
								mObj.mState = 1;
								mObj.mTagDog  = tagDog;
							}
						}
						else
						{
							mObj.mTagDog  = null;

							mObj.mState = 0;

							// Any result other than -1 selects state 2: 2 and 3 push right, 1 and
							// 4 push left, and mCompass is true for 1 and 3.
							dir = SpriteManager.mpInstance.SearchPlayer(mObj.mStg);
							if(dir != -1)
							{
								mObj.mState = 2;
							}
						}
					}
					else
					{
						mObj.mState = 0;
					}
				}

				//対象のロードムに近づく
				if(mObj.mState == 1)
				{
					mObj.tagVec.Y = 0;
					if(mObj.mTagDog != null)
					{
						mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;

						mObj.tagDist = mObj.tagVec.Length();
						mObj.tagVec = mObj.tagVec.Normalize();

						if(mObj.tagDist > 10)
						{
							mObj.mAcc.X += mObj.tagVec.X*mObj.mDex*0.35f;
						}
					}
				}
				//街を徘徊
				else if(mObj.mState == 2)
				{
					if(dir == 2)
					{
						mObj.mCompass = false;
						// With mDex 5 this push is 50, against 1.75 for the 0.35 steer used in the
						// other states.
						mObj.mAcc.X += mObj.mDex*10;
					}
					else if(dir == 4)
					{
						mObj.mCompass = false;
						mObj.mAcc.X -= mObj.mDex*10;

					}
					else if(dir == 3)
					{
						mObj.mCompass = true;
						mObj.mAcc.X += mObj.mDex*10;
					}
					else if(dir == 1)
					{
						mObj.mCompass = true;
						mObj.mAcc.X -= mObj.mDex*10;
					}
				}
				//対象を攻撃
				else if(mObj.mState == 3)
				{
					mObj.tagVec.Y = 0;
					//対象ロードム
					if(mObj.mTagDog != null)
					{
						mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;

						mObj.tagDist = mObj.tagVec.Length();
						mObj.tagVec = mObj.tagVec.Normalize();


						if(mObj.tagDist > 10)
						{
							mObj.mAcc.X += mObj.tagVec.X*mObj.mDex*0.35f;
						}
						else
						{
							// Within 10 units it strikes once every 61 frames, because mWait
							// counts down from 60 to 0 before the next hit; hits on an mTagSpr
							// target take double the roll.
							if(mObj.mWait == 0)
							{
								mObj.mWait = 60;
								mObj.mTagDog.AddDamage(CUtil.Rand%mObj.mPow + 1,2);
							}
							else
							{
								mObj.mWait--;	
							}
						}
					}
					//対象捕食物
					else if(mObj.mTagSpr != null)
					{
						mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;

						mObj.tagDist = mObj.tagVec.Length();
						mObj.tagVec = mObj.tagVec.Normalize();

						if(mObj.tagDist > 10)
						{
							mObj.mAcc.X += mObj.tagVec.X*mObj.mDex*0.35f;
						}
						else
						{
							if(mObj.mWait == 0)
							{
								mObj.mWait = 60;
								mObj.mTagSpr.AddDamage((CUtil.Rand%mObj.mPow + 1)*2,2);
							}
							else
							{
								mObj.mWait--;	
							}
						}
					}
				}
			}

			// Movement is applied even when dead, so leftover acceleration still decays into
			// motion.
			mObj.UpdatePos();
		}
	}

	public class WaterElravo : AnimalSprite
	{
		public WaterElravo()
		{
		}

		//***************************************************
		//ロボット初期化
		//***************************************************
		public override void  Init()
		{
			base.Init();

			mHp    = 10;
			mHpMax = 10;
			mPow   = 2;
			mDex   = 5;

			SetInfo(
				10,0,0,0,
				5,
				20,
				5,
				0,0);


			// The last index is column then row, as UniqueAnimal reads it; patterns 0 and 1
			// alternate columns 1 and 2 on row 0, while patterns 2, 3 and 4 repeat a single frame.
			mPtn_f_num[0][0][0] = 1;
			mPtn_f_num[0][0][1] = 0;
			mPtn_f_num[0][1][0] = 2;
			mPtn_f_num[0][1][1] = 0;

			mPtn_f_num[1][0][0] = 1;
			mPtn_f_num[1][0][1] = 0;
			mPtn_f_num[1][1][0] = 2;
			mPtn_f_num[1][1][1] = 0;

			mPtn_f_num[2][0][0] = 1;
			mPtn_f_num[2][0][1] = 1;
			mPtn_f_num[2][1][0] = 1;
			mPtn_f_num[2][1][1] = 1;

			mPtn_f_num[3][0][0] = 0;
			mPtn_f_num[3][0][1] = 1;
			mPtn_f_num[3][1][0] = 0;
			mPtn_f_num[3][1][1] = 1;

			mPtn_f_num[4][0][0] = 0;
			mPtn_f_num[4][0][1] = 0;
			mPtn_f_num[4][1][0] = 0;
			mPtn_f_num[4][1][1] = 0;

			mType  = ObjectType.Unique;

			// Each Init installs a fresh updater, so Init must run before Update.
			mUpdater = new WElravoUpdater(this);
		}


		//***************************************************
		//更新
		//***************************************************
		public override void Update()
		{
			//ポーズ中は動かない
			if(mPause) return;

			if(!mActive) return;

			base.Update();

			// There is no cry once dead; while the stage is the viewed one, a cry is tried every
			// 120 frames with a 1 in 6 chance.
			if(isDead)
			{
				return;
			}


			//鳴き声
			if(mStg == StageManger.mpInstance.mViewTargrt)
			{
				mSoundFrame++;
				if(mSoundFrame >= 120)
				{
					mSoundFrame = 0;

					if(CUtil.Rand%6 == 0)
					{
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nyou_Wav);
					}
				}
			}

		}

	}

}
