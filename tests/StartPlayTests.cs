/*
 * Taps Start on the title and checks that the game reaches play with a player sprite, a viewed
 * area in range and UI drawing on.
 */
using Xunit;

namespace DraraNex.Tests
{
    public class StartPlayTests
    {
        [Fact]
        public void StartOnTheTitleLeadsToPlay()
        {
            Game.ToTitle();
            Game.Tap(716, 470);
            Assert.Equal(1, UIManager.mpInstance.mStateTitle);
            // The title state changes on the tap itself, but play (state 2) comes only after more
            // frames.
            Game.Until(() => UIManager.mpInstance.mState == 2);
            Assert.True(SpriteManager.mpInstance.mPlayerId >= 0);
            Assert.InRange(StageManger.mpInstance.mViewTargrt, 0, 63);
            Assert.True(UIManager.mpInstance.isUiRender);
        }
    }
}
