/*
 * A dog character whose look, stats and behaviour are chosen by mDogType. Init fills the head and
 * body animation tables, offsets and stats, then creates the SpriteDog, the DogUpdater and one
 * reusable AttackCollision, so it must run before Update. Each frame, Update advances the death
 * and surprise timers and lets mUpdater act. It then measures the target against the mouth
 * position, calls SetState to choose the body pattern and face state, toggles animation frames,
 * adds acceleration, and runs UpdatePos, GroundCheck and UpdateSprite. UpdatePos turns repeated
 * pushes past a stage edge into a stage change, and SetFriend swaps the updater at ±100 friend
 * points.
 */
using System;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
    /// <summary>
    /// Adds timers and flags for smelling, surprise, attacks and barking to BaseElravo. The
    /// per-type tables it fills in Init drive the animation code in Update.
    /// </summary>
    public class ElementDog : BaseElravo
    {

        /// <summary>
        /// Init sets this to 1000. SetState forces body pattern 9 whenever it is below 500,
        /// overriding every other pattern except the dead one.
        /// </summary>
        protected int mSatiety;
        /// <summary>
        /// The position from before UpdatePos applied this frame's acceleration. X is restored from
        /// it when the mouth goes past a stage edge, so the dog stands still while it pushes.
        /// </summary>
        Vector2 mPos_old;
        /// <summary>
        /// One collision object for this dog. SetAtk refills it and passes it to AtkManager again
        /// for every attack, instead of making a new one.
        /// </summary>
        public AttackCollision mAtk;
        /// <summary>
        /// Counts frames while the face state is Attack and drops back to 0 in any other state.
        /// SetAtk fires only once it exceeds 120.
        /// </summary>
        public int mAtkWait;
        protected BaseSprite mRectSp;
        /// <summary>
        /// Set by SetFaceMode. While it is true and the dog is awake, SetState holds the face state
        /// at Contact and counts mSmelFrame down.
        /// </summary>
        public bool isSmel;
        public int mSmelFrame;
        /// <summary>
        /// Counts up while isSurprise is true. At 600 frames (60 × 10) it resets and the surprise
        /// ends, so mUpdater is skipped for that long.
        /// </summary>
        public int mSurpriseFrame;
        public bool isSurprise;
        /// <summary>
        /// Counts frames only while this dog's stage is the viewed one. Every 180 frames there is a
        /// random chance of a bark sound.
        /// </summary>
        public int mSoundFrame;
        public int[] mElementAttr = new int[2];
        public int[] mElementValue = new int[2];

        
        /// <summary>
        /// Does nothing. All setup happens in Init, which the caller must run after setting
        /// mDogType, mPos and mStg, because Init reads all three.
        /// </summary>
        public ElementDog()
        {
        }

        /// <summary>
        /// Destroys the sprite. For each of the two mMatAnimal slots, it turns off pause, active
        /// and render on the linked object before dropping the reference, so those flags stay off
        /// on that object.
        /// </summary>
        public override void Destroy()
        {
            if (mSprite != null)
            {
                mSprite.Destroy();
            }
            mSprite = null;
            mParaSprite = null;
            if (mMatAnimal[0] != null)
            {
                mMatAnimal[0].mPause = false;
                mMatAnimal[0].mActive = false;
                mMatAnimal[0].mRender = false;
                mMatAnimal[0] = null;
            }
            if (mMatAnimal[1] != null)
            {
                mMatAnimal[1].mPause = false;
                mMatAnimal[1].mActive = false;
                mMatAnimal[1].mRender = false;
                mMatAnimal[1] = null;
            }
        }
        
        /// <summary>
        /// The outer pattern and offset arrays come from BaseElravo. Each entry gets two frames of
        /// two ints, and the later reads index them as [pattern][frame][value], with frame 0 or 1.
        /// </summary>
        public override void Init()
        {
            int i;


            // Head patterns get 10 entries. Body patterns and both offset tables get 12, one for
            // each body pattern index anm_ptn_b can take.
            for (i = 0; i < 10; i++)
            {
                mHeadPtn[i] = new int[2][];
                mHeadPtn[i][0] = new int[2];
                mHeadPtn[i][1] = new int[2];
            }
            for (i = 0; i < 12; i++)
            {
                mBodyPtn[i] = new int[2][];
                mBodyPtn[i][0] = new int[2];
                mBodyPtn[i][1] = new int[2];
                mHeadOfsTbl[i] = new int[2][];
                mHeadOfsTbl[i][0] = new int[2];
                mHeadOfsTbl[i][1] = new int[2];
                mBodyOfsTbl[i] = new int[2][];
                mBodyOfsTbl[i][0] = new int[2];
                mBodyOfsTbl[i][1] = new int[2];
            }

            // Types 0 and 11 pass the same SetInfo arguments. A type with no case here, such as
            // 12, skips SetInfo entirely.
            switch (mDogType)
            {
                 case 0:
                    SetInfo(3, 3, 2, 2, 5, 50, 5);
                    break;
                 case 1:
                    SetInfo(4, 0, 6, 0, 5, 20, 5);
                    break;
                 case 2:
                    SetInfo(2, 6, 0, 2, 5, 70, 5);
                    break;
                 case 3:
                    SetInfo(6, 1, 2, 1, 5, 70, 5);
                    break;
                 case 4:
                    SetInfo(2, 1, 6, 1, 5, 70, 3);
                    break;
                 case 5:
                    SetInfo(1, 1, 2, 6, 5, 70, 4);
                    break;
                 case 6:
                    SetInfo(2, 0, 2, 6, 5, 70, 4);
                    break;
                 case 7:
                    SetInfo(1, 6, 2, 1, 5, 75, 4);
                    break;
                 case 8:
                    SetInfo(2, 1, 6, 1, 5, 75, 7);
                    break;
                 case 9:
                    SetInfo(6, 1, 1, 2, 5, 75, 3);
                    break;
                 case 10:
                    SetInfo(0, 2, 2, 6, 5, 75, 6);
                    break;
                 case 11:
                    SetInfo(3, 3, 2, 2, 5, 50, 5);
                    break;
                 case 25:
                    SetInfo(4, 2, 2, 2, 55, 60, 7);
                    break;
                 case 50:
                    SetInfo(1, 6, 1, 2, 155, 75, 5);
                    break;
                
            }

            mUniScale = 0.62f;

            // Types 1 to 4 share one head pattern set. Type 5 and the default branch share another
            // set that differs only at entry 7. Types 9 and 25 have sets of their own.
            if (mDogType == 1)
            {
                SetHeadPtn(0, 0, 0, 0, 0);
                SetHeadPtn(1, 1, 0, 1, 0);
                SetHeadPtn(2, 2, 0, 2, 0);
                SetHeadPtn(3, 0, 1, 0, 1);
                SetHeadPtn(4, 1, 1, 1, 1);
                SetHeadPtn(5, 2, 1, 2, 1);
                SetHeadPtn(6, 1, 2, 1, 2);
                SetHeadPtn(7, 1, 1, 1, 1);
                SetHeadPtn(8, 1, 1, 1, 1);
            }
            else if (mDogType == 2)
            {
                SetHeadPtn(0, 0, 0, 0, 0);
                SetHeadPtn(1, 1, 0, 1, 0);
                SetHeadPtn(2, 2, 0, 2, 0);
                SetHeadPtn(3, 0, 1, 0, 1);
                SetHeadPtn(4, 1, 1, 1, 1);
                SetHeadPtn(5, 2, 1, 2, 1);
                SetHeadPtn(6, 1, 2, 1, 2);
                SetHeadPtn(7, 1, 1, 1, 1);
                SetHeadPtn(8, 1, 1, 1, 1);
            }
            else if (mDogType == 3)
            {
                SetHeadPtn(0, 0, 0, 0, 0);
                SetHeadPtn(1, 1, 0, 1, 0);
                SetHeadPtn(2, 2, 0, 2, 0);
                SetHeadPtn(3, 0, 1, 0, 1);
                SetHeadPtn(4, 1, 1, 1, 1);
                SetHeadPtn(5, 2, 1, 2, 1);
                SetHeadPtn(6, 1, 2, 1, 2);
                SetHeadPtn(7, 1, 1, 1, 1);
                SetHeadPtn(8, 1, 1, 1, 1);
            }
            else if (mDogType == 4)
            {
                SetHeadPtn(0, 0, 0, 0, 0);
                SetHeadPtn(1, 1, 0, 1, 0);
                SetHeadPtn(2, 2, 0, 2, 0);
                SetHeadPtn(3, 0, 1, 0, 1);
                SetHeadPtn(4, 1, 1, 1, 1);
                SetHeadPtn(5, 2, 1, 2, 1);
                SetHeadPtn(6, 1, 2, 1, 2);
                SetHeadPtn(7, 1, 1, 1, 1);
                SetHeadPtn(8, 1, 1, 1, 1);
            }
            else if (mDogType == 5)
            {
                SetHeadPtn(0, 0, 0, 0, 0);
                SetHeadPtn(1, 1, 0, 1, 0);
                SetHeadPtn(2, 2, 0, 2, 0);
                SetHeadPtn(3, 0, 1, 0, 1);
                SetHeadPtn(4, 1, 1, 1, 1);
                SetHeadPtn(5, 2, 1, 2, 1);
                SetHeadPtn(6, 1, 2, 1, 2);
                SetHeadPtn(7, 1, 2, 1, 2);
                SetHeadPtn(8, 1, 1, 1, 1);
            }
            else if (mDogType == 9)
            {
                SetHeadPtn(0, 0, 2, 0, 2);
                SetHeadPtn(1, 1, 2, 1, 2);
                SetHeadPtn(2, 2, 0, 2, 0);
                SetHeadPtn(3, 0, 0, 0, 0);
                SetHeadPtn(4, 1, 1, 1, 1);
                SetHeadPtn(5, 2, 1, 2, 1);
                SetHeadPtn(6, 1, 2, 1, 2);
                SetHeadPtn(7, 0, 0, 0, 0);
                SetHeadPtn(8, 1, 1, 1, 1);
            }
            else if (mDogType == 25)
            {
                SetHeadPtn(0, 0, 0, 0, 0);
                SetHeadPtn(1, 1, 0, 1, 0);
                SetHeadPtn(2, 2, 0, 2, 0);
                SetHeadPtn(3, 0, 1, 0, 1);
                SetHeadPtn(4, 0, 1, 0, 1);
                SetHeadPtn(5, 1, 1, 1, 1);
                SetHeadPtn(6, 3, 1, 3, 1);
                SetHeadPtn(7, 1, 2, 1, 2);
                SetHeadPtn(8, 0, 1, 0, 1);
            }
            else
            {
                SetHeadPtn(0, 0, 0, 0, 0);
                SetHeadPtn(1, 1, 0, 1, 0);
                SetHeadPtn(2, 2, 0, 2, 0);
                SetHeadPtn(3, 0, 1, 0, 1);
                SetHeadPtn(4, 1, 1, 1, 1);
                SetHeadPtn(5, 2, 1, 2, 1);
                SetHeadPtn(6, 1, 2, 1, 2);
                SetHeadPtn(7, 1, 2, 1, 2);
                SetHeadPtn(8, 1, 1, 1, 1);
            }


            // The starting head frame is copied from entry 0 of mHeadPtn. This has to come after the head
            // patterns are set, or it would read the empty arrays.
            mPageA[0] = mHeadPtn[0][0][0];
            mPageA[1] = mHeadPtn[0][1][0];
            mIntentWait = mHeadPtn[0][0][1];
            mPageB[0] = mPageA[0];
            mPageB[1] = mIntentWait;
            // Starts on head pattern 0, the same index SetState assigns for the Normal face state.
            mFaceMotion = 0;


            // Blink durations in frames, read as mWorkTbl[mRibbitWait]. Example: starting at index
            // 0, mFaceAnim toggles after 6, 31, 6, 61, 6, 6 and 31 frames, because the test is
            // "greater than". The first wait is shortened by the random start given to mBlinkWait
            // further down.
            mWorkTbl[0] = 5;
            mWorkTbl[1] = 30;
            mWorkTbl[2] = 5;
            mWorkTbl[3] = 60;
            mWorkTbl[4] = 5;
            mWorkTbl[5] = 5;
            mWorkTbl[6] = 30;
            mWorkTbl[7] = 30;
            mWorkTbl[8] = 20;

            // Types 1, 50 and 25 use one body pattern set and every other type uses the second.
            // SetState picks the index: 0 standing, 2 walking, 3 sleep, 4 jump, 5 dead, 6 sit, 7
            // dig, 8 marking, 9 low mSatiety and 11 for isUnko.
            if ((mDogType == 1) || (mDogType == 50) || (mDogType == 25))
            {
                SetBodyPtn(0, 0, 0, 0, 0);
                SetBodyPtn(1, 1, 0, 2, 0);
                SetBodyPtn(2, 3, 0, 4, 0);
                SetBodyPtn(3, 1, 1, 1, 1);
                SetBodyPtn(4, 2, 1, 2, 1);
                SetBodyPtn(5, 4, 2, 4, 2);
                SetBodyPtn(6, 1, 2, 1, 2);
                SetBodyPtn(7, 0, 4, 1, 4);
                SetBodyPtn(8, 0, 3, 1, 3);
                SetBodyPtn(9, 2, 3, 3, 3);
                SetBodyPtn(10, 3, 2, 4, 2);
                SetBodyPtn(11, 1, 2, 2, 2);
            }
            else
            {
                SetBodyPtn(0, 0, 0, 0, 0);
                SetBodyPtn(1, 0, 0, 0, 0);
                SetBodyPtn(2, 0, 1, 2, 1);
                SetBodyPtn(3, 1, 1, 1, 1);
                SetBodyPtn(4, 2, 1, 2, 1);
                SetBodyPtn(5, 1, 1, 1, 1);
                SetBodyPtn(6, 1, 0, 1, 0);
                SetBodyPtn(7, 0, 0, 0, 0);
                SetBodyPtn(8, 0, 0, 0, 0);
                SetBodyPtn(9, 0, 0, 0, 0);
                SetBodyPtn(10, 1, 1, 1, 1);
                SetBodyPtn(11, 1, 2, 2, 2);
            }

            // The starting body frame is taken from entry 0 of mBodyPtn, after the body patterns are
            // filled.
            mWorkA[0] = mBodyPtn[0][0][0];
            mWorkA[1] = mBodyPtn[0][1][0];
            mBoundCycle = mBodyPtn[0][0][1];
            mWorkB[0] = mWorkA[0];
            mWorkB[1] = mBoundCycle;
            // The body pattern starts at 0, the standing pattern, until the first SetState call.
            anm_ptn_b = 0;


            // These are the mSway thresholds for each body pattern, read as mAnimTbl[anm_ptn_b]. A 0 for
            // pattern 0 makes the standing frame toggle almost every frame.
            mAnimTbl[0] = 0;
            mAnimTbl[1] = 20;
            mAnimTbl[2] = 30;
            mAnimTbl[3] = 20;
            mAnimTbl[4] = 20;
            mAnimTbl[5] = 20;
            mAnimTbl[6] = 20;
            mAnimTbl[7] = 25;
            // Pattern 8 has the smallest nonzero threshold, so marking toggles faster than any
            // pattern except 0.
            mAnimTbl[8] = 10;
            mAnimTbl[9] = 20;
            mAnimTbl[10] = 20;
            mAnimTbl[11] = 20;

            // Head offsets per type, indexed by mFaceMotion and frame. The X value feeds the mouth
            // position in Update and UpdatePos, so changing it moves where the dog measures its
            // target and attacks from. Types 50 and 25 use identical tables.
            if (mDogType == 2)
            {
                SetHeadOfs(0, 70, -10, 70, -12);
                SetHeadOfs(1, 70, -15, 70, -17);
                SetHeadOfs(2, 80, -40, 80, -43);
                SetHeadOfs(3, 70, -10, 70, -12);
                SetHeadOfs(4, 75, -10, 75, -12);
                SetHeadOfs(5, 70, -10, 70, -12);
                SetHeadOfs(6, 60, -40, 60, -40);
                SetHeadOfs(7, 70, -20, 70, -20);
                SetHeadOfs(8, 80, -20, 80, -22);
                SetHeadOfs(9, 60, -20, 60, -20);
                SetHeadOfs(10, 60, -20, 60, -20);
                SetHeadOfs(11, 60, -20, 60, -20);
            }
            else if (mDogType == 3)
            {
                SetHeadOfs(0, 70, -20, 70, -22);
                SetHeadOfs(1, 80, -20, 80, -20);
                SetHeadOfs(2, 80, -40, 80, -43);
                SetHeadOfs(3, 70, -30, 70, -27);
                SetHeadOfs(4, 75, -35, 75, -33);
                SetHeadOfs(5, 70, -22, 70, -24);
                SetHeadOfs(6, 60, -60, 60, -60);
                SetHeadOfs(7, 80, -20, 80, -20);
                SetHeadOfs(8, 80, -20, 80, -22);
                SetHeadOfs(9, 60, -20, 60, -20);
                SetHeadOfs(10, 60, -20, 60, -20);
                SetHeadOfs(11, 60, -20, 60, -20);
            }
            else if (mDogType == 6)
            {
                SetHeadOfs(0, 75, -10, 75, -13);
                SetHeadOfs(1, 75, -10, 75, -13);
                SetHeadOfs(2, 75, -120, 75, -123);
                SetHeadOfs(3, 75, 10, 75, 13);
                SetHeadOfs(4, 75, 10, 75, 13);
                SetHeadOfs(5, 75, 10, 75, 8);
                SetHeadOfs(6, 75, -60, 75, -60);
                SetHeadOfs(7, 80, 0, 80, 0);
                SetHeadOfs(8, 80, 0, 80, -2);
                SetHeadOfs(9, 60, 0, 60, 0);
                SetHeadOfs(10, 60, 0, 60, 0);
                SetHeadOfs(11, 60, 0, 60, 0);
            }
            else if (mDogType == 7)
            {
                SetHeadOfs(0, 75, -30, 75, -32);
                SetHeadOfs(1, 75, -30, 75, -32);
                SetHeadOfs(2, 75, -60, 75, -62);
                SetHeadOfs(3, 75, -30, 75, -32);
                SetHeadOfs(4, 75, -30, 75, -32);
                SetHeadOfs(5, 75, -30, 75, -32);
                SetHeadOfs(6, 75, -50, 75, -52);
                SetHeadOfs(7, 75, -30, 75, -32);
                SetHeadOfs(8, 75, -30, 75, -32);
                SetHeadOfs(9, 75, -30, 75, -32);
                SetHeadOfs(10, 75, -30, 75, -32);
                SetHeadOfs(11, 75, -30, 75, -32);
            }
            else if (mDogType == 9)
            {
                SetHeadOfs(0, 70, 5, 70, 7);
                SetHeadOfs(1, 70, 5, 70, 7);
                SetHeadOfs(2, 70, -25, 70, -27);
                SetHeadOfs(3, 70, 5, 70, 7);
                SetHeadOfs(4, 70, 5, 70, 7);
                SetHeadOfs(5, 70, 5, 70, 7);
                SetHeadOfs(6, 70, -65, 70, -65);
                SetHeadOfs(7, 70, 5, 70, 7);
                SetHeadOfs(8, 70, 5, 70, 7);
                SetHeadOfs(9, 70, 5, 70, 7);
                SetHeadOfs(10, 70, 5, 70, 7);
                SetHeadOfs(11, 70, 5, 70, 7);
            }
            else if (mDogType == 8)
            {
                SetHeadOfs(0, 60, 5, 60, 7);
                SetHeadOfs(1, 60, 5, 60, 7);
                SetHeadOfs(2, 60, -25, 60, -27);
                SetHeadOfs(3, 60, 5, 60, 7);
                SetHeadOfs(4, 60, 5, 60, 7);
                SetHeadOfs(5, 60, 5, 60, 7);
                SetHeadOfs(6, 60, -65, 60, -65);
                SetHeadOfs(7, 60, 5, 60, 7);
                SetHeadOfs(8, 60, 5, 60, 7);
                SetHeadOfs(9, 60, 5, 60, 7);
                SetHeadOfs(10, 60, 5, 60, 7);
                SetHeadOfs(11, 60, 5, 60, 7);
            }
            else if (mDogType == 4)
            {
                SetHeadOfs(0, 60, -5, 60, -5);
                SetHeadOfs(1, 60, -5, 60, -5);
                SetHeadOfs(2, 40, -25, 40, -25);
                SetHeadOfs(3, 60, -5, 60, -5);
                SetHeadOfs(4, 50, -5, 50, -5);
                SetHeadOfs(5, 45, -5, 45, -7);
                SetHeadOfs(6, 60, -35, 60, -35);
                SetHeadOfs(7, 80, 10, 80, 10);
                SetHeadOfs(8, 50, -5, 50, -7);
                SetHeadOfs(9, 60, 45, 60, 45);
                SetHeadOfs(10, 60, 30, 60, 30);
                SetHeadOfs(11, 60, 30, 60, 30);
            }
            else if (mDogType == 5)
            {
                SetHeadOfs(0, 60, 90, 60, 88);
                SetHeadOfs(1, 60, 80, 60, 80);
                SetHeadOfs(2, 40, -60, 40, -60);
                SetHeadOfs(3, 60, 85, 60, 85);
                SetHeadOfs(4, 60, 65, 60, 65);
                SetHeadOfs(5, 45, 80, 45, 82);
                SetHeadOfs(6, 60, -60, 60, -60);
                SetHeadOfs(7, 80, 10, 80, 10);
                SetHeadOfs(8, 60, 65, 60, 63);
                SetHeadOfs(9, 60, 45, 60, 45);
                SetHeadOfs(10, 60, 30, 60, 30);
                SetHeadOfs(11, 60, 30, 60, 30);
            }
            else if (mDogType == 1)
            {
                SetHeadOfs(0, 80, 20, 80, 20);
                SetHeadOfs(1, 80, 20, 80, 20);
                SetHeadOfs(2, 80, -20, 80, -20);
                SetHeadOfs(3, 80, 20, 80, 20);
                SetHeadOfs(4, 80, 20, 80, 20);
                SetHeadOfs(5, 80, 20, 80, 20);
                SetHeadOfs(6, 80, -65, 80, -65);
                SetHeadOfs(7, 80, 10, 80, 10);
                SetHeadOfs(8, 80, 8, 80, 14);
                SetHeadOfs(9, 60, 45, 60, 45);
                SetHeadOfs(10, 60, 30, 60, 30);
                SetHeadOfs(11, 60, 30, 60, 30);
            }
            else if (mDogType == 50)
            {
                SetHeadOfs(0, 70, 5, 70, 8);
                SetHeadOfs(1, 70, 5, 70, 5);
                SetHeadOfs(2, 70, -25, 70, -25);
                SetHeadOfs(3, 70, 5, 70, 5);
                SetHeadOfs(4, 70, 5, 70, 5);
                SetHeadOfs(5, 70, 5, 70, 8);
                SetHeadOfs(6, 70, -50, 70, -50);
                SetHeadOfs(7, 70, 5, 70, 5);
                SetHeadOfs(8, 70, 5, 70, 3);
                SetHeadOfs(9, 70, 5, 70, 5);
                SetHeadOfs(10, 60, 5, 60, 5);
                SetHeadOfs(11, 60, 5, 60, 5);
            }
            else if (mDogType == 25)
            {
                SetHeadOfs(0, 70, 5, 70, 8);
                SetHeadOfs(1, 70, 5, 70, 5);
                SetHeadOfs(2, 70, -25, 70, -25);
                SetHeadOfs(3, 70, 5, 70, 5);
                SetHeadOfs(4, 70, 5, 70, 5);
                SetHeadOfs(5, 70, 5, 70, 8);
                SetHeadOfs(6, 70, -50, 70, -50);
                SetHeadOfs(7, 70, 5, 70, 5);
                SetHeadOfs(8, 70, 5, 70, 3);
                SetHeadOfs(9, 70, 5, 70, 5);
                SetHeadOfs(10, 60, 5, 60, 5);
                SetHeadOfs(11, 60, 5, 60, 5);
            }
            else 
            {
                SetHeadOfs(0, 60, 90, 60, 88);
                SetHeadOfs(1, 80, 80, 80, 8);
                SetHeadOfs(2, 40, 45, 40, 45);
                SetHeadOfs(3, 60, 85, 60, 85);
                SetHeadOfs(4, 80, 10, 80, 10);
                SetHeadOfs(5, 45, -15, 45, -17);
                SetHeadOfs(6, 60, 35, 60, 35);
                SetHeadOfs(7, 80, 10, 80, 10);
                SetHeadOfs(8, 80, 8, 80, 14);
                SetHeadOfs(9, 60, 45, 60, 45);
                SetHeadOfs(10, 60, 30, 60, 30);
                SetHeadOfs(11, 60, 30, 60, 30);
            }

            // Body offsets per type, indexed by anm_ptn_b and frame. Update copies only the Y
            // value of the current frame into body_ofs. Example: type 5 raises most patterns by 50
            // but lowers patterns 3 and 5 by 30.
            if (mDogType == 2)
            {
                SetBodyOfs(0, 0, 0, 0, 0);
                SetBodyOfs(1, 0, 0, 0, 0);
                SetBodyOfs(2, 0, 0, 0, -5);
                SetBodyOfs(3, 0, 20, 0, 20);
                SetBodyOfs(4, 0, 10, 0, 10);
                SetBodyOfs(5, 0, 30, 0, 30);
                SetBodyOfs(6, 0, 0, 0, 0);
                SetBodyOfs(7, -5, 0, -5, -1);
                SetBodyOfs(8, 0, 20, 0, 20);
                SetBodyOfs(9, 0, 0, 0, 0);
                SetBodyOfs(10, 0, 0, 0, 0);
                SetBodyOfs(11, 0, 0, 0, 0);
            }
            else if (mDogType == 3)
            {
                SetBodyOfs(0, 0, 10, 0, 10);
                SetBodyOfs(1, 0, 0, 0, 0);
                SetBodyOfs(2, 0, 10, 0, 10);
                SetBodyOfs(3, 0, 20, 0, 20);
                SetBodyOfs(4, 0, 0, 0, 0);
                SetBodyOfs(5, 0, 30, 0, 30);
                SetBodyOfs(6, 0, 0, 0, 0);
                SetBodyOfs(7, -5, 0, -5, -1);
                SetBodyOfs(8, 0, 20, 0, 20);
                SetBodyOfs(9, 0, 0, 0, 0);
                SetBodyOfs(10, 0, 0, 0, 0);
                SetBodyOfs(11, 0, 0, 0, 0);
            }
            else if (mDogType == 4)
            {
                SetBodyOfs(0, 0, 0, 0, 0);
                SetBodyOfs(1, 0, 0, 0, 0);
                SetBodyOfs(2, 0, 0, 0, -5);
                SetBodyOfs(3, 0, 20, 0, 20);
                SetBodyOfs(4, 0, 0, 0, 0);
                SetBodyOfs(5, 0, 0, 0, 0);
                SetBodyOfs(6, 0, 0, 0, 0);
                SetBodyOfs(7, -5, 0, -5, -1);
                SetBodyOfs(8, 0, 20, 0, 20);
                SetBodyOfs(9, 0, 0, 0, 0);
                SetBodyOfs(10, 0, 0, 0, 0);
                SetBodyOfs(11, 0, 0, 0, 0);
            }
            else if (mDogType == 5)
            {
                SetBodyOfs(0, 0, -50, 0, -50);
                SetBodyOfs(1, 0, -50, 0, -50);
                SetBodyOfs(2, 0, -50, 0, -60);
                SetBodyOfs(3, 0, 30, 0, 30);
                SetBodyOfs(4, 0, -50, 0, -50);
                SetBodyOfs(5, 0, 30, 0, 30);
                SetBodyOfs(6, 0, -50, 0, -50);
                SetBodyOfs(7, -5, -50, -5, -50);
                SetBodyOfs(8, 0, -50, 0, -50);
                SetBodyOfs(9, 0, -50, 0, -50);
                SetBodyOfs(10, 0, -50, 0, -50);
                SetBodyOfs(11, 0, -50, 0, -50);
            }
            else if (mDogType == 6)
            {
                SetBodyOfs(0, 0, 0, 0, 0);
                SetBodyOfs(1, 0, 70, 0, 70);
                SetBodyOfs(2, 0, 10, 0, 10);
                SetBodyOfs(3, 0, 70, 0, 70);
                SetBodyOfs(4, 0, 0, 0, 0);
                SetBodyOfs(5, 0, 40, 0, 40);
                SetBodyOfs(6, 0, 0, 0, 0);
                SetBodyOfs(7, -5, 0, -5, 0);
                SetBodyOfs(8, 0, 0, 0, 0);
                SetBodyOfs(9, 0, 0, 0, 0);
                SetBodyOfs(10, 0, 0, 0, 0);
                SetBodyOfs(11, 0, 0, 0, 0);
            }
            else if (mDogType == 7)
            {
                SetBodyOfs(0, 0, 20, 0, 20);
                SetBodyOfs(1, 0, 20, 0, 20);
                SetBodyOfs(2, 0, 20, 0, 20);
                SetBodyOfs(3, 0, 40, 0, 40);
                SetBodyOfs(4, 0, 20, 0, 20);
                SetBodyOfs(5, 0, 40, 0, 40);
                SetBodyOfs(6, 0, 20, 0, 20);
                SetBodyOfs(7, -5, 20, -5, 20);
                SetBodyOfs(8, 0, 20, 0, 20);
                SetBodyOfs(9, 0, 20, 0, 20);
                SetBodyOfs(10, 0, 20, 0, 20);
                SetBodyOfs(11, 0, 20, 0, 20);
            }
            else if (mDogType == 9)
            {
                SetBodyOfs(0, 0, 0, 0, 0);
                SetBodyOfs(1, 0, 0, 0, 0);
                SetBodyOfs(2, 0, 0, 0, 0);
                SetBodyOfs(3, 0, 20, 0, 20);
                SetBodyOfs(4, 0, 0, 0, 0);
                SetBodyOfs(5, 0, 40, 0, 40);
                SetBodyOfs(6, 0, 0, 0, 0);
                SetBodyOfs(7, -5, 0, -5, 0);
                SetBodyOfs(8, 0, 0, 0, 0);
                SetBodyOfs(9, 0, 0, 0, 0);
                SetBodyOfs(10, 0, 0, 0, 0);
                SetBodyOfs(11, 0, 0, 0, 0);
            }
            else if (mDogType == 1)
            {
                SetBodyOfs(0, 0, -5, 0, -5);
                SetBodyOfs(1, 0, -5, 0, -5);
                SetBodyOfs(2, 0, -5, 0, -5);
                SetBodyOfs(3, 0, 15, 0, 15);
                SetBodyOfs(4, 0, -5, 0, -5);
                SetBodyOfs(5, 0, 45, 0, 45);
                SetBodyOfs(6, 0, -5, 0, -5);
                SetBodyOfs(7, -5, -5, -5, -5);
                SetBodyOfs(8, 0, -5, 0, -5);
                SetBodyOfs(9, 0, -5, 0, -5);
                SetBodyOfs(10, 0, -5, 0, -5);
                SetBodyOfs(11, 0, -5, 0, -5);
            }
            else if (mDogType == 25)
            {
                SetBodyOfs(0, 0, 0, 0, 0);
                SetBodyOfs(1, 0, 0, 0, 0);
                SetBodyOfs(2, 0, 0, 0, 0);
                SetBodyOfs(3, 0, 20, 0, 20);
                SetBodyOfs(4, 0, 0, 0, 0);
                SetBodyOfs(5, 0, 40, 0, 40);
                SetBodyOfs(6, 0, 0, 0, 0);
                SetBodyOfs(7, -5, 0, -5, 0);
                SetBodyOfs(8, 0, 0, 0, 0);
                SetBodyOfs(9, 0, 0, 0, 0);
                SetBodyOfs(10, 0, 0, 0, 0);
                SetBodyOfs(11, 0, 0, 0, 0);
            }
            else if (mDogType == 50)
            {
                SetBodyOfs(0, 0, 0, 0, 0);
                SetBodyOfs(1, 0, 0, 0, 0);
                SetBodyOfs(2, 0, 0, 0, 0);
                SetBodyOfs(3, 0, 20, 0, 20);
                SetBodyOfs(4, 0, 0, 0, 0);
                SetBodyOfs(5, 0, 40, 0, 40);
                SetBodyOfs(6, 0, 0, 0, 0);
                SetBodyOfs(7, -5, 0, -5, 0);
                SetBodyOfs(8, 0, 0, 0, 0);
                SetBodyOfs(9, 0, 0, 0, 0);
                SetBodyOfs(10, 0, 0, 0, 0);
                SetBodyOfs(11, 0, 0, 0, 0);
            }
            else if (mDogType == 8)
            {
                SetBodyOfs(0, 0, 0, 0, 0);
                SetBodyOfs(1, 0, 0, 0, 0);
                SetBodyOfs(2, 0, 0, 0, 0);
                SetBodyOfs(3, 0, 20, 0, 20);
                SetBodyOfs(4, 0, 0, 0, 0);
                SetBodyOfs(5, 0, 40, 0, 40);
                SetBodyOfs(6, 0, 0, 0, 0);
                SetBodyOfs(7, -5, 0, -5, 0);
                SetBodyOfs(8, 0, 0, 0, 0);
                SetBodyOfs(9, 0, 0, 0, 0);
                SetBodyOfs(10, 0, 0, 0, 0);
                SetBodyOfs(11, 0, 0, 0, 0);
            }
            else
            {
                SetBodyOfs(0, 0, 0, 0, 0);
                SetBodyOfs(1, 0, 0, 0, 0);
                SetBodyOfs(2, 0, 0, 0, 0);
                SetBodyOfs(3, 0, 20, 0, 20);
                SetBodyOfs(4, 0, 0, 0, 0);
                SetBodyOfs(5, 0, 0, 0, 0);
                SetBodyOfs(6, 0, 0, 0, 0);
                SetBodyOfs(7, -5, 0, -5, 0);
                SetBodyOfs(8, 0, 0, 0, 0);
                SetBodyOfs(9, 0, 0, 0, 0);
                SetBodyOfs(10, 0, 0, 0, 0);
                SetBodyOfs(11, 0, 0, 0, 0);
            }


            // mScale multiplies the head and body sizes and head offsets in the mouth position and
            // ground test, so it also changes the 60-unit target window.
            mScale = 1.4f;
            mFlip = false;
            // A random start for the blink counter, so the first blink interval differs from dog
            // to dog.
            mBlinkWait = CUtil.Rand % 10;
            // Starts well above the threshold of 500 that SetState checks.
            mSatiety = 1000;
            mState = 0;
            
            mStateF = ElravoFState.Normal;


            // The target starts at the dog's own position, so the dog has no goal of its own until
            // mUpdater or a timeout sets one.
            mTarget.X = mPos.X;
            mTarget.Y = mPos.Y;

            // Type 11 and any type without a case keep whatever mHp, mPow and mDex already hold.
            // SetAtk takes Rand modulo mPow and Update takes it modulo mDex, so both must be
            // nonzero by then. Type 1 starts at -30 friend points and needs a net +130 from
            // SetFriend to become a friend.
            switch (mDogType)
            {
                case 0:
                    mHp = 100;
                    mPow = 10;
                    mDex = 5;
                    break;
                case 1:
                    mHp = 5;
                    mPow = 10;
                    mDex = 5;
                    mFriendPoint = -30;
                    break;
                case 2:
                    mHp = 130;
                    mPow = 6;
                    mDex = 5;
                    break;
                case 3:
                    mHp = 120;
                    mPow = 3;
                    mDex = 5;
                    break;
                case 4:
                    mHp = 150;
                    mPow = 4;
                    mDex = 3;
                    break;
                case 5:
                    mHp = 200;
                    mPow = 22;
                    mDex = 4;
                    break;
                case 6:
                    mHp = 250;
                    mPow = 14;
                    mDex = 4;
                    break;
                case 7:
                    mHp = 140;
                    mPow = 12;
                    mDex = 4;
                    break;
                case 8:
                    mHp = 280;
                    mPow = 35;
                    mDex = 5;
                    break;
                case 9:
                    mHp = 180;
                    mPow = 18;
                    mDex = 3;
                    break;
                case 10:
                    mHp = 30;
                    mPow = 40;
                    mDex = 6;
                    break;
                case 50:
                    mHp = 1000;
                    mPow = 100;
                    mDex = 5;
                    break;
                case 25:
                    mHp = 250;
                    mPow = 20;
                    mDex = 5;
                    break;
                case 11:
                    break;
            }
            
            // SetSprite must come before the size reads below, which take their sizes from this
            // sprite's head and body. The sprite is also added to the shared list
            // CUtil.mpDogsListRef.
            mSprite = new SpriteDog();
            mSprite.SetSprite(mDogType);
            mSprite.mStg = mStg;
            
            CUtil.mpDogsListRef.Add(mSprite);
            

            // Tile 0 sizes of the head and body. They are used in every mouth position
            // calculation, the isSuna ground test and the X position after a stage change.
            mHeadSize[0] = mSprite.GetHead().GetTileWidth(0);
            mHeadSize[1] = mSprite.GetHead().GetTileHeight(0);
            mBodySize[0] = mSprite.GetBody().GetTileWidth(0);
            mBodySize[1] = mSprite.GetBody().GetTileHeight(0);


            // stage_w is static and shared by every BaseElravo. Each Init overwrites it with the
            // app's current stage width.
            BaseElravo.stage_w = ElravoApp.mpInstance.mStgWidth;


           // The default behaviour driver. Update calls it each frame unless the dog is dead or
           // surprised, and SetFriend replaces it with DogUpdaterFriend and back.
           mUpdater = new DogUpdater(this);

           // 600 frames.
           mLifeFrameMax = 60 * 0xA;


           // Created once here and reused by every later SetAtk.
           mAtk = new AttackCollision();

        }



        /// <summary>
        /// Chooses anm_ptn_b and mStateF from the flags and the target range that Update has just
        /// worked out. Later checks override earlier ones. Example: a sleeping dog with mSatiety
        /// 400 ends on body pattern 9 with the Peace face state, and mFaceMotion 2.
        /// </summary>
        public void SetState()
        {

            // An inactive dog keeps its last pattern and face.
            if (mState == eState.Inactive) return;

            // While mJumpFlag is 0, a target more than 3 units away wakes the dog, clears sit and
            // marking, and starts walking unless mVJumpFlag is set. Otherwise the dog stands.
            if (mJumpFlag == 0)
            {
                // As Update computes it, tagRang is 0 when the target is inside the mouth window
                // and above 60 otherwise. This test therefore separates those two cases.
                if (tagRang > 3)
                {
                    // Only a dog that was asleep gets its face reset to Normal. Any other face
                    // state, such as Attack, carries over into the walk.
                    if (isSleep == true) mStateF = ElravoFState.Normal;
                    isSleep = false;
                    isSit = false;
                    isMarking = false;

                    if (mVJumpFlag == 0)
                    {
                        anm_ptn_b = 2;
                        mState = 1;
                    }
                }
                else
                {
                    mState = 0;
                    if (mVJumpFlag == 0)
                    {
                        anm_ptn_b = 0;
                    }
                }
            }

            // Sleep takes priority over jumping and the flag-driven patterns below, though low
            // mSatiety and death still override it.
            if (isSleep == true)
            {
                mStateF = ElravoFState.Peace;
                anm_ptn_b = 3;
            }
            else if ((isJump == true) && (isEat == false))
            {
                anm_ptn_b = 4;
                // Moving 0 to 1 only from 0 keeps a jump already under way (mJumpFlag 2) from
                // getting a second upward impulse.
                if (mJumpFlag == 0)
                {
                    mJumpFlag = 1;
                }
            }
            else
            {
                // While isSuna is false, the order is isUnko, then marking, then sit, then still
                // airborne. While isSuna is true, this chain is skipped and the dig logic below
                // decides.
                if (isSuna == false)
                {
                    if (isUnko == true)
                    {
                        anm_ptn_b = 11;
                    }
                    else if (isMarking == true)
                    {
                        anm_ptn_b = 8;
                    }
                    else if (isSit == true)
                    {
                        anm_ptn_b = 6;
                    }
                    else if (mJumpFlag != 0)
                    {
                        anm_ptn_b = 4;
                    }
                }

                // Digging starts only when mVJumpFlag is 0. The sound plays once, on the frame the pattern
                // switches to 7, and not on every frame.
                if ((isSuna == true) && (mVJumpFlag == 0))
                {
                    mVJumpFlag = 1;
                }

                if ((mVJumpFlag == 1) && (anm_ptn_b != 7))
                {
                    anm_ptn_b = 7;
                    global::PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.anahori_Wav, 1f, true);
                }
            }
            // A low mSatiety replaces whatever pattern was chosen above, except death, which comes
            // next and wins.
            if (mSatiety < 500)
            {
                anm_ptn_b = 9;
            }
            if (isDead == true)
            {
                anm_ptn_b = 5;
                mStateF = ElravoFState.Die;
            }

            // mSmelFrame drops by one per SetState call, which is one per Update. After
            // SetFaceMode(mode, 30), the face stays Contact until the 30th call sets it back to
            // Normal. While the dog sleeps, the countdown pauses.
            if(isSmel == true && isSleep == false){
                mStateF = ElravoFState.Contact;
                mSmelFrame--;
                if(mSmelFrame <= 0){
                    mSmelFrame = 0;
                    isSmel = false;
                    mStateF = ElravoFState.Normal;
                }
                
            }

         // This maps the face state to the head pattern index mFaceMotion. Defense and Weakness2 leave mFaceMotion
         // unchanged.
         switch (mStateF)
            {
                case ElravoFState.Normal:
                    mFaceMotion = 0;
                    break;
                case ElravoFState.Contact:
                 mFaceMotion = 1;
                    break;
                case ElravoFState.Catch:
                    mFaceMotion = 3;
                    break;
                case ElravoFState.Attack:
                    mFaceMotion = 5;
                    break;
                case ElravoFState.Predation:
                    mFaceMotion = 4;
                    break;
                case ElravoFState.Predation2:
                    mFaceMotion = 8;
                    break;
                case ElravoFState.Weakness:
                    mFaceMotion = 0;
                    break;
                case ElravoFState.Peace:
                    mFaceMotion = 2;
                    break;
                case ElravoFState.Die:
                    mFaceMotion = 6;
                    break;
                case ElravoFState.Defense:
                    break;
                case ElravoFState.Weakness2:
                    break;

            }
        }

        /// <summary>
        /// The order of the steps matters. Range and isSuna must be set before SetState, SetState
        /// before the tables are read, and acceleration before UpdatePos, which consumes it.
        /// </summary>
        public override void Update()
        {

            if (mState == eState.Inactive) return;
            if (mActive == false) return;
            // mWalkFlag and mStateF_Old record the state before this frame's changes. The sound code at
            // the end compares against them.
            mWalkFlag = mState;
            mStateF_Old = mStateF;
            LifeUpdate();

            // A dead dog stays visible for 600 frames. It is then deactivated and hidden, and
            // returns at once, skipping movement and sound for that frame.
            if(isDead == true){

                mDeadFrame++;
                if(mDeadFrame >= 60 * 10){
                    mDeadFrame = 0;
                    isDead = false;
                    mActive = false;
                    mRender = false;
                    mState = eState.Inactive;
                    
                    return;
                }


            }else if(mHp <= 0){

                mHp = 0;
                mState = eState.Dead;
                mDmgFlashCount = 0;
                mDmgFlashStep = 0;
                mDmgFlashFrame = 0;
                mRender = true;
                
                isDead = true;
                Console.WriteLine("Dog Dead");

                // Type 50 grants 100 experience through SpriteManager, but only when it dies on
                // the stage being viewed.
                if (mDogType == 50)
                {
                    if (mStg == StageManger.mpInstance.mViewTargrt)
                    {
                        SpriteManager.mpInstance.SetExp(100);
                   
                    }

                }



            }


            if(isSurprise == true){
                mSurpriseFrame++;
                if(mSurpriseFrame >= 60 * 10){
                    mSurpriseFrame = 0;
                    isSurprise = false;
                }
            }


            // While dead or surprised, mUpdater does not run, so no new targets or face states
            // come from it. Physics and animation below still run.
            if(isDead == false && isSurprise == false)
                mUpdater.Update();

            // This uses last frame's head_ofs, since head_ofs is refreshed further down. Example:
            // pos X 400, head offset X 70, body width 100, head width 50, scale 1.4. Unflipped the
            // mouth is 400 − 98 = 302. Flipped it is 400 − 42 + 70 = 428.
            mMouthX = 0;
            if (mFlip == true)
            {
                mMouthX = mPos.X - (((float)mBodySize[0] - (float)head_ofs[0]) * mScale) + ((float)mHeadSize[0] * mScale);
            }
            else
            {
                mMouthX = mPos.X - ((float)head_ofs[0] * mScale);
            }

            // mWait is one shared counter for the target timeout, marking, sitting and eating. Any
            // branch that resets it also restarts the others. The eat branch leaves it running.
            mWait++;
            // A mTagWait of -1 means no timeout. Once mWait passes it, the target moves to the
            // mouth X at ground height, which ends the chase and clears isJump.
            if (mTagWait != -1)
            {
               
                if (mWait > mTagWait)
                {
                    mWait = 0;
                    mTagWait = -1;
                    mTarget.X = mMouthX;
                    mTarget.Y = grnd_h;
                    isJump = false;
                }
            }

            if(isMarking == true){
                    if(mWait > 60){
                        isMarking = false;
                        mWait = 0;
                    }
            }

            if(isSit == true){
                    if (mWait > 120)
                    {
                        isSleep = true;
                        mWait = 0;
                    }
            }
            if(isEat == true){
                    if (mWait > 60)
                    {
                        isEat = false;
                        mStateF = ElravoFState.Predation;
                    }
            }
            tagRangY = System.Math.Abs(mPos.Y - mTarget.Y);
            // A target within 60 either side of the mouth counts as reached: tagRang becomes 0 and
            // ChageFace runs every frame while it stays there.
            if (mTarget.X < (mMouthX - 60))
            {
                tagRang = System.Math.Abs(mMouthX - mTarget.X);
                // The walking direction is only updated while mJumpFlag is 0, so a direction chosen
                // before the jump is kept in the air.
                if (mJumpFlag == 0)
                {
                    tagVec.X = -1;
                    tagVec.Y = 0;
                }
            }
            else if (mTarget.X > (mMouthX + 60))
            {
                tagRang = System.Math.Abs(mTarget.X - mMouthX);
                if (mJumpFlag == 0)
                {
                    tagVec.X = 1;
                    tagVec.Y = 0;
                }
            }
            else
            {
                tagRang = 0;
                ChageFace();
            }

            // Caps the range at 300, so a distant target looks no farther than 300 to the code
            // that reads tagRang.
            if(tagRang > 300){
                tagRang = 300;
            }

            // isSuna is set when the target lies below the ground plus half the body height.
            // Example: grnd_h 400, body height 80 and scale 1.4 give 400 + 40 × 1.4 = 456, so a
            // target Y of 460 sets it. Eating always clears it.
            if ((isEat == false) && (grnd_h + ((mBodySize[1] >> 1) * mScale) < mTarget.Y))
            {
                isSuna = true;
            }
            else
            {
                isSuna = false;
            }

            // This must follow the range and isSuna updates above, because SetState reads both.
            SetState();

            // mBlinkWait counts frames for the current entry of mWorkTbl. mRibbitWait wraps before it is read, so only mWorkTbl[0]
            // through mWorkTbl[6] are used as durations here. Each time an entry expires, mFaceAnim toggles
            // between 0 and 1.
            mBlinkWait++;
            // The wrap happens before the read, so mRibbitWait is in range 0–6 when it indexes
            // mWorkTbl.
            if (mRibbitWait > 6) mRibbitWait = 0;

            if (mBlinkWait > mWorkTbl[mRibbitWait])
            {
                mBlinkWait = 0;
                mRibbitWait++;
                mFaceAnim++;
                if (mFaceAnim > 1) mFaceAnim = 0;
            }

            // mSway collects movement: one eighth of the horizontal speed while walking, plus 3 per
            // frame. When mSway passes the pattern's entry in mAnimTbl scaled by mRate, mBodyAnim toggles between 0
            // and 1. Example: mAnimTbl = 20 and mRate = 1 → a toggle after mSway exceeds 20.
            if ((int)mSway > ((float)mAnimTbl[anm_ptn_b] * mRate))
            {
                mSway = 0;
                mBodyAnim++;
                if (mBodyAnim > 1) mBodyAnim = 0;
            }

            // The head offset comes from the pattern picked by mFaceMotion and frame mFaceAnim. The body Y offset
            // comes from anm_ptn_b and frame mBodyAnim. Only index 1 of body_ofs is refreshed here.
            head_ofs[0] = mHeadOfsTbl[mFaceMotion][mFaceAnim][0];
            head_ofs[1] = mHeadOfsTbl[mFaceMotion][mFaceAnim][1];
            body_ofs[1] = mBodyOfsTbl[anm_ptn_b][mBodyAnim][1];



            // Walking adds tagVec.X × ((Rand % mDex) + 1) × 0.5 per frame. UpdatePos then keeps
            // 0.6 of the speed. For a constant step s, speed settles where v = 0.6v + s, that is
            // 2.5s, so an average step of 1.5 (mDex 5) gives about 3.75 units per frame.
            if ((mState == 1) && (isRun == false) && (isDamage == false) && (isSit == false))
            {
                mAcc.X += tagVec.X * ((CUtil.Rand % mDex) + 1) * .5f;
                mSway += System.Math.Abs(mAcc.X) * 0.125f;
            }
 
            // When mJumpFlag is 1, one upward impulse is applied, scaled by the vertical gap to a point
            // 200 below the dog. Example: Y 300 and target 400 → |500 - 400| × 0.03 = 3. mJumpFlag then
            // becomes 2, so the impulse happens once per jump.
            if (mJumpFlag == 1)
            {
                mAcc.Y -= System.Math.Abs((mPos.Y + 200) - mTarget.Y) * .03f;
                mJumpFlag = 2;
                mSway += 3;
            }
            else
            {
                // Gravity depends on the state. Leaving a dig (mVJumpFlag 1 and no longer isSuna) lifts at
                // 0.196 per frame. A rising jump falls faster at 0.294. Otherwise the dog falls at
                // 0.196.
                if ((isSuna == false) && (mVJumpFlag == 1))
                {
                    mAcc.Y += -0.196f;
                }
                else if (mJumpFlag == 2)
                {
                    mAcc.Y += 0.294f;
                }
                else
                {
                     mAcc.Y += 0.196f;
                }
                mSway += 3;
            }
            // Moves by the acceleration just built, keeps 0.6 of the horizontal speed, and handles
            // stage edges. GroundCheck runs after it and acts on the new position.
            UpdatePos();

            GroundCheck();


            UpdateSprite();

            // mAtkWait grows only while the face state stays Attack. Any other state restarts the
            // 120-frame wait that SetAtk checks.
            if (mStateF == ElravoFState.Attack)
            {
                mAtkWait++;
            }
            else
            {
                mAtkWait = 0;
            }

            // Sounds play only for dogs on the stage being viewed.
            if(mStg == StageManger.mpInstance.mViewTargrt){

                mSoundFrame++;
                if(mSoundFrame >= 60 * 3){
                    mSoundFrame = 0;
                    // Every 180 frames there is a 50% chance of a bark. Types 50 and 1 pick one of
                    // two zakoinu sounds. The other types play a taken sound at half the shared
                    // manager volume, which is put back to 1.0 right after.
                    if(CUtil.Rand % 2 == 0){
                        if(mDogType == 50 || mDogType == 1 ){
                            if(CUtil.Rand % 2 == 0){
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.zakoinu1, 1.0f, true);
                            }else{
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.zakoinu2, 1.0f, true);
                            }
                        }else{
                            Pyg_SoundManager.mpInstance.Volume = 0.5f;
                            switch(CUtil.Rand % 2)
                            {
                                case 0:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken1, 1.0f, true);
                                    break;
                                case 1:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken2, 1.0f, true);
                                    break;
                                case 2:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken3, 1.0f, true);
                                    break;
                                case 3:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken4, 1.0f, true);
                                    break;
                                case 4:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken5, 1.0f, true);
                                    break;
                            }
                            Pyg_SoundManager.mpInstance.Volume = 1.0f;
                        }
                    }
                }


                // mStateF_Old was captured at the start of Update, so a face change made anywhere
                // in this frame, whether by mUpdater, SetState or a timer, plays its sound once.
                // Peace and states not listed stay silent.
                if(mStateF != mStateF_Old){

                    switch(mStateF){
                        case ElravoFState.Peace:
                            break;
                        case ElravoFState.Normal:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken1, 1.0f, true);
                            break;
                        case ElravoFState.Contact:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken2, 1.0f, true);
                            break;
                        case ElravoFState.Catch:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken3, 1.0f, true);
                            break;
                        case ElravoFState.Predation:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken4, 1.0f, true);
                            break;
                        case ElravoFState.Attack:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taken5, 1.0f, true);
                            break;
                    }

                }


            }

        }

        /// <summary>
        /// A push past the stage edge is tracked in mHeadShift[0]. The step size is in
        /// mBodyShift[0], and mSwayCount records the edge: 1 for the right and 2 for the left. That
        /// value builds up frame by frame until it reaches ±20 and triggers a stage change.
        /// </summary>
        public override void UpdatePos()
        {
           


            mPos_old = mPos;

            mPos.X += mAcc.X;
            mPos.Y += mAcc.Y;
            // Only horizontal speed is damped here, by keeping 0.6 of it each frame. Vertical
            // speed is left to the gravity terms in Update.
            mAcc.X *= 0.6f;

            // The mouth is recomputed from the new position, so the edge tests below use where the
            // dog has just moved.
            if (mFlip == true)
            {
                mMouthX = mPos.X - (((float)mBodySize[0] - (float)head_ofs[0]) * mScale) + ((float)mHeadSize[0] * mScale);
            }
            else
            {
                mMouthX = mPos.X - ((float)head_ofs[0] * mScale);
            }

            int next_stg = 0;

            // The allowed mouth range runs from stage_w − mStgColWidthH − 40 to stage_w +
            // mStgColWidthH + 40. Beyond either end, X snaps back to the old position, so the dog
            // pushes in place.
            if (mMouthX > stage_w + ElravoApp.mpInstance.mStgColWidthH + 40)
            {
                // mBodyShift[0] == 0 means no push is active. Only the first frame past the edge sets the
                // step and mSwayCount and moves the curtain for the viewed stage, so the curtain moves
                // once per push.
                if (mBodyShift[0] == 0)
                {
                    mBodyShift[0] = 3;
                    mSwayCount = 1;
                    if (StageManger.mpInstance.mViewTargrt == mStg)
                    {
                        CurtainManager.mpInstance.MoveEdge(eDir.Right);
                    }
                }
                mHeadShift[0] -= mBodyShift[0];
                mPos.X = mPos_old.X;
            }
            else if (mMouthX < stage_w - ElravoApp.mpInstance.mStgColWidthH - 40)
            {
                if (mBodyShift[0] == 0)
                {
                    mBodyShift[0] = 3;
                    mSwayCount = 2;
                    if (StageManger.mpInstance.mViewTargrt == mStg)
                    {
                        CurtainManager.mpInstance.MoveEdge(eDir.Left);
                    }
                }
                mHeadShift[0] += mBodyShift[0];
                mPos.X = mPos_old.X;
            }

            // Once the push past an edge has gone beyond 10 in the direction set by mSwayCount, the
            // per-frame step drops from 3 to 2. With the decay at the end of this method, the net
            // change per frame falls from 2 to 1. Example for the right edge: 0, -2, -4 … -12,
            // then -13, -14 … until the value passes -20.
            if (mSwayCount == 1 && mHeadShift[0] < -10)
            {
                mBodyShift[0] = 2;
            }
            else if (mSwayCount == 2 && mHeadShift[0] > 10)
            {
                mBodyShift[0] = 2;
            }

            // Reaching ±20 ends the push. The value is clamped, the step is reset, and a stage
            // change is requested only if mSwayCount shows the push came from an edge. mSwayCount is cleared
            // afterwards so the request fires once per push.
            if (mHeadShift[0] > 20)
            {
                mHeadShift[0] = 20;

                mBodyShift[0] = 0;
                if (mSwayCount != 0)
                {
                    // A left-edge push ends here with ChangeStage(true, …). The dog is placed at
                    // stage_w + mStgColWidthH, the right side of the new stage. If the same stage
                    // comes back, the position is left alone.
                    next_stg = StageManger.mpInstance.ChangeStage(true, mStg, mCompass, true);
                    if (next_stg != mStg)
                    {
                        mPos.X = stage_w + (ElravoApp.mpInstance.mStgColWidthH);
                        StageChange(next_stg);
                        // After a stage change, the dog's state and its updater's state both go
                        // back to 0, so it starts fresh on the new stage.
                        mState = 0;
                        mUpdater.mDogState = 0;
                    }
                    mStg = next_stg;
                }
                mSwayCount = 0;
            }
            else if (mHeadShift[0] < -20)
            {
                mHeadShift[0] = -20;
                mBodyShift[0] = 0;
                if (mSwayCount != 0)
                {
                    next_stg = StageManger.mpInstance.ChangeStage(false, mStg, mCompass, true);
                    if (next_stg != mStg)
                    {
                        mPos.X = stage_w - (ElravoApp.mpInstance.mStgColWidthH) + ((float)mHeadSize[0] * mScale);
                        StageChange(next_stg);
                        mState = 0;
                        mUpdater.mDogState = 0;
                    }
                    mStg = next_stg;
                }
                mSwayCount = 0;
            }

            // Each frame the value moves one step back toward 0, so a push that stops short of ±20
            // fades out.
            if (mHeadShift[0] > 0)
            {
                mHeadShift[0]--;
            }
            else if (mHeadShift[0] < 0)
            {
                mHeadShift[0]++;
            }

        }


        /// <summary>
        /// Friend points are clamped to −100…100. Crossing into either limit changes mode only
        /// once, guarded by isFriend. Example: type 1 starts at −30, so gains of 60 and 70 reach
        /// 100 and switch to DogUpdaterFriend.
        /// </summary>
        public override void SetFriend(int point)
        {
            mFriendPoint += point;
            if (mFriendPoint >= 100)
            {
                mFriendPoint = 100;
                if (isFriend == false)
                {
                    isFriend = true;
                    // A new updater object replaces the old one, so any state the previous updater
                    // held is gone.
                    mUpdater = new DogUpdaterFriend(this);
                }
            }
            if (mFriendPoint <= -100)
            {
                mFriendPoint = -100;
                if (isFriend == true)
                {
                    isFriend = false;
                    mUpdater = new DogUpdater(this);
                    // Falling back to −100 from friendship also spawns a sprite through
                    // addUnkSprite at the dog's position on its stage.
                    global::DraraNex.SpriteManager.mpInstance.addUnkSprite(mStg, mPos, 6, 0, 6);
                }
            }

        }

        /// <summary>
        /// Attacks only after more than 120 frames in the Attack face state, then restarts the
        /// wait, so a held Attack state fires once every 121 frames.
        /// </summary>
        public override void SetAtk()
        {
            if (mAtkWait > 120)
            {
                mAtkWait = 0;
                mAtk.mAttr = mAttr;
                mAtk.mType = 1;
                // Damage is ((Rand % mPow) + 1) × 2. With mPow 10 and a nonnegative Rand, it falls
                // between 2 and 20.
                mAtk.mDmg = ((CUtil.Rand % mPow) + 1) * 2;
                // The attack is placed at the mouth X at body height with range 100, and tagged
                // with this dog's stage and attribute.
                mAtk.mPos.X = mMouthX;
                mAtk.mPos.Y = mPos.Y;
                mAtk.mStg = mStg;
                mAtk.mActive = true;
                mAtk.mFrame = 1;
                mAtk.mRange = 100;

                AtkManager.mpInstance.Add(mAtk);
            }
        }

        /// <summary>
        /// Starts the Contact countdown that SetState runs for frame calls. A frame of 0 or less
        /// ends it on the next SetState call.
        /// </summary>
        public override void SetFaceMode(int mode, int frame)
        {
            isSmel = true;
            mSmelFrame = frame;
        }

        /// <summary>
        /// Resets the updater's state if there is one. It then puts the dog back to state 0 with a
        /// Normal face and starts the 600-frame surprise during which Update skips mUpdater.
        /// </summary>
        public override void SetSurprise()
        {
            if(mUpdater != null){
                mUpdater.mDogState = 0;
            }
            isSurprise = true;
            mSurpriseFrame = 0;
            mState = 0;
            mStateF = ElravoFState.Normal;
            

        }
    }
}
