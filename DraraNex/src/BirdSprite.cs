/*
 * Drives a flying animal sprite. Init sets its stats and frame table and attaches a BirdUpdater.
 * GroundCheck keeps its height between 0 and 280, and UpdatePos moves it each frame. In flight,
 * mAnmPtn2 picks whether vertical speed gains -0.3 or +0.3, and damping by 0.8 keeps that speed
 * bounded. Passing 50 units beyond the stage's horizontal window asks StageManger for another
 * stage: if a different one comes back the bird moves there, otherwise it turns back. While on the
 * viewed stage it may play one of two calls on a 120-frame timer.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;

namespace DraraNex
{
    /// <summary>
    /// 鳥スプライトクラス
    /// </summary>
    public class BirdSprite : AnimalSprite
    {
        public BirdSprite()
        {

        } // public BirdSprite() {

        public override void Init()
        {
            base.Init();

            // Starts at full health, since mHp and mHpMax are set to the same 12.
            mHp = 12;
            mHpMax = 12;
            mPow = 3;
            mDex = 7;

            SetInfo(1, 1, 1, 7, 5, 25, 7, 0, 0);

            // キャラクタ構造定義
            mPtn_f_num[2][0][0] = 1; mPtn_f_num[2][0][1] = 1;
            mPtn_f_num[2][1][0] = 1; mPtn_f_num[2][1][1] = 1;

            mType = ObjectType.Animal;

            // The updater is built last and receives this instance, so it works on the stats and
            // table set above.
            mUpdater = new BirdUpdater(this);
        } // public override void Init() {

        public override void GroundCheck()
        {
            // With gravity off, GroundCheck leaves position, speed and mGround untouched.
            if (mGravity)
            {
                // A dead bird falls: each call adds 0.196 to vertical speed, and it lands at Y 280
                // with mGround set. Living birds never change mGround here.
                if (isDead)
                {
                    mAcc.Y = mAcc.Y + 0.196f;
                    if (mPos.Y > 280)
                    {
                        mPos.Y = 280;
                        mAcc.Y = 0f;
                        mGround = true;
                        return;
                    }
                    else
                    {
                        mGround = false;
                        return;
                    }
                }
                // A living bird is only clamped to the 0..280 band, and vertical speed is zeroed
                // at either edge. For example, Y 283 snaps to 280 and stops.
                if (mPos.Y > 280)
                {
                    mPos.Y = 280;
                    mAcc.Y = 0f;
                    return;
                }
                else
                {
                    if (mPos.Y < 0f)
                    {
                        mPos.Y = 0f;
                        mAcc.Y = 0f;
                        return;
                    }
                    return;
                }
            }
        } // public override void GroundCheck() {

        public override void UpdatePos()
        {
            int l_stg;

            // The previous position is saved so that an edge with no neighbouring stage can put X
            // back.
            pos_old = mPos;

            if (!isDead)
            {
                // The push is applied before the move and damped by 0.8 after it. Speed therefore
                // settles where v = 0.8(v ± 0.3), so v = ±1.2 and the bird moves about 1.5 units
                // per frame.
                if (mAnmPtn2 == 0)
                {
                    mAcc.Y = mAcc.Y - 0.3f;
                }
                else
                {
                    mAcc.Y += 0.3f;
                }

            } // if( isDead == false ) {

            mPos.X = mPos.X + mAcc.X;
            mPos.Y = mPos.Y + mAcc.Y;
            // Horizontal speed decays quickly: a speed of 5 moves the bird 5, then 2, then 0.8.
            mAcc.X *= 0.4f;

            // Dead birds skip vertical damping, so the gravity added in GroundCheck keeps building
            // up.
            if (!isDead)
            {
                mAcc.Y = mAcc.Y * 0.8f;
            }

            // Facing follows the sign of horizontal speed each frame, and zero speed counts as
            // unflipped.
            if (mAcc.X > 0f)
            {
                mFlip = true;
            }
            else
            {
                mFlip = false;
            }

            // 画面端チェック
            if (mPos.X > (mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50))
            { // 右端に来た
                // The window is mStage_Width ± mStgColWidthH with a 50-unit margin. Here CollStage
                // gets false; the left edge passes true.
                l_stg = StageManger.mpInstance.CollStage(mStg, false, mCompass);
                if (l_stg != mStg)
                {
                    mPos.X = mStage_Width - ElravoApp.mpInstance.mStgColWidthH;
                    mState = 0;
                    StageChange(l_stg);
                }
                else
                {
                    mPos.X = pos_old.X;
                    mFlip = !mFlip;
                }
                // On half the edge hits mCompass toggles, whether or not the stage changed.
                if ((CUtil.Rand % 2) == 0)
                {
                    mCompass = !mCompass;
                }
                // mStg is assigned only after StageChange has run.
                mStg = l_stg;
            } // if( mPos.X > ( mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50 ) ) {
            else if (mPos.X < (mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50))
            { // 左端に来た
                l_stg = StageManger.mpInstance.CollStage(mStg, true, mCompass);
                if (l_stg != mStg)
                {
                    mPos.X = mStage_Width + ElravoApp.mpInstance.mStgColWidthH;
                    mState = 0;
                    StageChange(l_stg);
                }
                else
                {
                    mPos.X = pos_old.X;
                    mFlip = !mFlip;
                }
                if ((CUtil.Rand % 2) == 0)
                {
                    mCompass = !mCompass;
                }
                mStg = l_stg;
            } // if( mPos.X < ( mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50 ) ) {

            // Dead birds still move and cross stages but make no sound.
            if (isDead) { return; }

            // Sound plays only on the viewed stage: every 120 frames there is a 1-in-6 draw, then
            // a coin flip picks one of two calls.
            if (mStg == StageManger.mpInstance.mViewTargrt)
            {
                // 効果音
                mSoundFrame++;
                if (mSoundFrame >= 120)
                {
                    mSoundFrame = 0;

                    if (CUtil.Rand % 6 == 0)
                    {
                        if (CUtil.Rand % 2 == 0)
                        {
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.tori1, 1f, true);
                        }
                        else
                        {
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.tori2, 1f, true);
                        }
                    }

                } // if( mSoundFrame >= 120 ) {
            } // if( mStg == StageManger.mpInstance.mViewTargrt ) {
        } // public override void UpdatePos() {

    } // public class BirdSprite : AnimalSprite {
} // namespace DraraNex {
