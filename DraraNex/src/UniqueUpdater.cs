/*
 * Gives a living animal a new wander target. On every 61st call, and only while the animal's
 * mState is 0, it picks a point up to about 200 units left or right, sometimes with a smaller Y,
 * and passes it to SetTargetPos. The wait counter is kept on the animal as mRootWait.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;

namespace DraraNex
{
    public class UniqueUpdater : AnimalUpdater
    {

        public Vector2 mTargetPos;

        public UniqueUpdater(AnimalSprite obj)
            : base(obj)
        {
        }

        public override void Update()
        {
            if (!mObj.isDead)
            {

                mObj.mRootWait++;
                if (mObj.mRootWait > 60)
                {
                    mObj.mRootWait = 0;
                    if (mObj.mState == 0)
                    {
                        if (CUtil.Rand % 2 == 0)
                        {
                            // When CUtil.Rand is non-negative, this offset runs from -200 to 199.
                            mTargetPos.X = mObj.mPos.X + CUtil.Rand % 400 - 200;
                        }
                        else
                        {
                            mTargetPos.X = mObj.mPos.X + CUtil.Rand % 400 - 200;
                        }
                        if (CUtil.Rand % 3 == 0)
                        {
                            // When CUtil.Rand % 3 is 0, Y drops by 20 to 69 (for a non-negative
                            // CUtil.Rand); otherwise the target keeps the current Y.
                            mTargetPos.Y = mObj.mPos.Y - CUtil.Rand % 50 - 20;
                        }
                        else
                        {
                            mTargetPos.Y = mObj.mPos.Y;
                        }

                        mObj.SetTargetPos(mTargetPos.X, mTargetPos.Y);
                    }

                }
            }
        }

    }
}
