/*
 * Drives a walking animal through the state number in mObj.mState: 0 wanders, 1 and 3 chase a dog
 * or a target sprite, 2 reacts to a threat, 4 heads for a weaker animal, 5 closes in and attacks,
 * and 6 walks one way. WormUpdater.Update first runs GroundCheck, then re-chooses the state on
 * timers, random rolls and SpriteManager queries. It applies the chosen push to mAcc.X and ends
 * with UpdatePos. WormSprite sets stats and plays a periodic sound.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using PSM_Pygmy_Lib;

namespace DraraNex{
	public class WormUpdater : AnimalUpdater{

		public int mWaitAtk;

		public WormUpdater(AnimalSprite obj)
			: base(obj){
		}

		public override void Update(){

			mObj.GroundCheck();

			// A surprise lasts 600 frames; during it, no state logic or push runs, only the ground
			// check and UpdatePos.
			if(isSurprise){
				mSurpriseFrame ++;
				if(mSurpriseFrame >= 600){
					mSurpriseFrame = 0;
					isSurprise = false;
				}
			}

			if(!mObj.isDead && !isSurprise){

				mObj.mRootWait ++;
				int temp = -1;

				// After more than 300 frames on one stage, a 1-in-11 roll calls CheckStg and
				// switches to state 6; otherwise the state returns to 0. A change of stage
				// restarts the count.
				if(mObj.mStg == mOldStg){
					mAreaFrame ++;
					if(mAreaFrame > 300){
						mAreaFrame = 0;
						if(CUtil.Rand % 11 == 0){
							CheckStg(mObj.mStg);
							mObj.mState = 6;
						}
						else{
							mObj.mState = 0;
						}
					}
				}
				else{
					mAreaFrame = 0;
					mOldStg = mObj.mStg;
				}

				// With this worm's mDex of 1, Rand%1 is 0, so the push strength is always 1.
				float addLength = (CUtil.Rand % mObj.mDex) + 1;

				if(mObj.mRootWait > 60){
					mObj.mRootWait = 0;

					temp = -1;

					//周りに敵が居たら
					if(temp != -1){
						mObj.mState = 2;
					}
					//自分が表示中なら
					else if(mObj.mStg == StageManger.mpInstance.mViewTargrt){
						if(CUtil.Rand % 100 == 0){
							if(CUtil.Rand % 2 != 0){
								// CheckCharacter's result replaces mObj, so from here on the
								// updater reads and writes whatever sprite it returns.
								mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 0);
							}
							else{
								mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 0);
								
								//探して、発見したキャラがすでに犬に狙われてたら
								if(mObj.mTagDog != null){
									//HPが対象犬より弱ければ
									if(mObj.mTagDog.mHp < mObj.mHp){
										//可愛くて愛くるしい犬に向かう
										mObj.mState = 3;
									}
								}
								//犬に狙われてなければ普通に歩く
								else{
									//普通に歩く
									mObj.mState = 0;
								}
							}
						}
						else{
							//普通に歩く
							mObj.mState = 0;
						}
					}
					//弱いものを狙う
					else if(mObj.mState < 4){
						// SearchWeakAnimal returns -1 when nothing is found; 0 leads to state 5,
						// and any other code is kept in mWeakRet as the direction for state 4.
						mWeakRet = SpriteManager.mpInstance.SearchWeakAnimal(mObj.mStg, mObj.mAttr);
						if(mWeakRet != -1){
							//木に囲まれていなければ
							if(mWeakRet != 0){
								//弱いものを探しに行く
								mObj.mState = 4;
							}
							else{
								mObj.mState = 5;
							}
						}
					}
					else if(mObj.mState == 5){
						mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 1);
					}
					else{
						//普通に歩く
						mObj.mState = 0;
					}
				}

				//たまにストップ
				if(CUtil.Rand % 100 == 0){
					mObj.mState = 0;
					mObj.mRootWait = 0;
				}

				//普通に歩く
				if(mObj.mState == 0){
					// Wandering acts only on the ground. When mWait runs out, it kicks left or
					// right by addLength, then waits Rand%60 + 60 frames (70 for a roll of 10).
					if(mObj.mGround){
						if(mObj.mWait <= 0){
							if(CUtil.Rand % 2 == 0){
								mObj.mAcc.X += addLength;
							}
							else{
								mObj.mAcc.X -= addLength;
							}
							mObj.mWait = (CUtil.Rand % 60) + 60;
						}
						mObj.mWait --;
					}
				}
				//ゴハン？
				else if(mObj.mState == 1){
					// Chasing uses X only: with Y zeroed, the normalized vector is ±1, so each
					// frame adds ±addLength*0.35 until within 10 units. A dog target takes
					// priority over mTagSpr.
					mObj.tagVec.Y = 0;
					
					if(mObj.mTagDog != null){
						mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;
						mObj.tagDist = mObj.tagVec.Length();
						mObj.tagVec = mObj.tagVec.Normalize();
						
						if(mObj.tagDist > 10.0f){
							mObj.mAcc.X += mObj.tagVec.X * addLength * 0.35f;					
						}
					}
					else if(mObj.mTagSpr != null){
						mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;
						mObj.tagDist = mObj.tagVec.Length();
						mObj.tagVec = mObj.tagVec.Normalize();
						
						if(mObj.tagDist > 10.0f){
							mObj.mAcc.X += mObj.tagVec.X * addLength * 0.35f;					
						}
					}
				}
				//びっくり
				else if(mObj.mState == 2){
					
					//近くに来ている敵への方向がわかれば
					if(temp == 0){
						if(StageManger.mpInstance.CheckQuakeVec(mObj.mStg, mObj.mPos.X)){
							mObj.mAcc.X -= (addLength * 0.5f);
						}
						else{
							mObj.mAcc.X += (addLength * 0.5f);
						}			
					}
					else if(temp == 5){
						mObj.mCompass = true;
						mObj.mAcc.X -= (addLength * 0.5f);
					}
					else if(temp == 1){
						mObj.mCompass = true;
						mObj.mAcc.X += (addLength * 0.5f);
					}
					else if(temp == 3){
						mObj.mCompass = false;
						mObj.mAcc.X -= (addLength * 0.5f);
					}
					else if(temp == 7){
						mObj.mCompass = false;
						mObj.mAcc.X += (addLength * 0.5f);
					}
					else{
						if(mObj.mCompass){
							if(temp == 8 || temp == 2){
								mObj.mAcc.X += (addLength * 0.5f);
							}
							else if(temp == 6 || temp == 4){
								mObj.mAcc.X -= (addLength * 0.5f);
							}
						}
						else{
							if(temp == 6 || temp == 8){
								mObj.mAcc.X += (addLength * 0.5f);
							}
							else if(temp == 2 || temp == 4){
								mObj.mAcc.X -= (addLength * 0.5f);
							}
						}					
					}
				}
				//犬に向かう
				else if(mObj.mState == 3){
					
					mObj.tagVec.Y = 0;
					
					if(mObj.mTagDog != null){
						mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;
						mObj.tagDist = mObj.tagVec.Length();
						mObj.tagVec = mObj.tagVec.Normalize();
						
						if(mObj.tagDist > 10.0f){
							mObj.mAcc.X += mObj.tagVec.X * addLength * 0.35f;
						}
						else{
							
							// Within 10 units it attacks once per 60-frame cooldown. Damage is
							// ((Rand%mPow)+1)*2, so a roll of 1 gives 4. The hit box sits half of
							// mRange plus the draw offsets from the body, and its range is double
							// mRange[0].
							if(mObj.mWait == 0){
								mObj.mWait = 60;

								if(mObj.mAtk != null){
									mObj.mAtk.mDmg = ((CUtil.Rand % mObj.mPow) + 1) * 2;
									mObj.mAtk.mAttr = mObj.mAttr;
									mObj.mAtk.mPos.X =  mObj.mPos.X + (mObj.mRange[0]>>1) + mObj.OfsX;
									mObj.mAtk.mPos.Y =  mObj.mPos.Y + (mObj.mRange[1]>>1) + mObj.OfsY;
									mObj.mAtk.mStg = mObj.mStg;
									mObj.mAtk.mActive = true;
									mObj.mAtk.mFrame = 1;
									mObj.mAtk.mRange = mObj.mRange[0] << 1;
									
									AtkManager.mpInstance.Add(mObj.mAtk);
								}

							}
							else{
								mObj.mWait --;
							}
						}
					}
					else if(mObj.mTagSpr != null){
						mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;
						mObj.tagDist = mObj.tagVec.Length();
						mObj.tagVec = mObj.tagVec.Normalize();
						
						if(mObj.tagDist > 10.0f){
							mObj.mAcc.X += mObj.tagVec.X * addLength * 0.35f;
						}
					}
				}
				//自分に比べて弱い奴を探す
				else if(mObj.mState == 4){

					//自分が右を向いてた場合左に進む
					if(mWeakRet == 2){
						mObj.mCompass = false;
						mObj.mAcc.X += (mObj.mDex * 0.35f);
					}
					//自分が左を向いてた場合右に進む
					else if(mWeakRet == 4){
						mObj.mCompass = false;
						mObj.mAcc.X -= (mObj.mDex * 0.35f);
					}
					//自分が右を向いてた場合左に進む
					else if(mWeakRet == 3){
						mObj.mCompass = true;
						mObj.mAcc.X += (mObj.mDex * 0.35f);
					}
					//自分が左を向いてた場合右に進む
					else if(mWeakRet == 1){
						mObj.mCompass = true;
						mObj.mAcc.X -= (mObj.mDex * 0.35f);
					}
				}
				//自分の攻撃範囲まで動く
				else if(mObj.mState == 5){
					
					mObj.tagVec.Y = 0;
					
					if(mObj.mTagSpr != null){
						mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;
						mObj.tagDist = mObj.tagVec.Length();
						mObj.tagVec = mObj.tagVec.Normalize();
						
						if(mObj.tagDist > 10.0f){
							mObj.mAcc.X += mObj.tagVec.X * addLength * 0.35f;					
						}
						else{
							
							// Same attack as in the dog chase, but aimed only at mTagSpr.
							if(mObj.mWait == 0){
								mObj.mWait = 60;

								if(mObj.mAtk != null){
									mObj.mAtk.mDmg = ((CUtil.Rand % mObj.mPow) + 1) * 2;
									mObj.mAtk.mAttr = mObj.mAttr;
									mObj.mAtk.mPos.X =  mObj.mPos.X + (mObj.mRange[0]>>1) + mObj.OfsX;
									mObj.mAtk.mPos.Y =  mObj.mPos.Y + (mObj.mRange[1]>>1) + mObj.OfsY;
									mObj.mAtk.mStg = mObj.mStg;
									mObj.mAtk.mActive = true;
									mObj.mAtk.mFrame = 1;
									mObj.mAtk.mRange = mObj.mRange[0] << 1;
									
									AtkManager.mpInstance.Add(mObj.mAtk);
								}

							}
							else{
								mObj.mWait --;
							}
						}
					}
				}
				//登場
				else if(mObj.mState == 6){
					// Keeps walking in one direction, along mAutoVec.
					mObj.mAcc.X += mAutoVec * addLength * 0.35f;
				}

				

			}

			// Reached on every path, dead or surprised included.
			mObj.UpdatePos();
		}
		
	}

	public class WormSprite : AnimalSprite{
	
		public WormSprite(){
		
		}
		
		public override void Init (){
			base.Init ();
			mHpMax = mHp = 10;
			mPow = 2;
			mDex = 1;
			
			SetInfo(2, 4, 2, 2, 5, 10, 1, 0, 1);
			
			mPtn_f_num[2][0][0] = 1;
			mPtn_f_num[2][0][1] = 1;
			mPtn_f_num[2][1][0] = 1;
			mPtn_f_num[2][1][1] = 1;
			
			mType = ObjectType.Animal;
			
			OfsY = 40;
		}
	
		public override void Update(){
			if(mPause){
				return;
			}
			
			if(!mActive){
				return;
			}
			
			base.Update ();
			
			if(isDead){
				return;
			}
			
			// On the viewed stage, a 1-in-6 roll every 120 frames plays its sound.
			if(mStg == StageManger.mpInstance.mViewTargrt){
				mSoundFrame ++;
				if(mSoundFrame >= 120){
					mSoundFrame = 0;
					if(CUtil.Rand % 6 == 0){
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.jump_Wav, 1.0f, true);
					}
				}
			}
		}
		
	}
}
