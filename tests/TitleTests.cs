/*
 * Drives the game through the Game helpers with taps, touch scripts and frame steps, then asserts
 * on the singleton managers' state and on the Bgm and Sound name lists. Most tests start from
 * Game.ToTitle or Game.ToPlay, and several clear Sound.Played first so that only sounds from the
 * taps under test are checked. The logo and loading tests step frames themselves to see the scene
 * between update and render. Later tests check that help, the tutorial and the gallery keep taps
 * from the title's other buttons.
 */
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Xunit;

namespace DraraNex.Tests
{
    // The logos, the loading screen and the title: the pet, the element tiles, the tutorial,
    // the board and demo toys, and the help pages (also from play).
    public class TitleTests
    {
        static UIManager Ui { get { return UIManager.mpInstance; } }

        // One pass of the run loop split where the scene has queued its sprites for drawing and
        // the renderer has not yet drawn them (and reset the batches).
        static void UpdateThenRender(System.Action beforeRender)
        {
            Game.App.FrameStart();
            Game.App.InputSingle();
            Game.App.UpdateSingle();
            beforeRender();
            Game.App.RenderScene();
        }

        [Fact]
        public void BootFadesTwoLogosInAndOutWhileTapsOnlyLogThenTheMainSceneFollows()
        {
            Game.Boot();
            var logos = Assert.IsType<CTitleScene>(Game.App.mpCurrentScene);
            int shown = 0;
            bool full = false;
            // Wraps a stop condition so that every frame also counts each rise of the fade to full
            // alpha; a logo held at 1 for several frames counts once, because full remembers the
            // previous frame.
            System.Func<System.Func<bool>, System.Func<bool>> watching = done => () =>
            {
                if (logos.mfAlphaFade >= 1f && !full)
                    shown++;
                full = logos.mfAlphaFade >= 1f;
                return done();
            };

            // Stopping at the first full logo puts the next tap in the middle of the logos, where
            // it must not leave the scene.
            Game.Until(watching(() => full));
            Game.Tap(480, 272);
            Assert.Same(logos, Game.App.mpCurrentScene);

            Game.Until(watching(() => Game.Main != null));
            // Two rises mean two logos; at handoff the fade is back at 0 and the scene has chosen
            // 3 as its next scene.
            Assert.Equal(2, shown);
            Assert.Equal(0f, logos.mfAlphaFade);
            Assert.Equal(3, logos.miNextScene);
            // The frame window bounds the whole boot, so a change to fade speed or hold time shows
            // up here.
            Assert.InRange(GraphicsContext.FrameCount, 360, 390);
        }

        [Fact]
        public void TheLoadingScreenShowsForTwoFramesBeforeLoadingStartsTheTitleMusic()
        {
            Game.Boot();
            Game.Until(() => Game.Main != null);
            var main = Game.Main;
            // Each of the first two frames draws one loading quad, checked before RenderScene
            // resets the batch, and advances mLoadStep by one without finishing.
            for (int step = 1; step <= 2; step++)
            {
                UpdateThenRender(() => Assert.Equal(1, SpriteManager.mpInstance.mLoadingSpr.pSprite.mpBatch.GetQuadCount()));
                Assert.Equal(step, main.mLoadStep);
                Assert.False(main.mLoadComp);
            }
            Assert.DoesNotContain("yakennokoeni.mp3", Bgm.Played);

            // The third frame completes loading, and only then does the title song start.
            Game.Frame();
            Assert.Equal(3, main.mLoadStep);
            Assert.True(main.mLoadComp);
            Assert.Contains("yakennokoeni.mp3", Bgm.Played);
        }

        [Fact]
        public void TheTitlePetAnswersTapsAndFlicks()
        {
            Game.ToTitle();
            // On the title the sprite at mPlayerId is the pet, of the title sprite type.
            var pet = Assert.IsType<TitleElravo>(SpriteManager.mpInstance.mSprite[SpriteManager.mpInstance.mPlayerId]);
            Assert.Equal(SpriteType.TypeTitle, pet.mType);

            Game.Tap(300, 300);
            // A plain tap makes the pet jump with its target exactly at the tap point.
            Assert.Equal(300f, pet.mTarget.X);
            Assert.Equal(300f, pet.mTarget.Y);
            Assert.True(pet.isJump);

            // A flick down sits it.
            Game.Touches("0 Down 300 220\n1 Move 300 280\n2 Move 300 320\n3 Up 300 320");
            Assert.True(pet.isSit);
            Assert.Equal(6, pet.anm_ptn_b);
            Assert.Contains("face5.wav", Sound.Played);

            // A flick up makes it dig.
            Game.Touches("0 Down 300 300\n1 Move 300 240\n2 Move 300 180\n3 Up 300 180");
            Assert.True(pet.isSuna);
            Assert.Equal(7, pet.anm_ptn_b);
        }

        [Fact]
        public void AnElementTileOnTheTitleSelectsItsElement()
        {
            Game.ToTitle();
            Sound.Played.Clear();
            // Each tile selection has its own sound: nanige3 with element 2 here and nanige2 with
            // element 1 below.
            Game.Tap(834, 100);
            Assert.Equal(2, Ui.mSelectElement);
            Assert.Equal(0, Ui.mpSprEle[1].mState);
            Assert.Equal(1, Ui.mpSprEle[0].mState);
            Assert.Contains("nanige3.wav", Sound.Played);

            Game.Tap(126, 280);
            Assert.Equal(1, Ui.mSelectElement);
            Assert.Contains("nanige2.wav", Sound.Played);
        }

        [Fact]
        public void TheTutorialOpensFromItsButtonAndAFreeTapClosesIt()
        {
            Game.ToTitle();
            Sound.Played.Clear();
            Game.Tap(880, 495);
            Assert.True(Ui.isTutorial);
            // Opening plays exactly one sound; any tap away from the buttons then closes it with
            // the same sound.
            Assert.Equal(new[] { "nanige6.wav" }, Sound.Played);

            Game.Tap(300, 300);
            Assert.False(Ui.isTutorial);
            Assert.Equal(new[] { "nanige6.wav", "nanige6.wav" }, Sound.Played);
        }

        [Fact]
        public void TheBoardSwingsAndLaughsAndTheDemoBarks()
        {
            Game.ToTitle();
            Sound.Played.Clear();
            Game.Tap(480, 120);
            Assert.NotEqual(0, Ui.mTitle.mState);
            Assert.NotEqual(0f, Ui.mTitle.mAngle);
            // Exactly one laugh plays, but which inuwarai file is not pinned down.
            Assert.Single(Sound.Played, name => name.StartsWith("inuwarai"));

            Game.Tap(574, 424);
            Assert.Contains("ken4.wav", Sound.Played);
        }

        [Fact]
        public void HelpPagesTurnOnEachTapAndCloseAfterTheThird()
        {
            Game.ToTitle();
            var help = Game.Main.mpHelpMane;
            // The help button opens page 1, and each later tap moves one page on.
            Game.Tap(376, 490);
            Assert.Equal(1, help.mStep);
            Game.Tap(300, 300);
            Assert.Equal(2, help.mStep);
            // A tap on a tile while a page shows only turns the page.
            Game.Tap(834, 100);
            Assert.Equal(3, help.mStep);
            Assert.Equal(0, Ui.mSelectElement);
            Game.Tap(300, 300);
            // After page 3 a tap returns mStep to 0, and tile taps select again.
            Assert.Equal(0, help.mStep);

            Game.Tap(834, 100);
            Assert.Equal(2, Ui.mSelectElement);
        }

        [Fact]
        public void HelpInPlayFreezesTheGameUntilItCloses()
        {
            Game.ToPlay();
            var help = Game.Main.mpHelpMane;
            Game.Tap(376, 490);
            Assert.Equal(1, help.mStep);
            // UIManager.FrameCount stops while help shows, so it serves as the freeze probe.
            int frame = Ui.FrameCount;
            Game.Frames(10);
            Assert.Equal(frame, Ui.FrameCount);

            Game.Tap(300, 300);
            Game.Tap(300, 300);
            Game.Tap(300, 300);
            Assert.Equal(0, help.mStep);
            Game.Frames(10);
            // Only a lower bound is checked, so any frames the closing taps themselves run do not
            // matter.
            Assert.True(Ui.FrameCount >= frame + 10);
        }

        [Fact]
        public void WhileTheTutorialShowsStartBookAndElementTapsAreIgnored()
        {
            Game.ToTitle();
            Game.Tap(880, 495);
            Sound.Played.Clear();

            // Start, Book, forty frames, about as long as the gallery takes to open, then a tile
            // tap; all must be swallowed.
            Game.Tap(716, 470);
            Game.Tap(50, 490);
            Game.Frames(40);
            Game.Tap(834, 100);

            Assert.True(Ui.isTutorial);
            // mStateTitle stays 0, unlike the 1 that Start gives without the tutorial.
            Assert.Equal(0, Ui.mStateTitle);
            Assert.Equal(0, GalleryManager.mpInstance.mState);
            Assert.Equal(0, Ui.mSelectElement);
            // Not even the closing sound plays, since no tap here closes the tutorial.
            Assert.Empty(Sound.Played);
        }

        [Fact]
        public void ElementTilesAreIgnoredWhileTheGalleryIsOpen()
        {
            Game.ToTitle();
            Game.Tap(50, 490);
            // Waiting for gallery state 2 makes the later taps reach an open gallery, not one
            // still opening.
            Game.Until(() => GalleryManager.mpInstance.mState == 2);
            Sound.Played.Clear();

            Game.Tap(760, 60);
            Game.Tap(40, 300);
            Assert.Equal(0, Ui.mSelectElement);
            // These taps neither select an element nor play any nanige sound.
            Assert.DoesNotContain(Sound.Played, name => name.StartsWith("nanige"));
        }
    }
}
