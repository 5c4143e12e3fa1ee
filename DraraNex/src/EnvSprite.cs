/*
 * Animates a sprite through a 2×2 grid of tiles, holding each tile for a number of updates that
 * mEnv picks from mEnvPtn.
 */
namespace DraraNex
{
	public class EnvSprite : BaseSprite
	{
		public int mEnv;
		public int[] mEnvPtn = new int[16];

		public EnvSprite()
		{
			mEnv = 0;
			mEnvPtn[0] = 25;
			mEnvPtn[1] = 27;
			mEnvPtn[2] = 29;
			mEnvPtn[3] = 31;
			mEnvPtn[4] = 33;
			mEnvPtn[5] = 35;
			mEnvPtn[6] = 35;
			mEnvPtn[7] = 35;
			mEnvPtn[8] = 35;
			mEnvPtn[9] = 35;
			mEnvPtn[10] = 35;
			mEnvPtn[11] = 37;
			mEnvPtn[12] = 39;
			mEnvPtn[13] = 41;
			mEnvPtn[14] = 43;
			mEnvPtn[15] = 45;
		}

		public override void Update()
		{
			mFrame++;
			// With mEnv 0 the threshold is 25, so the tile advances every 26 updates.
			if (mFrame > mEnvPtn[mEnv])
			{
				mFrame = 0;
				mCol++;
				if (mCol >= 2)
				{
					mCol = 0;
					mRow++;
					if (mRow >= 2)
					{
						mRow = 0;
					}
				}
			}
			base.Update ();
		}
	}

}
