/*
 * Chooses the movement of a BaseElravo through an integer state in mDogState, with each Update
 * call adjusting targets on mObj. A timer counts calls spent in the same mStg; after 301 of them
 * the state is rerolled, and a CUtil.Rand % 11 result of 0 makes the object walk off in the
 * direction CheckStg chooses. In state 0 a slower cycle of 61 calls chooses between wandering,
 * heading toward mStgHome and searching for another character through SpriteManager, which can
 * lead to the states 2 and 3. Every call ends with mObj.SetAtk.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;
using Sce.PlayStation.Core.Audio;

namespace DraraNex
{
    public class DogUpdater
    {

        public BaseElravo mObj;//!< オブジェクト

        public int mSearchP = 1;//!< 探索率

        public int mRootWait2;

        public int mDogState;

        public int mOldStg = -1;//!< 前回のステージ

        public int mFaceWait;

        public int mAreaFrame;

        public int mAutoVec;//!< 向き

        public Vector2 mTargetPos;//!< 目標位置

        public bool isHome;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="obj">オブジェクト参照</param>
        public DogUpdater(BaseElravo obj)
        {
            mObj = obj;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public virtual void Update()
        {
            // mAreaFrame counts calls in the same stage, and entering a new stage resets it, so
            // only a long stay triggers a reroll.
            if(mObj.mStg == mOldStg)
            {
                mAreaFrame++;
                if(mAreaFrame > 300)
                {
                    mAreaFrame = 0;
                    // State 4 walks away, and any other roll returns to state 0.
                    if(CUtil.Rand % 11 == 0)
                    {
                        mDogState = 4;
                        CheckStg(mObj.mStg);
                    }
                    else
                    {
                        mDogState = 0;
                    }
                }
            }
            else
            {
                mAreaFrame = 0;
                mOldStg = mObj.mStg;
            }

            // どーでもいい遊びステート
            if (mDogState == 0)
            {
                int look_no = 0;
                mObj.mRootWait++;
                if(mObj.mRootWait > 60)
                {

                    // On each 61st call, look_no gets the direction toward mStgHome; then, with a
                    // chance of mSearchP percent, or always once mFriendPoint is -25 or lower, the
                    // object looks for another character.
                    mObj.mRootWait = 0;
                    // 別エリアの方向確認
                    look_no = SpriteManager.mpInstance.SearchStgVec(mObj.mStg, mObj.mStgHome);

                    // 他キャラを探し始めるかを抽選（※ロデムと絡まない時に発動）
                    if (CUtil.Rand % 100 < mSearchP || mObj.mFriendPoint <= -25)
                    {
                        // 抽選成功　確率も半々
                        if (CUtil.Rand % 2 == 0 ||mObj.mFriendPoint <= -25)
                        {
                            // 人型を探す
                            mObj = SpriteManager.mpInstance.CheckCharacterDog(mObj);
                            // ロデム発見
                            if(mObj.mTagDog != null)
                            {
                                // 体力が多い場合、特殊ステートに
                                if (mObj.mTagDog.mHp < mObj.mHp || mObj.mFriendPoint <= -25)
                                {
                                    // A found target with less HP than this object, or low
                                    // friendship, leads to state 3 (chase with the Attack face);
                                    // otherwise state 2.
                                    mObj.mState = 3;
                                    mDogState = 3;
                                }
                                else
                                {
                                    mObj.mState = 2;
                                    mDogState = 2;
                                }
                            }
                            else
                            {
                                // With no target found, the object goes to state 2 anyway.
                                mObj.mState = 2;
                                mDogState = 2;
                            }

                        }
                        else  
                        {
                            // 他キャラの反応を探す
                            mObj = SpriteManager.mpInstance.CheckCharacterDog(mObj);
                        }
                    }
                    else
                    {
                        // Without a search, the face goes back to Normal.
                        mObj.mStateF = ElravoFState.Normal;
                        mObj.ChageFace();
                    }


                    // 居場所（4エリア内）
                    if (mObj.mState == 0 && CUtil.Rand % 100 == 0)
                    {
                        // Rarely toggles isHome, and only while mState is 0; this switches the
                        // grounded behaviour below between random wandering and heading toward
                        // mStgHome.
                        isHome = !isHome;
                        
                    }
                }

                if (mDogState == 0)
                {

                    // New targets are chosen only while grounded, and mRootWait2 counts down only
                    // then.
                    if (mObj.mGround == true)
                    { 
                        if(isHome == false)
                        {
                            // 基本ステート
                            if (mRootWait2 <= 0)
                            {
                                if (CUtil.Rand % 2 == 0)
                                {
                                    // Target X lies within 200 pixels either side of the current
                                    // position, and one call in three on average also targets 20
                                    // to 69 pixels higher with isJump set.
                                    mObj.mTarget.X = mObj.mPos.X + CUtil.Rand % 400 - 200;
                                }
                                else
                                {
                                    mObj.mTarget.X = mObj.mPos.X + CUtil.Rand % 400 - 200;
                                }

                                if (CUtil.Rand % 3 == 0)
                                {

                                    mObj.mTarget.Y = mObj.mPos.Y - (CUtil.Rand % 50) - 20;
                                    mObj.isJump = true;
                                }
                                else
                                {
                                    mObj.mTarget.Y = mObj.mPos.Y;
                                    mObj.isJump = false;
                                    
                                }

                                // The next wander target is chosen after 60 to 119 grounded calls.
                                mRootWait2 = (CUtil.Rand % 60) + 60;
                            }
                        }
                        else
                        {
                            // A look_no of 0 leaves the target as it is; the other values send the
                            // object 1000 pixels left or right, with mCompass set for the higher
                            // routes.
                            if(look_no != 0)
                            {
                     
                                if(look_no == 2)// 右の同じ高さ
                                {
                                    mObj.mCompass = false;
                                    mObj.mTarget.X = mObj.mPos.X + 1000;
                                }
                                else if(look_no == 4)// 左の同じ高さ
                                {
                                    mObj.mCompass = false;
                                    mObj.mTarget.X = mObj.mPos.X - 1000;

                                }
                                else if(look_no == 3)// 右の高いほう
                                {
                                    mObj.mCompass = true;
                                    mObj.mTarget.X = mObj.mPos.X + 1000;   
                                }
                                else if(look_no == 1)// 左の高いほう
                                {
                                    mObj.mCompass = true;
                                    mObj.mTarget.X = mObj.mPos.X - 1000;
                                }


                            }

                        }

                        mRootWait2--;

                    }
                }
                //　かまってステート
                else if (mDogState == 1)
                {
                    // ロデムを認識したモノに追い付く
                    mObj.tagVec.Y = 0;
                    // Chases only horizontally: tagVec.Y is zeroed, so mTagDist is the X distance
                    // to the target and tagVec becomes a unit direction.
                    if (mObj.mTagDog != null)
                    {
                        
                        // 相手を追う

                        mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;                  
                        mObj.mTagDist = mObj.tagVec.Length();
                        mObj.tagVec = mObj.tagVec.Normalize();
                        mObj.mTarget.X = mObj.mTagDog.mPos.X;
                        mObj.mTarget.Y = mObj.mTagDog.mPos.Y;

                    }
                }
                // 散歩
                else if (mDogState == 2)
                {
                    // The side is picked again on every call, so the target can switch between
                    // left and right from one call to the next.
                    if (CUtil.Rand % 2 == 0)
                    {
                        mObj.mTarget.X = mObj.mPos.X - 1000;
                    }
                    else
                    {
                        mObj.mTarget.X = mObj.mPos.X + 1000;
                    }

                }

            }
            // 友好度低下ステート
            else if ((mObj.mStateF != ElravoFState.Normal && mObj.mFriendPoint >= -25) )
            {
                // A non-zero state ends as soon as the face is not Normal while mFriendPoint is
                // -25 or higher; because state 3 sets the Attack face, a state-3 chase lasts past
                // its first call only while mFriendPoint is below -25.
                mDogState = 0;
            }

            if (mDogState == 3)
            {
                mObj.mStateF = ElravoFState.Attack;
                // ロデムを認識したモノに追い付く
                mObj.tagVec.Y = 0;
                if (mObj.mTagDog != null)
                {
                    // 相手を追う

                    mObj.tagVec.X = mObj.mTagDog.mPos.X - mObj.mPos.X;
                    mObj.mTagDist = mObj.tagVec.Length();
                    mObj.tagVec = mObj.tagVec.Normalize();
                    mObj.mTarget.X = mObj.mTagDog.mPos.X;
                    mObj.mTarget.Y = mObj.mTagDog.mPos.Y;

                }
                
            }
            else if (mDogState == 4)
            { 
                // Aims 1000 pixels along mAutoVec at the same height, on every call.
                mTargetPos.X= mObj.mPos.X + (mAutoVec * 1000);
                mTargetPos.Y = mObj.mPos.Y;
                mObj.SetTargetPos(mTargetPos.X, mTargetPos.Y);
            }

            // Runs in every state, including after the state changes made earlier in this call.
            mObj.SetAtk();

        }

        /// <summary>
        /// ステージ座標の確認
        /// </summary>
        /// <param name="stg">ステージID</param>
        public void CheckStg(int stg)
        {
            // 帰り道を決める
            if (stg % 8 < 7)
            {
                // Stage ids are read as cells in rows of eight: a column of 0 to 6 walks right,
                // and column 7 walks left.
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
                mAutoVec = -1;
            }

        }

    }
}
