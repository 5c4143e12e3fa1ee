/*
 * Sets up a ground-dwelling animal sprite. Init gives it 35 HP, power 6 and dex 2, a vertical
 * offset of 30, a fully written frame table and a SquirrelUpdater. GroundCheck lands it at Y 280.
 * Update runs the base update and then, on the viewed stage, sometimes plays one of two calls.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;

namespace DraraNex
{
    /// <summary>
    /// ヤシガニスプライトクラス
    /// </summary>
    public class BirgusSprite : AnimalSprite
    {
        public BirgusSprite()
        {

        } // public BirgusSprite() {

        public override void Init()
        {
            base.Init();

            // 体力と攻撃力
            mHp = mHpMax = 35;
            mPow = 6;
            mDex = 2;

            // OfsY is set only here among the sprites shown, which leave it at the base value.
            OfsY = 30f;

            SetInfo(2, 2, 4, 2, 5, 70, 2, 0, 0);

            // キャラクタ構造定義
            mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 0;
            // Every entry of rows 0..4 is written, overriding whatever base.Init left. The entries
            // set to 1 are row 0 [1][0] and all of row 2.
            mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 0;
            mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 0;
            mPtn_f_num[1][1][0] = 0; mPtn_f_num[1][1][1] = 0;
            mPtn_f_num[2][0][0] = 1; mPtn_f_num[2][0][1] = 1;
            mPtn_f_num[2][1][0] = 1; mPtn_f_num[2][1][1] = 1;
            mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 0;
            mPtn_f_num[3][1][0] = 0; mPtn_f_num[3][1][1] = 0;
            mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 0;
            mPtn_f_num[4][1][0] = 0; mPtn_f_num[4][1][1] = 0;

            mType = ObjectType.Animal;

            mUpdater = new SquirrelUpdater(this);
        } // public override void Init() {

        public override void GroundCheck()
        {
            if (mGravity)
            {
                // Using >= means standing exactly on 280 keeps mGround true. Any smaller Y clears
                // it, and unlike the bird there is no upper clamp.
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
            // A paused or inactive sprite skips both the base update and the sound.
            if (mPause) { return; }
            if (!mActive) { return; }

            base.Update();

            // The death check comes after base.Update, so a sprite that dies during it stays
            // silent this frame.
            if (isDead) { return; }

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
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sika1_Wav, 1f, true);
                        }
                        else
                        {
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kani2, 1f, true);
                        }
                    }

                } // if( mSoundFrame >= 120 ) {
            } // if( mStg == StageManger.mpInstance.mViewTargrt ) {
        } // public override void Update() {
    } // public class BirgusSprite : AnimalSprite {
} // namespace DraraNex {
