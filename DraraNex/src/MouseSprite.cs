/*
 * Sets up a mouse sprite. Init gives it 10 HP, power 2 and dex 4, zeroes row 2 of the frame table
 * and attaches a MouseUpdater. Update runs the base update and, while the mouse is alive on the
 * viewed stage, plays a single call on one 120-frame tick in six.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;

namespace DraraNex
{
    /// <summary>
    /// ネズミスプライトクラス
    /// </summary>
    public class MouseSprite : AnimalSprite
    {
        public MouseSprite()
        {

        } // public MouseSprite() {

        public override void Init()
        {
            base.Init();

            // The updater is created right after base.Init, before the stats are set.
            mUpdater = new MouseUpdater(this);
            // 体力と攻撃力
            mHp = 10;
            mHpMax = 10;
            mPow = 2;
            mDex = 4;

            SetInfo(1, 3, 5, 1, 5, 25, 4, 0, 1);

            // キャラクタ構造定義
            mPtn_f_num[2][0][0] = 0; mPtn_f_num[2][0][1] = 0;
            // Row 2 is cleared here, while the other animals shown set it to 1.
            mPtn_f_num[2][1][0] = 0; mPtn_f_num[2][1][1] = 0;

            mType = ObjectType.Animal;
        } // public override void Init() {

        public override void Update()
        {
            if (mPause) { return; }
            if (!mActive) { return; }

            base.Update();

            if (isDead) { return; }

            if (mStg == StageManger.mpInstance.mViewTargrt)
            {
                // 効果音
                mSoundFrame++;
                if (mSoundFrame >= 120)
                {
                    mSoundFrame = 0;

                    // There is only one call here, so no coin flip follows the 1-in-6 draw.
                    if (CUtil.Rand % 6 == 0)
                    {
                        PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sika1_Wav, 1f, true);
                    }

                } // if( mSoundFrame >= 120 ) {
            } // if( mStg == StageManger.mpInstance.mViewTargrt ) {
        } // public override void Update() {

    } // public class MouseSprite : AnimalSprite {
} // namespace DraraNex {
