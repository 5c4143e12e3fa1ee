/*
 * Defines a climbing animal. Every 60th frame, SquirrelUpdater asks SpriteManager.CheckWood about
 * its position. If wood is found, it turns gravity off and sets acceleration to -mDex (-6 with
 * mDex 6). Every other frame restores gravity and adds 0.196. SquirrelSprite.Init sets stats and
 * installs the updater, and GroundCheck clamps the body to Y 280.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using PSM_Pygmy_Lib;

namespace DraraNex{
	public class SquirrelUpdater : AnimalUpdater{
		public int mWaitAtk;
		
		public SquirrelUpdater(AnimalSprite obj)
			: base(obj){
		}
		
		public override void Update(){

			mWaitJump ++;

			if(mWaitJump >= 60){
				mWaitJump = 0;
				mObj.mGravity = !SpriteManager.mpInstance.CheckWood(mObj.mPos.X,
				                                                    mObj.mPos.Y,
				                                                    mObj.mStg,
				                                                	0);
				
				if(!mObj.mGravity){
					mObj.mAcc.Y = -mObj.mDex;
				}
			}
			else{
				mObj.mGravity = true;
				mObj.mAcc.Y += 0.196f;
			}

			base.Update();
		}
		
	}

	public class SquirrelSprite : AnimalSprite{
	
		public SquirrelSprite(){
		
		}
		
		public override void Init (){
			base.Init ();
			mHpMax = mHp = 16;
			mPow = 2;
			mDex = 6;
			
			SetInfo(2, 5, 1, 2, 5, 25, 6, 0, 0);
			
			mPtn_f_num[2][0][0] = 1;
			mPtn_f_num[2][0][1] = 1;
			mPtn_f_num[2][1][0] = 1;
			mPtn_f_num[2][1][1] = 1;
			
			mType = ObjectType.Animal;
			
			OfsY = 40;


			mUpdater = new SquirrelUpdater(this);

		}
		
		public override void GroundCheck(){
			
			if(mGravity){
				// Uses >= 280, so resting exactly on the floor line also counts as grounded.
				if(mPos.Y >= 280){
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
			
			// On the viewed stage, a 1-in-6 roll every 120 frames plays its sound.
			if(mStg == StageManger.mpInstance.mViewTargrt){
				mSoundFrame ++;
				if(mSoundFrame >= 120){
					mSoundFrame = 0;
					if(CUtil.Rand % 6 == 0){
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sika1_Wav, 1.0f, true);
					}
				}
			}
		}
		
	}
}
