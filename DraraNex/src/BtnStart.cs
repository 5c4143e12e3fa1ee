/*
 * Drives a start-button sprite. Once mState is 1, it plays a scripted tumble through 18 keyframes
 * of angle and offset from mDefaultPos, holding each for the number of frames in mChainWait. Set
 * returns it to the resting pose, so mDefaultPos must be assigned before Set is called. mRollState
 * and mRollCnt are reset here but not read.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;

namespace DraraNex
{
    public class BtnStart : BaseSprite
    {
        public int mState;
        public int mRollState;
        public int mRollCnt;
        public Vector2 mDefaultPos;
        public int mChainStep;
        public int mRotFrame;

        /// <summary>
        /// Hold time per keyframe: steps 0..4 wait 30, 18, 12, 12 and 12, and the rest wait 6.
        /// </summary>
        public int[] mChainWait = new int[18];

        public BtnStart()
        {
            for (int l_i = 0; l_i < 18; l_i++)
            {
                mChainWait[l_i] = 6;
            }

            // 強調待機時間
            mChainWait[0] = 30;
            mChainWait[1] = 18;
            mChainWait[2] = 12;
            mChainWait[3] = 12;
            mChainWait[4] = 12;

        } // public BtnStart() {

        public override void Update()
        {
            if (mState == 1)
            {
                // mChainStep is capped at 17, so this test stays true once the tumble starts and
                // the last keyframe is held indefinitely. A step advances only when mRotFrame
                // exceeds its hold, so a hold of 6 lasts 7 frames.
                if (mChainStep < 18)
                {
                    mRotFrame++;
                    if (mRotFrame > mChainWait[mChainStep])
                    {
                        mChainStep++;
                        mRotFrame = 0;
                        if (mChainStep >= 17)
                        {
                            mChainStep = 17;
                        }
                    }
                    // Angle grows from 0.05 to 4.5 while X moves right by up to 205. Steps 0..4
                    // leave Y as it was, and from step 5 Y grows by up to 100.
                    switch (mChainStep)
                    {
                        case 0: mAngle = 0.05f; mPos.X = mDefaultPos.X - 2f; break;
                        case 1: mAngle = 0.1f; mPos.X = mDefaultPos.X - 2f; break;
                        case 2: mAngle = 0.15f; mPos.X = mDefaultPos.X + 6f; break;
                        case 3: mAngle = 0.3f; mPos.X = mDefaultPos.X + 18f; break;
                        case 4: mAngle = 0.385f; mPos.X = mDefaultPos.X + 25f; break;
                        case 5: mAngle = 0.5f; mPos.X = mDefaultPos.X + 30f; mPos.Y = mDefaultPos.Y + 5f; break;
                        case 6: mAngle = 0.7f; mPos.X = mDefaultPos.X + 45f; mPos.Y = mDefaultPos.Y + 18f; break;
                        case 7: mAngle = 0.985f; mPos.X = mDefaultPos.X + 60f; mPos.Y = mDefaultPos.Y + 35f; break;
                        case 8: mAngle = 1.185f; mPos.X = mDefaultPos.X + 65f; mPos.Y = mDefaultPos.Y + 40f; break;
                        case 9: mAngle = 1.3f; mPos.X = mDefaultPos.X + 65f; mPos.Y = mDefaultPos.Y + 55f; break;
                        case 10: mAngle = 1.8f; mPos.X = mDefaultPos.X + 75f; mPos.Y = mDefaultPos.Y + 45f; break;
                        case 11: mAngle = 2.1f; mPos.X = mDefaultPos.X + 85f; mPos.Y = mDefaultPos.Y + 30f; break;
                        case 12: mAngle = 2.6f; mPos.X = mDefaultPos.X + 105f; mPos.Y = mDefaultPos.Y + 40f; break;
                        case 13: mAngle = 2.9f; mPos.X = mDefaultPos.X + 125f; mPos.Y = mDefaultPos.Y + 50f; break;
                        case 14: mAngle = 3.3f; mPos.X = mDefaultPos.X + 145f; mPos.Y = mDefaultPos.Y + 60f; break;
                        case 15: mAngle = 3.7f; mPos.X = mDefaultPos.X + 165f; mPos.Y = mDefaultPos.Y + 70f; break;
                        case 16: mAngle = 4.1f; mPos.X = mDefaultPos.X + 185f; mPos.Y = mDefaultPos.Y + 80f; break;
                        case 17: mAngle = 4.5f; mPos.X = mDefaultPos.X + 205f; mPos.Y = mDefaultPos.Y + 100f; break;
                    } // switch (mChainStep) {
                } // if( mChainStep < 18 ) {
            } // if (mState == 1) {
            // The base update runs whatever mState is.
            base.Update();
        } // public override void Update() {

        /// <summary>
        /// Set does not change mRotFrame.
        /// </summary>
        public void Set()
        {
            mState = 0;
            mChainStep = 0;
            mRollState = 0;
            mRollCnt = 0;
            mAngle = 0f;
            mPos = mDefaultPos;
        } // public void Set() {

    } // public class BtnStart {
} // namespace DraraNex {
