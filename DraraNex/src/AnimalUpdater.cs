/*
 * Drives an animal's behaviour with a state machine that is updated once per frame. Each frame it
 * applies gravity and counts down any surprise. While the animal is alive and not surprised, every
 * 61st frame it re-reads quake, home-direction and target information from the stage and sprite
 * managers and picks a state. On every such frame it then applies the current state's horizontal
 * push, and it always ends by calling the animal's UpdatePos. The direction codes 1 to 4 returned
 * by the managers pair with mCompass in the same way for homeward travel and for hunting. CheckStg
 * picks an automatic travel direction on an 8-wide stage grid.
 */
using System;
using Sce.PlayStation.Core;

namespace DraraNex
{
    public class AnimalUpdater
    {
        public AnimalSprite mObj;
        public int mWaitJump;

        /// <summary>
        /// Frames the animal has stayed on mOldStg; it restarts whenever the stage changes.
        /// </summary>
        public int mAreaFrame;
        public int mOldStg = -1;

        /// <summary>
        /// Direction sign, +1 or -1, used by state 6 and chosen by CheckStg.
        /// </summary>
        public int mAutoVec;

        public Vector2 mTargetPos;

        /// <summary>
        /// Result of the last weak-animal search: -1 means none, 0 leads to state 5, and any other
        /// value is a direction code used by state 4.
        /// </summary>
        public int mWeakRet = -1;

        public int mSurpriseFrame;

        public bool isSurprise = false;

        /// <summary>
        /// When set, a grounded animal in state 0 heads home instead of wandering; it flips with a
        /// one-in-a-hundred chance on each re-evaluation in state 0.
        /// </summary>
        public bool isHome = false;

        public AnimalUpdater(AnimalSprite obj)
        {
            mObj = obj;
        }

        /// <summary>
        /// GroundCheck runs before the position step so gravity and landing are applied to this
        /// frame's speed.
        /// </summary>
        public virtual void Update( )
        {
            mObj.GroundCheck();

            // A surprise lasts 600 frames, counted even while the animal is dead.
            if( isSurprise == true )
            {
                mSurpriseFrame++;
                if( mSurpriseFrame >= 600 )
                {
                    mSurpriseFrame = 0;
                    isSurprise = false;
                }
            }

            if (mObj.isDead == false )
            {
                
                if( isSurprise == false )
                {
                    mObj.mRootWait++;
                    // These are refreshed only on re-evaluation frames. On the other frames ret
                    // stays -1 and ret2 stays 0, so the flee and homeward pushes are only applied
                    // on the frame the check runs.
                    int ret = -1;
                    int ret2 = 0;

                    // After more than 300 frames on one stage, there is a one-in-eleven roll to
                    // start automatic travel in state 6; otherwise the state is set to 0.
                    if( mObj.mStg == mOldStg )
                    {
                        mAreaFrame++;
                        if( mAreaFrame > 300 )
                        {
                            mAreaFrame = 0;
                            if( CUtil.Rand % 11 == 0 )
                            {
                                CheckStg( mObj.mStg );
                                mObj.mState = 6;
                            }
                            else
                            {
                                mObj.mState = 0;
                            }
                        }
                    }
                    else
                    {
                        mAreaFrame = 0;
                        mOldStg = mObj.mStg;
                    }

                    // mDex is the modulus, so it must be positive. For non-negative Rand the speed
                    // is 1 to mDex, for example 1 or 2 for the crab's mDex of 2.
                    float speed = (float)( (CUtil.Rand % mObj.mDex) + 1);
                    // Re-evaluation happens once every 61 frames.
                    if( mObj.mRootWait > 60 )
                    {
                        mObj.mRootWait = 0;
                        ret = StageManger.mpInstance.CheckQuake(mObj.mStg);
                        ret2 = SpriteManager.mpInstance.SearchStgVec( mObj.mStg, mObj.mStgHome);

                        // Any quake result other than -1 puts the animal into state 2, overriding
                        // the other choices.
                        if (ret != -1)
                        {
                            mObj.mState = 2;
                        }
                        else
                        {
                            // On the viewed stage there is a one-in-a-hundred chance to look for a
                            // character. Otherwise the state is set to 0.
                            if (mObj.mStg == StageManger.mpInstance.mViewTargrt)
                            {
                                if (CUtil.Rand % 100 == 0)
                                {
                                    if (CUtil.Rand % 2 != 0)
                                    {
                                        // CheckCharacter's result replaces mObj, so the rest of
                                        // this update works on the object it returns.
                                        mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 0);
                                    }
                                    else
                                    {
                                        mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 0);

                                        // The animal attacks the target in state 3 only when the
                                        // target has less health. A null target sets state 0, and
                                        // a stronger target leaves the state unchanged.
                                        if (mObj.mTagDog != null)
                                        {
                                            if (mObj.mTagDog.mHp < mObj.mHp)
                                            {
                                                mObj.mState = 3;
                                            }
                                        }
                                        else
                                        {
                                            mObj.mState = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    mObj.mState = 0;
                                }
                            }
                            else if (mObj.mState < 4)
                            {
                                // Off-screen hunting is only started from states below 4. Finding
                                // nothing leaves the state as it was.
                                mWeakRet = SpriteManager.mpInstance.SearchWeakAnimal(mObj.mStg, mObj.mAttr);

                                if (mWeakRet != -1)
                                {
                                    if (mWeakRet != 0)
                                    {
                                        mObj.mState = 4;
                                    }
                                    else
                                    {
                                        mObj.mState = 5;
                                    }
                                }

                            }
                            else if (mObj.mState == 5)
                            {
                                mObj = SpriteManager.mpInstance.CheckCharacter(mObj, 1);
                            }
                            else
                            {
                                // Off-screen states 4 and 6 fall back to 0 here, so they last at
                                // most until the next re-evaluation.
                                mObj.mState = 0;
                            }
                        }

                        // Independent one-in-a-hundred reset to the idle state, applied after all
                        // the choices above.
                        if (CUtil.Rand % 100 == 0)
                        {
                            mObj.mState = 0;
                            mObj.mRootWait = 0;
                        }

                        if ( mObj.mState == 0)
                        {
                            if( CUtil.Rand % 100 == 0 )
                            {
                                isHome = !isHome;
                            }
                        }

                    }

                    if (mObj.mState == 0)//_通常
                    {
                        if (mObj.mGround == true)
                        {
                            // Pushes are only given while on the ground. mWait counts down only on
                            // grounded frames, so airtime does not shorten the pause.
                            if( mObj.mWait <= 0)
                            {
                                if (isHome == false)
                                {
                                    if (CUtil.Rand % 2 == 0)
                                    {
                                        mObj.mAcc.X += speed * 0.35f;
                                    }
                                    else
                                    {
                                        mObj.mAcc.X += speed * -0.35f;
                                    }

                                    // The next wander push comes after 60 to 119 grounded frames.
                                    mObj.mWait = CUtil.Rand % 60 + 60;
                                    if( CUtil.Rand % 2 == 0 )
                                    {
                                        mObj.mCompass = !mObj.mCompass;
                                    }
                                }
                                else//巣に帰る
                                {
                                    // Codes 2 and 4 move right and left with mCompass false; codes
                                    // 3 and 1 move right and left with mCompass true. Code 0 gives
                                    // no push.
                                    if (ret2 != 0)
                                    {
                                        if (ret2 == 2)//右に移動
                                        {
                                            mObj.mCompass = false;
                                            mObj.mAcc.X += speed * 0.35f;
                                        }
                                        else if (ret2 == 4)
                                        {
                                            mObj.mCompass = false;
                                            mObj.mAcc.X += speed * -0.35f;
                                        }
                                        else if (ret2 == 3)
                                        {
                                            mObj.mCompass = true;
                                            mObj.mAcc.X += speed * 0.35f;
                                        }
                                        else if (ret2 == 1)
                                        {
                                            mObj.mCompass = true;
                                            mObj.mAcc.X += speed * -0.35f;
                                        }
                                    }
                                }
                            }
                            mObj.mWait -= 1;
                        }
                    }
                    else if (mObj.mState == 1)//_追従
                    {
                        // Follows mTagDog first and mTagSpr otherwise. Normalising the X-only
                        // vector gives a unit direction, and no push is given within 10 units.
                        mObj.tagVec.Y = 0;
                        if (mObj.mTagDog != null)
                        {
                            mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;
                            mObj.tagDist = mObj.tagVec.Length();
                            mObj.tagVec = mObj.tagVec.Normalize();
                            if (mObj.tagDist > 10)
                            {
                                mObj.mAcc.X += mObj.tagVec.X * speed * 0.35f;
                            }
                        }
                        else if( mObj.mTagSpr != null )
                        {
                            mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;
                            mObj.tagDist = mObj.tagVec.Length();
                            mObj.tagVec = mObj.tagVec.Normalize();
                            if (mObj.tagDist > 10)
                            {
                                mObj.mAcc.X += mObj.tagVec.X * speed * 0.35f;
                            }
                        }
                    }
                    else if (mObj.mState == 2)//_逃げる
                    {
                        if (ret == 0)//center
                        {
                            if (StageManger.mpInstance.CheckQuakeVec(mObj.mStg, mObj.mPos.X) == true)
                            {
                                // Flee pushes are 30 times a walk push, for example 21 at speed 2,
                                // before UpdatePos damps them by 0.6 each frame.
                                mObj.mAcc.X += speed * 10.5f;
                            }
                            else
                            {
                                mObj.mAcc.X -= speed * 10.5f;
                            }
                        }
                        else if (ret == 5)//left
                        {
                            mObj.mCompass = true;
                            mObj.mAcc.X -= speed * 10.5f;

                        }
                        else if (ret == 1)//right
                        {
                            mObj.mCompass = true;
                            mObj.mAcc.X += speed * 10.5f;

                        }
                        else if (ret == 3)//up
                        {
                            mObj.mCompass = false;
                            mObj.mAcc.X -= speed * 10.5f;

                        }
                        else if (ret == 7)//down
                        {
                            mObj.mCompass = false;
                            mObj.mAcc.X += speed * 10.5f;

                        }
                        else if (mObj.mCompass == true)
                        {
                            if (ret == 8 || ret == 2)
                            {
                                mObj.mAcc.X += speed * 10.5f;
                            }
                            else if (ret == 6 || ret == 4)
                            {
                                mObj.mAcc.X -= speed * 10.5f;
                            }
                        }
                        else
                        {
                            if (ret == 6 || ret == 8)
                            {
                                mObj.mAcc.X += speed * 10.5f;
                            }
                            else if (ret == 2 || ret == 4)
                            {
                                mObj.mAcc.X -= speed * 10.5f;
                            }
                        }
                    }
                    else if (mObj.mState == 3)//_追従
                    {
                        // The same chase as state 1 toward mTagDog. Within 10 units it attacks
                        // instead of moving, at most once every 61 frames because mWait restarts
                        // at 60.
                        mObj.tagVec.Y = 0;
                        if (mObj.mTagDog != null)
                        {
                            mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;
                            mObj.tagDist = mObj.tagVec.Length();
                            mObj.tagVec = mObj.tagVec.Normalize();
                            if (mObj.tagDist > 10)
                            {
                                mObj.mAcc.X += mObj.tagVec.X * speed * 0.35f;
                            }
                            else
                            {
                                if (mObj.mWait <= 0)
                                {
                                    mObj.mWait = 60;

                                    if (mObj.mAtk != null)
                                    {
                                        // Damage is (Rand % mPow + 1) doubled, so with the crab's
                                        // mPow of 5 it is an even value from 2 to 10.
                                        mObj.mAtk.mDmg = (CUtil.Rand % mObj.mPow + 1) << 1;
                                        mObj.mAtk.mAttr = mObj.mAttr;
                                        // Places the shared mAtk at the centre of the animal's
                                        // tile plus its draw offsets. The hit range is twice the
                                        // tile width.
                                        mObj.mAtk.mPos.X = mObj.mPos.X + (mObj.mRange[0] >> 1) + mObj.OfsX;
                                        mObj.mAtk.mPos.Y = mObj.mPos.Y + (mObj.mRange[1] >> 1) + mObj.OfsY;
                                        mObj.mAtk.mStg = mObj.mStg;
                                        mObj.mAtk.mActive = true;
                                        mObj.mAtk.mFrame = 1;
                                        mObj.mAtk.mRange = mObj.mRange[0]<<1;
                                        AtkManager.mpInstance.Add(mObj.mAtk);
                                    }
                                }
                                else
                                {
                                    mObj.mWait -= 1;
                                }
                            }
                        }
                        else if (mObj.mTagSpr != null)
                        {
                            mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;
                            mObj.tagDist = mObj.tagVec.Length();
                            mObj.tagVec = mObj.tagVec.Normalize();
                            if (mObj.tagDist > 10)
                            {
                                mObj.mAcc.X += mObj.tagVec.X * speed * 0.35f;
                            }
                        }
                        

                    }
                    else if (mObj.mState == 4)//_捕食
                    {
                        // Moves toward the weak animal found on another stage with a fixed push of
                        // mDex times 0.35, using the same direction codes as homeward travel.
                        if( mWeakRet == 2)//右に移動
                        {
                            mObj.mCompass = false;
                            mObj.mAcc.X += (float)mObj.mDex * 0.35f;
                        }
                        else if( mWeakRet == 4 )
                        {
                            mObj.mCompass = false;
                            mObj.mAcc.X += (float)mObj.mDex * -0.35f;
                        }
                        else if( mWeakRet == 3 )
                        {
                            mObj.mCompass = true;
                            mObj.mAcc.X += (float)mObj.mDex * 0.35f;
                        }
                        else if( mWeakRet == 1 )
                        {
                            mObj.mCompass = true;
                            mObj.mAcc.X += (float)mObj.mDex * -0.35f;
                        }
                    }
                    else if (mObj.mState == 5)//_追従
                    {
                        // Like state 3, but it only chases and attacks mTagSpr.
                        mObj.tagVec.Y = 0;
                        if (mObj.mTagSpr != null)
                        {
                            mObj.tagVec.X = mObj.mTagSpr.mPos.X - mObj.mPos.X;
                            mObj.tagDist = mObj.tagVec.Length();
                            mObj.tagVec = mObj.tagVec.Normalize();
                            if (mObj.tagDist > 10)
                            {
                                mObj.mAcc.X += mObj.tagVec.X * speed * 0.35f;
                            }
                            else
                            {
                                if (mObj.mWait <= 0)
                                {
                                    mObj.mWait = 60;

                                    if (mObj.mAtk != null)
                                    {
                                        mObj.mAtk.mDmg = (CUtil.Rand % mObj.mPow + 1) << 1;
                                        mObj.mAtk.mAttr = mObj.mAttr;
                                        mObj.mAtk.mPos.X = mObj.mPos.X + (mObj.mRange[0] >> 1) + mObj.OfsX;
                                        mObj.mAtk.mPos.Y = mObj.mPos.Y + (mObj.mRange[1] >> 1) + mObj.OfsY;
                                        mObj.mAtk.mStg = mObj.mStg;
                                        mObj.mAtk.mActive = true;
                                        mObj.mAtk.mFrame = 1;
                                        mObj.mAtk.mRange = mObj.mRange[0]<<1;

                                        AtkManager.mpInstance.Add(mObj.mAtk);
                                    }
                                }
                                else
                                {
                                    mObj.mWait -= 1;
                                }
                            }
                        }
                    }
                    else if (mObj.mState == 6)//_おまかせ
                    {
                        // Overwrites the X speed each frame instead of adding to it, so the travel
                        // speed stays constant, for example ±0.7 when mDex is 2.
                        mObj.mAcc.X = mAutoVec * mObj.mDex * 0.35f;
                    }

                }

            }

            // Runs even for dead or surprised animals, so they still fall and stay inside the
            // band.
            mObj.UpdatePos();
        }

        /// <summary>
        /// Treats stages as an 8-wide grid. Columns 0 to 6 travel with +1 and column 7 with -1,
        /// both with mCompass false, so the later row-based branches are not reached.
        /// </summary>
        public void CheckStg(int stg)
        {
            if (stg % 8 < 7)
            {
                mObj.mCompass = false;
                mAutoVec = 1;
            }
            else if (stg % 8 > 0)
            {
                mObj.mCompass = false;
                mAutoVec = -1;
            }
            else if (stg + 8 < 64)
            {
                mObj.mCompass = true;
                mAutoVec = 1;
            }
            else if (stg - 8 >= 0)
            {
                mObj.mCompass = true;
                mAutoVec = -1;//下マップ
            }
        }
    }

    /// <summary>
    /// Adds no behaviour of its own; Update defers entirely to the base state machine.
    /// </summary>
    public class CrabUpdater : AnimalUpdater
    {

        public int mWaitAtk;

        public CrabUpdater( AnimalSprite obj )
            : base(obj)
        {
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
