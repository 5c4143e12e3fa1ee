using System.Linq;
using System.Reflection;
using PSM_Pygmy_Lib;
using Sce.PlayStation.Core.Audio;
using Xunit;

namespace DraraNex.Tests
{
    public class WorldTests
    {
        static GalleryManager Gallery { get { return GalleryManager.mpInstance; } }

        // The player the music manager keeps for the current track.
        static BgmPlayer Music()
        {
            var field = typeof(Pyg_MusicManager).GetField("mpPlayer", BindingFlags.NonPublic | BindingFlags.Instance);
            return (BgmPlayer)field.GetValue(Pyg_MusicManager.mpInstance);
        }

        // Book on the title opens the gallery; a link turns the page; a collected slot
        // shows its detail, which the close spot or a free tap shuts; Book closes the gallery.
        [Fact]
        public void BookOpensTheGalleryWhereACollectedItemShowsItsDetail()
        {
            Game.ToTitle();
            CSaveData.mItemComp[13] = true;             // item 13: page 1, slot 1
            Sound.Played.Clear();

            Game.Tap(50, 490);                          // Book
            Assert.Contains("nanige4.wav", Sound.Played);
            Assert.Equal(0, Gallery.mState);
            Game.Until(() => Gallery.mState == 2, 40);

            Game.Tap(300, 500);                         // link 1
            Assert.Equal(1, Gallery.mPageNo);

            Game.Tap(258, 133);                         // slot 1
            Assert.True(Gallery.IsDetail);
            Assert.Equal(1, Gallery.mDitailNum);
            Assert.True(CSaveData.mItemLook[13]);
            Game.Tap(749, 414);                         // detail close
            Assert.False(Gallery.IsDetail);

            Game.Tap(258, 133);
            Assert.True(Gallery.IsDetail);
            Game.Tap(480, 300);                         // a free tap
            Assert.False(Gallery.IsDetail);

            Game.Tap(50, 490);                          // Book again
            Game.Until(() => Gallery.mState == 3, 60);
            Game.Until(() => Gallery.mState == 0, 2);
        }

        // Book 2 opens the gallery only in play; a slot not yet collected opens no
        // detail.
        [Fact]
        public void Book2OpensTheGalleryOnlyInPlayAndAnEmptySlotShowsNothing()
        {
            Game.ToTitle();
            Sound.Played.Clear();
            Game.Tap(50, 420);                          // Book 2 on the title
            Game.Frames(40);
            Assert.DoesNotContain("nanige4.wav", Sound.Played);
            Assert.Equal(0, Gallery.mState);

            Game.Tap(716, 470);                         // Start
            Game.Until(() => UIManager.mpInstance.mState == 2);
            Game.Tap(50, 420);                          // Book 2 in play
            Assert.Contains("nanige4.wav", Sound.Played);
            Game.Until(() => Gallery.mState == 2, 40);

            Assert.False(CSaveData.mItemComp[0]);
            Game.Tap(128, 133);                         // slot 0, not collected
            Assert.False(Gallery.IsDetail);
        }

        // The title plays its song, Start stops it, and in play the loop bgm1 is restarted
        // on a coin toss each time the 4800-frame counter runs out.
        [Fact]
        public void TitleSongStopsAtStartAndPlayRestartsItsLoop()
        {
            Game.ToTitle();
            Assert.Equal(new[] { "yakennokoeni.mp3" }, Bgm.Played);
            Assert.Equal(BgmStatus.Play, Music().Status);

            Game.Tap(716, 470);                         // Start
            Assert.Equal(BgmStatus.Stop, Music().Status);
            Game.Until(() => UIManager.mpInstance.mState == 2);

            Sound.Played.Clear();
            for (int turn = 0; turn < 64 && !Sound.Played.Contains("bgm1.wav"); turn++)
            {
                UIManager.mpInstance.mBgmFrame = 4799;
                Game.Frame();
                Assert.Equal(0, UIManager.mpInstance.mBgmFrame);
            }
            Assert.Contains("bgm1.wav", Sound.Played);
        }

        // The music manager keeps one track. Asking for the playing track starts
        // nothing; a stopped track plays again; another track stops the old one first.
        [Fact]
        public void MusicManagerKeepsOneTrackAndATruthfulStatus()
        {
            Game.ToTitle();
            var music = Pyg_MusicManager.mpInstance;

            music.PlayMusic(CGameMusic.yakennokoe);
            Assert.Single(Bgm.Played);
            Assert.Equal(BgmStatus.Play, Music().Status);

            music.StopMusic();
            music.StopMusic();
            Assert.Equal(BgmStatus.Stop, Music().Status);
            music.PlayMusic(CGameMusic.yakennokoe);
            Assert.Equal(2, Bgm.Played.Count);
            Assert.Equal(BgmStatus.Play, Music().Status);

            BgmPlayer title = Music();
            music.PlayMusic(CGameMusic.imanoending);
            Assert.Equal(BgmStatus.Stop, title.Status);
            Assert.Equal("imanoending.mp3", Bgm.Played.Last());
            Assert.Equal(BgmStatus.Play, Music().Status);
        }

        // The scene holds ten hearts; a friend dog in the viewed area sends one to the
        // pet, which flies there and goes idle, and the dog waits about 2000 frames for the next.
        [Fact]
        public void AFriendDogsHeartFliesToThePetAndGoesIdle()
        {
            Game.InAnOrdinaryArea(() => Game.ToPlay());
            FriendHeart[] hearts = UIManager.mpInstance.mHeartSpr;
            Assert.Equal(10, hearts.Count(h => h != null && h.mStep == 0));

            var sprites = SpriteManager.mpInstance;
            int view = StageManger.mpInstance.mViewTargrt;
            var before = sprites.mSprite.OfType<ElementDog>().ToList();
            sprites.addElementDog(1, view, 240, 200, 0);
            ElementDog dog = sprites.mSprite.OfType<ElementDog>().Except(before).Single();
            dog.SetFriend(100 - dog.mFriendPoint);      // friend points up to 100, as gifts give
            var updater = Assert.IsType<DogUpdaterFriend>(dog.mUpdater);

            Game.Frame();
            FriendHeart heart = Assert.Single(hearts, h => h.mStep == 1);
            Assert.Same(sprites.GetElravo(), heart.mTagDog);
            Assert.InRange(updater.mHeartFrame, 1900, 2040);

            Game.Until(() => heart.mStep == 0, 1200);
            Assert.True(heart.mDist < 3);               // it arrived, not dropped
        }

        // The areas are seeded, a sun that is taken comes back, and enemy element
        // dogs turn up in the viewed area.
        [Fact]
        public void TheWorldLivesOnTakenSunsReturnAndEnemiesTurnUp()
        {
            Game.ToPlay();
            var sprites = SpriteManager.mpInstance;
            var stages = StageManger.mpInstance;
            int view = stages.mViewTargrt;
            Assert.NotEmpty(stages.mStage[view].mpObj);

            SunSprite sun = sprites.mAnmSprite.OfType<SunSprite>().First(s => s.mAttr == 2);
            sun.mHp = 0;                                // what the pet's attacks leave
            Game.Frame();
            Assert.False(sun.mActive);
            Assert.InRange(sprites.mSunRespawnFrame[2], 1, 1800);
            Assert.DoesNotContain(sprites.mAnmSprite.OfType<SunSprite>(), s => s.mAttr == 2 && s.mActive);
            sprites.mSunRespawnFrame[2] = 2;
            Game.Frames(2);
            Assert.Contains(sprites.mAnmSprite.OfType<SunSprite>(), s => s.mAttr == 2 && s.mActive);

            System.Func<int> enemies = () => sprites.mSprite.OfType<ElementDog>().Count(d => d.mStg == view);
            int before = enemies();
            for (int turn = 0; turn < 200 && enemies() == before; turn++)
            {
                stages.mEneFrame = 1200;                // the spawn check is due; one in ten spawns
                Game.Frame();
            }
            Assert.True(enemies() > before);
        }

        // A sun shakes the eight areas around it; the 8-wide rows do not wrap at their ends.
        [Fact]
        public void ASunShakesTheAreasAroundItButNotAcrossARowsEnd()
        {
            var stages = new StageManger();
            stages.SunStg = new[] { 8, -1, -1, -1 };    // row 1, column 0
            stages.mQuakeStgSt = new[] { 2, 0, 0, 0 };
            Assert.Equal(7, stages.CheckQuake(9));      // it is left of area 9
            Assert.Equal(6, stages.CheckQuake(1));      // below left of area 1
            Assert.Equal(8, stages.CheckQuake(17));     // above left of area 17
            stages.SunStg[0] = 15;                      // row 1, column 7
            Assert.Equal(-1, stages.CheckQuake(16));
            Assert.Equal(-1, stages.CheckQuake(8));
            Assert.Equal(-1, stages.CheckQuake(24));
        }
    }
}
