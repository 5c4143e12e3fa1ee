/*
 * Adds a rare cloning step to the base animal update. Every 30001 frames it draws Rand%100 against
 * mClonePro (25, a 1-in-4 chance for non-negative Rand). On success it adds a character sprite
 * with the same stage, attribute and position.
 */
using Sce.PlayStation.Core;

namespace DraraNex
{
    /// <summary>
    /// ネズミ更新クラス
    /// </summary>
    public class MouseUpdater : AnimalUpdater
    {
        public int mWaitAtk;

        public int mCloneFrame;
        public int mClonePro = 25;

        public MouseUpdater(AnimalSprite obj)
            : base(obj)
        {

        } // public MouseUpdater(AnimalSprite obj) {

        public override void Update()
        {
            base.Update();

            // クローン
            mCloneFrame++;
            if (mCloneFrame > 30000)
            {
                mCloneFrame = 0;
                if (CUtil.Rand % 100 < mClonePro)
                {
                    SpriteManager.mpInstance.addCharacterSprite(mObj.mStg, mObj.mAttr, mObj.mPos, 0);
                }
            }
        }
    } // public class MouseUpdater : AnimalUpdater {
} // namespace DraraNex {
