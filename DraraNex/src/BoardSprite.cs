/*
 * Animates a board sprite with a rocking sway that runs through four passes, each smaller than the
 * last, plus a separate lift that raises it. SetState picks the mode. Update runs once per frame:
 * it steps mAngle and OfsY using the tables filled in the constructor, then calls base.Update.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;

namespace DraraNex
{
    public class BoardSprite : BaseSprite
    {
        public int mState;
        public int mRollState;

        public int mStateLift;

        /// <summary>
        /// There is one row per pass, chosen by mRollState. Index 0 is the angle step per frame and
        /// index 1 is the peak angle; later rows have smaller steps and peaks.
        /// </summary>
        public float[][] mRollInfo = new float[4][];
        /// <summary>
        /// This is the OfsY change per frame for each pass. It is 0 in the last pass, so that pass
        /// only tilts.
        /// </summary>
        public float[] mLiftInfo = new float[4];

        public BoardSprite()
        {
            for (int i = 0; i < 4; i++)
            {
                mRollInfo[i] = new float[2];
            }

            mRollInfo[0][0] = 0.01f;
            mRollInfo[0][1] = 0.1f;
            mRollInfo[1][0] = 0.005f;
            mRollInfo[1][1] = 0.05f;
            mRollInfo[2][0] = 0.0025f;
            mRollInfo[2][1] = 0.025f;
            mRollInfo[3][0] = 0.0001f;
            mRollInfo[3][1] = 0.001f;

            mLiftInfo[0] = 3.0f;
            mLiftInfo[1] = 2.0f;
            mLiftInfo[2] = 1.0f;
            mLiftInfo[3] = 0.0f;

        }

        public override void Update()
        {
            // State 1 swings up to +peak, state 2 down to -peak, and state 3 back to 0, then moves
            // on to the next row. With row 0 (step 0.01, peak 0.1) that takes about 10, 20 and 10
            // frames.
            switch (mState)
            {
                case 1:
                    mAngle += mRollInfo[mRollState][0];
                    OfsY += mLiftInfo[mRollState];
                    if (mAngle >= mRollInfo[mRollState][1])
                    {
                        mAngle = mRollInfo[mRollState][1];
                        mState++;
                    }
                    break;
                case 2:
                    mAngle -= mRollInfo[mRollState][0];
                    OfsY -= mLiftInfo[mRollState];
                    if (mAngle <= -mRollInfo[mRollState][1])
                    {
                        mAngle = -mRollInfo[mRollState][1];
                        mState++;
                    }
                    break;
                case 3:
                    mAngle += mRollInfo[mRollState][0];
                    OfsY += mLiftInfo[mRollState];
                    if (mAngle >= 0)
                    {
                        mAngle = 0;
                        mState = 1;
                        OfsY = 0;
                        mRollState++;
                        // After the fourth pass the sway ends in state 0, where this switch moves
                        // nothing.
                        if (mRollState >= 4)
                        {
                            mRollState = 0;
                            mState = 0;
                        }
                    }
                    break;
                case 4:
                    break;
            }
            // The lift raises OfsY by 2 per frame until it reaches -300, which takes about 150
            // frames from 0. It runs alongside any sway, since both change OfsY.
            if (mStateLift == 1)
            {
                OfsY -= 2.0f;
                if (OfsY <= -300)
                {
                    OfsY = -300;
                }
            }



            base.Update();
        }

        /// <summary>
        /// A state of 0 stops the lift and zeroes OfsY. A state of 1 starts the lift from 0 and
        /// stops the sway. A state of 2 restarts the sway from its first pass without touching the
        /// lift. Any other value changes nothing.
        /// </summary>
        public void SetState(int state)
        {
            if (state == 0)
            {
                OfsY = 0;
                mStateLift = 0;
            }
            else if (state == 1)
            {
                mStateLift = 1;
                mRollState = 0;
                mState = 0;
                OfsY = 0;
            }
            else if (state == 2)
            {
                mState = 1;
                mRollState = 0;

            }
        }

    }
}
