/*
 * Boots through the logo scene into the main scene's title, then checks that loading finished, the
 * UI state is 0 and the title song has played.
 */
using Xunit;

namespace DraraNex.Tests
{
    public class StartTests
    {
        [Fact]
        public void BootShowsTheLogosThenLoadsTheMainSceneToTheTitle()
        {
            Game.Boot();
            Assert.IsType<CTitleScene>(Game.App.mpCurrentScene);
            Game.ToTitle();
            Assert.True(Game.Main.mLoadComp);
            Assert.Equal(0, UIManager.mpInstance.mState);
            Assert.Contains("yakennokoeni.mp3", Sce.PlayStation.Core.Audio.Bgm.Played);
        }
    }
}
