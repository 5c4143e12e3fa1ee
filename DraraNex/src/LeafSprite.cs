/*
 * Sways a background leaf by stepping its tile column back and forth between 0 and 2. mEnvPtn,
 * chosen by mEnv (0 to 15), sets how many frames each step is held.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;


namespace DraraNex
{
	//--------------------------------------------------------------
	// 背景用木の葉
	//--------------------------------------------------------------
	public class LeafSprite : BaseSprite
	{
		public int 			mEnv;
		public bool			mAnmFlip;
		
		public int[]		mEnvPtn = new int[16];
		public LeafSprite() : base()
		{
			mEnv = 0;
			mEnvPtn[ 0] = 20;
			mEnvPtn[ 1] = 22;
			mEnvPtn[ 2] = 24;
			mEnvPtn[ 3] = 26;
			mEnvPtn[ 4] = 28;
			mEnvPtn[ 5] = 30;
			mEnvPtn[ 6] = 30;
			mEnvPtn[ 7] = 30;
			mEnvPtn[ 8] = 30;
			mEnvPtn[ 9] = 30;
			mEnvPtn[10] = 30;
			mEnvPtn[11] = 32;
			mEnvPtn[12] = 34;
			mEnvPtn[13] = 36;
			mEnvPtn[14] = 38;
			mEnvPtn[15] = 40;
		}

		public override void Update()
		{
			this.mFrame++;
			// With mEnv 0 a step lasts 21 frames. Columns run 0,1,2,2,1,0,0,1: an overshoot to 3
			// or -1 is clamped and flips direction, so each end column is held for two steps.
			if( mFrame > mEnvPtn[mEnv] )
			{
				mFrame = 0;
				if( mAnmFlip == false )
				{
					this.mCol++;
				}
				else
				{
					this.mCol--;
				}
				if( mCol > 2 )
				{
					mCol = 2;
					mAnmFlip = true;
				}
				else if( mCol < 0 )
				{
					mCol = 0;
					mAnmFlip = false;
				}
			}
			base.Update();
		}
		
	}
}
