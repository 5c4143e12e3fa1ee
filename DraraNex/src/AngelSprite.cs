/*
 * Drives an angel creature. AngelSprite.Init fills its animation table and stats, then attaches an
 * AngelUpdater. AngelSprite.Update runs the inherited update and then plays an occasional sound,
 * but only while the angel's stage is the one in view. The updater keeps the body below a ceiling
 * and flips its walking direction on a random timer. It also uses frame counters to place four
 * healing crystals when the object from SpriteManager.GetElravo is low on HP, and to keep asking
 * the sprite manager for a companion until one is granted.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	//******************************************************************
	//! 天使更新クラス.
	//******************************************************************
	public class AngelUpdater : AnimalUpdater
	{
		/// <summary>
		/// This class only decrements this value and floors it at zero.
		/// </summary>
		public int mWaitAtk;
		/// <summary>
		/// Counts up and resets at 600; that reset is the only point where crystals can be placed.
		/// </summary>
		public int mHealFrame;
		/// <summary>
		/// Counts down. While it sits at zero or below, a companion request is retried on every
		/// update.
		/// </summary>
		public int mFriendFrame;
		/// <summary>
		/// Starts at 0, so the first wandering update flips isWalkVec at once and draws a new
		/// duration.
		/// </summary>
		public int mWalkFrame;
		public bool isWalkVec;

		//-------------------------------------------------------------------------
		//! コンストラクタ.
		//-------------------------------------------------------------------------
		public AngelUpdater( AnimalSprite obj ) : base( obj )
		{
		}
		
		//-------------------------------------------------------------------------
		//! 更新.
		//-------------------------------------------------------------------------
		public override void Update()
		{	
			// The ceiling clamp runs after GroundCheck and before UpdatePos. Any Y above the line
			// at 80 is pulled back to 80 with vertical acceleration zeroed, so the angel cannot
			// rise past it.
			mObj.GroundCheck();
			
			//-----------
			//-- 壁処理
			//-----------
			if( mObj.mPos.Y < 80 ){
				mObj.mPos.Y = 80;
				mObj.mAcc.Y = 0;
			}
			
			if( mObj.isDead == false )
			{
				 // A is 1 to mDex when Rand is non-negative. With mDex 2 from Init, the walk push
				 // is 0.35 or 0.7 per update. mDex must not be zero or the modulo throws.
				 float A = CUtil.Rand%mObj.mDex + 1;

				mObj.mRootWait++;
				
				mWaitAtk--;
				if( mWaitAtk <= 0 ) mWaitAtk = 0;
				
				// Every 300 updates mCompass is re-picked with even odds.
				if( mObj.mRootWait >= 300 ){
					mObj.mRootWait = 0;
					
					//-- 歩くか止まるか
					if( CUtil.Rand%2 == 0 ){
						mObj.mCompass = false;
					}
					else{
						mObj.mCompass = true;
					}
				}
				
				//-- ウロウロ
				if( mObj.mState == 0 )
				{
					
					mWalkFrame--;
					if( mWalkFrame <= 0 ){
						// Each walking leg lasts 600 to 1199 updates before the direction flips
						// again.
						mWalkFrame = CUtil.Rand%600 + 600;
						isWalkVec = !isWalkVec;
					}
					
					if( isWalkVec ){
						mObj.mAcc.X += A*0.35f;
					}
					else{
						mObj.mAcc.X -= A*0.35f;
					}	
				}

				mHealFrame++;
				mFriendFrame--;

				BaseElravo elravo = SpriteManager.mpInstance.GetElravo();

				{

					// The timer resets every 600 updates whether or not anything is placed.
					// Crystals 0 to 3 on this stage are set only when the elravo exists and its HP
					// is below 20.
					if( mHealFrame >= 60*10 ){
						//-------------
						//-- クリスタル設置
						//-------------
						mHealFrame = 0;

						if( elravo != null )
						{
							if( elravo.mHp < 20 ){

								StageManger.mpInstance.SetCrystalHeal( mObj.mStg, 0 );
								StageManger.mpInstance.SetCrystalHeal( mObj.mStg, 1 );
								StageManger.mpInstance.SetCrystalHeal( mObj.mStg, 2 );
								StageManger.mpInstance.SetCrystalHeal( mObj.mStg, 3 );
							}
						}
					}

					// Once the countdown drops below zero it is parked at 0 and a companion is
					// requested. On failure the next update goes to -1 and tries again. On success
					// the next try waits 120 updates.
					if( mFriendFrame < 0 )
					{
						mFriendFrame = 0;
						//---------------
						//-- お供召還
						//---------------
						if( elravo != null )
						{
							if( SpriteManager.mpInstance.GetFriendDog( 
								mObj.mPos.X, mObj.mPos.Y, elravo.mId, 1, 20.0f, 0 ) )
							{
								mFriendFrame = 60*2;
							}
						}
					}
				}

			}
			
			mObj.UpdatePos();
		}		
	}

	//******************************************************************
	//! 天使クラス.
	//******************************************************************
	public class AngelSprite : AnimalSprite
	{
		//-------------------------------------------------------------------------
		//! コンストラクタ.
		//-------------------------------------------------------------------------
		public AngelSprite()
		{
		}
		
		//-------------------------------------------------------------------------
		//! 初期化.
		//-------------------------------------------------------------------------
		public override void Init()
		{
			// Indexed by animation pattern, then sub-frame 0 or 1, then the tile column/row pair,
			// the layout VomitLeaf.Update reads. Here only patterns 1 and 2 leave tile 0,0.
			mPtn_f_num[ 0 ][ 0 ][ 0 ] = 0;
			mPtn_f_num[ 0 ][ 0 ][ 1 ] = 0;
			mPtn_f_num[ 0 ][ 1 ][ 0 ] = 0;
			mPtn_f_num[ 0 ][ 1 ][ 1 ] = 0;
			
			mPtn_f_num[ 1 ][ 0 ][ 0 ] = 2;
			mPtn_f_num[ 1 ][ 0 ][ 1 ] = 0;
			mPtn_f_num[ 1 ][ 1 ][ 0 ] = 0;
			mPtn_f_num[ 1 ][ 1 ][ 1 ] = 1;
			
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
			
			mAnmWait[ 0 ] = 30;
			mAnmWait[ 1 ] = 30;
			mAnmWait[ 2 ] = 30;
			mAnmWait[ 3 ] = 30;
			mAnmWait[ 4 ] = 30;

			mAttr = 3;
			
			OfsY = -40.0f;
	
			mHp				= 40;
			mHpMax  		= 40;

			mPow			= 3;
			mDex			= 2;
			
			isLifeGage		= false;
			mType 			= ObjectType.Unique;
			// The updater is created last, after the stats it reads, such as mDex, are set.
			mUpdater  		= new AngelUpdater( this );
		}

		//-------------------------------------------------------------------------
		//! 更新.
		//-------------------------------------------------------------------------
		public override void Update()
		{
			// A paused or inactive angel skips everything, including base.Update.
			if( mPause )return;
			if( mActive == false )return;
	
			base.Update();  

			// Dead angels go silent.
			if( isDead )return;

			//-- サウンド
			if( mStg==StageManger.mpInstance.mViewTargrt )
			{
				mSoundFrame++;

				// On the viewed stage, every 120 updates there is a 1 in 2 chance of playing the
				// sound.
				if( mSoundFrame >= 120 ){
					mSoundFrame = 0;
					
					if( CUtil.Rand%2 == 0 ){
						Pyg_SoundManager.mpInstance.PlaySound( CSoundEffects.enzi1, 1.0f, true );
					}
				}
			}
		}
		
		//-------------------------------------------------------------------------
		//! 描画.
		//-------------------------------------------------------------------------
		public override void Render()
		{
			base.Render();
		}
	}
}
