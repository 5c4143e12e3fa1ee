/*
 * Short-lived square hit areas are queued in AtkManager and each is tested against sprites once,
 * on the next AtkManager.Update, and then dropped. AttackCollision holds a centre, a half-width
 * mRange, a frame counter and an optional owner sprite. AtkManager keeps the queue and exposes its
 * latest instance through mpInstance. In Update, each queued hit ticks its counter and is passed
 * to SpriteManager's CheckDamage. When that returns true, the hit's owner sprite is hidden,
 * deactivated, destroyed and detached.
 */
using System.Collections.Generic;

using Sce.PlayStation.Core;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	//---------------------------------------------------------
	// 攻撃判定
	//---------------------------------------------------------
	public class AttackCollision
	{
		public Vector2		mPos;
		public float		mRange;
		public int			mStg;
		public int			mType;
		public int			mDmg;
		public int			mFrame;
		public 	bool		mActive;
		public BaseSprite 	mOwnerObj;
		public int			mAttr = -1;
		
		//-------------------------------------------------------------------------
		// CTOR
		//-------------------------------------------------------------------------
		public AttackCollision()
		{
			
		}

		//-------------------------------------------------------------------------
		// Method
		//-------------------------------------------------------------------------
		public void Update()
		{
			// An inactive hit keeps its frame count unchanged; an active one counts down and
			// switches itself off once it reaches zero.
			if( mActive == false ) return;
			mFrame--;
			if( mFrame <= 0 )
			{
				mFrame = 0;
				mActive = false;
			}
		}
		
		// 範囲内か？
		public bool Contain( float x, float y )
		{
			
			bool bRet = false;
			
			// Each successful test uses up one frame, so mFrame acts as a hit budget. Here the hit
			// turns inactive only after the count drops below zero, one step later than in Update.
			bRet = this.Contain2( x, y );
			if( bRet == true )
			{
				mFrame--;
				if( mFrame < 0 )
				{
					mFrame = 0;
					this.mActive = false;
				}
			}
			
			return bRet;
		}
		
		public bool Contain2( float x, float y, float range = 1.0f )
		{
			// The test uses strict bounds: with mPos (100,50) and mRange 10, a point at x 110 is
			// outside and x 109.9 is inside.
			if( this.mPos.X + this.mRange > x )
			{
				if( this.mPos.X - this.mRange < x )
				{
					if( this.mPos.Y - this.mRange < y )
					{
						if( this.mPos.Y + this.mRange > y )
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		
	}
	
	//---------------------------------------------------------
	// 攻撃マネージャー
	//---------------------------------------------------------
	public class AtkManager
	{
		public static AtkManager mpInstance;
		public const int ATK_TYPE_NORMAL = 0;
		public const int ATK_TYPE_ENEMY	 = 1;
		public const int ATK_TYPE_WAVE	 = 2;
		public const int ATK_TYPE_BEAM	 = 3;
		
		public int	mCSframe;
		
		// 攻撃判定リスト
		private List<AttackCollision> mpCollisions;
		private List<BaseSprite>		 mpCollSprite;
		
		//-------------------------------------------------------------------------
		// CTOR
		//-------------------------------------------------------------------------
		public AtkManager()
		{
			// Constructing a manager replaces the shared instance that other code reaches through
			// mpInstance.
			mpInstance = this;
			mpCollisions = new List<AttackCollision>();
			mpCollSprite = new List<BaseSprite>();
		}

		//-------------------------------------------------------------------------
		// Method
		//-------------------------------------------------------------------------
		public void Add( AttackCollision coll )
		{
			mpCollisions.Add( coll );
		}
		
		/// <summary>
		/// mOwnerObj stays null here, so hits made this way never destroy a sprite in Update.
		/// </summary>
		public void Add( int stg, int X, int Y, float range, int attr, int type, int frame )
		{
			AttackCollision coll = new AttackCollision();
			
			coll.mPos.X = X;
			coll.mPos.Y = Y;
			coll.mRange = range;
			coll.mStg = stg;
			coll.mAttr = attr;
			coll.mType = type;
			coll.mFrame = frame;
			
			mpCollisions.Add( coll );
		}
		
		public void Update()
		{
			for( int i = 0, cnt = mpCollisions.Count; i < cnt; i++ )
			{
				mpCollisions[i].Update();

				// ダメージ処理
				if( SpriteManager.mpInstance.CheckDamage( mpCollisions[i] ) == true )
				{
					if( mpCollisions[i].mOwnerObj != null )
					{
						mpCollisions[i].mOwnerObj.mRender = false;
						mpCollisions[i].mOwnerObj.mActive = false;
						mpCollisions[i].mOwnerObj.Destroy();
						mpCollisions[i].mOwnerObj = null;
					}
				}
			}
			// This runs after the loop, so each queued hit is checked in one Update only and then
			// dropped, whatever its mFrame; a hit must be added again to stay in play.
			mpCollisions.Clear();
		}
	}
}
