
/*
 * Drives the owner each frame. After the ground check it keeps Y at 80 or above, and while alive
 * it wanders left and right by pushing mAcc.X. UpdatePos is called in every case.
 */
namespace DraraNex
{
	//---------------------------------------------------------
	// 飼い主アップデータ
	//---------------------------------------------------------
	public class OwnerUpdater : AnimalUpdater
	{
		public int mWaitAtk;
		public int mWalkFrame;
		public bool isWalkVec;

		//---------------------------------------------------------
		// CTOR
		//---------------------------------------------------------
		public OwnerUpdater( AnimalSprite obj ) : base( obj )
		{
			
		}

		//--------------------------------------------------
		// Method
		//--------------------------------------------------
		// 更新
		public override void Update()
		{
			// 接地チェック
			mObj.GroundCheck();

			// 地面より下に行かないように
			if( mObj.mPos.Y < 80.0f )
			{
				mObj.mPos.Y = 80.0f;
				mObj.mAcc.Y = 0.0f;
			}

			if( mObj.isDead == false )
			{
				// Push strength scales with a roll against mDex: with mDex 4 from OwnerSprite and
				// a roll of 2, rnd is 3 and mAcc.X changes by 1.05 this frame.
				float rnd = (CUtil.Rand % mObj.mDex) + 1;		//　器用さで
				
				mObj.mRootWait++;

				// 攻撃
				this.mWaitAtk--;
				if( mWaitAtk <= 0 )
				{
					mWaitAtk = 0;
				}

				// 待機試行回数オーバー?
				if( mObj.mRootWait >= 300 )
				{
					mObj.mRootWait = 0;
					if( (CUtil.Rand % 2 ) == 0 )
					{
						mObj.mCompass = false;
					}
					else
					{
						mObj.mCompass = true;
					}
				}
				
				if ( mObj.mState == 0 )
				{
					this.mWalkFrame--;
					if( mWalkFrame <= 0 )
					{
						// Each walk leg lasts 600 to 1199 frames before the direction flips;
						// walking happens only in state 0.
						this.mWalkFrame = ( CUtil.Rand % 600 ) + 600;
						this.isWalkVec = !this.isWalkVec;
					}

					if (this.isWalkVec )
					{
						mObj.mAcc.X += rnd * 0.35f;
					}
					else
					{
						mObj.mAcc.X -= rnd * 0.35f;
					}
				}
			}

		    mObj.UpdatePos();
		}
	}
}
