/*
 * Drives an AnimalSprite variant that Init leaves with no updater, so the sprite moves itself.
 * Each frame it runs LifeUpdate and a ground check, then a state branch: state 1 pushes mAcc
 * toward mTarget, and state 2 pushes toward a chosen sprite and tries to eat it. UpdatePos then
 * applies and damps that acceleration. SetTargetPos picks the state and the target from a touched
 * point. Crossing a stage edge hands the object to the neighbouring stage through StageChange.
 * Death drops a chrysalis, and a third successful Predation replaces the object with a new
 * TypeElravo sprite that carries its HP.
 */
using System;
using SecureString = System.String;
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	public class UniqueAnimal : AnimalSprite
	{
		public ObjSprite mPreObj;
		public bool      isTouch;

		protected int mTagWait;

		//================================================================
		//================================================================
		public UniqueAnimal()
		{
			mStage_Width = ElravoApp.mpInstance.mStgWidth;
		}



		//***************************************************
		//ロボット初期化
		//***************************************************
		public override void Init()
		{
			base.Init();

			// mDex depends on the texture id; ids not listed keep whatever mDex they already had.
			switch(mTex_Id){

			case 13:
				mDex = 5;
				break;

			case 10:
				mDex = 7;
				break;

			case 8:
				mDex = 6;
				break;

			case 175:
				mDex = 5;
				break;
			}

			mHpMax = 20;
			mType = ObjectType.Unique;
			mUpdater = null;
		}


		//***************************************************
		//メインアップデート
		//***************************************************
		public override void Update()
		{
			//ポーズ中は動かない
			if(mPause) return;
			//非アクティブのときも動かない
			if(!mActive)
			{
				return;
			}

			//ステート更新
			LifeUpdate();


			//地面設置判定
			GroundCheck();

			if(mUpdater != null)
			{
				mUpdater.Update();
			}

			//接近ステート
			if(mState == 1)
			{
				//地上は歩く
				if(mGround)
				{
					tagVec = mTarget - mPos;
					tagDist = tagVec.Length();
					tagVec = tagVec.Normalize();

					// Within 10 units the approach ends and the state drops to 0.
					if(tagDist > 10)
					{
						//歩く
						//対プレイヤーの時
						if(mAttr == 0)
						{
							mAcc.X += tagVec.X*mDex*2;
						}
						//とりの時は浮遊
						else
						{
							mAcc.X += tagVec.X*mDex*0.35f;
						}


						//スライム、とりの場合はジャンプ
						if(tagVec.Y < 0)
						{
							mAcc.Y += tagVec.Y * mDex*2;
							mGround = false;
						}
					}
					else
					{
						mState = 0;
					}
				}
				//地上にいない
				else
				{
					//とりの場合
					if(mAttr == 3)
					{
						tagVec = mTarget - mPos;
						tagDist = tagVec.Length();
						tagVec = tagVec.Normalize();

						if(tagDist > 10)
						{
							mAcc.X += tagVec.X*mDex*0.35f;
							mAcc.Y += tagVec.Y*mDex*0.35f;
						}
						else
						{
							mState = 0;
						}
					}
				}
			}
			//街を徘徊
			else if(mState == 2)
			{
				// State 2 steers on X only; once within 10 units it eats the target only if
				// GetPredationObj3 accepts it.
				tagVec.Y = 0;
				if(mTagSpr != null)
				{
					tagVec.X = mTagSpr.mPos.X - mPos.X;

					tagDist = tagVec.Length();
					tagVec = tagVec.Normalize();

					if(tagDist > 10)
					{
						mAcc.X += tagVec.X*mDex*0.35f;
					}
					else
					{
						if(SpriteManager.mpInstance.GetPredationObj3(mTagSpr,mPos.X,mPos.Y) == true)
						{
							Predation();
						}
					}
				}
			}

			// Position is applied before the death and predation checks, so this frame's move
			// still happens.
			UpdatePos();

			//死亡時
			if(isDead)
			{
				mAnmPtn = 2;

				mActive = false;
				SpriteManager.mpInstance.addChrysalis(mStg,mPos,mAttr);
				return;
			}
			else if(mPreCount >= 3)
			{
				mPreCount = 0;
				mActive = false;
				mRender = false;
				SpriteManager.mpInstance.mPlayerAnimId = -1;

				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face1_Wav);

				SpriteManager.mpInstance.addSprite(
					mHp,
					StageManger.mpInstance.mViewTargrt,
					SpriteType.TypeElravo,
					(int)mPos.X,
					(int)mPos.Y,
					UIManager.mpInstance.mSelectElement
					);

				return;
			}


			//アニメーション値更新
			mFrame++;
			// mAnmPtn2 toggles between 0 and 1 every mAnmWait[mAnmPtn]+1 frames; a wait of 5 flips
			// it on every sixth frame.
			if(mFrame > mAnmWait[mAnmPtn])//設定したフレーム数が経過したら
			{
				//アニメーションカウンター初期化
				mFrame = 0;
				//アニメーションパターンを更新する
				mAnmPtn2++;

				//指定のアニメーション数に達した場合初期化
				if(mAnmPtn2 > 1)
				{
					mAnmPtn2 = 0;
				}
			}

			//羽ばたき
			if(mAttr == 0)
			{
				if(mAnmPtn2 != 0)
				{
					if(mGround)
					{
						mAcc.Y = -mDex*4;
						mGround = false;
					}
				}
			}
			else if(mAttr == 3)
			{
				if(mAnmPtn2 == 0)
				{
					mAcc.Y -= 0.3f;
				}
				else
				{
					mAcc.Y += 0.3f;
				}
			}

			mCol = mPtn_f_num[mAnmPtn][mAnmPtn2][0];
			mRow = mPtn_f_num[mAnmPtn][mAnmPtn2][1];

			DmgUpdate();

			UpdateSprite();
		}

		//***************************************************
		//座標更新
		//***************************************************
		public override void UpdatePos()
		{
			// pos_old keeps the position from before the move, for the edge bounce below.
			pos_old = mPos;

			mPos.X += mAcc.X;
			mPos.Y += mAcc.Y;

			// Acceleration decays by 0.4 each frame, so an impulse of 10 moves 10, then 4, then
			// 1.6; facing follows the sign of the remaining X, and zero counts as not flipped.
			mAcc.X *= 0.4f;
			mAcc.Y *= 0.4f;
			if(mAcc.X > 0)
			{
				mFlip = true;
			}
			else
			{
				mFlip = false;
			}

			int stg;

			// The edges lie at mStage_Width plus or minus mStgColWidthH, widened by 40; with 480
			// and 240 that gives 760 and 200.
			int right	= mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 40;
			int left	= mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 40;

			if(mPos.X > right)
			{
				// If ChangeStage returns the current stage, the object goes back to its previous
				// X, clamped to the edge, and turns around.
				stg = StageManger.mpInstance.ChangeStage(false);

				if(stg != mStg)
				{
					// The object enters the new stage just inside its left bound.
					mPos.X = mStage_Width - ElravoApp.mpInstance.mStgColWidthH;
					mState = 0;

					StageChange(stg);
				}
				else
				{
					if(right < pos_old.X) pos_old.X = right;
					mPos.X = pos_old.X;
					mFlip = !mFlip;
				}

				if(CUtil.Rand%2 == 0)
					mCompass = !mCompass;

				// mStg is assigned only after StageChange, which needs the old stage id.
				mStg   = stg;

				return;
			}
			else if(mPos.X < left)
			{
				stg = StageManger.mpInstance.ChangeStage(true);
				if(stg != mStg)
				{
					mPos.X = mStage_Width + ElravoApp.mpInstance.mStgColWidthH;
					mState = 0;
					StageChange(stg);
				}
				else
				{
					if(left > pos_old.X) pos_old.X = left;
					mPos.X = pos_old.X;
					mFlip = !mFlip;
				}

				if(CUtil.Rand%2 == 0)
					mCompass = !mCompass;

				mStg   = stg;
			}
		}

		//***************************************************
		//地上チェック
		//***************************************************
		public override void GroundCheck()
		{
			//落下
			if(mGravity)
			{
				// Y 280 acts as the floor: past it the position is clamped and the Y acceleration
				// is cleared.
				if(mPos.Y > 280)
				{
					mPos.Y = 280;
					mAcc.Y = 0;
					mGround = true;
				}
				else
				{
					mGround = false;
				}
			}


			// Gravity per frame: mAttr 3 gets none, mAttr 0 gets 0.98 only while mAnmPtn2 is 0,
			// and any other value gets 0.49.
			if(mAttr != 3)
			{
				//常重力
				if(mAttr == 0)
				{
					//羽を広げているときは重力無し
					if(mAnmPtn2==0)
					{
						mAcc.Y += 0.98f;
					}
				}
				//スリング
				else
				{
					mAcc.Y += 0.49f;
				}
			}
		}

		//***************************************************
		//目標となる座標をセット
		//***************************************************
		public override void SetTargetPos(float x,float y)
		{
			// A touch in state 0 switches to state 2 and searches for an edible sprite near the
			// point; any other state clears mTagSpr. With no sprite found the state becomes 1 and
			// the raw point is the target.
			if(mState == 0)
			{
				mState = 2;
			}

			if(mState == 2)
			{
				mTagSpr = StageManger.mpInstance.mStage[mStg].GetPredationObjTag2(x,y,mId,0);
			}
			else
			{
				mTagSpr = null;
			}


			if(mTagSpr != null)
			{
				mTarget.X = mTagSpr.mPos.X;
			}
			else
			{
				mState = 1;

				mTarget.X = x;
			}
			mTarget.Y = y;

			isTouch = true;

			//繰り返し
			mTagWait = 60;
			mWait = 0;
		}

		//***************************************************
		//ステージ切り替え
		//***************************************************
		public void StageChange(int stg)
		{
			// Moves the object between stage lists using the old mStg, so this must run before
			// mStg is reassigned.
			StageManger.mpInstance.ChageStgAnimal(mStg,stg,this);

			switch(CUtil.Rand%3)
			{
			case 0:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar1_Wav);
				break;

			case 1:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar2_Wav);
				break;

			case 2:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar3_Wav);
				break;
			}


			mTagSpr = null;
			UIManager.mpInstance.SetCompLock2();

			// Passing true forces a garbage collection before the memory total is read.
			System.Console.WriteLine("memory:" + GC.GetTotalMemory(true));
		}

		//***************************************************
		//ダメージを与える
		//***************************************************
		public override void AddDamage(int dmg,int type=0)
		{
			//死んでたらやらない
			if(isDead) return;

			// After the base damage, HP is clamped at 0 and isDead is set; the guard above turns
			// later hits into no-ops, and Update handles the death.
			base.AddDamage(dmg,type);

			if(mHp <= 0)
			{
				mHp = 0;
				isDead = true;
			}
		}

		//***************************************************
		//捕食
		//***************************************************
		public override void Predation()
		{
			//利用状態かチェック
			bool isUse = SpriteManager.mpInstance.GetPredationObj2(mTagSpr,mPos.X,mPos.Y);
			//利用中なら実行
			if(isUse == true)
			{
				//捕食を実行
				if(SpriteManager.mpInstance.ObjPredation(mTagSpr) == true)
				{
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sika1_Wav);

					mPreCount++;

					mTagSpr = null;

					mState = 0;
				}
			}
		}

		//***************************************************
		//HP回復
		//***************************************************
		public void AddHp(int val)
		{
			// Capped at mHpMax, which is 20 after Init: 18 + 5 becomes 20.
			mHp += val;
			if(mHp >= mHpMax) mHp = mHpMax;
		}
	}
}
