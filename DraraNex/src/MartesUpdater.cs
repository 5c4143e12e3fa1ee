using Sce.PlayStation.Core;

namespace DraraNex
{
    /// <summary>
    /// テン更新クラス
    /// </summary>
    public class MartesUpdater : AnimalUpdater
    {
        public int mWaitAtk;

        public MartesUpdater(AnimalSprite obj)
            : base(obj)
        {

        } // public MartesUpdater(AnimalSprite obj) {

        /// <summary>
        /// The marten has no behaviour of its own beyond the base updater.
        /// </summary>
        public override void Update()
        {
            base.Update();
        } // public override void Update() {
    } // public class MartesUpdater : AnimalUpdater {
} // namespace DraraNex {
