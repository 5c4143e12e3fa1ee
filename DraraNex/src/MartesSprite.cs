/*
 * Sets up a marten sprite. Init gives it 30 HP, power 4 and dex 7, sets row 2 of the frame table
 * to 1 and attaches a SquirrelUpdater. GroundCheck lands it at Y 280. Update runs the base update
 * and then, while it is alive on the viewed stage, sometimes plays one of two calls.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;

namespace DraraNex
{
    /// <summary>
    /// テンスプライトクラス
    /// </summary>
    public class MartesSprite : AnimalSprite
    {
        public MartesSprite()
        {

        } // public MartesSprite() {

        public override void Init()
        {
            base.Init();

            // 体力と攻撃力
            mHp = mHpMax = 30;
            mPow = 4;
            mDex = 7;

            SetInfo(1, 4, 4, 1, 5, 30, 7, 0, 0);

            // キャラクタ構造定義
            mPtn_f_num[2][0][0] = 1; mPtn_f_num[2][0][1] = 1;
            // Only row 2 is written here, and the other rows keep the values left by base.Init.
            mPtn_f_num[2][1][0] = 1; mPtn_f_num[2][1][1] = 1;

            mType = ObjectType.Animal;

            mUpdater = new SquirrelUpdater(this);
        } // public override void Init() {

        public override void GroundCheck()
        {
            if (mGravity)
            {
                // A Y of exactly 280 counts as landed. Above that line mGround clears, and there
                // is no upper clamp.
                if (mPos.Y >= 280)
                {
                    mPos.Y = 280;
                    mAcc.Y = 0f;
                    mGround = true;
                }
                else
                {
                    mGround = false;
                }
            }
        } // public override void GroundCheck() {

        public override void Update()
        {
            // A paused or inactive sprite skips both the movement and the sound.
            if (mPause) { return; }
            if (!mActive) { return; }

            base.Update();

            // The death check follows base.Update, so a sprite that dies during it stays silent.
            if (isDead) { return; }

            // Every 120 frames on the viewed stage there is a 1-in-6 draw, then a coin flip
            // between two calls.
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
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ten1, 1f, true);
                        }
                        else
                        {
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ten2, 1f, true);
                        }
                    }

                } // if( mSoundFrame >= 120 ) {
            } // if( mStg == StageManger.mpInstance.mViewTargrt ) {
        } // public override void Update() {
    } // public class MartesSprite : AnimalSprite {
} // namespace DraraNex {
