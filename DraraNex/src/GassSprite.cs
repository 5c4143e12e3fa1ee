/*
 * Moves a gas sprite toward mTarget at 0.5 units per update while mState is non-zero, cycling tile
 * columns 0 to 4 every 31 frames. Within 5 units of the target it stops and hides. Arriving with
 * mState 1 also calls UIManager's SetCompLock.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	//---------------------------------------------------------
	// レオナルドとの中継地点ガス
	//---------------------------------------------------------
	public class GassSprite : BaseSprite
	{
		public	float 		mDist;
		public 	int			mState;
		
		public GassSprite() : base()
		{
		}
		
		public override void Update()
		{	
			
			mFrame++;
			if( mFrame > 30 )
			{
				mFrame = 0;
				this.mCol++;
				if( mCol > 4 )
				{
					mCol = 0;
				}
			}
			
			Vector2 dist = this.mTarget - mPos;
			mDist = dist.Length();
			// Checked before moving, so the state set here already stops the move below in the
			// same update.
			if( mDist < 5.0f )
			{
				if( mState == 1 )
				{
					UIManager.mpInstance.SetCompLock();
				}
				mState = 0;
				mRender = false;
			}
			if( mState != 0 )
			{
				dist = dist.Normalize();
				mPos += dist.Multiply( 0.5f );
				mRender = true;
			}
			else
			{
				mRender = false;
			}
			base.Update();
		}
	}
}
