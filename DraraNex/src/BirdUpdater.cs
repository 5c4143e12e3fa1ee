using Sce.PlayStation.Core;

namespace DraraNex
{
    /// <summary>
    /// 鳥更新クラス
    /// </summary>
    public class BirdUpdater : AnimalUpdater
    {
        public int mWaitAtk;
        public int mWaitFly;

        public BirdUpdater(AnimalSprite obj)
            : base(obj)
        {

        } // public BirdUpdater(AnimalSprite obj) {

        /// <summary>
        /// The bird adds nothing to the base per-frame logic. Its flight comes from the GroundCheck
        /// and UpdatePos overrides.
        /// </summary>
        public override void Update()
        {
            base.Update();
        } // public override void Update() {
    } // public class BirdUpdater : AnimalUpdater {
} // namespace DraraNex {
