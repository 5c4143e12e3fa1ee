/*
 * Drives one allied creature from the state of the player's creature returned by
 * SpriteManager.GetElravo. Every 61st call it picks mDogState: idle wandering, following, heading
 * toward a player found on another stage, copying the player's attack or predation target, or
 * sleeping. Idle and follow set their targets only on that tick, while attacking and sleeping act
 * on every call. AtkWait and mHeartFrame count down across calls, and mObj holds all movement
 * output.
 */
using System;

namespace DraraNex
{
	public class DogUpdaterFriend : DogUpdater
	{
		public DogUpdaterFriend(BaseElravo obj) : base(obj)
		{
		}

		/// <summary>
		/// mRootWait counts up on each call, so the decision block runs only when it passes 60: the
		/// 61st call resets it to 0.
		/// </summary>
		public override void Update()
		{
			this.mObj.mRootWait++;
			// Stays -1 unless SearchPlayer sets it below, so the state-2 moves further down happen
			// only on a decision tick.
			int num = -1;
			if (this.mObj.mRootWait > 60)
			{
				this.mObj.mRootWait = 0;
				BaseElravo elravo = SpriteManager.mpInstance.GetElravo();
				if (elravo != null)
				{
					if (elravo.mStg == this.mObj.mStg)
					{
						// The friend copies the player's attack only while the player has a
						// target, and it keeps just one target: a prey object clears mTagDog,
						// otherwise mPreObj is cleared.
						if ((elravo.mTagDog != null || elravo.mPreObj != null) && (elravo.mStateF == ElravoFState.Attack || elravo.mStateF == ElravoFState.Predation2))
						{
							this.mDogState = 3;
							this.mObj.mStateF = elravo.mStateF;
							if (elravo.mPreObj != null)
							{
								this.mObj.mPreObj = elravo.mPreObj;
								this.mObj.mTagDog = null;
							}
							else
							{
								this.mObj.mTagDog = elravo.mTagDog;
								this.mObj.mPreObj = null;
							}
						}
						else if (elravo.mStateF == ElravoFState.Contact)
						{
							this.mObj.mStateF = elravo.mStateF;
							this.mDogState = 1;
							this.mObj.mTagDog = elravo;
						}
						else if (elravo.mStateF == ElravoFState.Peace)
						{
							this.mDogState = 4;
							this.mObj.mTarget.X = this.mObj.mPos.X;
						}
						else
						{
							this.mDogState = 0;
							this.mObj.mStateF = elravo.mStateF;
						}
						// mDirectFrame persists across decision ticks, so every 10th such tick
						// outside Contact forces following the player instead of the state chosen
						// above.
						if (elravo.mStateF != ElravoFState.Contact)
						{
							this.mDirectFrame++;
							if (this.mDirectFrame >= 10)
							{
								this.mDirectFrame = 0;
								this.mDogState = 1;
								this.mObj.mTagDog = elravo;
							}
						}
					}
					else
					{
						this.mObj.mTagDog = null;
						this.mDogState = 0;
						num = SpriteManager.mpInstance.SearchPlayer(this.mObj.mStg);
						if (num != -1)
						{
							this.mDogState = 2;
						}
					}
				}
				else
				{
					this.mDogState = 0;
				}
				if (this.mDogState == 0)
				{
					if (this.mObj.mGround)
					{
						if (this.mRootWait2 <= 0)
						{
							// The target X is shifted by Rand % 400 - 200 from the current
							// position, so a Rand of 350 gives an offset of +150.
							if (CUtil.Rand % 2 == 0)
							{
								this.mObj.mTarget.X = this.mObj.mPos.X + (float)(CUtil.Rand % 400 - 200);
							}
							else
							{
								this.mObj.mTarget.X = this.mObj.mPos.X + (float)(CUtil.Rand % 400 - 200);
							}
							if (CUtil.Rand % 3 == 0)
							{
								this.mObj.mTarget.Y = this.mObj.mPos.Y - (float)(CUtil.Rand % 50 + 20);
								this.mObj.isJump = true;
							}
							else
							{
								this.mObj.mTarget.Y = this.mObj.mPos.Y;
								this.mObj.isJump = false;
							}
							// Holds the chosen target for Rand % 60 + 60 decision ticks; a Rand of
							// 75 gives 75.
							this.mRootWait2 = CUtil.Rand % 60 + 60;
						}
						// This countdown advances only on the ground, so an airborne friend keeps
						// its current wander target.
						this.mRootWait2--;
					}
				}
				else if (this.mDogState == 1)
				{
					this.mObj.tagVec.Y = 0f;
					if (this.mObj.mTagDog != null)
					{
						this.mObj.tagVec.X = this.mObj.mTagDog.mPos.X - this.mObj.mPos.X;
						this.mObj.mTagDist = this.mObj.tagVec.Length();
						this.mObj.tagVec = this.mObj.tagVec.Normalize();
						if (this.mObj.tagVec.X < 0f)
						{
							if (!this.mObj.mTagDog.mFlip)
							{
								if (this.mObj.mTagDist > 50f)
								{
									this.mObj.mTarget.X = this.mObj.mTagDog.mPos.X;
									this.mObj.mTarget.Y = this.mObj.mTagDog.mPos.Y;
									if (this.mObj.mTarget.Y < this.mObj.mPos.Y)
									{
										this.mObj.isJump = true;
									}
								}
							}
							else if (this.mObj.mTagDist > 50f)
							{
								this.mObj.mTarget.X = this.mObj.mTagDog.mPos.X;
								this.mObj.mTarget.Y = this.mObj.mTagDog.mPos.Y;
								if (this.mObj.mTarget.Y < this.mObj.mPos.Y)
								{
									this.mObj.isJump = true;
								}
							}
						}
						else if (this.mObj.tagVec.X > 0f)
						{
							if (this.mObj.mTagDog.mFlip)
							{
								// With the player to the right, the target is 100 units short of
								// the player's X; with the player to the left, it is the player's
								// exact position.
								if (this.mObj.mTagDist > 50f)
								{
									this.mObj.mTarget.X = this.mObj.mTagDog.mPos.X - 100f;
									this.mObj.mTarget.Y = this.mObj.mTagDog.mPos.Y;
									if (this.mObj.mTarget.Y < this.mObj.mPos.Y)
									{
										this.mObj.isJump = true;
									}
								}
							}
							else if (this.mObj.mTagDist > 50f)
							{
								this.mObj.mTarget.X = this.mObj.mTagDog.mPos.X - 100f;
								this.mObj.mTarget.Y = this.mObj.mTagDog.mPos.Y;
								if (this.mObj.mTarget.Y < this.mObj.mPos.Y)
								{
									this.mObj.isJump = true;
								}
							}
						}
					}
				}
			}
			if (this.mDogState == 2 && num == 2)
			{
				this.mObj.mCompass = false;
				this.mObj.mTarget.X = this.mObj.mPos.X + 1000f;
			}
			else if (this.mDogState == 2 && num == 4)
			{
				this.mObj.mCompass = false;
				this.mObj.mTarget.X = this.mObj.mPos.X - 1000f;
			}
			else if (this.mDogState == 2 && num == 3)
			{
				this.mObj.mCompass = true;
				this.mObj.mTarget.X = this.mObj.mPos.X + 1000f;
			}
			else if (this.mDogState == 2 && num == 1)
			{
				this.mObj.mCompass = true;
				this.mObj.mTarget.X = this.mObj.mPos.X - 1000f;
			}
			else if (this.mDogState == 3)
			{
				this.mObj.tagVec.Y = 0f;
				if (this.mObj.mTagDog != null)
				{
					this.mObj.mTarget.X = this.mObj.mTagDog.mPos.X;
					this.mObj.mTarget.Y = this.mObj.mTagDog.mPos.Y;
					if (this.mObj.mTarget.Y < this.mObj.mPos.Y)
					{
						this.mObj.isJump = true;
					}
					// Attacks when AtkWait is 0, then waits 60 calls, so hits land every 61st call
					// while in state 3.
					if (this.AtkWait == 0)
					{
						this.AtkWait = 60;
						if (this.mObj.mStateF == ElravoFState.Predation2)
						{
							this.mObj.mTagDog.Predation();
						}
						else
						{
							this.mObj.mTagDog.AddDamage(CUtil.Rand % this.mObj.mPow + 1, 2, false);
						}
					}
					else
					{
						this.AtkWait--;
					}
				}
				else if (this.mObj.mPreObj != null)
				{
					this.mObj.mTarget.X = this.mObj.mPreObj.mPos.X;
					this.mObj.mTarget.Y = this.mObj.mPreObj.mPos.Y;
					if (this.mObj.mTarget.Y < this.mObj.mPos.Y)
					{
						this.mObj.isJump = true;
					}
					if (this.AtkWait == 0)
					{
						this.AtkWait = 60;
						if (this.mObj.mStateF == ElravoFState.Predation2)
						{
							this.mObj.mPreObj.AddDamagePre(0, 2);
						}
						else
						{
							this.mObj.mPreObj.AddDamage((CUtil.Rand % this.mObj.mPow + 1) * 2, 2);
						}
					}
					else
					{
						this.AtkWait--;
					}
				}
			}
			else if (this.mDogState == 4)
			{
				this.mObj.isSleep = true;
			}
			// Hearts appear only for the stage being viewed. mHeartFrame starts at 0, so the first
			// viewed call shows one at once.
			if (this.mObj.mStg == StageManger.mpInstance.mViewTargrt)
			{
				this.mHeartFrame--;
				if (this.mHeartFrame <= 0)
				{
					UIManager.mpInstance.SetHeart(this.mObj.mMouthX, this.mObj.mPos.Y);
					// Next heart after 1800 + Rand % 120 + 120 calls; a Rand of 250 gives 1930.
					this.mHeartFrame = 1800 + CUtil.Rand % 120 + 120;
				}
			}
		}

		/// <summary>
		/// Countdown between attacks in state 3, shared by the mTagDog and mPreObj paths.
		/// </summary>
		public int AtkWait;

		public int mDirectFrame;

		/// <summary>
		/// Decremented only while the friend's stage is the view target.
		/// </summary>
		public int mHeartFrame;
	}
}
