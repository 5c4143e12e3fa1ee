/*
 * Models a growing plant object. GrowSprite.Update rolls a GrowUpdater check once every 60
 * updates. Each successful roll advances GrowUp: stages 1 to 3 change the tile column and an mInfo
 * entry, and stage 4 kills the sprite and spawns two new grow sprites 50 units to either side.
 * Between rolls, the sprite falls at a fixed speed onto a floor at Y 280 unless held, and it is
 * deactivated when its HP reaches zero. Init must run before Update because Init creates the
 * updater.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	public class GrowUpdater
	{
		public GrowSprite mObj;
		
		//-------------------------------------------------------------------------
		//! コンストラクタ.
		//-------------------------------------------------------------------------
		public GrowUpdater( GrowSprite obj )
		{
			mObj = obj;
		}

		//-------------------------------------------------------------------------
		//! 更新.
		//-------------------------------------------------------------------------
		public virtual void Update()
		{
			//-- 出現までの時間.
			int R = CUtil.Rand;
			// With mGrowPar 1000 from Init, roughly one check in 1000 succeeds if Rand is uniform
			// and non-negative. An mGrowPar of 0 would throw on the modulo.
			if( R%mObj.mGrowPar == 0 ){
				mObj.GrowUp();
			}					
		}
	}
	
	public class GrowSprite : ObjSprite
	{	
			
		public bool isCreate 	= true;
		public bool isEnv 		= true;
		public bool isEvo 		= true;
		public bool isClone;

		public int mGrowType;
		public int mGrowStep;		
		
		public int mCreatePar 	= 1;
		public int mEnvPar	 	= 1;
		public int mVanishPar 	= 1;
		public int mClonePar 	= 1;
		public int mGrowPar 	= 1;
		
		public GrowUpdater mUpdater;
		
		//-------------------------------------------------------------------------
		//! コンストラクタ.
		//-------------------------------------------------------------------------
		public GrowSprite()
		{
		}

		//-------------------------------------------------------------------------
		//! 初期化.
		//-------------------------------------------------------------------------
		public void Init( int type )
		{
			mGrowType = type;
			
			SetInfo( 2, 2, 2, 2, 10, 25, 0, 0, 0 );	
			mGrowPar 		= 1000;
			mVanishPar 		= 2000;
			
			mCol = 0;
			
			// Types 0 to 3 all get OfsY 40; any other type keeps whatever OfsY it already held.
			switch( type )
			{
				case 0:	OfsY = 40;	break;
				case 1:	OfsY = 40;	break;
				case 2:	OfsY = 40;	break;
				case 3:	OfsY = 40;	break;
			}
			
			// Update calls through this field, so Update before Init would fail on a null updater.
			mUpdater = new GrowUpdater( this );
		}

		//-------------------------------------------------------------------------
		//! 設定.
		//-------------------------------------------------------------------------
		public override void Set( int stg, int objId, int col, int row )
		{
			base.Set( stg, objId, col, row );

			// Both HP values are set to 5 after base.Set, so they override whatever the base set.
			mHp 				= 
			mHpMax				= 5;
			
			//-- 当たり判定サイズ
			mRangeCol[ 0 ] *= 2.0f;
			// Doubles the collision half-sizes that base.Set computed, so base.Set must run first.
			mRangeCol[ 1 ] *= 2.0f;
		}

		//-------------------------------------------------------------------------
		//! 更新.
		//-------------------------------------------------------------------------
		public override void Update()
		{
			//-- グロース
			mFrame++;
			// mFrame counts up to 60; growth is rolled once there and the count restarts.
			if( mFrame >= 60 ){
				mUpdater.Update();		
				mFrame = 0;
			}

			LifeUpdate();
			
			// Zero HP, for example after GrowUp's fourth stage, deactivates the sprite and drops
			// its holder. The next check then turns that into isHold false with gravity back on.
			if( mHp <= 0 ){
				mHp = 0;
				
				mActive = false;
				mHoldOwner = null;
			}

			if( mHoldOwner == null ){
				isHold = false;
				mGravity = true;
			}

			if( !isHold ){
				GroundCheck();
							
				UpdatePos();	
			}

			DmgUpdate();
			UpdateSprite();
		}

		//-------------------------------------------------------------------------
		//! 地面処理.
		//-------------------------------------------------------------------------
		public override void GroundCheck()
		{
			if( mGravity )
			{
				// Acceleration is reset to 1 on every update, so together with UpdatePos the
				// sprite falls exactly 1 unit per update. The 0.8 decay never builds up.
				mAcc.Y = 1;

				// Y 280 is the floor; reaching it clamps Y and marks the sprite grounded.
				if( mPos.Y >= 280 ){
					mPos.Y = 280;

					mGround = true;
				}else{
					mGround = false;
				}
			}
		}
		
		//-------------------------------------------------------------------------
		//! 位置更新.
		//-------------------------------------------------------------------------
		public void UpdatePos()
		{
			mPos.Y += mAcc.Y;
			mAcc.Y *= 0.8f;
		}
		
		//-------------------------------------------------------------------------
		//! ユニーク設定.
		//-------------------------------------------------------------------------
		public override void SetUnique()
		{
			isVanish			= false;
		}

		//-------------------------------------------------------------------------
		//! グロース成長.
		//-------------------------------------------------------------------------
		public void GrowUp()
		{
			mGrowStep++;

			// Steps 1 to 3 show tile columns 1 to 3. Step 1 sets mInfo[5] to 50, step 3 sets it to
			// 100, and step 2 leaves it unchanged.
			if( mGrowStep < 4 ){
		
				mCol = mGrowStep;

				if( mGrowStep == 1 ){
					mInfo[ 5 ] = 50;
				}else
				if( mGrowStep == 3 ){
					mInfo[ 5 ] = 100;
				}
			}
			else
			{
				// On the fourth step the sprite zeroes its HP, so the next Update deactivates it.
				// It spawns two sprites at X+50 and X-50, passing mGrowType+1.
				mGrowStep = 0;
				mHp = 0;
				//--普通の木に成長
				SpriteManager.mpInstance.addGrowSprite( mGrowType, mStg, 131, 0, mGrowType+1,
							(int)( mPos.X+50 ), (int)mPos.Y, 0 );

				SpriteManager.mpInstance.addGrowSprite( mGrowType, mStg, 131, 0, mGrowType+1,
							(int)( mPos.X-50 ), (int)mPos.Y, 0 );
			}
		}
	}
}
