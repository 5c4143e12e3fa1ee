/*
 * Sets up the deer's look, stats and MouseUpdater-driven movement in Init; Update adds an
 * occasional call sound while its stage is on view. Animation entries are indexed
 * [pattern][step][0 column, 1 row], and mAnmWait holds the wait for each pattern. Every deer
 * pattern uses column 0 and switches between rows 0 and 1.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	public class DeerSprite : AnimalSprite
	{
		//-------------------------------------------------------------------------
		// CTOR
		//-------------------------------------------------------------------------
		public DeerSprite() : base()
		{
		}
		
		//-------------------------------------------------------------------------
		// Method
		//-------------------------------------------------------------------------
		public override void Init()
		{
			base.Init();
			
			mUpdater = new MouseUpdater( this );

			mPtn_f_num[0][0][0] = 0;
			mPtn_f_num[0][0][1] = 0;
			mPtn_f_num[0][1][0] = 0;
			mPtn_f_num[0][1][1] = 1;

			mPtn_f_num[1][0][0] = 0;
			mPtn_f_num[1][0][1] = 0;
			mPtn_f_num[1][1][0] = 0;
			mPtn_f_num[1][1][1] = 1;
			
			mPtn_f_num[2][0][0] = 0;
			mPtn_f_num[2][0][1] = 0;
			mPtn_f_num[2][1][0] = 0;
			mPtn_f_num[2][1][1] = 1;
			
			mPtn_f_num[3][0][0] = 0;
			mPtn_f_num[3][0][1] = 0;
			mPtn_f_num[3][1][0] = 0;
			mPtn_f_num[3][1][1] = 1;
			
			mPtn_f_num[4][0][0] = 0;
			mPtn_f_num[4][0][1] = 0;
			mPtn_f_num[4][1][0] = 0;
			mPtn_f_num[4][1][1] = 1;

			mAnmWait[0] = 20;
			mAnmWait[1] = 20;
			mAnmWait[2] = 20;
			mAnmWait[3] = 20;
			mAnmWait[4] = 20;
			
			OfsY = -20;

			mHp = mHpMax = 24;
			mPow = 3;
			mDex = 5;
			SetInfo( 1, 2, 1, 5, 5, 30, 5, 0, 0 );
			mType = ObjectType.Animal;
		}

		public override void Update()
		{
			if( mPause  == true ) return;
			if( mActive == false ) return;
			
			base.Update();
			
			// A dead deer still gets base.Update but makes no sound.
			if( isDead == true ) return;
			
			if( this.mStg == StageManger.mpInstance.mViewTargrt )
			{
				// サウンド
				mSoundFrame++;
				// Every 120 frames on the viewed stage there is a one-in-six roll for the call.
				if( mSoundFrame >= 120 )
				{
					mSoundFrame = 0;
					if( ( CUtil.Rand % 6 ) == 0 )
					{
						Pyg_SoundManager.mpInstance.PlaySound( CSoundEffects.sika2, 1.0f, true );
					}
				}
			}
		}
	}
}
