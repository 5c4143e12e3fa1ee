using System;
using System.Linq;
using System.Text;
using System.Threading;
using Sce.PlayStation.Core.Audio;
using Xunit;

namespace DraraNex.Tests
{
    // Play with the pet: moving it, flick actions, faces, areas, power-ups and
    // the autopilot. Every test starts at the first frame of play.
    public class PlayTests
    {
        public PlayTests()
        {
            Game.InAnOrdinaryArea(() => Game.ToPlay());
        }

        static BaseElravo Pet { get { return SpriteManager.mpInstance.GetElravo(); } }
        static int Area { get { return StageManger.mpInstance.mViewTargrt; } }
        static bool Played(string prefix) { return Sound.Played.Any(s => s.StartsWith(prefix)); }

        // A finger put down, held still past the long-press time, then lifted after the given
        // number of frames (a held finger reports a Move every frame).
        static void LongPress(float x, float y, int frames)
        {
            Game.Touches("0 Down " + x + " " + y);
            Thread.Sleep(450);
            var script = new StringBuilder();
            for (int i = 0; i < frames; i++)
                script.Append(i).Append(" Move ").Append(x).Append(' ').Append(y).Append('\n');
            script.Append(frames).Append(" Up ").Append(x).Append(' ').Append(y);
            Game.Touches(script.ToString());
        }

        // A quick flick: down at the first point, one sample a frame through the others, lifted
        // at the last. A drag starts on the first sample more than 30 px from the start, and
        // only the samples after it report moves (deltas are previous minus current).
        static void Flick(params float[] xy)
        {
            int last = xy.Length / 2;
            var script = new StringBuilder("0 Down " + xy[0] + " " + xy[1] + "\n");
            for (int i = 1; i < last; i++)
                script.Append(i).Append(" Move ").Append(xy[2 * i]).Append(' ').Append(xy[2 * i + 1]).Append('\n');
            script.Append(last).Append(" Up ").Append(xy[xy.Length - 2]).Append(' ').Append(xy[xy.Length - 1]);
            Game.Touches(script.ToString());
        }

        // Taps the ground at x every 30 frames until done holds (the pet walks toward each tap).
        static void WalkUntil(float x, Func<bool> done)
        {
            for (int tap = 0; tap < 20 && !done(); tap++)
            {
                Game.Tap(x, 280);
                for (int i = 0; i < 30 && !done(); i++)
                    Game.Frame();
            }
            Assert.True(done(), "the walk did not reach the expected state");
        }

        [Fact]
        public void TapSendsThePetTowardThePointAndLongPressKeepsItGoing()
        {
            BaseElravo pet = Pet;
            float start = pet.mPos.X;

            Game.Tap(200, 280);
            Assert.Equal(200, pet.mTarget.X, 1);
            Game.Frames(100);
            Assert.True(pet.mPos.X < start - 100, "the pet walked toward the tap");
            Assert.True(pet.mMouthX > 300, "a tap's target lasts 60 frames, so the pet stops short of a far point");

            LongPress(200, 280, 150);
            Assert.True(pet.mMouthX < 270, "held, the pet walks all the way to the point: mouth at " + pet.mMouthX);
        }

        [Fact]
        public void FlickUpBehindThePetMarksAndFlickDownSitsThenSleeps()
        {
            BaseElravo pet = Pet;
            int element = BodyManager.mpInstance.mElementValue[0];
            // The second sample carries the flick: > 50 px up and > 50 px sideways, away from the
            // way the pet faces.
            float dx = pet.mFlip ? -70 : 70;
            Flick(480, 300, 480 + dx / 7, 260, 480 + dx, 190);
            Assert.True(pet.isMarking);
            Game.Until(() => BodyManager.mpInstance.mElementValue[0] < element, 60);
            Assert.True(Played("nyou"));
            Game.Until(() => !pet.isMarking, 100);

            Flick(480, 200, 480, 300);
            Assert.True(pet.isSit);
            Assert.Contains("face5.wav", Sound.Played);

            Flick(480, 200, 480, 300);
            Assert.True(pet.isSleep);
            Assert.Contains("face3.wav", Sound.Played);
        }

        // Needs the mend in BaseElravo.SetMode(3): in play, BaseDog.UpdateState sets isSuna from
        // the target's depth every frame, so the flick's isSuna alone is undone before it shows.
        [Fact]
        public void FlickStraightUpMakesThePetDig()
        {
            BaseElravo pet = Pet;
            Flick(480, 300, 480, 260, 480, 190);
            Assert.True(pet.isSuna);
            Assert.Contains("anahori.wav", Sound.Played);
            Game.Until(() => pet.mPos.Y > 320, 60);
        }

        [Fact]
        public void FaceButtonCyclesTheFacesWithTheirVoices()
        {
            BaseElravo pet = Pet;
            var faces = new[] { ElravoFState.Contact, ElravoFState.Catch, ElravoFState.Predation, ElravoFState.Attack, ElravoFState.Normal };
            var voices = new[] { "face_i_", "u", "e", "o", "a" };
            for (int i = 0; i < faces.Length; i++)
            {
                Sound.Played.Clear();
                Game.Tap(515, 495);
                Assert.Equal(faces[i], pet.mStateF);
                Assert.Contains(Sound.Played, s => s == voices[i] + "1.wav" || s == voices[i] + "2.wav");
            }
        }

        [Fact]
        public void TurningInTheContactFaceLeavesASmellObjectInTheArea()
        {
            BaseElravo pet = Pet;
            Game.Tap(515, 495);
            Assert.Equal(ElravoFState.Contact, pet.mStateF);
            Stage area = StageManger.mpInstance.mStage[pet.mStg];

            Sound.Played.Clear();
            Game.Tap(pet.mFlip ? 200 : 760, 280);
            Game.Frames(5);
            ElravoSmell smell = area.mpObj.OfType<ElravoSmell>().Single();
            Assert.True(Played("face_i_"));

            // Its life runs out: a 1 in 2 chance to lose a point of HP every 601 frames. It starts
            // with 2; take it at its last point, and keep the pet alive through the wait (hostile
            // areas, e.g. with invaders, can kill a pet in about 1200 frames).
            smell.mHp = 1;
            pet.mHp = pet.mHpMax;
            Game.Until(() => !area.mpObj.Contains(smell), 12000);
        }

        [Fact]
        public void WalkingPastTheAreaEdgeMovesToTheNextArea()
        {
            BaseElravo pet = Pet;
            int from = Area;
            bool east = from % 8 != 7;   // away from the world's edge
            Sound.Played.Clear();
            WalkUntil(east ? 940 : 20, () => Area != from);
            Assert.Equal(east ? from + 1 : from - 1, Area);
            Assert.Equal(Area, pet.mStg);
            Assert.True(Played("guitar"));
            // The name banner slides out and comes back with the new area's name.
            Game.Until(() => !UIManager.mpInstance.mStgNameRender, 100);
            Assert.Equal(UIManager.mpInstance.mStgTexInfo[Area][0], UIManager.mpInstance.mStgName.mCol);
            Assert.Equal(UIManager.mpInstance.mStgTexInfo[Area][1], UIManager.mpInstance.mStgName.mRow);
        }

        [Fact]
        public void TheCompassTurnsTheAreaMovesToRows()
        {
            BaseElravo pet = Pet;
            Game.Tap(120, 100);
            Assert.True(StageManger.mpInstance.comps_flg);
            Assert.Contains("face7.wav", Sound.Played);

            int from = Area;
            bool south = from < 56;
            WalkUntil(south ? 940 : 20, () => Area != from);
            Assert.Equal(south ? from + 8 : from - 8, Area);
            Assert.Equal(Area, pet.mStg);
        }

        [Fact]
        public void TappingAFullGaugePowersUpThePetUntilTheModeRunsOut()
        {
            BaseElravo pet = Pet;
            // Frozen, the pet cannot flee: keep it alive through the 1800 frames in a hostile
            // area (invaders can kill a pet in about 1200 frames).
            pet.mHp = pet.mHpMax;
            BodyManager.mpInstance.mElementValue[0] = 21;
            Game.Tap(734, 455);
            Assert.Equal((int)ElravoMode.FROZEN, pet.mMode);
            Assert.Contains("bgm4.wav", Sound.Played);

            Game.Until(() => pet.mMode == (int)ElravoMode.FUJI, 1900);
            Assert.Equal(6, BodyManager.mpInstance.mElementValue[0]);
        }

        [Fact]
        public void EatingAnElementDropDigestsItBackIntoTheGauge()
        {
            BaseElravo pet = Pet;
            // Marking spends gauge 0 as element drops behind the pet.
            float dx = pet.mFlip ? -70 : 70;
            Flick(480, 300, 480 + dx / 7, 260, 480 + dx, 190);
            Game.Until(() => !pet.isMarking, 100);
            int element = BodyManager.mpInstance.mElementValue[0];
            ObjSprite drop = StageManger.mpInstance.mStage[pet.mStg].mpObj.First(o => o.mType == ObjectType.Element);

            for (int i = 0; i < 3; i++)
                Game.Tap(515, 495);
            Assert.Equal(ElravoFState.Predation, pet.mStateF);
            // The pet bites what is at the point (a drop, or a tree behind it) until it is eaten.
            Game.Tap(drop.mPos.X, drop.mPos.Y);
            Game.Until(() => BodyManager.mpInstance.mFood.Any(f => f.mActive), 600);
            FoodSprite food = BodyManager.mpInstance.mFood.Single(f => f.mActive);
            // Which digestion steps release an element, and of which gauge, is a lot drawn at
            // eating; take the one that releases gauge 0's element at the first step that can.
            food.mBread[0] = 1;
            food.mElement[0] = 0;

            Game.Until(() => BodyManager.mpInstance.mElementValue[0] > element, 6000);
        }

        [Fact]
        public void AutoSendsTheRingToThePetAndASecondTapTurnsTheAutopilotOff()
        {
            BaseElravo pet = Pet;
            AutoRing ring = UIManager.mpInstance.mRing;
            Sound.Played.Clear();
            Game.Tap(220, 500);
            Assert.Contains("semiauto0.wav", Sound.Played);
            Assert.Equal(1, ring.mStep);
            Assert.Null(pet.mUpdater);

            Game.Until(() => ring.mStep == 2, 1000);
            Assert.IsType<ElravoUpdater>(pet.mUpdater);

            Game.Tap(220, 500);
            Assert.Contains("semiauto3.wav", Sound.Played);
            Assert.Equal(0, ring.mStep);
            Assert.Null(pet.mUpdater);
        }

        // ---- rules and error paths ----

        [Fact]
        public void ThePetJumpsOnlyForPointsMoreThan50Above()
        {
            BaseElravo pet = Pet;
            Game.Tap(pet.mPos.X - 200, pet.mPos.Y - 40);
            Assert.False(pet.isJump);

            Game.Tap(pet.mPos.X - 200, pet.mPos.Y - 120);
            Assert.True(pet.isJump);
            Assert.True(pet.mPos.Y < 280, "the pet is in the air");
        }

        [Fact]
        public void FlickRules()
        {
            BaseElravo pet = Pet;
            // A flick up toward the way the pet faces does not mark, and a drag that ends moving
            // up does not sit.
            float dx = pet.mFlip ? 70 : -70;
            Flick(480, 300, 480 + dx / 7, 260, 480 + dx, 190);
            Game.Frames(1);
            Assert.False(pet.isMarking);
            Assert.False(pet.isSit);
            Assert.Equal(6, BodyManager.mpInstance.mElementValue[0]);
        }

        // Each meal that is not poison leaves its own waste, also while an earlier one waits.
        [Fact]
        public void TwoMealsLeaveTwoWastes()
        {
            // A meal takes about 8,000 frames to pass, long enough for the world's attacks to
            // wear down the pet's starting health; full health carries it through both.
            Pet.mHp = Pet.mHpMax;
            BodyManager body = BodyManager.mpInstance;
            for (int meal = 0; meal < 2; meal++)
            {
                ObjSprite food = StageManger.mpInstance.mStage.SelectMany(s => s.mpObj)
                    .First(o => o.mActive && o.mType != ObjectType.Element && o.mType != ObjectType.Wave && o.mInfo[8] == 0);
                food.mActive = false;
                body.AddFood(food);
                Game.Until(() => !body.mFood.Any(f => f.mActive), 12000);
            }
            Assert.Equal(2, body.mUnk.Count(u => u.mActive));
        }

        [Fact]
        public void TurningInTheNormalFaceLeavesNoSmell()
        {
            BaseElravo pet = Pet;
            Game.Tap(pet.mFlip ? 200 : 760, 280);
            Game.Frames(5);
            Assert.DoesNotContain(StageManger.mpInstance.mStage[pet.mStg].mpObj, o => o is ElravoSmell);
        }

        [Fact]
        public void AtTheWorldsEdgeOrWhileTheCompassIsLockedTheAreaStays()
        {
            BaseElravo pet = Pet;
            // Put the pet in the north-east corner area, as the start lot could have drawn it.
            StageManger.mpInstance.mViewTargrt = 7;
            StageManger.mpInstance.ChageStgDog(pet.mStg, 7, pet);
            pet.mStg = 7;

            Sound.Played.Clear();
            WalkUntil(940, () => Sound.Played.Contains("sento2.wav"));
            Assert.Equal(7, Area);
            Assert.Equal(7, pet.mStg);

            // A waste left in the body by digestion gives off gas; in an area whose environment is
            // 5 or more (areas start at 5) it flies to the compass and locks it for 600 frames.
            UnkSprite waste = BodyManager.mpInstance.mUnk[0];
            waste.SetUnk();
            waste.mActive = true;
            waste.mRender = true;
            Game.Until(() => UIManager.mpInstance.mCompLockState == 1, 3000);

            Sound.Played.Clear();
            Game.Tap(120, 100);
            Assert.False(StageManger.mpInstance.comps_flg);
            Assert.True(Played("e_ikena"));

            Sound.Played.Clear();
            WalkUntil(20, () => Played("e_ikena"));
            Assert.Equal(7, Area);

            Game.Until(() => UIManager.mpInstance.mCompLockState != 1, 700);
            Game.Tap(120, 100);
            Assert.True(StageManger.mpInstance.comps_flg);
        }

        [Fact]
        public void AGaugeBelowFullOrASecondPowerUpDoesNothing()
        {
            BaseElravo pet = Pet;
            BodyManager.mpInstance.mElementValue[0] = 20;
            Game.Tap(734, 455);
            Assert.Equal((int)ElravoMode.FUJI, pet.mMode);
            Assert.DoesNotContain("bgm4.wav", Sound.Played);

            BodyManager.mpInstance.mElementValue[0] = 21;
            BodyManager.mpInstance.mElementValue[3] = 21;
            Game.Tap(734, 455);
            Sound.Played.Clear();
            Game.Tap(668, 400);
            Assert.Equal((int)ElravoMode.FROZEN, pet.mMode);
            Assert.DoesNotContain("bgm4.wav", Sound.Played);
        }

        [Fact]
        public void AutoIsIgnoredWhileTheRingFlies()
        {
            BaseElravo pet = Pet;
            Game.Tap(220, 500);
            Sound.Played.Clear();
            Game.Tap(220, 500);
            Assert.Equal(1, UIManager.mpInstance.mRing.mStep);
            Assert.DoesNotContain(Sound.Played, s => s.StartsWith("semiauto"));
            Assert.Null(pet.mUpdater);
        }
    }
}
