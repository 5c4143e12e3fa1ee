/*
 * Per-frame driver for an AnimalSprite. It runs the ground check, then a 61-frame decision timer,
 * then one of three movement states: 0 wanders, 1 chases a target, and 2 steers by a key code. It
 * finishes with UpdatePos to commit the position. l_key is always -1 here, so no key branch in
 * state 2 matches and that state adds no motion.
 */
using System;

using Sce.PlayStation.Core;

namespace DraraNex
{
    /// <summary>
    /// 猫更新クラス
    /// </summary>
    public class CatUpdater : AnimalUpdater
    {
        public int mWaitAtk;

        public CatUpdater(AnimalSprite obj)
            : base(obj)
        {

        } // public CatUpdater(AnimalSprite obj) {

        public override void Update()
        {
            int l_key;

            // The ground check comes first so mGround is current when the wander step tests it.
            mObj.GroundCheck();

            mObj.mRootWait++;

            l_key = -1;

            float l_dex;
            l_dex = mObj.mDex;

            // The counter must pass 60, so a decision happens once every 61 frames.
            if (mObj.mRootWait > 60)
            {
                mObj.mRootWait = 0;

                // l_key is forced to -1, so the chase draw below is always the path taken.
                l_key = -1;

                if (l_key != -1)
                {
                    mObj.mState = 2;
                }
                else
                {
                    // 追跡抽選
                    if (CUtil.Rand % 100 == 0)
                    {
                        // 追跡相手を検索
                        if (CUtil.Rand % 2 != 0)
                        {
                            // On a 1-in-100 decision, the sprite returned by CheckCharacter
                            // replaces mObj. This updater then drives that object from here on.
                            // The other branch makes the same call and also puts the result in
                            // state 2.
                            mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 0);
                        }
                        else
                        {
                            mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 0);
                            mObj.mState = 2;
                        }
                    }
                }
            }

            // Wandering happens only while grounded: when mWait runs out, a random ±mDex push is
            // applied.
            if (mObj.mState == 0)
            {
                // 待機中

                if (mObj.mGround)
                {
                    // 床面接地中
                    if (mObj.mWait <= 0)
                    {
                        if (CUtil.Rand % 2 == 0)
                        {
                            mObj.mAcc.X += mObj.mDex;
                        }
                        else
                        {
                            mObj.mAcc.X -= mObj.mDex;
                        }
                        // For non-negative Rand the next wait is 60..119 frames, and mWait counts
                        // down on every grounded frame.
                        mObj.mWait = (CUtil.Rand % 60) + 60;
                    } // if( mWait <= 0 ) {

                    mObj.mWait--;

                } // if (mObj.mGround) {

            }
            else if (mObj.mState == 1)
            {
                // 追跡中
                mObj.tagVec.Y = 0f;
                // The chase is horizontal only, because tagVec.Y is zeroed and mTagDog takes
                // priority over mTagSpr. After normalizing, tagVec.X is ±1, so beyond 10 units the
                // speed gains ±0.35·mDex (1.05 for dex 3). With no target, nothing moves.
                if (mObj.mTagDog != null)
                {
                    mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;
                    mObj.tagDist = mObj.tagVec.Length();
                    mObj.tagVec = mObj.tagVec.Normalize();
                    if (mObj.tagDist > 10f)
                    {
                        mObj.mAcc.X += mObj.tagVec.X * mObj.mDex * 0.35f;
                    }
                }
                else if (mObj.mTagSpr != null)
                {
                    mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;
                    mObj.tagDist = mObj.tagVec.Length();
                    mObj.tagVec = mObj.tagVec.Normalize();
                    if (mObj.tagDist > 10f)
                    {
                        mObj.mAcc.X += mObj.tagVec.X * mObj.mDex * 0.35f;
                    }
                }
            }
            else if (mObj.mState == 2)
            {
                // Keys 5 and 1 set mCompass true, and 3 and 7 set it false. Then 5 and 3 subtract
                // half of dex while 1 and 7 add it. Keys 2, 4, 6 and 8 choose their direction from
                // mCompass.
                if (l_key == 5)
                {
                    mObj.mCompass = true;
                    mObj.mAcc.X -= (l_dex * 0.5f);
                } // if (l_key == 5) {
                else if (l_key == 1)
                {
                    mObj.mCompass = true;
                    mObj.mAcc.X += (l_dex * 0.5f);
                } // if (l_key == 1) {
                else if (l_key == 3)
                {
                    mObj.mCompass = false;
                    mObj.mAcc.X -= (l_dex * 0.5f);
                } // if (l_key == 3) {
                else if (l_key == 7)
                {
                    mObj.mCompass = false;
                    mObj.mAcc.X += (l_dex * 0.5f);
                } // if (l_key == 7) {
                else if (mObj.mCompass)
                {
                    if ((l_key == 8) || (l_key == 2))
                    {
                        mObj.mAcc.X += (l_dex * 0.5f);
                    } // if ((l_key == 8) || (l_key == 2)) {
                    else if ((l_key == 6) || (l_key == 4))
                    {
                        mObj.mAcc.X -= (l_dex * 0.5f);
                    } // if ((l_key == 6) || (l_key == 4)) {
                } // if (mObj.mCompass) {
                else
                {
                    if ((l_key == 6) || (l_key == 8))
                    {
                        mObj.mAcc.X += (l_dex * 0.5f);
                    } // if ((l_key == 6) || (l_key == 8)) {
                    else if ((l_key == 2) || (l_key == 4))
                    {
                        mObj.mAcc.X -= (l_dex * 0.5f);
                    } // if ((l_key == 2) || (l_key == 4)) {
                } // if (mObj.mCompass) ... else
            } // if( mObj.mState == 2 ) {

            // 座標を確定
            mObj.UpdatePos();

        } // public override void Update() {
    } // public class CatUpdater : AnimalUpdater {
} // namespace DraraNex {
