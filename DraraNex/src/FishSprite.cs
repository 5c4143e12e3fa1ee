/*
 * Defines a ground animal that hops on a fixed timer and sometimes spawns a nut. FishSprite.Init
 * sets its stats and installs a FishUpdater. The updater edits the shared mObj fields (vertical
 * acceleration and the ground flag) before AnimalUpdater.Update runs. GroundCheck clamps the body
 * to a floor line at Y 280.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using PSM_Pygmy_Lib;

namespace DraraNex{
	public class FishUpdater : AnimalUpdater{
		
		public int mWaitAtk;
		public int mCreateFrame;
		
		public FishUpdater(AnimalSprite obj)
			: base(obj){
		}
		
		public override void Update(){
			
			
			if(!mObj.isDead){
				
				mWaitJump ++;
				mCreateFrame ++;
				
				// Every 30th frame is a jump frame: if grounded, acceleration becomes -mDex*4,
				// which is -4 with mDex 1. Gravity is skipped on that frame; every other frame
				// adds 0.196.
				if(mWaitJump >= 30){
					mWaitJump = 0;
					if(mObj.mGround){
						mObj.mAcc.Y = -mObj.mDex * 4;
						mObj.mGround = false;
					}
				}
				else{
					mObj.mAcc.Y += 0.196f;
				}

				//木の実生む
				if(mCreateFrame >= 600){
					mCreateFrame = 0;
					if(CUtil.Rand % 3 == 0){
						SpriteManager.mpInstance.addNutsSprite(	28, mObj.mStg, 0, 0, 0, 
			    		                                       	(int)mObj.mPos.X, (int)mObj.mPos.Y, mObj.Zdepth - 0.000001f); 
					}
				}
				
			}
			
			base.Update();
		}
		
	}

	public class FishSprite : AnimalSprite{
		
		public FishSprite(){
			
		}
		
		public override void Init (){
			base.Init ();
			mHpMax = mHp = 12;
			mPow = 3;
			mDex = 1;
			OfsY = 50;
			
			SetInfo(6, 1, 2, 1, 5, 25, 1, 0, 0);
			
			mPtn_f_num[2][0][0] = 1;
			mPtn_f_num[2][0][1] = 1;
			mPtn_f_num[2][1][0] = 1;
			mPtn_f_num[2][1][1] = 1;
			
			mType = ObjectType.Animal;
			
			mUpdater = new FishUpdater(this);
		}
		
		public override void GroundCheck(){
			
			if(mGravity){
				if(mPos.Y > 280){
					mPos.Y = 280;
					mAcc.Y = 0;
					mGround = true;
				}
				else{
					mGround = false;
				}
			}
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
			
			// Plays only while this stage is the viewed one: every 120 frames, a 1-in-2 roll plays
			// the cry.
			if(mStg == StageManger.mpInstance.mViewTargrt){
				mSoundFrame ++;
				if(mSoundFrame >= 120){
					mSoundFrame = 0;
					if(CUtil.Rand % 2 == 0){
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nyou2, 1.0f, true);
					}
				}
			}

		}
		
	}
}
