/*
 * Plays an 18-frame chain effect over a 3-column, 6-row sheet. Init must run before Update because
 * it allocates the mPtnCh rows. SetState(1) starts the effect. Update advances mAnmPtn once each
 * hold in mChWait runs out, and after the last frame it hides and deactivates itself and asks
 * SpriteManager to set state 1 on sprite mHoldId.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;

namespace DraraNex
{
    /// <summary>
    /// チェイン用スプライト
    /// </summary>
    public class ChainSprite : BaseSprite
    {
        /// <summary>
        /// Each entry is {column, row}, so frame n maps to column n%3 and row n/3.
        /// </summary>
        public int[][] mPtnCh = new int[18][];
        public int[] mChWait = new int[18];

        public int mState;
        public int mAnmCnt;
        public int mChFrame;

        // ギミックID
        public int mHoldId = -1;

        public ChainSprite()
        {
            
        } // public ChainSprite() {

        public void Init()
        {
            int l_i;
            for (l_i = 0; l_i < 18; l_i++)
            {
                mPtnCh[l_i] = new int[2];
                mChWait[l_i] = 6;
            }
            // チェインアニメの定義
            mPtnCh[0][0] = 0; mPtnCh[0][1] = 0;
            mPtnCh[1][0] = 1; mPtnCh[1][1] = 0;
            mPtnCh[2][0] = 2; mPtnCh[2][1] = 0;
            mPtnCh[3][0] = 0; mPtnCh[3][1] = 1;
            mPtnCh[4][0] = 1; mPtnCh[4][1] = 1;
            mPtnCh[5][0] = 2; mPtnCh[5][1] = 1;
            mPtnCh[6][0] = 0; mPtnCh[6][1] = 2;
            mPtnCh[7][0] = 1; mPtnCh[7][1] = 2;
            mPtnCh[8][0] = 2; mPtnCh[8][1] = 2;
            mPtnCh[9][0] = 0; mPtnCh[9][1] = 3;
            mPtnCh[10][0] = 1; mPtnCh[10][1] = 3;
            mPtnCh[11][0] = 2; mPtnCh[11][1] = 3;
            mPtnCh[12][0] = 0; mPtnCh[12][1] = 4;
            mPtnCh[13][0] = 1; mPtnCh[13][1] = 4;
            mPtnCh[14][0] = 2; mPtnCh[14][1] = 4;
            mPtnCh[15][0] = 0; mPtnCh[15][1] = 5;
            mPtnCh[16][0] = 1; mPtnCh[16][1] = 5;
            mPtnCh[17][0] = 2; mPtnCh[17][1] = 5;

            // 強調待機時間
            mChWait[0] = 30;
            mChWait[1] = 18;
            mChWait[2] = 12;
            mChWait[3] = 12;
            mChWait[4] = 12;
        } // public void Init() {

        public override void Update()
        {
            // A step advances only once mChFrame exceeds its wait. The holds are 31, 19, 13, 13
            // and 13 frames, then thirteen holds of 7, so the whole effect takes 180 frames.
            if (mState == 1)
            {
                // チェイン
                if (mAnmPtn < 18)
                {
                    mChFrame++;
                }
                if (mChFrame > mChWait[mAnmPtn])
                {
                    mChFrame = 0;
                    // On frame 17, mState moves to 2 instead of advancing, so counting stops and
                    // mAnmPtn stays a valid index.
                    if (mAnmPtn < 17)
                    {
                        mAnmPtn++;
                    }
                    else
                    {
                        mState++;
                        mRender = false;
                        mActive = false;
                        SpriteManager.mpInstance.SetSpriteState(mHoldId, 1);
                    }
                }
            }
            // 配列情報から、ブロックの座標を得る
            mCol = mPtnCh[mAnmPtn][0];
            // Column and row are refreshed every frame in any state, so an idle or finished chain
            // still shows frame mAnmPtn.
            mRow = mPtnCh[mAnmPtn][1];

            base.Update();
        } // public override void Update() {

        /// <summary>
        /// Any state value is accepted here, but only 1 animates.
        /// </summary>
        public void SetState(int state)
        {
            mState = state;
            mChFrame = 0;
            mAnmPtn = 0;
            mRender = true;
            mActive = true;
        } // public void SetState(int state) {

    } // public class ChainSprite : BaseSprite {
} // namespace DraraNex {
