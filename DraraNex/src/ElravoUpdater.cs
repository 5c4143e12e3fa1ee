/*
 * Replaces DogUpdater's state choice for an object that sits, sleeps or sets isUnko instead of
 * searching for other characters. After 301 calls in the same stage, a roll decides between
 * walking off toward a neighbouring stage in state 1, sitting, sleeping or isUnko in state -1, and
 * wandering in state 0. Unlike the base Update it never calls SetAtk.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;
using Sce.PlayStation.Core.Audio;
namespace DraraNex
{
    public class ElravoUpdater : DogUpdater
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        public ElravoUpdater(BaseElravo obj):base(obj)
        {
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void Update()
        {
            if (mObj.mStg == mOldStg)
            {
                mAreaFrame++;
                if (mAreaFrame > 300)
                {
                    mAreaFrame = 0;
                    // The cascade tries, in order: walk off, sit down if not sitting or in Pred,
                    // then sleep or isUnko if not asleep, and otherwise wander.
                    if (CUtil.Rand % 11 == 0)
                    {
                        mDogState = 1;
                        CheckStg(mObj.mStg);
                    }
                    else if (mObj.isSit ==false && mObj.mStateB != ElravoBState.Pred)
                    {
                        // State -1 matches no branch below, so the object receives no new targets
                        // until a later reroll.
                        mDogState = -1;
                        // 口閉じ閉じのアニメが終わるまで座る条件をキャンセル
                        if (mObj.anm_ptn_b == 0)
                        {
                            mObj.isSit = true;
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face5_Wav, 1.0f, true);
                        }
                    }
                    else if (mObj.isSleep == false)
                    {
                        mDogState = -1;
                        // When BodyManager reports CheckUnk as true, isUnko is set instead of
                        // sleeping and no sound plays.
                        if (BodyManager.mpInstance.CheckUnk() == true)
                        {
                            mObj.isUnko = true;
                        }
                        else
                        {
                            mObj.isSleep = true;
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face3_Wav, 1.0f, true);
                        }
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
                //最低移動時間

                mObj.mRootWait++;
                if (mObj.mRootWait > 60)
                {
                    

                    
                    mObj.mRootWait = 0;

                    //移動ルート
                    if (mObj.mState == 0 && !mObj.isEat)
                    {

                        {
                            if (CUtil.Rand % 2 == 0)
                            {
                                mTargetPos.X = mObj.mPos.X + CUtil.Rand % 400 - 200;
                            }
                            else
                            {
                                mTargetPos.X = mObj.mPos.X + CUtil.Rand % 400 - 200;
                            }

                            if (CUtil.Rand % 3 == 0)
                            {

                                mTargetPos.Y = mObj.mPos.Y - (CUtil.Rand % 50) - 20;
                            }
                            else
                            {
                                mTargetPos.Y = mObj.mPos.Y;

                            }

                            mObj.SetTargetPos(mTargetPos.X, mTargetPos.Y);
                        }
                            

                        
                    }



                }
                // Changes the face when CUtil.Rand % 500 comes out 499.
                if (CUtil.Rand % 500 >= 499)
                {
                    mObj.ChageFace();
                }
            }
            else if (mDogState == 1)
            {
                // Keeps aiming 1000 pixels in the direction CheckStg chose until the next reroll.
                mTargetPos.X = mObj.mPos.X + (mAutoVec * 1000);
                mTargetPos.Y = mObj.mPos.Y;
                mObj.SetTargetPos(mTargetPos.X, mTargetPos.Y);

            }
        }
    }
}       
