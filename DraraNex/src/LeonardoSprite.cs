/*
 * Leonardo runs only while its stage is on view: it animates between two frames, polls for money
 * every 61 frames and reacts with a clone. After SpriteManager's SearchMoney reports money on its
 * stage, it switches to the faster moving pattern. At a later poll, if the elravo holds a sprite
 * that is neither Animal nor Unique, that sprite's AddClone gets Leonardo's position and Leonardo
 * returns to rest.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	/// <summary>
	/// Animal that watches its stage for money; once found, it clones the item the elravo is holding
	/// at its own position.
	/// </summary>
	public class LeonardoSprite : AnimalSprite
	{
		public int 	mSearchFrame;
		public bool isMoney = false;
		
		//-------------------------------------------------------------------------
		// CTOR
		//-------------------------------------------------------------------------
		public LeonardoSprite()
		{
			
		}
		
		//-------------------------------------------------------------------------
		// Method
		//-------------------------------------------------------------------------
		public override void Init()
		{
			// 静止
			mPtn_f_num[0][0][0] = 1;
			// Pattern 0 shows column 1 on both steps, so resting looks still; the other patterns
			// alternate columns 0 and 1 of row 0.
			mPtn_f_num[0][0][1] = 0;
			mPtn_f_num[0][1][0] = 1;
			mPtn_f_num[0][1][1] = 0;
			
			// 動き
			mPtn_f_num[1][0][0] = 0;
			mPtn_f_num[1][0][1] = 0;
			mPtn_f_num[1][1][0] = 1;
			mPtn_f_num[1][1][1] = 0;
			
			// アクション
			mPtn_f_num[2][0][0] = 0;
			mPtn_f_num[2][0][1] = 0;
			mPtn_f_num[2][1][0] = 1;
			mPtn_f_num[2][1][1] = 0;
			
			// 不明
			mPtn_f_num[3][0][0] = 0;
			mPtn_f_num[3][0][1] = 0;
			mPtn_f_num[3][1][0] = 1;
			mPtn_f_num[3][1][1] = 0;
			
			// 不明
			mPtn_f_num[4][0][0] = 0;
			mPtn_f_num[4][0][1] = 0;
			mPtn_f_num[4][1][0] = 1;
			mPtn_f_num[4][1][1] = 0;

			// The two moving frames swap every 11 frames instead of every 61.
			mAnmWait[0] = 60;
			mAnmWait[1] = 10;
			mAnmWait[2] = 60;
			mAnmWait[3] = 60;
			mAnmWait[4] = 60;
			
			mType = ObjectType.Unique;
			
			mAttr = 0;
		}

		public override void Update()
		{
			if( mPause == true ) return;
			if( mActive == false ) return;
			// Because of this return, nothing below, including the money search, runs while
			// another stage is shown.
			if( mStg != StageManger.mpInstance.mViewTargrt ) return;
			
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
			
			mCol = mPtn_f_num[mAnmPtn][mAnmPtn2][0];
			mRow = mPtn_f_num[mAnmPtn][mAnmPtn2][1];

			DmgUpdate();
			this.UpdateSprite();
			
			mSearchFrame++;
			// mSearchFrame must exceed 60, so a poll happens every 61 frames on view.
			if( mSearchFrame > 60 )
			{
				mSearchFrame = 0;
				if( isMoney == false )
				{
					if( SpriteManager.mpInstance.SearchMoney( this.mStg ) == true )
					{
						this.isMoney = true;
						mAnmPtn = 1;
					}
				}
				else if( this.mStg == StageManger.mpInstance.mViewTargrt )
				{
					BaseElravo elravo = SpriteManager.mpInstance.GetElravo();
					if( elravo != null )
					{
						if( elravo.mHoldSprite != null )
						{
							// Holding an animal or another unique sprite does nothing; isMoney
							// stays set and the check repeats at the next poll.
							if( elravo.mHoldSprite.mType != ObjectType.Animal &&
								elravo.mHoldSprite.mType != ObjectType.Unique )
							{
								elravo.mHoldSprite.AddClone( this.mPos );
								this.isMoney = false;
								mAnmPtn = 0;
							}
						}
					}
				}
			}
			
			if( isDead == true ) return;

			if( this.mStg == StageManger.mpInstance.mViewTargrt )
			{
				// サウンド
				mSoundFrame++;
				if( mSoundFrame >= 120 )
				{
					mSoundFrame = 0;
					if( ( CUtil.Rand % 6 ) == 0 )
					{
						Pyg_SoundManager.mpInstance.PlaySound( CSoundEffects.leo2, 1.0f, true );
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
