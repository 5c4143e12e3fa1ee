/*
 * Sets up a cat sprite. Init gives it 20 HP, power 2 and dex 3, a fully written frame table, a
 * wait of 20 in each of mAnmWait[0..4], and a MouseUpdater. Update runs the base update and, while
 * the cat is alive on the viewed stage, sometimes plays one of two calls.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;

namespace DraraNex
{
    /// <summary>
    /// 猫スプライトクラス
    /// </summary>
    public class CatSprite : AnimalSprite
    {
        public CatSprite()
        {

        } // public CatSprite() {

        public override void Init()
        {
            base.Init();

            // 体力と攻撃力
            mHp = mHpMax = 20;
            mPow = 2;
            mDex = 3;

            SetInfo(2, 2, 4, 2, 5, 30, 3, 0, 0);

            // キャラクタ構造定義
            mPtn_f_num[0][0][0] = 0; mPtn_f_num[0][0][1] = 0;
            // All entries of rows 0..4 are written. The entries set to 1 are row 0 [1][0], the
            // [1][1] entry of rows 1, 3 and 4, and all of row 2.
            mPtn_f_num[0][1][0] = 1; mPtn_f_num[0][1][1] = 0;
            mPtn_f_num[1][0][0] = 0; mPtn_f_num[1][0][1] = 0;
            mPtn_f_num[1][1][0] = 0; mPtn_f_num[1][1][1] = 1;
            mPtn_f_num[2][0][0] = 1; mPtn_f_num[2][0][1] = 1;
            mPtn_f_num[2][1][0] = 1; mPtn_f_num[2][1][1] = 1;
            mPtn_f_num[3][0][0] = 0; mPtn_f_num[3][0][1] = 0;
            mPtn_f_num[3][1][0] = 0; mPtn_f_num[3][1][1] = 1;
            mPtn_f_num[4][0][0] = 0; mPtn_f_num[4][0][1] = 0;
            mPtn_f_num[4][1][0] = 0; mPtn_f_num[4][1][1] = 1;

            // Each of the five mAnmWait entries gets the same value of 20.
            mAnmWait[0] = 20;
            mAnmWait[1] = 20;
            mAnmWait[2] = 20;
            mAnmWait[3] = 20;
            mAnmWait[4] = 20;

            mType = ObjectType.Animal;
            // Because the updater is MouseUpdater, cats also get its rare roll to add a copy of
            // themselves.
            mUpdater = new MouseUpdater(this);
        } // public override void Init() {

        public override void Update()
        {
            if (mPause) { return; }
            if (!mActive) { return; }

            base.Update();

            // The death check follows base.Update, so a cat that dies during it makes no sound.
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
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.neko1, 1f, true);
                        }
                        else
                        {
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.neko2, 1f, true);
                        }
                    }

                } // if( mSoundFrame >= 120 ) {
            } // if( mStg == StageManger.mpInstance.mViewTargrt ) {
        } // public override void Update() {
    } // public class CatSprite : AnimalSprite {
} // namespace DraraNex {
