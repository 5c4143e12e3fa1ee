/*
 * Runs a pet's life in play through Game, which boots a fresh program and steps it one frame at a
 * time, so each test starts from ToPlay or ToTitle and then reads the singletons UIManager,
 * SpriteManager and CSaveData directly. The private helpers chain into longer paths: TapBook gives
 * up, GiveUpToResults waits for the result screen, and ResultsToTitle taps back to the title.
 * OpenJelly and SpawnInto force states the world would otherwise reach only by chance. Many tests
 * write fields such as HP, day count, frame counter or collected items to skip long waits. The
 * save is checked both as CSaveData fields and as the bytes of persistent.dat in Game.Documents.
 */
using System;
using System.IO;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Xunit;

namespace DraraNex.Tests
{
    // A pet's life in play: items, days, death and rebirth, giving up, results and ending, the save.
    public class LifeTests
    {
        /// <summary>
        /// Read on each use rather than cached, so a test that boots again gets the instance
        /// current at that moment.
        /// </summary>
        static UIManager UI { get { return UIManager.mpInstance; } }
        static SpriteManager Sprites { get { return SpriteManager.mpInstance; } }

        // Book in play: give up.
        static void TapBook() { Game.Tap(50, 500); }

        // The chrysalis or the animal hatched from it while it stands in for the pet, or null.
        static AnimalSprite PlayerAnimal()
        {
            int id = Sprites.mPlayerAnimId;
            return id == -1 ? null : Sprites.mAnmSprite[id];
        }

        // Gives up the dog, then the chrysalis, and waits for the result screen.
        static void GiveUpToResults()
        {
            // The first tap turns the dog into a chrysalis and the second gives that up;
            // mResultState 2 is the step where the result screen waits for taps.
            TapBook();
            TapBook();
            Game.Until(() => UI.mResultState == 2, 2000);
        }

        // Taps through the results and the ending back to the title.
        static void ResultsToTitle()
        {
            // mState 3 covers the results and the ending, and 0 is the title. There is no frame
            // cap, so this relies on each tap, and the frames Tap runs, moving the screens on.
            while (UI.mState == 3)
                Game.Tap(480, 272);
        }

        // The pet walks left, clear of the buttons; a seed reaches its mouth (addPara); the jelly
        // grows (HP 10) and opens when the pet's experience hits a multiple of 10.
        static ParaSprite OpenJelly()
        {
            // A tap at x 300 sends the pet left, and the 60 frames let it walk there before the
            // seed is added.
            Game.Tap(300, 300);
            Game.Frames(60);
            // HP and experience are set on separate frames, so the grow step and the open step
            // each see their own condition.
            Sprites.addPara();
            ParaSprite jelly = Sprites.mPara;
            jelly.mHp = 10;
            Game.Frame();
            Sprites.GetElravo().mExp = 10;
            Game.Frame();
            return jelly;
        }

        // Other animals are born (as the world spawns them) until one takes the given slot.
        static AnimalSprite SpawnInto(int slot)
        {
            // Stage numbers cycle through 0 to 63 and wrap with % 64, adding one animal per pass.
            // If the slot never fills, the loop never ends.
            for (int stage = 0; Sprites.mAnmSprite[slot] == null; stage = (stage + 1) % 64)
                Sprites.addCharacterSprite(stage, 0, new Vector2(400, 250), 1);
            return Sprites.mAnmSprite[slot];
        }

        [Fact]
        public void TwoTapsOnAnOpenedJellyCollectItsItem()
        {
            Game.ToPlay();
            // mState 1 is the opened jelly. The held item's mStg is the item number looked up in
            // mItemComp.
            ParaSprite jelly = OpenJelly();
            Assert.Equal(1, jelly.mState);
            int item = jelly.mHoldSprite.mHoldSprite.mStg;

            // mPos + mHoldOfs is where the item shows. It is read again before the second tap so
            // it follows any change the first tap made.
            Vector2 at = jelly.mPos + jelly.mHoldOfs;
            Game.Tap(at.X, at.Y);
            Assert.Equal(2, jelly.mState);
            // The first tap only moves the jelly to mState 2. The item counts as collected on the
            // second tap, and it is also the item the results show.
            Assert.False(CSaveData.mItemComp[item]);
            at = jelly.mPos + jelly.mHoldOfs;
            Game.Tap(at.X, at.Y);
            Assert.True(CSaveData.mItemComp[item]);
            Assert.Equal(item, UI.mResultItemNo);
        }

        [Fact]
        public void ThirtyThousandPlayFramesMakeADayAndShowItsBanner()
        {
            Game.ToPlay();
            // A day is 30000 play frames. From 29998, one frame still leaves day 0 and the next
            // makes day 1 with the date banner on.
            UI.FrameCount = 29998;
            Game.Frame();
            Assert.Equal(0, UI.DayCount);
            Game.Frame();
            Assert.Equal(1, UI.DayCount);
            Assert.True(UI.isDate);
        }

        [Fact]
        public void ADeadPetBecomesAChrysalisThenAnAnimalThenAPetOfTheChosenElement()
        {
            // The tap at (830, 100) on the title picks an element before Start. The whole start is
            // repeated until no resident takes the pet over.
            Game.InAnOrdinaryArea(() =>
            {
                Game.ToTitle();
                Game.Tap(830, 100);
                Game.Tap(716, 470);
                Game.Until(() => UI.mState == 2);
            });
            Assert.Equal(2, UI.mSelectElement);

            Sprites.GetElravo().mHp = 0;
            Game.Frames(2);
            Assert.Equal(-1, Sprites.mPlayerId);
            Assert.IsType<ChrysalisSprite>(PlayerAnimal());

            // HP 10 lets the chrysalis hatch. mPreCount 3 then turns the animal back into a pet
            // whose mAttr is the element chosen on the title.
            PlayerAnimal().mHp = 10;
            Game.Until(() => PlayerAnimal() is UniqueAnimal, 100);
            PlayerAnimal().mPreCount = 3; // three meals
            Game.Frames(2);
            Assert.NotEqual(-1, Sprites.mPlayerId);
            Assert.Equal(2, Sprites.GetElravo().mAttr);
            Assert.Equal(2, UI.mState);
        }

        [Fact]
        public void TappingTheChrysalisTeleportsItAndUsesUpACollectedItem()
        {
            Game.ToPlay();
            // Item 7 marked as collected gives the teleport an item to use up. Within 180 frames
            // the chrysalis lands in another area and the view follows it.
            CSaveData.mItemComp[7] = true;
            TapBook();
            var chrysalis = (ChrysalisSprite)PlayerAnimal();
            int stage = chrysalis.mStg;

            Game.Tap(chrysalis.mPos.X, chrysalis.mPos.Y);
            Assert.True(chrysalis.isTeleport);
            Game.Frames(180);
            Assert.False(CSaveData.mItemComp[7]);
            Assert.NotEqual(stage, chrysalis.mStg);
            Assert.Equal(chrysalis.mStg, StageManger.mpInstance.mViewTargrt);
        }

        [Fact]
        public void BookInPlayGivesUpTheDogThenTheChrysalis()
        {
            Game.ToPlay();
            TapBook();
            Assert.Equal(-1, Sprites.mPlayerId);
            Assert.IsType<ChrysalisSprite>(PlayerAnimal());
            Assert.Equal(2, UI.mState);

            TapBook();
            // A book tap while the chrysalis stands in ends the game: mState 3 with the ending
            // flag set.
            Assert.Equal(3, UI.mState);
            Assert.True(UI.isEnding);
        }

        [Fact]
        public void AfterEightDaysTheEndingIsTheGoodOneAndATapReturnsToTheTitle()
        {
            Game.ToPlay();
            // Day 8 selects the good ending, mEndState 2. By mResultState 1 the save file is
            // already on disk.
            UI.DayCount = 8;
            TapBook();
            TapBook();
            Assert.Equal(2, UI.mEndState);
            Game.Until(() => UI.mResultState == 1, 2000);
            Assert.True(File.Exists(Path.Combine(Game.Documents, "persistent.dat")));

            Game.Until(() => UI.mResultState == 2, 200);
            // Each centre tap moves mResultState one step, from 2 to 3, 4 and then 5, while the
            // good ending's music plays. Step 6 comes only by waiting.
            for (int state = 3; state <= 5; state++)
            {
                Game.Tap(480, 272);
                Assert.Equal(state, UI.mResultState);
            }
            Assert.Contains("yakennokoeni_g.mp3", Bgm.Played);
            Game.Until(() => UI.mResultState == 6, 20000);
            // Cleared so the check below sees only the music the last tap starts.
            Bgm.Played.Clear();
            Game.Tap(480, 272);
            Assert.Equal(0, UI.mState);
            Assert.Contains("yakennokoeni.mp3", Bgm.Played);

            Game.Tap(716, 470);
            Game.Until(() => UI.mState == 2);
            Assert.True(Sprites.mPlayerId >= 0);
            Assert.InRange(StageManger.mpInstance.mViewTargrt, 0, 63);
        }

        [Fact]
        public void AnEndedGameIsSavedAndReadBackByTheNextRun()
        {
            Game.ToPlay();
            UI.DayCount = 3;
            CSaveData.mItemComp[7] = true;
            GiveUpToResults();
            // As read here, the file holds a 16-bit day count at offset 1, a 16-bit death count at
            // offset 3, and one byte per item from offset 5, so item 7 is at offset 12.
            byte[] save = File.ReadAllBytes(Path.Combine(Game.Documents, "persistent.dat"));
            Assert.Equal(3, BitConverter.ToInt16(save, 1));
            // The single give-up is stored as one death.
            Assert.Equal(1, BitConverter.ToInt16(save, 3));
            Assert.Equal(1, save[5 + 7]);

            // A new program starts with empty records.
            CSaveData.mDayCount = CSaveData.mDieCount = 0;
            CSaveData.mItemComp[7] = false;
            // The fields are zeroed first, so the values seen after the reboot can only come from
            // the file that boot reads back.
            Game.ToTitle(keepSave: true);
            Assert.Equal(3, CSaveData.mDayCount);
            Assert.Equal(1, CSaveData.mDieCount);
            Assert.True(CSaveData.mItemComp[7]);
        }

        // The day count of the first game carried over.
        [Fact]
        public void TheSecondGameOfARunStartsAtDayZero()
        {
            Game.ToPlay();
            UI.DayCount = 8;
            Game.Frames(310); // the "Day 8" banner shows and goes
            GiveUpToResults();
            ResultsToTitle();

            // The second game must reset both the day count and the frame counter: two frames in,
            // the day is 0, the counter is between 1 and 10, and no banner shows.
            Game.Tap(716, 470);
            Game.Until(() => UI.mState == 2);
            Game.Frames(2);
            Assert.Equal(0, UI.DayCount);
            Assert.InRange(UI.FrameCount, 1, 10);
            Assert.False(UI.isDate);
        }

        // The reborn pet's old animal slot, taken by another animal, stayed the player's.
        [Fact]
        public void AfterARebirthGivingUpHitsOnlyThePet()
        {
            Game.InAnOrdinaryArea(() => Game.ToPlay());
            TapBook();
            PlayerAnimal().mHp = 10;
            Game.Until(() => PlayerAnimal() is UniqueAnimal, 100);
            // The hatched animal's slot is recorded before the rebirth frees it. SpawnInto then
            // fills it with another animal, which the next give-up must leave alive.
            int slot = Sprites.mPlayerAnimId;
            PlayerAnimal().mPreCount = 3; // three meals
            Game.Frames(2);
            AnimalSprite deer = SpawnInto(slot);

            TapBook();
            Assert.Equal(-1, Sprites.mPlayerId);
            Assert.False(deer.isDead);
        }

        // The same, after the return to the title.
        [Fact]
        public void InTheSecondGameGivingUpHitsOnlyThePet()
        {
            Game.ToPlay();
            TapBook();
            // The chrysalis's slot from the first game, which a spawned animal reuses in the
            // second game.
            int slot = Sprites.mPlayerAnimId;
            TapBook();
            Game.Until(() => UI.mResultState == 2, 2000);
            ResultsToTitle();
            Game.Tap(716, 470);
            Game.Until(() => UI.mState == 2);
            AnimalSprite deer = SpawnInto(slot);

            TapBook();
            Assert.Equal(-1, Sprites.mPlayerId);
            Assert.False(deer.isDead);
        }

        // The title pet of the second title took no slot the touches reach.
        [Fact]
        public void AfterAGameEndsTheNewTitlePetSitsOnAFlickDown()
        {
            Game.ToPlay();
            GiveUpToResults();
            ResultsToTitle();
            Game.Frames(2);
            // mTitleDogID indexes mSprite. A downward drag over the new title pet must reach it,
            // sitting it down and playing face5.
            var pet = Assert.IsType<TitleElravo>(Sprites.mSprite[UI.mTitleDogID]);
            Sound.Played.Clear();

            Game.Touches("0 Down 300 230\n1 Move 300 280\n2 Move 300 330\n3 Up 300 330");
            Assert.True(pet.isSit);
            Assert.Contains("face5.wav", Sound.Played);
        }

        [Fact]
        public void GiveUpIsIgnoredWhileTheGameStartsAndDuringTheEnding()
        {
            Game.ToTitle();
            // The book is tapped right after Start, before mState reaches 2. It must neither give
            // up the new pet nor move the gallery out of state 0.
            Game.Tap(716, 470);
            TapBook();
            Game.Until(() => UI.mState == 2);
            Assert.True(Sprites.mPlayerId >= 0);
            Assert.Equal(0, GalleryManager.mpInstance.mState);

            // Two taps end the game. A third tap, during the ending, must play no nanige4 sound
            // and leave mState at 3 after 40 frames.
            TapBook();
            TapBook();
            Sound.Played.Clear();
            TapBook();
            Game.Frames(40);
            Assert.Equal(3, UI.mState);
            Assert.Equal(0, GalleryManager.mpInstance.mState);
            Assert.DoesNotContain("nanige4.wav", Sound.Played);
        }

        [Fact]
        public void AJellyIgnoresTapsFartherThan100()
        {
            Game.ToPlay();
            ParaSprite jelly = OpenJelly();
            Vector2 at = jelly.mPos + jelly.mHoldOfs;
            // 150 px to the left is past the 100 px reach, so the jelly stays opened in mState 1.
            Game.Tap(at.X - 150, at.Y);
            Assert.Equal(1, jelly.mState);
        }

        // ItemDelete(-1) at the end of a teleport with nothing reserved.
        [Fact]
        public void TeleportingTheChrysalisWithNothingCollectedDeletesNothing()
        {
            Game.ToPlay();
            TapBook();
            var chrysalis = (ChrysalisSprite)PlayerAnimal();
            // With nothing collected, mItemNo stays -1, and the end of the teleport must remove no
            // item, so the count stays 0.
            Game.Tap(chrysalis.mPos.X, chrysalis.mPos.Y);
            Assert.Equal(-1, chrysalis.mItemNo);
            Game.Frames(180);
            Assert.False(chrysalis.isTeleport);
            Assert.Equal(0, CSaveData.ItemCount());
        }
    }
}
