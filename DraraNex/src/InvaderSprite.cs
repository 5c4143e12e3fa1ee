/*
 * Implements an invader enemy. InvaderSprite.Init sets stats, tile info and the animation table
 * and attaches an InvaderUpdater; SetInv can then override the stats for invader types 0 to 3. The
 * updater makes the body hop upward every 20 updates when CheckWood reports true at its position,
 * and otherwise adds downward acceleration. It walks left or right on a random timer, or back
 * inward after UpdatePos has hit a side limit. InvaderSprite.Update fires bursts of beams, clears
 * the wall flag after 120 updates and plays random sounds on the viewed stage. UpdatePos keeps X
 * inside a band around mStage_Width.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	//******************************************************************
	//! インベーダー更新クラス.
	//******************************************************************
	public class InvaderUpdater : SquirrelUpdater
	{	
		public int mWaitAtk;
		public int mWalkFrame;
		public bool isWalkVec;

		//-------------------------------------------------------------------------
		//! コンストラクタ.
		//-------------------------------------------------------------------------
		public InvaderUpdater( AnimalSprite obj ) : base( obj )
		{
		}
		
		//-------------------------------------------------------------------------
		//! 更新.
		//-------------------------------------------------------------------------
		public override void Update()
		{	
			if( mObj.isDead == false )
			{
				mWaitJump++;

				// On every 20th update, CheckWood decides gravity: a true result turns gravity off
				// and sets an upward speed of -mDex, for example -2. On the other 19 updates
				// gravity is turned back on and 0.196 downward is added each time.
				if( mWaitJump >= 20 ){
					mWaitJump = 0;
					mObj.mGravity = !StageManger.mpInstance.mStage[ mObj.mStg ].CheckWood( mObj.mPos.X, mObj.mPos.Y, mObj.mStg, 1 );
					if( mObj.mGravity == false ){
						mObj.mAcc.Y = -mObj.mDex;
					}
				}else{
					mObj.mGravity = true;
					mObj.mAcc.Y += 0.196f;
				}
	
				 // A is 1 to mDex when Rand is non-negative, giving a push of 0.35 or 0.7 with
				 // mDex 2. mDex must not be zero or the modulo throws.
				 float A = CUtil.Rand%mObj.mDex + 1;

				//-- 歩行処理
				mWalkFrame--;
				if( mWalkFrame <= 0 ){
					// Each walking leg lasts 300 to 599 updates.
					mWalkFrame = CUtil.Rand%300 + 300;
					isWalkVec = !isWalkVec;
				}

				// While isWall is set, the timer is ignored and the push follows mFlip. UpdatePos
				// has just inverted mFlip at the limit, so the push points back inward.
				if( mObj.isWall )
				{
					if( mObj.mFlip )
					{
						mObj.mAcc.X += A*0.35f;
					}
					else{
						mObj.mAcc.X -= A*0.35f;
					}
				}
				else
				{
					if( isWalkVec ){
						mObj.mAcc.X += A*0.35f;
					}
					else{
						mObj.mAcc.X -= A*0.35f;
					}
				}			
			}
			
			// The inherited update runs only after this method has set gravity and acceleration.
			base.Update();
		}		
	}

	//******************************************************************
	//! インベーダースプライトクラス.
	//******************************************************************
	public class InvaderSprite : AnimalSprite
	{
		/// <summary>
		/// Must be set before SetInv is called; values outside 0 to 3 keep Init's stats.
		/// </summary>
		public int mInvType;
		public int mWaitAtk2;
		public int mStepAtk2;
		public int mFlipFrame;

		public int mWallFrame;

		//-------------------------------------------------------------------------
		//! コンストラクタ.
		//-------------------------------------------------------------------------
		public InvaderSprite()
		{
		}
		
		//-------------------------------------------------------------------------
		//! 初期化.
		//-------------------------------------------------------------------------
		public override void Init()
		{
			base.Init();
		
			mHpMax      = 
			mHp         = 22;
		
			mPow        = 5;
			mDex    	= 2;

			SetInfo( 4, 2, 2, 2, 5, 30, 2, 0, 0 );
			
			mPtn_f_num[ 0 ][ 0 ][ 0 ] = 0;
			mPtn_f_num[ 0 ][ 0 ][ 1 ] = 0;
			mPtn_f_num[ 0 ][ 1 ][ 0 ] = 1;
			mPtn_f_num[ 0 ][ 1 ][ 1 ] = 0;
			
			mPtn_f_num[ 1 ][ 0 ][ 0 ] = 0;
			mPtn_f_num[ 1 ][ 0 ][ 1 ] = 0;
			mPtn_f_num[ 1 ][ 1 ][ 0 ] = 0;
			mPtn_f_num[ 1 ][ 1 ][ 1 ] = 0;
			
			mPtn_f_num[ 2 ][ 0 ][ 0 ] = 1;
			mPtn_f_num[ 2 ][ 0 ][ 1 ] = 1;
			mPtn_f_num[ 2 ][ 1 ][ 0 ] = 1;
			mPtn_f_num[ 2 ][ 1 ][ 1 ] = 1;
			
			mPtn_f_num[ 3 ][ 0 ][ 0 ] = 0;
			mPtn_f_num[ 3 ][ 0 ][ 1 ] = 0;
			mPtn_f_num[ 3 ][ 1 ][ 0 ] = 0;
			mPtn_f_num[ 3 ][ 1 ][ 1 ] = 0;
			
			mPtn_f_num[ 4 ][ 0 ][ 0 ] = 0;
			mPtn_f_num[ 4 ][ 0 ][ 1 ] = 0;
			mPtn_f_num[ 4 ][ 1 ][ 0 ] = 0;
			mPtn_f_num[ 4 ][ 1 ][ 1 ] = 0;
			
			mType = ObjectType.Unique;
			
			OfsY	= -10;
				
			mUpdater = new InvaderUpdater( this );
		}
		
		//-------------------------------------------------------------------------
		//! 設定.
		//-------------------------------------------------------------------------
		public void SetInv()
		{
			switch( mInvType )
			{
				// An unknown type returns early and changes nothing.
				default: return;
				case  0:	SetInfo( 0, 2, 6, 2, 5, 20, 1, 0, 0 );
							mDex = 1;
							mHpMax = 
							mHp = 20;
							mPow = 3;
							break;
				case  1:	SetInfo( 0, 2, 7, 1, 5, 20, 2, 0, 0 );
							mDex = 2;
							mHpMax = mHp = 10;
							mPow = 3;
							break;
				case  2:	SetInfo( 0, 2, 6, 2, 5, 20, 1, 0, 0 );
							mDex = 1;
							mHpMax = mHp = 80;
							mPow = 15;
							break;

				case  3:	SetInfo( 0, 2, 7, 1, 5, 20, 4, 0, 0 );
							mDex = 4;
							mHpMax = mHp = 40;
							mPow = 7;
							break;
			}
		}

		//-------------------------------------------------------------------------
		//! 地面処理.
		//-------------------------------------------------------------------------
		public override void GroundCheck()
		{
			if( mGravity )
			{
				// The floor clamp zeroes vertical acceleration. The downward pull itself comes
				// from the updater's 0.196 step.
				if( mPos.Y >= 280 ){
					mPos.Y = 280;
					mAcc.Y = 0;
					
					mGround = true;
				}else{
					mGround = false;
				}
			}
		}

		//-------------------------------------------------------------------------
		//! 更新.
		//-------------------------------------------------------------------------
		public override void Update()
		{
			if( mPause )return;
			if( mActive == false )return;
			
			base.Update();  
			
			if( isDead == false )
			{
				mWaitAtk2--;
				
				//-- 攻撃エレメント設置
				if( mWaitAtk2 <= 0 ){
					mWaitAtk2 = 0;
				}
				
				// Each time the wait hits zero, one beam is fired. Steps 0 to 4 re-arm after 10
				// updates; the sixth shot resets the step and waits 300 to 359 updates. So six
				// beams come 10 updates apart before each long pause.
				if( mWaitAtk2 == 0 ){	
					//-- ステップ
					if( mStepAtk2 < 5 ){
						mStepAtk2++;
						mWaitAtk2 = 10;
					}
					else{
						mStepAtk2 = 0;
						mWaitAtk2 = CUtil.Rand%60 + 300;
					}
					
					// Beams start 50 above the body, with X speed +5 when mFlip is true and -5
					// otherwise.
					if( mFlip ){
						SpriteManager.mpInstance.addElementBeam( mStg, mAttr, (int)mPos.X, (int)mPos.Y-50, 5, 0, 30 );
					}else{
						SpriteManager.mpInstance.addElementBeam( mStg, mAttr, (int)mPos.X, (int)mPos.Y-50, -5, 0, 30 );
					}
				}
			}
			
			
			if( isDead )return;

			// The wall flag lasts 120 calls of this method; after that, walking goes back to the
			// timer.
			if( isWall ){
				mWallFrame++;

				if( mWallFrame >= 120 ){
					mWallFrame = 0;
					isWall = false;
				}
			}

			//-- サウンド
			if( mStg==StageManger.mpInstance.mViewTargrt )
			{
				mSoundFrame++;
				
				if( mSoundFrame >= 120 ){
					mSoundFrame = 0;
					
					// Every 120 updates there is a 1 in 6 chance of a sound, then even odds
					// between the two effects.
					if( CUtil.Rand%6 == 0 ){
						if( CUtil.Rand%2 == 0 ){
							Pyg_SoundManager.mpInstance.PlaySound( CSoundEffects.enzi4, 1.0f, true );
						}else{
							Pyg_SoundManager.mpInstance.PlaySound( CSoundEffects.hammer2, 1.0f, true );	
						}
					}
				}
			}
		}
		
		//-------------------------------------------------------------------------
		//! 座標更新.
		//-------------------------------------------------------------------------
		public override void UpdatePos()
		{
			//-- 位置更新.
			pos_old = mPos;
			
			mPos.X += mAcc.X;
			mPos.Y += mAcc.Y;
			
			// X speed decays to 60% each update. mFlip follows the sign of the decayed speed, so
			// zero speed gives false.
			mAcc.X *= 0.6f;
			
			if( mAcc.X > 0 ){
				mFlip = true;
			}
			else{
				mFlip = false;
			}
			
			// The right limit is mStage_Width + mStgColWidthH + 50; for example, 500 and 100 give
			// 650. Past it, X goes back to the previous position, which is itself clamped to the
			// limit if it was also outside. The facing flips and isWall is set.
			if( mPos.X > mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50 )
			{
				if( pos_old.X > mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50 ){
					pos_old.X = mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50;
				}
				
                mPos.X  = pos_old.X;
                mFlip = !mFlip;
				
				isWall = true;
			}
			else
			if( mPos.X < mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50  )
			{
				// This is the mirror case on the left, at mStage_Width - mStgColWidthH - 50.
				if( pos_old.X < mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50 ){
					pos_old.X = mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50;
				}
                mPos.X  = pos_old.X;
                mFlip = !mFlip; 
				
				isWall = true;
				}
		}
	}
}
