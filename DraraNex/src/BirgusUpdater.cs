using Sce.PlayStation.Core;

namespace DraraNex
{
    /// <summary>
    /// ヤシガニ更新クラス
    /// </summary>
    public class BirgusUpdater : AnimalUpdater
    {
        public int mWaitAtk;

        public BirgusUpdater(AnimalSprite obj)
            : base(obj)
        {

        } // public BirgusUpdater(AnimalSprite obj) {

        /// <summary>
        /// The coconut crab has no behaviour of its own beyond the base updater.
        /// </summary>
        public override void Update()
        {
            base.Update();
        } // public override void Update() {
    } // public class BirgusUpdater : AnimalUpdater {
} // namespace DraraNex {
