/*
 * Runs the owner's OwnerUpdater on every stage, but animation, damage handling and elravo contact
 * happen only on the viewed stage. On death it stops the damage flash, stays visible in pattern 2
 * and deactivates itself after 601 frames. While alive on view, it advances its two-step animation
 * every 16 frames and passes its position, flip and compass to the elravo when within 200 units.
 * It also rolls now and then for a sound.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	/// <summary>
	/// The owner character: does not show a life gauge, wanders on its own, and reports its
	/// position to the elravo when near it.
	/// </summary>
	public class OwnerSprite : AnimalSprite
	{
		//-------------------------------------------------------------------------
		// CTOR
		//-------------------------------------------------------------------------
		public OwnerSprite()
		{
			
		}
		
		//-------------------------------------------------------------------------
		// Method
		//-------------------------------------------------------------------------
		public override void Init()
		{
			mUpdater = new OwnerUpdater( this );
			
			// 地上
			mPtn_f_num[0][0][0] = 0;
			mPtn_f_num[0][0][1] = 0;
			mPtn_f_num[0][1][0] = 1;
			mPtn_f_num[0][1][1] = 0;

			// 歩く
			mPtn_f_num[1][0][0] = 0;
			mPtn_f_num[1][0][1] = 0;
			mPtn_f_num[1][1][0] = 1;
			mPtn_f_num[1][1][1] = 0;
			
			// 飛ぶ
			mPtn_f_num[2][0][0] = 0;
			mPtn_f_num[2][0][1] = 0;
			mPtn_f_num[2][1][0] = 1;
			mPtn_f_num[2][1][1] = 0;
			
			// 攻撃
			mPtn_f_num[3][0][0] = 0;
			mPtn_f_num[3][0][1] = 0;
			mPtn_f_num[3][1][0] = 1;
			mPtn_f_num[3][1][1] = 0;
			
			// やられ
			mPtn_f_num[4][0][0] = 0;
			mPtn_f_num[4][0][1] = 0;
			mPtn_f_num[4][1][0] = 1;
			mPtn_f_num[4][1][1] = 0;

			mAnmWait[0] = 15;
			mAnmWait[1] = 15;
			mAnmWait[2] = 15;
			mAnmWait[3] = 15;
			mAnmWait[4] = 15;

			mAttr = 2;

			OfsY = -60;

			mHp = mHpMax = 50;
			mPow = 5;
			mDex = 4;

			isLifeGage = false;
			mType = ObjectType.Unique;
		}

		public override void Update()
		{
			if( mPause  == true ) return;
			if( mActive == false ) return;

			// Called before the death and stage checks, so movement carries on off screen and
			// after death; OwnerUpdater itself skips walking when dead.
			mUpdater.Update();

			if( isDead == true )
			{
				// Clearing the flash state and forcing mRender each frame keeps the dead owner
				// steadily shown rather than blinking.
				this.mDmgFlashCount = 0;
				this.mDmgFlashStep	= 0;
				this.mDmgFlashFrame = 0;
				this.mRender = true;
				mAnmPtn = 2;
				mDeadFrame++;
				// Counts only while active, and mDeadFrame is back at 0 when the sprite goes
				// inactive.
				if( mDeadFrame > 600 )
				{
					mDeadFrame = 0;
					this.mActive = false;
					return;
				}
			}

			if( mStg != StageManger.mpInstance.mViewTargrt ) return;

			if( isDead == false )
			{
				this.mFrame++;
				if( mFrame > mAnmWait[mAnmPtn] )
				{
					mFrame = 0;
					this.mAnmPtn2++;
					if( mAnmPtn2 > 1 )
					{
						mAnmPtn2 = 0;
					}
				}
			}
			
			// This still runs when dead, so the shown frame follows pattern 2 with mAnmPtn2 frozen
			// where it was.
			mCol = mPtn_f_num[mAnmPtn][mAnmPtn2][0];
			mRow = mPtn_f_num[mAnmPtn][mAnmPtn2][1];

			DmgUpdate();
			this.UpdateSprite();

			if( isDead == true ) return;

			if( this.mStg == StageManger.mpInstance.mViewTargrt )
			{
				BaseElravo elravo = SpriteManager.mpInstance.GetElravo();
				if( elravo != null )
				{
					// Within 200 units of the elravo, the owner's position and facing are handed to
					// it each frame.
					if( elravo.Contain( this.mPos.X, this.mPos.Y, 200.0f ) == true )
					{
						elravo.SetEvilPos( this.mPos, mFlip, mCompass );
					}
				}
				// サウンド
				mSoundFrame++;
				if( mSoundFrame >= 120 )
				{
					mSoundFrame = 0;
					if( ( CUtil.Rand % 6 ) == 0 )
					{
						Pyg_SoundManager.mpInstance.PlaySound( CSoundEffects.enzi3, 1.0f, true );
					}
				}
			}
		}

		public override void Render()
		{
			base.Render();
		}
	}
}
