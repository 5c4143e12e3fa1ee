using System;
using PSM_Pygmy_Lib;
using static PSM_Pygmy_Lib.Pyg_Graphics;
using Sce.PlayStation.Core;

namespace DraraNex
{
    public class BaseDog :BaseElravo
    {
        /// <summary>
        /// Handed to an object caught in the Catch state as its mHoldOwner. Every release path in
        /// this class sets that holder back to null.
        /// </summary>
        public ObjSprite mOwnerSprite = new ObjSprite();

        /// <summary>
        /// Set to 1000 by Init. SetState forces the HUNGRY body pattern below 500 and kills the dog
        /// once it reaches 0 or less.
        /// </summary>
        protected int mSatiety;
        /// <summary>
        /// Minimap marker. UpdateSub places it from the viewed stage index, and it is drawn only
        /// while the UI is rendered.
        /// </summary>
        protected BaseSprite mRectSp;
        /// <summary>
        /// Drool sprite. It is made visible when eating starts in the Predation branch of
        /// UpdateState, and SetState hides it in every face state except Predation2.
        /// </summary>
        protected BaseSprite mSlaver;
        /// <summary>
        /// Shield effect. While it is rendered, AddDamage spends mShieldPoint instead of HP. mCol 0
        /// or 1 records which kind HitWave applied, and that changes its draw offset and, for kind
        /// 1, halves mDex.
        /// </summary>
        protected BaseSprite mWaveEffect;

        /// <summary>
        /// Hits the shield can still absorb. HitWave sets it to 1 or 3, and AddDamage hides the
        /// shield when it reaches 0.
        /// </summary>
        public int mShieldPoint;
        /// <summary>
        /// Frame counter that runs only while no shield is shown. Every 60 frames Update checks
        /// whether the dog is standing in wood.
        /// </summary>
        public int mWaveFrame;
        /// <summary>
        /// Position at the start of UpdatePos, used to undo the horizontal move when the mouth is
        /// pushed past a stage edge.
        /// </summary>
        Vector2 mPos_old;

        /// <summary>
        /// Countdown to the next weak-voice sound while HP is low. Healthy frames keep it at 0, so
        /// the first low-HP frame drops it to -1 and plays a sound at once before it reloads to
        /// 1200.
        /// </summary>
        public int mDyingFrame;
        /// <summary>
        /// Cooldown in frames between wall-bump sounds at a stage edge that has no neighbouring
        /// stage.
        /// </summary>
        public int mWallWait;
        /// <summary>
        /// Counts frames spent in the Contact face state. It plays a sniff sound on each pass over
        /// 180 and is zeroed in any other state.
        /// </summary>
        public int mContactFrame;
        /// <summary>
        /// Counts frames spent in the Attack face state. At 600 it subtracts 50 friend points for
        /// this stage and starts again.
        /// </summary>
        public int mAtkFaceFrame;

        /// <summary>
        /// Cooldown before the next run-voice attempt, loaded with 60 and counted down in SetState.
        /// </summary>
        public int mRunSeFrame;
        /// <summary>
        /// Remaining frames of the forced Weakness2 face, set to 30 by ChageFace2.
        /// </summary>
        public int mWeakNessFrame;
        /// <summary>
        /// Facing from the previous frame, so UpdateSprite can detect the frame on which the dog
        /// turns.
        /// </summary>
        public bool mFlipOld;

        /// <summary>
        /// Called once per frame after UpdateState and mUpdater. It handles death, picks walk or
        /// stand from tagRang, sets the body pattern anm_ptn_b by priority, sets the face
        /// mFaceMotion from HP and mStateF, and releases held things once the face is no longer
        /// SUSUMET.
        /// </summary>
        public void SetState()
        {

            // Dead is final: no code in this class moves the state out of Dead, and Update and
            // AddDamage also return early on it.
            if (mState == DogState.Dead)
            {
                return;
            }

            // Either exhausted HP or exhausted satiety kills the dog. A chrysalis is spawned at
            // the current position with the dog's attribute, the drool and shield sprites are
            // hidden, and mActive is cleared so another dog holding this one lets go on its next
            // UpdateState.
            if (mHp<=0 || mSatiety <=0)
            {
                mState = DogState.Dead;
                mActive = false;
                Vector2 pos = mPos;
                mSlaver.mRender = false;
                mWaveEffect.mRender = false;
                SpriteManager.mpInstance.addChrysalis(mStg, pos, mAttr);

                UIManager.mpInstance.ResetAuto();
                BodyManager.mpInstance.RemoveBody();
                return;
            }

            // Counting down with a floor of 0 keeps the exact "== 0" test below reachable.
            mRunSeFrame--;
            if (mRunSeFrame <=0)
            {
                mRunSeFrame=0;
            }

            // mJumpFlag 0 means grounded. Moving more than 3 units from the target cancels sleep, sit and
            // marking and starts the walk state. The run voice is chosen by HP band and is
            // rate-limited to one attempt every 60 frames, with a 3-in-4 chance. Below 20 HP it
            // stays silent.
            if (mJumpFlag == 0)
            {
                if (tagRang > 3)
                {
                    // Sleeping set the face state to Peace, so waking by walking away returns it
                    // to Normal. Sit and marking are also cancelled.
                    if (isSleep) mStateF = ElravoFState.Normal;

                    isSleep = false;
                    isSit = false;
                    isMarking = false;

                    // mVJumpFlag 1 means a dig is in progress. During a dig neither the walk
                    // pattern nor State1 is set, so the HOLE pattern set later is not overwritten.
                    if (mVJumpFlag == 0)
                    {
                        if (mState != DogState.State1 && !isJump && mFaceMotion != (int)FacePtn.DEAD && mRunSeFrame ==0)
                        {
                            mRunSeFrame = 60;
                            if ((CUtil.Rand % 4) != 0)
                            {
                                // HP bands pick the voice. For example, mHp 85 plays ken2, mHp 45
                                // plays ken4, and mHp 15 falls through every branch and plays
                                // nothing, although the 60-frame cooldown was still loaded.
                                if (mHp >= 100)
                                {
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ken1_Wav);
                                }
                                else if (mHp >= 80)
                                {
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ken2_Wav);
                                }
                                else if (mHp >= 60)
                                {
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ken3_Wav);
                                }
                                else if (mHp >= 40)
                                {
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ken4_Wav);
                                }
                                else if (mHp >= 20)
                                {
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ken5_Wav);
                                }
                            }
                        }
                        
                        // State1 is what makes UpdateAnm add acceleration toward the target on
                        // this frame.
                        anm_ptn_b = (int)DogAniPtn.WALK;
                        mState = DogState.State1;
                    }

                }
                else
                {
                    // State0 is the idle state whose long wait in UpdateState leads to sitting and
                    // then sleeping.
                    mState = DogState.State0;
                    if (mVJumpFlag == 0) anm_ptn_b = (int)DogAniPtn.STAND;
                }
            }

            // Sleeping takes priority over jumping, eating and digging here, and it forces the
            // Peace face state every frame.
            if (isSleep)
            {
                mStateF = ElravoFState.Peace;
                anm_ptn_b = (int)DogAniPtn.SLEEP;

            }
            else
            {
                // No jump pattern or kick is set while eating, and FLY mode also skips both
                // because vertical movement there comes from tagVec.Y.
                if (isJump && !isEat)
                {
                    if (mMode != (int)ElravoMode.FLY)
                    {
                        anm_ptn_b = (int)DogAniPtn.JUMP;
                        // Setting mJumpFlag to 1 here starts the jump kick in UpdateAnm and stops this
                        // sound from repeating. Only 6 of the 8 cases are barks.
                        if ( mJumpFlag == 0 && mFaceMotion != (int)FacePtn.DEAD)
                        {
                            mJumpFlag = 1;
                            // The eight cases 0 to 7 cover every value of Rand % 8, so a sound
                            // always plays when this branch is entered.
                            switch (CUtil.Rand % 8)
                            {
                                case 0:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inu1_Wav);
                                    break;
                                case 1:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inu2_Wav);
                                    break;
                                case 2:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inu3_Wav);
                                    break;
                                case 3:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inu4_Wav);
                                    break;
                                case 4:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inu5_Wav);
                                    break;
                                case 5:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inu6_Wav);
                                    break;
                                case 6:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.jump_Wav);
                                    break;
                                case 7:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.waru2_Wav);
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Priority is UNKO, then MARKING, EAT, SIT and finally an ongoing jump. If
                    // none applies, anm_ptn_b keeps the walk or stand value set above, or the
                    // previous frame's value if the dog is airborne.
                    if (!isSuna)
                    {
                        if (isUnko)
                        {
                            anm_ptn_b = (int)DogAniPtn.UNKO;
                        }
                        else if (isMarking)
                        {
                            anm_ptn_b = (int)DogAniPtn.MARKING;
                        }
                        else if (isEat)
                        {
                            anm_ptn_b = (int)DogAniPtn.EAT;
                        }
                        else if (isSit)
                        {
                            anm_ptn_b = (int)DogAniPtn.SIT;
                        }
                        else if (mJumpFlag != 0)
                        {
                            anm_ptn_b = (int)DogAniPtn.JUMP;
                        }
                    }
                    
                    // While digging, eating forces mVJumpFlag back to 0. Otherwise mVJumpFlag latches to 1. The
                    // HOLE pattern and its sound start only once per dig, on the frame the pattern
                    // changes.
                    if (isSuna)
                    {
                        if (isEat)
                        {
                            mVJumpFlag = 0;
                        }
                        else if(mVJumpFlag==0)
                        {
                            mVJumpFlag = 1;
                        }

                        if (mVJumpFlag ==1 && anm_ptn_b != (int)DogAniPtn.HOLE)
                        {
                            anm_ptn_b = (int)DogAniPtn.HOLE;
                            if(mFaceMotion!=(int)FacePtn.DEAD) Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.anahori_Wav);
                        }            
                    }
                }
                

            }

            // Hunger overrides every pattern chosen above, including SLEEP and HOLE. For example,
            // mSatiety 499 always shows the HUNGRY body.
            if (mSatiety < 500)
            {
                anm_ptn_b = (int)DogAniPtn.HUNGRY;
            }

            // While the counter runs, the face state is pinned to Weakness2 each frame. When it
            // reaches 0 the face state returns to Normal, so a value of 30 gives 30 frames.
            if (mWeakNessFrame >0)
            {
                mStateF = ElravoFState.Weakness2;
                mWeakNessFrame--;
                if (mWeakNessFrame <= 0)
                {
                    mWeakNessFrame = 0;
                    mStateF = ElravoFState.Normal;
                }
            }

            // Below 30 percent of mHpBase the face is forced to DEAD, for example mHp 29 against
            // mHpBase 100. Any eating is cancelled and the drool sprite is hidden.
            if (mHp < mHpBase*0.3f)
            {
                mFaceMotion = (int)FacePtn.DEAD;
                if (mStateF == ElravoFState.Predation ||
                    mStateF == ElravoFState.Predation2)
                {
                    mStateF = ElravoFState.Normal;
                    isEat = false;
                }
                mSlaver.mRender = false;
                // Decrementing first means a fresh low-HP phase, which starts at 0, triggers a
                // weak sound immediately and then waits another 1200 frames.
                mDyingFrame--;
                if (mDyingFrame < 0)
                {
                    mDyingFrame = 1200;
                    if (mFaceMotion == (int)FacePtn.DEAD)
                    {
                        if (CUtil.Rand % 2 == 0)
                        {
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.yowa1_Wav);
                        }
                        else
                        {
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.yowa2_Wav);
                        }
                    }
                }
            }
            else
            {
                // Maps the face state to a face tile row. Weakness also maps to the DEAD face, so
                // on that frame the block at the end of this method resets mStateF to Normal and
                // clears targets and holds.
                switch (mStateF)
                {
                    case ElravoFState.Normal:
                        mFaceMotion = (int)FacePtn.NORMAL;
                        break;
                    case ElravoFState.Contact:
                        mFaceMotion = (int)FacePtn.SNIF;
                        break;
                    case ElravoFState.Catch:
                        mFaceMotion = (int)FacePtn.SUSUMET;
                        break;
                    case ElravoFState.Attack:
                        mFaceMotion = (int)FacePtn.SEMERU;
                        break;
                    case ElravoFState.Predation:
                        mFaceMotion = (int)FacePtn.TABERU;
                        break;
                    case ElravoFState.Predation2:
                        mFaceMotion = (int)FacePtn.TABERU_2;
                        break;
                    case ElravoFState.Weakness:
                        mFaceMotion = (int)FacePtn.DEAD;
                        break;
                    case ElravoFState.Weakness2:
                        mFaceMotion = (int)FacePtn.EVIL;
                        break;
                    case ElravoFState.Peace:
                        mFaceMotion = (int)FacePtn.PEACE;
                        break;
                }
                // The UI face icon is refreshed only in this healthy branch. While HP is low, the
                // icon keeps whatever it was last given here.
                UIManager.mpInstance.SetStFace(mFaceMotion);
                // The drool stays visible only while chewing in Predation2.
                if (mStateF != ElravoFState.Predation2) mSlaver.mRender = false;
                // Zeroed so that the next fall below the HP threshold plays its weak sound on the
                // first frame.
                mDyingFrame = 0;
            }

            // Holding lasts only while the face is SUSUMET, which means the Catch face state at
            // healthy HP. Leaving Catch or dropping to low HP releases the hold.
            if (isCatch &&mFaceMotion!=(int)FacePtn.SUSUMET)
            {
                
                // A held object gets its hold flag, owner and vertical speed cleared so that it
                // falls normally again.
                if (mHoldSprite != null)
                {
                    mHoldSprite.isHold = false;
                    mHoldSprite.mHoldOwner = null;
                    mHoldSprite.mAcc.Y = 0;
                    mHoldSprite = null;
                    mHoldDog = null;
                }

                // For a held dog, only the references are dropped here.
                if (mHoldDog != null)
                {
                    mHoldDog = null;
                    mHoldSprite = null;
                }
                isCatch = false;
            }

            // A DEAD face clears the face state, the object target and both holds, so a weak dog
            // cannot keep attacking, catching or eating.
            if (mFaceMotion== (int)FacePtn.DEAD)
            {
                mStateF = ElravoFState.Normal;
                mPreObj = null;
                mHoldSprite = null;
                mHoldDog = null;
                isCatch = false;


            }

        }

        /// <summary>
        /// Destroys the helper sprites created in Init and nulls their references. mRectSp is used
        /// without a null check, so Init must have run before this is called.
        /// </summary>
        public override void Destroy()
        {
            
            mRectSp.Destroy();
            mRectSp = null;


            if (mSprite != null)
            {
                mSprite.Destroy();
                mSprite = null;
            }
            if (mParaSprite != null)
            {
                mParaSprite.Destroy();
                mParaSprite = null;
            }

            // Only the reference to the drool sprite is dropped here.
            if (mSlaver != null)
            {
                mSlaver = null;
            }

            if (mRing != null)
            {
                mRing.Destroy();
                mRing = null;
            }
        }

        /// <summary>
        /// The face table mHeadPtn has 10 entries and the body tables mBodyPtn/mHeadOfsTbl/mBodyOfsTbl have 12, each as [frame
        /// 0/1][col,row]. Enum values used as indices must stay within these sizes.
        /// </summary>
        public override void Init()
        {
            for (int i = 0; i < 10; i++)//顔
            {
                mHeadPtn[i] = new int[2][];
                mHeadPtn[i][0] = new int[2];
                mHeadPtn[i][1] = new int[2];
            }

            for (int i = 0; i < 12; i++)//体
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

            // Each face entry gives the head-sheet tile [column,row] for frame 0 and frame 1. Row
            // 0 holds NORMAL, SNIF and PEACE, row 1 holds SUSUMET, TABERU and SEMERU, row 2 holds
            // HUNGRY, DEAD and TABERU_2, and row 3 holds EVIL.
            mHeadPtn[(int)FacePtn.NORMAL][0][0] = 0;
            mHeadPtn[(int)FacePtn.NORMAL][0][1] = 0;

            mHeadPtn[(int)FacePtn.NORMAL][1][0] = 1;
            mHeadPtn[(int)FacePtn.NORMAL][1][1] = 0;

            mHeadPtn[(int)FacePtn.SNIF][0][0] = 2;
            mHeadPtn[(int)FacePtn.SNIF][0][1] = 0;

            mHeadPtn[(int)FacePtn.SNIF][1][0] = 3;
            mHeadPtn[(int)FacePtn.SNIF][1][1] = 0;

            mHeadPtn[(int)FacePtn.PEACE][0][0] = 4;
            mHeadPtn[(int)FacePtn.PEACE][0][1] = 0;

            mHeadPtn[(int)FacePtn.PEACE][1][0] = 5;
            mHeadPtn[(int)FacePtn.PEACE][1][1] = 0;




            mHeadPtn[(int)FacePtn.SUSUMET][0][0] = 0;
            mHeadPtn[(int)FacePtn.SUSUMET][0][1] = 1;

            mHeadPtn[(int)FacePtn.SUSUMET][1][0] = 1;
            mHeadPtn[(int)FacePtn.SUSUMET][1][1] = 1;

            mHeadPtn[(int)FacePtn.TABERU][0][0] = 2;
            mHeadPtn[(int)FacePtn.TABERU][0][1] = 1;

            mHeadPtn[(int)FacePtn.TABERU][1][0] = 3;
            mHeadPtn[(int)FacePtn.TABERU][1][1] = 1;

            mHeadPtn[(int)FacePtn.SEMERU][0][0] = 4;
            mHeadPtn[(int)FacePtn.SEMERU][0][1] = 1;

            mHeadPtn[(int)FacePtn.SEMERU][1][0] = 5;
            mHeadPtn[(int)FacePtn.SEMERU][1][1] = 1;




            mHeadPtn[(int)FacePtn.HUNGRY][0][0] = 0;
            mHeadPtn[(int)FacePtn.HUNGRY][0][1] = 2;

            mHeadPtn[(int)FacePtn.HUNGRY][1][0] = 1;
            mHeadPtn[(int)FacePtn.HUNGRY][1][1] = 2;

            mHeadPtn[(int)FacePtn.DEAD][0][0] = 2;
            mHeadPtn[(int)FacePtn.DEAD][0][1] = 2;

            mHeadPtn[(int)FacePtn.DEAD][1][0] = 3;
            mHeadPtn[(int)FacePtn.DEAD][1][1] = 2;

            mHeadPtn[(int)FacePtn.TABERU_2][0][0] = 4;
            mHeadPtn[(int)FacePtn.TABERU_2][0][1] = 2;

            mHeadPtn[(int)FacePtn.TABERU_2][1][0] = 5;
            mHeadPtn[(int)FacePtn.TABERU_2][1][1] = 2;




            mHeadPtn[(int)FacePtn.EVIL][0][0] = 2;
            mHeadPtn[(int)FacePtn.EVIL][0][1] = 3;

            mHeadPtn[(int)FacePtn.EVIL][1][0] = 3;
            mHeadPtn[(int)FacePtn.EVIL][1][1] = 3;



            // Seeds these fields from the NORMAL face: mPageA gets columns 0 and 1, mIntentWait
            // gets row 0, and mPageB repeats column 0 with that row.
            mPageA[0] = mHeadPtn[(int)FacePtn.NORMAL][0][0];
            mPageA[1] = mHeadPtn[(int)FacePtn.NORMAL][1][0];
            mIntentWait = mHeadPtn[(int)FacePtn.NORMAL][0][1];
            mPageB[0] = mPageA[0];
            mPageB[1] = mIntentWait;
            // mWorkTbl holds frame durations for the face blink cycle. UpdateAnm only reaches mWorkTbl[0]..mWorkTbl[6].
            mWorkTbl[0] = 5;
            mWorkTbl[1] = 30;
            mWorkTbl[2] = 5;
            mWorkTbl[3] = 60;
            mWorkTbl[4] = 5;
            mWorkTbl[5] = 5;
            mWorkTbl[6] = 30;
            mWorkTbl[7] = 30;
            mWorkTbl[8] = 20;






            // Body-sheet tiles per pattern for frames 0 and 1. STAND, SLEEP and SIT use the same
            // tile for both frames, so stepping mBodyAnim does not visibly change them.
            mBodyPtn[(int)DogAniPtn.STAND][0][0] = 0;
            mBodyPtn[(int)DogAniPtn.STAND][0][1] = 0;

            mBodyPtn[(int)DogAniPtn.STAND][1][0] = 0;
            mBodyPtn[(int)DogAniPtn.STAND][1][1] = 0;


            mBodyPtn[(int)DogAniPtn.SCRATCH][0][0] = 1;
            mBodyPtn[(int)DogAniPtn.SCRATCH][0][1] = 0;

            mBodyPtn[(int)DogAniPtn.SCRATCH][1][0] = 2;
            mBodyPtn[(int)DogAniPtn.SCRATCH][1][1] = 0;

            mBodyPtn[(int)DogAniPtn.WALK][0][0] = 3;
            mBodyPtn[(int)DogAniPtn.WALK][0][1] = 0;

            mBodyPtn[(int)DogAniPtn.WALK][1][0] = 4;
            mBodyPtn[(int)DogAniPtn.WALK][1][1] = 0;

            mBodyPtn[(int)DogAniPtn.SLEEP][0][0] = 1;
            mBodyPtn[(int)DogAniPtn.SLEEP][0][1] = 1;

            mBodyPtn[(int)DogAniPtn.SLEEP][1][0] = 1;
            mBodyPtn[(int)DogAniPtn.SLEEP][1][1] = 1;

            mBodyPtn[(int)DogAniPtn.JUMP][0][0] = 2;
            mBodyPtn[(int)DogAniPtn.JUMP][0][1] = 1;

            mBodyPtn[(int)DogAniPtn.JUMP][1][0] = 3;
            mBodyPtn[(int)DogAniPtn.JUMP][1][1] = 1;

            mBodyPtn[(int)DogAniPtn.WEAKNESS][0][0] = 1;
            mBodyPtn[(int)DogAniPtn.WEAKNESS][0][1] = 1;

            mBodyPtn[(int)DogAniPtn.WEAKNESS][1][0] = 4;
            mBodyPtn[(int)DogAniPtn.WEAKNESS][1][1] = 1;

            mBodyPtn[(int)DogAniPtn.SIT][0][0] = 1;
            mBodyPtn[(int)DogAniPtn.SIT][0][1] = 2;

            mBodyPtn[(int)DogAniPtn.SIT][1][0] = 1;
            mBodyPtn[(int)DogAniPtn.SIT][1][1] = 2;

            mBodyPtn[(int)DogAniPtn.HOLE][0][0] = 0;
            mBodyPtn[(int)DogAniPtn.HOLE][0][1] = 4;

            mBodyPtn[(int)DogAniPtn.HOLE][1][0] = 1;
            mBodyPtn[(int)DogAniPtn.HOLE][1][1] = 4;

            mBodyPtn[(int)DogAniPtn.MARKING][0][0] = 0;
            mBodyPtn[(int)DogAniPtn.MARKING][0][1] = 3;

            mBodyPtn[(int)DogAniPtn.MARKING][1][0] = 1;
            mBodyPtn[(int)DogAniPtn.MARKING][1][1] = 3;



            mBodyPtn[(int)DogAniPtn.HUNGRY][0][0] = 2;
            mBodyPtn[(int)DogAniPtn.HUNGRY][0][1] = 3;

            mBodyPtn[(int)DogAniPtn.HUNGRY][1][0] = 3;
            mBodyPtn[(int)DogAniPtn.HUNGRY][1][1] = 3;


            mBodyPtn[(int)DogAniPtn.EAT][0][0] = 3;
            mBodyPtn[(int)DogAniPtn.EAT][0][1] = 2;

            mBodyPtn[(int)DogAniPtn.EAT][1][0] = 4;
            mBodyPtn[(int)DogAniPtn.EAT][1][1] = 2;

            mBodyPtn[(int)DogAniPtn.UNKO][0][0] = 1;
            mBodyPtn[(int)DogAniPtn.UNKO][0][1] = 2;

            mBodyPtn[(int)DogAniPtn.UNKO][1][0] = 2;
            mBodyPtn[(int)DogAniPtn.UNKO][1][1] = 2;




            // Seeds these fields from the STAND body pattern in the same way that mPageA and
            // mPageB were seeded from the NORMAL face.
            mWorkA[0] = mBodyPtn[(int)DogAniPtn.STAND][0][0];
            mWorkA[1] = mBodyPtn[(int)DogAniPtn.STAND][1][0];
            mBoundCycle = mBodyPtn[(int)DogAniPtn.STAND][0][1];
            mWorkB[0] = mWorkA[0];
            mWorkB[1] = mBoundCycle;


            // mAnimTbl is the body step threshold for each pattern, scaled by mRate in UpdateAnm. A larger
            // value gives slower animation.
            mAnimTbl[(int)DogAniPtn.STAND] = 0;
            // With the threshold compared against mSway, MARKING at 10 cycles fastest and WALK at
            // 30 slowest among the non-zero entries.
            mAnimTbl[(int)DogAniPtn.SCRATCH] = 20;
            mAnimTbl[(int)DogAniPtn.WALK] = 30;
            mAnimTbl[(int)DogAniPtn.SLEEP] = 20;
            mAnimTbl[(int)DogAniPtn.JUMP] = 20;
            mAnimTbl[(int)DogAniPtn.WEAKNESS] = 20;
            mAnimTbl[(int)DogAniPtn.SIT] = 20;
            mAnimTbl[(int)DogAniPtn.HOLE] = 25;
            mAnimTbl[(int)DogAniPtn.MARKING] = 10;
            mAnimTbl[(int)DogAniPtn.HUNGRY] = 20;
            mAnimTbl[(int)DogAniPtn.EAT] = 20;
            mAnimTbl[(int)DogAniPtn.UNKO] = 20;

            // Each row gives the head offset [x,y] for frames 0 and 1, scaled by mScale when used.
            // For example, an x of 80 at mScale 1.4 puts the unflipped head's left edge 112 units
            // left of mPos.X, and a positive y lifts the head.
            mHeadOfsTbl[(int)DogAniPtn.STAND][0][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.STAND][0][1] = 15;

            mHeadOfsTbl[(int)DogAniPtn.STAND][1][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.STAND][1][1] = 15;

            mHeadOfsTbl[(int)DogAniPtn.SCRATCH][0][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.SCRATCH][0][1] = 10;

            mHeadOfsTbl[(int)DogAniPtn.SCRATCH][1][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.SCRATCH][1][1] = 10;

            mHeadOfsTbl[(int)DogAniPtn.WALK][0][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.WALK][0][1] = -25;

            mHeadOfsTbl[(int)DogAniPtn.WALK][1][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.WALK][1][1] = -25;

            mHeadOfsTbl[(int)DogAniPtn.SLEEP][0][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.SLEEP][0][1] = 15;

            mHeadOfsTbl[(int)DogAniPtn.SLEEP][1][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.SLEEP][1][1] = 15;

            mHeadOfsTbl[(int)DogAniPtn.JUMP][0][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.JUMP][0][1] = 10;

            mHeadOfsTbl[(int)DogAniPtn.JUMP][1][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.JUMP][1][1] = 10;

            mHeadOfsTbl[(int)DogAniPtn.WEAKNESS][0][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.WEAKNESS][0][1] = 15;

            mHeadOfsTbl[(int)DogAniPtn.WEAKNESS][1][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.WEAKNESS][1][1] = 20;

            mHeadOfsTbl[(int)DogAniPtn.SIT][0][0] = 60;
            mHeadOfsTbl[(int)DogAniPtn.SIT][0][1] = 35; 

            mHeadOfsTbl[(int)DogAniPtn.SIT][1][0] = 60;
            mHeadOfsTbl[(int)DogAniPtn.SIT][1][1] = 35;

            mHeadOfsTbl[(int)DogAniPtn.HOLE][0][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.HOLE][0][1] = 10;

            mHeadOfsTbl[(int)DogAniPtn.HOLE][1][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.HOLE][1][1] = 10;

            mHeadOfsTbl[(int)DogAniPtn.MARKING][0][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.MARKING][0][1] = -25;

            mHeadOfsTbl[(int)DogAniPtn.MARKING][1][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.MARKING][1][1] = -30;

            mHeadOfsTbl[(int)DogAniPtn.HUNGRY][0][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.HUNGRY][0][1] = 10;

            mHeadOfsTbl[(int)DogAniPtn.HUNGRY][1][0] = 80;
            mHeadOfsTbl[(int)DogAniPtn.HUNGRY][1][1] = 10;

            mHeadOfsTbl[(int)DogAniPtn.EAT][0][0] = 60;
            mHeadOfsTbl[(int)DogAniPtn.EAT][0][1] = 30;

            mHeadOfsTbl[(int)DogAniPtn.EAT][1][0] = 60;
            mHeadOfsTbl[(int)DogAniPtn.EAT][1][1] =30;

            mHeadOfsTbl[(int)DogAniPtn.UNKO][0][0] = 60;
            mHeadOfsTbl[(int)DogAniPtn.UNKO][0][1] =30;

            mHeadOfsTbl[(int)DogAniPtn.UNKO][1][0] = 60;
            mHeadOfsTbl[(int)DogAniPtn.UNKO][1][1] =30;




            // Only the [1] (vertical) entries are read, into body_ofs[1] by UpdateAnm. That value
            // is added unscaled to the body's Y and is also scaled into the head's Y. WALK frame 1
            // at -5 gives the walk its bob, and SLEEP and EAT at 20 lower the body.
            mBodyOfsTbl[(int)DogAniPtn.STAND][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.STAND][0][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.STAND][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.STAND][1][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.SCRATCH][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.SCRATCH][0][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.SCRATCH][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.SCRATCH][1][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.WALK][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.WALK][0][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.WALK][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.WALK][1][1] = -5;

            mBodyOfsTbl[(int)DogAniPtn.SLEEP][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.SLEEP][0][1] = 20;

            mBodyOfsTbl[(int)DogAniPtn.SLEEP][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.SLEEP][1][1] =20;

            mBodyOfsTbl[(int)DogAniPtn.JUMP][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.JUMP][0][1] =0;

            mBodyOfsTbl[(int)DogAniPtn.JUMP][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.JUMP][1][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.WEAKNESS][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.WEAKNESS][0][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.WEAKNESS][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.WEAKNESS][1][1] =0;

            mBodyOfsTbl[(int)DogAniPtn.SIT][0][0] = 0; 
            mBodyOfsTbl[(int)DogAniPtn.SIT][0][1] =0;

            mBodyOfsTbl[(int)DogAniPtn.SIT][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.SIT][1][1] =0;

            mBodyOfsTbl[(int)DogAniPtn.HOLE][0][0] = -5;
            mBodyOfsTbl[(int)DogAniPtn.HOLE][0][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.HOLE][1][0] = -5;
            mBodyOfsTbl[(int)DogAniPtn.HOLE][1][1] = -1;

            mBodyOfsTbl[(int)DogAniPtn.MARKING][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.MARKING][0][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.MARKING][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.MARKING][1][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.HUNGRY][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.HUNGRY][0][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.HUNGRY][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.HUNGRY][1][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.EAT][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.EAT][0][1] = 20;

            mBodyOfsTbl[(int)DogAniPtn.EAT][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.EAT][1][1] = 20;

            mBodyOfsTbl[(int)DogAniPtn.UNKO][0][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.UNKO][0][1] = 0;

            mBodyOfsTbl[(int)DogAniPtn.UNKO][1][0] = 0;
            mBodyOfsTbl[(int)DogAniPtn.UNKO][1][1] = 0;



            // The dog starts standing with the NORMAL face (FacePtn value 0), not flipped, and at
            // 1.4 times sprite scale.
            mFaceMotion = 0;
            anm_ptn_b = (int)DogAniPtn.STAND;

            mScale = 1.4f; 
            mFlip = false;
            // The blink counter starts at a random value from 0 to 9, so the first face toggle
            // does not always come on the same frame.
            mBlinkWait = CUtil.Rand % 10;

            mSatiety = 1000;
            mState = DogState.State0;
            mStateF = ElravoFState.Normal;
            // The target starts at the dog's own position, so there is no walk goal until
            // something sets mTarget.
            mTarget.X = mPos.X;
            mTarget.Y = mPos.Y;

            // These starting values are overwritten on the first Update from the BodyManager
            // element values.
            mDex = 5;
            mDefaultDex = 5;
            mPow = 10;
            mSpeed[0] = 50;
            mSpeed[1] = 80;
            mSpeed[2] = 84;
            mSpeed[3] = 88;
            mSpeed[4] = 92;
            mSpeed[5] = 96;
            mSpeed[6] = 100;
            mSpeed[7] = 150;

            // The body sprite must exist before the size reads and the Zdepth-relative helper
            // sprites below. It is also added to the shared dog list.
            mSprite = new SpriteDog();
            mSprite.SetSprite(0);
            mSprite.mStg = mStg;
            CUtil.mpDogsListRef.Add(mSprite);


            // These frame-0 tile sizes serve as the unscaled head and body dimensions in every
            // position formula in this class.
            mHeadSize[0] = mSprite.GetHead().GetTileWidth(0);
            mHeadSize[1] = mSprite.GetHead().GetTileHeight(0);
            mBodySize[0] = mSprite.GetBody().GetTileWidth(0);
            mBodySize[1] = mSprite.GetBody().GetTileHeight(0);

            stage_w = ElravoApp.mpInstance.mStgWidth;

            // The minimap marker uses a fixed Zdepth and is registered in the shared character
            // list so that it is drawn.
            mRectSp = new BaseSprite();
            mRectSp.pSprite = SpriteMgr.GetTileSprite("map_icon.png");
            mRectSp.mRange[0] = mRectSp.pSprite.GetTileWidth(0);
            mRectSp.mRange[1] = mRectSp.pSprite.GetTileHeight(0);
            mRectSp.Zdepth = 0.11f;

            CUtil.mpCharacterListRef.Add(mRectSp);

            // The drool sprite sits just below the body sprite's Zdepth and starts hidden.
            mSlaver = new SlaverSprite();
            mSlaver.pSprite = SpriteMgr.GetTileSprite("yodare.png");
            mSlaver.mRange[0] = mSlaver.pSprite.GetTileWidth(0);
            mSlaver.mRange[1] = mSlaver.pSprite.GetTileHeight(0);
            mSlaver.mScale = 1.0f;
            mSlaver.Zdepth = mSprite.Zdepth - 0.0001f;
            mSlaver.mRender = false;
            CUtil.mpCharacterListRef.Add(mSlaver);


            // The ring is shown by UpdateSub only while mUpdater is set, and it sits just above
            // the body's Zdepth.
            mRing = new BaseSprite();
            mRing.pSprite = SpriteMgr.GetTileSprite("ring.png");
            mRing.mRange[0] = mRing.pSprite.GetTileWidth(0);
            mRing.mRange[1] = mRing.pSprite.GetTileHeight(0);
            mRing.Zdepth = mSprite.Zdepth + 0.000001f;
            CUtil.mpCharacterListRef.Add(mRing);


            // The shield effect starts hidden with no shield points. HitWave is the only code in
            // this class that turns it on.
            mWaveEffect = new BaseSprite();
            mWaveEffect.pSprite = SpriteMgr.GetTileSprite(CharaParam.mParams[145].mFilename);
            mWaveEffect.mRange[0] = mWaveEffect.pSprite.GetTileWidth(0);
            mWaveEffect.mRange[1] = mWaveEffect.pSprite.GetTileHeight(0);
            mWaveEffect.mScale = 1.4f;
            mWaveEffect.Zdepth = mSprite.Zdepth + 0.00002f;
            mWaveEffect.mRender = false;
            mShieldPoint = 0;

            CUtil.mpCharacterListRef.Add(mWaveEffect);
        }

        public override void Update()
        {
            // Only the dog on the viewed stage is simulated. Otherwise nothing runs, not even
            // timers or drawing updates.
            if (mStg != StageManger.mpInstance.mViewTargrt)
            {
                return;
            }

            if (mState == DogState.Dead)
            {
                return;
            }

            LifeUpdate();

            // mWalkFlag takes the movement state before SetState changes it for this frame.
            mWalkFlag = mState;

            if (mHp <= 0)
            {
                mHp = 0;
            }

            // Any mode other than FUJI lasts at most 1801 frames: the counter runs from 1 to 1801,
            // then the mode's element is reset and the body reverts to FUJI.
            if (mMode != (int)ElravoMode.FUJI)
            {
                mModeFrame++;
                if (mModeFrame > 1800)
                {
                    mModeFrame = 0;
                    BodyManager.mpInstance.ResetElement(mMode);
                    SetBodyMode((int)ElravoMode.FUJI);
                }
            }

            mMouthX = 0;

            //知覚・速度・パワー算出
            mDex = (int)((BodyManager.mpInstance.mElementValue[3] / (1.0f*1.2f)));
            // Dexterity is element 3 divided by 1.2 and power is element 2 divided by 0.6. For
            // example, element 3 at 6 gives mDex 5, which becomes 7 in the Normal face state, and
            // element 2 at 12 gives mPow 20.
            mPow = (int)((BodyManager.mpInstance.mElementValue[2]/(1.0f*0.6f)));

            // Carrying a parasite sprite raises power by half, so 20 becomes 30.
            if (mParaSprite != null)
            {
                mPow = (int)(mPow*1.5f);
            }

            if (mStateF == ElravoFState.Normal)
            {
                mDex = (int)(mDex*1.5f);
            }


            // A kind-1 shield halves dexterity while it is shown.
            if (mWaveEffect.mRender && mWaveEffect.mCol ==1)
            {
                mDex = mDex / 2;
            }


            // The lower bounds keep mDex and mPow at 1 or more. Both are used as the divisor in
            // "Rand %" (acceleration in UpdateAnm, attack damage in UpdateState), where 0 would
            // throw.
            if (mDex >= 10)
            {
                mDex = 10;
            }
            else if (mDex <=1)
            {
                mDex = 1;
            }

            if (mPow <= 1)
            {
                mPow = 1;
            }


            // UpdateState must run before SetState, which reads the tagRang, isSuna and timer
            // flags it sets.
            UpdateState();

            // An external controller can override behaviour between sensing and state selection.
            // UpdateSub shows the ring while one is attached.
            if (mUpdater != null)
            {
                mUpdater.Update();
            }

            SetState();

            UpdateAnm();
            UpdatePos();

            GroundCheck();

            // Without a shield, every 60th frame checks for wood at the dog's position. Standing
            // in wood costs 5 HP, and with a 1-in-3 chance a further 10 HP followed by a kind-1
            // shield worth 3 hits, so the worst case is 15 HP.
            if (!mWaveEffect.mRender)
            {
               

                mWaveFrame++;

                if (mWaveFrame >= 60)
                {
                    mWaveFrame = 0;

                    if (StageManger.mpInstance.mStage[mStg].CheckWood(mPos.X,mPos.Y,mStg,1))
                    {
                        AddDamage(5);
                        if (CUtil.Rand %3 == 0)
                        {
                            AddDamage(10);
                            HitWave(1);
                        }
                    }
                    
                }

            }


            UpdateSub();

        }

        public override void UpdatePos()
        {
            mPos_old = mPos;

            // Horizontal speed is limited to 50 per frame before it is applied.
            if (mAcc.X > 50.0f)
            {
                mAcc.X = 50.0f;
            }
            else if (mAcc.X < -50.0f)
            {
                mAcc.X = -50.0f;
            }

            // FROZEN mode pins the dog in place by zeroing both speeds before integration.
            if (mMode == (int)ElravoMode.FROZEN)
            {
                mAcc.X = 0;
                mAcc.Y = 0;
            }



            mPos.X += mAcc.X;
            mPos.Y += mAcc.Y;
            // Horizontal speed decays by 40 percent each frame, for example 10, then 6, then 3.6.
            // Vertical speed is damped only in FLY mode. Otherwise it keeps what gravity in
            // UpdateAnm added.
            mAcc.X *= 0.6f;

            if (mMode == (int)ElravoMode.FLY)
            {
                mAcc.Y *= 0.6f;
            }


            int mNewStage = 0;

            // This edge test uses a mouth X built only from the head width. UpdateState and
            // UpdateSub later recompute mMouthX from head_ofs.
            if (mFlip)
            {
                mMouthX = mPos.X;
            }
            else
            {
                mMouthX = mPos.X - mHeadSize[0] * mScale * 0.82f;
            }

            // Pushing the mouth 40 past either edge of the stage column starts an edge slide (mHeadShift),
            // and the dog is held at its old X. mBodyShift[0] 3 is the slide step and is latched so the
            // curtain moves once per push.
            if (mMouthX > stage_w + ElravoApp.mpInstance.mStgColWidthH + 40)
            {
                // mBodyShift[0] doubles as a latch: only the first frame of a push sets the
                // direction and moves the curtain.
                if (mBodyShift[0] == 0)
                {
                    mBodyShift[0] = 3;
                    mSwayCount = DIRECT.Right;
                    CurtainManager.mpInstance.MoveEdge((int)CURTAIN.RIGHT);
                }

                mHeadShift[0] -= mBodyShift[0];

                mPos.X = mPos_old.X;
            }
            else if (mMouthX < stage_w - ElravoApp.mpInstance.mStgColWidthH - 40)
            {
                if (mBodyShift[0] == 0)
                {
                    mBodyShift[0] = 3;
                    mSwayCount = DIRECT.Left;
                    CurtainManager.mpInstance.MoveEdge((int)CURTAIN.LEFT);
                }

                mHeadShift[0] += mBodyShift[0];
                mPos.X = mPos_old.X;


            }

            // Once the slide passes 10 in the push direction, the step drops from 3 to 2 so the
            // slide slows as it nears its 20 limit.
            if (mSwayCount == DIRECT.Right)
            {
                if (mHeadShift[0] < -10)
                {
                    mBodyShift[0] = 2;
                }
            }
            else if (mSwayCount == DIRECT.Left)
            {
                if (mHeadShift[0] > 10)
                {
                    mBodyShift[0] = 2;
                }
            }

            // Counts the wall-sound cooldown down to 0, which is the value the wall branch tests.
            mWallWait--;
            if (mWallWait < 0)
            {
                mWallWait = 0;
            }

            // Reaching +20 ends the slide. If a push was in progress (mSwayCount not Straight),
            // ChangeStage(true) is asked for a neighbour. mSwayCount is then set to Straight so
            // the request is made only once per push.
            if (mHeadShift[0] > 20)
            {
                mHeadShift[0] = 20;
                mBodyShift[0] = 0;
                if (mSwayCount != DIRECT.Straight)
                {
                    mNewStage = StageManger.mpInstance.ChangeStage(true);
                    // A different stage index means a real move: the dog is placed at the right
                    // edge column of the new stage before StageChange runs.
                    if (mNewStage !=mStg)
                    {
                        mPos.X = stage_w + ElravoApp.mpInstance.mStgColWidthH;
                        StageChange(mNewStage);

                    }//壁
                    else
                    {
                        if (mWallWait == 0)
                        {
                            mWallWait = 60;
                            // The wall voice depends on UI lock state 1 and comps_flg. With lock
                            // state 1 it is one of a pair of voices chosen by comps_flg. Otherwise
                            // it is a fixed effect plus a console line.
                            if (UIManager.mpInstance.mCompLockState == 1)
                            {
                                if (StageManger.mpInstance.comps_flg)
                                {
                                    if (CUtil.Rand % 2 == 0)
                                    {
                                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena1_Wav);
                                    }
                                    else
                                    {
                                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena2_Wav);
                                    }
                                }
                                else
                                {
                                    if (CUtil.Rand % 2 == 0)
                                    {
                                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena1_Wav);
                                    }
                                    else
                                    {
                                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena2_Wav);
                                    }
                                }
                            }
                            else
                            {
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sento2_Wav);
                                System.Console.WriteLine( "wall");
                            }
                            

                        }
                    }
                    // On a wall ChangeStage returned the current stage, so this assignment leaves
                    // mStg unchanged.
                    mStg = mNewStage;
                }
                mSwayCount = DIRECT.Straight;
            }
            else if (mHeadShift[0] < -20)
            {
                // Mirror of the branch above: reaching -20 asks ChangeStage(false) and, on a real
                // move, enters the new stage on the left, offset by one scaled head width.
                mHeadShift[0] = -20;
                mBodyShift[0] = 0;
                if (mSwayCount != DIRECT.Straight)
                {
                    mNewStage = StageManger.mpInstance.ChangeStage(false);
                    if (mNewStage != mStg)
                    {
                        mPos.X = stage_w - ElravoApp.mpInstance.mStgColWidthH + mHeadSize[0] * mScale;
                        StageChange(mNewStage);

                    }
                    else
                    {//壁
                        if (mWallWait == 0)
                        {
                            mWallWait = 60;
                            if (UIManager.mpInstance.mCompLockState == 1)
                            {
                                if (StageManger.mpInstance.comps_flg)
                                {
                                    if (CUtil.Rand % 2 == 0)
                                    {
                                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena1_Wav);
                                    }
                                    else
                                    {
                                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena2_Wav);
                                    }
                                }
                                else
                                {
                                    if (CUtil.Rand % 2 == 0)
                                    {
                                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena1_Wav);
                                    }
                                    else
                                    {
                                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena2_Wav);
                                    }
                                }
                            }
                            else
                            {
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sento2_Wav);
                                System.Console.WriteLine("wall");
                            }
                        }
                           
                    }
                    mStg = mNewStage;
                }

                mSwayCount = DIRECT.Straight;
            }


            // The slide relaxes toward 0 by 1 each frame. mHeadShift also shifts the drawn head, body,
            // slaver and para sprites.
            if (mHeadShift[0]>0)
            {
                mHeadShift[0]--;
            }
            else if (mHeadShift[0] < 0)
            {
                mHeadShift[0]++;
            }





        }

        /// <summary>
        /// Per-frame sensing and action step. It drops references to deactivated held things,
        /// advances the shared wait timers, performs attack, catch and eat hits for the current
        /// face state, and computes tagVec, tagRang and isSuna for SetState.
        /// </summary>
        public void UpdateState()
        {
            // In FROZEN mode everything here is skipped, including the isSuna reset at the end, so
            // the previous values stay in effect.
            if (mMode == (int)ElravoMode.FROZEN)
            {
                return;
            }

            //知覚
            if (mHoldSprite != null)
            {
                // A held object that has become inactive is let go, and its gravity is restored so
                // it falls.
                if (!mHoldSprite.mActive)
                {
                    mHoldSprite.isHold = false;
                    mHoldSprite.mGravity = true;
                    mHoldSprite.mAcc.Y = 0;
                    mHoldSprite.mHoldOwner = null;
                    mHoldSprite = null;
                    mHoldDog = null;
                    isCatch = false;
                }
                
                
            }

            // A held dog that has become inactive (for example one that died in SetState) ends the
            // catch. Any held object's flags are cleared too.
            if (mHoldDog != null)
            {
                if (!mHoldDog.mActive)
                {
                    if (mHoldSprite != null)
                    {
                        mHoldSprite.isHold = false;
                        mHoldSprite.mHoldOwner = null;
                    }

                    mHoldSprite = null;
                    mHoldDog = null;
                    isCatch = false;
                }

            }


            // The mouth X uses last frame's head_ofs. mCatchX lies 40 further out in the facing
            // direction and is where held things are drawn. For example, unflipped with mPos.X
            // 500, head_ofs 80 and scale 1.4 gives a mouth at 388 and a catch point at 348.
            if (mFlip)
            {
                mMouthX = mPos.X - (mBodySize[0]-head_ofs[0]) * mScale + mHeadSize[0] * mScale;
                mCatchX = mMouthX + 40;
            }
            else
            {
                mMouthX = mPos.X - head_ofs[0] * mScale;
                mCatchX = mMouthX - 40;
            }

            // mWait is a single counter shared by the marking, unko, sit, sleep and eat timers,
            // and each of them zeroes it when it fires. One finishing resets the others' progress.
            mWait++;
            mWaitLeak++;

            // A mTagWait of -1 means no timed stop is pending. Once it elapses, the target moves
            // to the mouth, which puts tagRang at 0 so the dog stops. The target Y is ground
            // level, or the current height in FLY mode.
            if (mTagWait != -1)
            {
                if (mWait > mTagWait)
                {
                    mWait = 0;
                    mTagWait = -1;
                    mTarget.X = mMouthX;

                    if (mMode == (int)ElravoMode.FLY)
                    {
                        mTarget.Y = mPos.Y;
                    }
                    else
                    {
                        mTarget.Y = grnd_h;
                    }
                    isJump = false;
                }
            }

            // Marking ends after 61 frames and is worth 1 experience.
            if (isMarking)
            {
                if (mWait > 60)
                {
                    isMarking = false;
                    mWait = 0;
                    mExp++;
                }
            }

            // After 61 frames the droppings are cleared at a point half a body width from the
            // mouth and 3 experience is gained. The point is behind the mouth when flipped and
            // ahead of it otherwise.
            if (isUnko)
            {
                if (mWait > 60)
                {
                    isUnko = false;
                    mWait = 0;
                    Vector2 pos = mPos;
                    if (mFlip)
                    {
                        pos.X = mMouthX - (mBodySize[0] >> 1);
                    }
                    else
                    {
                        pos.X = mMouthX + (mBodySize[0] >> 1);
                    }

                    pos.Y = mPos.Y;
                    BodyManager.mpInstance.ClearAllUnk(mStg, pos);

                     int SeBuff =CUtil.Rand%2;
                    switch(SeBuff)
                    {
                        case 0:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.un1_Wav);
                            break;
                        case 1:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.un2_Wav);
                            break;
                    }



                    mExp += 3;
                }
            }

            // Standing idle (State0) for 301 frames makes the dog sit. Another 301 frames sitting
            // makes it sleep.
            if (!isSit)
            {
                if (mState == DogState.State0)
                {
                    if (mWait> 300)
                    {
                        isSit = true;
                        mWait = 0;
                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face5_Wav);
                    }
                }
            }

            if (isSit)
            {
                if (mWait >300)
                {
                    isSleep = true;
                    mWait = 0;


                }
            }

            // Eating lasts 61 frames. The face state then returns to Predation so another bite can
            // be taken.
            if (isEat)
            {
                if (mWait > 60)
                {
                    isEat = false;
                    mSlaver.mRender = false;
                    mStateF = ElravoFState.Predation;
                    mWait = 0;

                }
            }

            // Every 60 sleeping frames there is a 50 percent chance of healing 1 or 2 HP, capped
            // at mHpMax. For example, mHp 99 with mHpMax 100 and a +2 roll ends at 100.
            if (isSleep)
            {
                mWaitSleep++;
                if (mWaitSleep % 60 == 0)
                {
                    if (CUtil.Rand % 2 == 0)
                    {
                        mHp += (CUtil.Rand % 2)+1;
                    }
                    if (mHp >= mHpMax)
                    {
                        mHp = mHpMax;
                    }
                }

                // Roughly every 181 frames of sleep a random sleep sound plays, unless the dog
                // shows the DEAD face.
                if (mWaitSleep > 180)
                {
                    mWaitSleep = 0;

                    if (mFaceMotion != (int)FacePtn.DEAD)
                    {

                        switch (CUtil.Rand % 3)
                        {
                            case 0:
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo5_Wav);
                                break;
                            case 1:
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo6_Wav);
                                break;
                            case 2:
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face3_Wav);
                                break;
                        }
                    }
                }
            }

            // After a hit, isAttack blocks further hits for 61 frames.
            if (isAttack)
            {
                mWaitAttack++;
                if (mWaitAttack > 60)
                {
                    mWaitAttack = 0;
                    isAttack = false;
                }
            }

            if (mStateF == ElravoFState.Contact)
            {
                mContactFrame++;
                if (mContactFrame > 180)
                {
                    mContactFrame = 0;
                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo1_Wav);
                }
            }
            else
            {
                mContactFrame=0;
            }


            if (mStateF != ElravoFState.Attack)
            {
                mAtkFaceFrame = 0;
            }


            if (mStateF == ElravoFState.Attack)
            {
                mAtkFaceFrame++;
                if (mAtkFaceFrame >=600)
                {
                    mAtkFaceFrame = 0;
                    StageManger.mpInstance.SetFriendPoint(mStg, -50);
                }


                // A hit needs the mouth to reach the target. Objects take ((Rand % mPow) + 1) * 2
                // and dogs take (Rand % mPow) + 1. With mPow 10 and a roll of 4, an object takes
                // 10 and is pushed 30 away from the mouth.
                if (!isAttack)
                {
                    if (mPreObj != null)
                    {

                        if (SpriteManager.mpInstance.GetPredationObj2(mPreObj, mMouthX, mPos.Y))
                        {
                            int dmg = ((CUtil.Rand % mPow) + 1) * 2;
                            mPreObj.AddDamage(dmg, 2);
                            mPreObj.mHoldOwner = null;

                            // Wave objects and objects already reduced to 0 HP are not knocked
                            // back.
                            if (mPreObj.mType != ObjectType.Wave && mPreObj.mHp >0)
                            {
                                if (mPreObj.mPos.X > mMouthX)
                                {
                                    mPreObj.AddVecX(dmg * 3);
                                }
                                else
                                {
                                    mPreObj.AddVecX(-(dmg * 3));
                                }
                            }

                            isAttack = true;
                            mWaitAttack = 0;
                            isTouch = false;
                        }
                    }//対象がオブジェクト
                    else if (mTagDog != null)
                    {
                        if (SpriteManager.mpInstance.GetPredationDog2(mMouthX, mPos.Y, mTagDog.mId) == true)
                        {
                            int dmg = (CUtil.Rand % mPow) + 1;
                            mTagDog.AddDamage(dmg, 2);

                            if (mTagDog.mHp > 0)
                            {
                                if (mTagDog.mPos.X > mMouthX)
                                {
                                    mTagDog.AddVecX(dmg * 3);
                                }
                                else
                                {
                                    mTagDog.AddVecX(-(dmg * 3));
                                }
                            }


                            isAttack = true;
                            mWaitAttack = 0;
                            isTouch = false;
                        }
                    }//犬の場合
                }


            }
            else if (mStateF == ElravoFState.Catch)
            {
                if (!isCatch)
                {
                    if (mPreObj != null)
                    {

                        // A successful catch does 1 damage, gives the object gravity and makes
                        // mOwnerSprite its owner. UpdateSprite then places it at mCatchX every
                        // frame.
                        if (SpriteManager.mpInstance.GetPredationObj2(mPreObj, mMouthX, mPos.Y) == true)
                        {
                            mPreObj.AddDamage(1, 1);
                            mPreObj.mGravity = true;
                            mPreObj.mHoldOwner = mOwnerSprite;
                            mHoldSprite = mPreObj;
                            if (!isCatch)
                            {
                                mHoldSprite.SetUnique();

                            }
                            isCatch = true;
                            isTouch = false;

                            switch (CUtil.Rand % 3)
                            {
                                case 0:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo7_Wav);
                                    break;
                                case 1:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo8_Wav);
                                    break;
                                case 2:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kuwae1_Wav);
                                    break;
                            }
                        }
                    }//通常オブジェクトの場合
                    else if (mTagDog != null)
                    {
                        if (SpriteManager.mpInstance.GetPredationDog2(mMouthX, mPos.Y, mTagDog.mId) == true)
                        {
                            mTagDog.AddDamage(1, 1);
                            mHoldDog = mTagDog;

                            isCatch = true;
                            isTouch = false;

                            switch (CUtil.Rand % 3)
                            {
                                case 0:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo7_Wav);
                                    break;
                                case 1:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo8_Wav);
                                    break;
                                case 2:
                                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kuwae1_Wav);
                                    break;
                            }
                        }
                    }//犬の場合
                }
                else
                {
                    // While holding a dog, its isHold flag is set again every frame.
                    if (mTagDog != null)
                    {
                        mTagDog.isHold = true;
                    }
                }

            }
            else if (mStateF == ElravoFState.Predation)//喰う、堆積する
            {
                // Bites are skipped while the dog is relieving itself. Object reach is tested
                // through the current stage, and dog reach through SpriteManager.
                if (!isUnko)
                {
                    if (mPreObj != null)
                    {

                        if (StageManger.mpInstance.mStage[mStg].GetPredationObj2(mPreObj, mMouthX, mPos.Y) == true)
                        {
                            // The first contact starts chewing: the face state moves to
                            // Predation2, the drool shows on a random row, Predation runs once and
                            // isEat starts the 61-frame eating timer.
                            if (!isEat)
                            {
                                mStateF = ElravoFState.Predation2;
                                mWait = 0;

                                mSlaver.mRender = true;
                                mSlaver.mFrame = 0;
                                mSlaver.mRow = CUtil.Rand % 2;
                                mSlaver.mCol = 0;

                                Predation();

                                isEat = true;

                            }



                        }
                    }//通常オブジェクトの場合
                    else if (mTagDog != null)
                    {

                        if (SpriteManager.mpInstance.GetPredationDog2(mMouthX, mPos.Y, mTagDog.mId) == true)
                        {
                            if (!isEat)
                            {

                                mStateF = ElravoFState.Predation2;
                                mWait = 0;

                                mSlaver.mRender = true;
                                mSlaver.mFrame = 0;
                                mSlaver.mRow = CUtil.Rand % 2;
                                mSlaver.mCol = 0;

                                Predation();

                                isEat = true;

                            }
                        }


                    }//犬の場合

                }//排泄時除く
            }
            else if (mStateF == ElravoFState.Predation2)
            {
                // Every 61 chewing frames, chewing ends and returns to Predation if both targets
                // are gone. If a target is still set, chewing continues.
                mWaitEat++;

                if (mWaitEat >60)
                {
                    mWaitEat = 0;

                    if (mPreObj == null && mTagDog == null)
                    {
                        isEat = false;
                        mStateF = ElravoFState.Predation;
                        mSlaver.mRender = false;
                    }
                }
            }



            // Every 1200 frames, if element 1 is below 20, an element may leak with chance 100
            // minus 5 times element 1 percent. For example, element 1 at 4 gives 80 percent. A
            // leak removes one from element 0 and spawns its sprite, thrown backward from the
            // body.
            if (mWaitLeak >= 1200)
            {
                mWaitLeak = 0;
                if (BodyManager.mpInstance.mElementValue[1] < 20)
                {
                    if (((CUtil.Rand % 100) < (100 - BodyManager.mpInstance.mElementValue[1] *5)))
                    {
                        if (BodyManager.mpInstance.ReduceElement(0))
                        {
                            if (mFlip)
                            {
                                SpriteManager.mpInstance.addElementSprite(mStg, mAttr, (int)(mPos.X - (mBodySize[0] >> 1)), (int)mPos.Y - 50, 20, ObjectType.Element, -20, -10, 5,10 );
                            }
                            else
                            {
                                SpriteManager.mpInstance.addElementSprite(mStg, mAttr, (int)(mPos.X), (int)mPos.Y - 50, 20, ObjectType.Element, 20, -10, 5,10 );
                            }


                        }

                    }
                }
                
            }

            // The vertical gap is measured from 20 units above the dog's Y.
            tagRangY = Math.Abs(mPos.Y - 20 - mTarget.Y);
           


            // There is a 60-unit dead zone around the mouth. Inside it tagRang is 0, which
            // SetState treats as "arrived" (tagRang > 3 means walk). On the ground, direction only
            // changes while mJumpFlag is 0, so the dog cannot turn in mid-air.
            if (mTarget.X < mMouthX-60)
            {
                tagRang = Math.Abs(mMouthX - mTarget.X);
                if (mMode == (int)ElravoMode.FLY)
                {
                    tagVec.X = -1;
                }
                else
                {
                    if (mJumpFlag == 0)
                    {
                        tagVec.X = -1;
                        tagVec.Y = 0;
                    }
                }
            }
            else if (mTarget.X > mMouthX +60)
            {
                tagRang = Math.Abs(mTarget.X - mMouthX);
                if (mMode == (int)ElravoMode.FLY)
                {
                    tagVec.X = 1;
                }
                else
                {
                    if (mJumpFlag == 0)
                    {
                        tagVec.X = 1;
                        tagVec.Y = 0;
                    }
                }
            }
            else
            {
                tagRang = 0;

                if (tagRangY < 30)
                {
                    if (isTouch)
                    {
                        ChageFace();
                    }
                }
            }

            


            // In FLY mode a vertical gap over 60 sets tagVec.Y and replaces tagRang with the
            // vertical distance, so height alone can keep the dog moving.
            if (mMode == (int)ElravoMode.FLY)
            {
                if (mTarget.Y < mPos.Y - 60)
                {
                    tagVec.Y = -1;
                    tagRang = tagRangY;
                }
                else if (mTarget.Y > mPos.Y + 60)
                {
                    tagVec.Y = 1;
                    tagRang = tagRangY;
                }
                else
                {
                    tagVec.Y = 0;
                }
            }

            // Capping at 300 limits how far away a target can read, though SetState only compares
            // tagRang with 3.
            if (tagRang > 300)
            {
                tagRang = 300;
            }

            // A ground target lower than ground level plus half the scaled body height means the
            // dog must dig. For example, with grnd_h 400 and body height 100 at scale 1.4, a
            // target Y above 470 sets isSuna. Returning early keeps it set.
            if (mMode != (int)ElravoMode.FLY)
            {
                if (!isSleep && !isEat)
                {
                    if (grnd_h + (mBodySize[1] >> 1) * mScale < mTarget.Y)
                    {
                        isSuna = true;
                        return;
                    }

                }
            }

            isSuna = false;
        }

        /// <summary>
        /// Advances the face and body frame counters, looks up the head and body offsets for the
        /// current pattern, adds walking acceleration in State1 and applies the jump kick or
        /// gravity to mAcc.Y.
        /// </summary>
        public void UpdateAnm()
        {
            mBlinkWait++;
            // Wrapping at the top keeps mRibbitWait inside the mWorkTbl range before it is used as
            // an index.
            if (mRibbitWait > 6)
            {
                mRibbitWait = 0;
            }

            // mBlinkWait counts frames against the mWorkTbl table. mRibbitWait is reset at the top once it passes 6, so only
            // mWorkTbl[0]..mWorkTbl[6] are read here. mFaceAnim toggles 0/1 and selects the face frame, and an eating
            // sound plays on every other toggle.
            if (mBlinkWait > mWorkTbl[mRibbitWait])
            {
                mBlinkWait = 0;
                mRibbitWait++;

                mFaceAnim++;
                if (mFaceAnim > 1)
                {
                    mFaceAnim = 0;
                    if (mStateF == ElravoFState.Predation2)
                    {
                        switch (CUtil.Rand % 3)
                        {
                            case 0:
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taberu1_Wav);
                                break;
                            case 1:
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taberu2_Wav);
                                break;
                            case 2:
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taberu3_Wav);
                                break;
                        }
                        
                    }
                }
            }

            // The body frame advances once mSway passes mAnimTbl[anm_ptn_b]*mRate. STAND has mAnimTbl 0, so any mSway
            // above 0 steps it. mSway grows by 3 each frame plus |mAcc.X|/8 while walking, so faster
            // movement animates the body faster.
            if ((int)mSway > mAnimTbl[anm_ptn_b]*mRate)
            {
                mSway = 0;
                mBodyAnim++;
                // mBodyAnim toggles between 0 and 1, which are the only two indices of the mBodyPtn/mBodyOfsTbl inner
                // arrays. Marking drops one element each time the body completes a two-frame
                // cycle.
                if (mBodyAnim > 1)
                {
                    mBodyAnim = 0;
                    if (isMarking)
                    {
                        // An element sprite is spawned only when ReduceElement succeeds, so
                        // marking with nothing to give is silent.
                        if(BodyManager.mpInstance.ReduceElement(0))
                        {
                            if ((CUtil.Rand % 2)==0)
                            {
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nyou_Wav);
                            }
                            else
                            {
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nyou2);
                            }
                            

                            // The sprite starts 50 units up and is thrown backward relative to the
                            // facing: horizontal speed -20 when flipped and 20 otherwise.
                            if (mFlip)
                            {
                                SpriteManager.mpInstance.addElementSprite(mStg, mAttr,(int)(mPos.X - (mBodySize[0] >> 1)), (int)mPos.Y - 50, 20, ObjectType.Element, -20, -10, 5, 10);
                            }
                            else
                            {
                                SpriteManager.mpInstance.addElementSprite(mStg, mAttr, (int)(mPos.X), (int)mPos.Y - 50, 20, ObjectType.Element, 20, -10, 5, 10);
                            }
                        }
                        
                    }
                }
            }




            // The head offset is indexed by face mFaceMotion and frame mFaceAnim, not by body pattern. SetBodyMode
            // replaces mHeadOfsTbl with 12 rows per mode, so mFaceMotion must stay below 12.
            head_ofs[0] = mHeadOfsTbl[mFaceMotion][mFaceAnim][0];
            head_ofs[1] = mHeadOfsTbl[mFaceMotion][mFaceAnim][1];

            // Only the vertical body offset is taken from the table. body_ofs[0] is not set here.
            body_ofs[1] = mBodyOfsTbl[anm_ptn_b][mBodyAnim][1];

            // While sleeping, the PEACE offsets override whatever face mFaceMotion is set to, so the head
            // lines up with the sleep body.
            if (anm_ptn_b == (int)DogAniPtn.SLEEP)
            {
                head_ofs[0] = mHeadOfsTbl[(int)FacePtn.PEACE][mFaceAnim][0];
                head_ofs[1] = mHeadOfsTbl[(int)FacePtn.PEACE][mFaceAnim][1];

            }

            // Walking adds tagVec.X * ((Rand % mDex) + 1) * 0.5 each frame. With mDex 10 that is
            // 0.5 to 5. No push is added while the damage flash runs (isDamage).
            if (mState == DogState.State1 && !isDamage )
            {
                mAcc.X += tagVec.X * ((CUtil.Rand % mDex) + 1) * 0.5f; 

                if (mMode == (int)ElravoMode.FLY)
                {
                    mAcc.Y += tagVec.Y * ((CUtil.Rand % mDex) + 1) * 0.5f;
                }

                // Faster horizontal movement feeds mSway, which makes the walk frames step faster.
                mSway += Math.Abs(mAcc.X) * 0.125f;
            }

            // mJumpFlag 1 marks the first frame of a jump. It gives a single upward kick proportional to
            // the height gap, then moves on to 2 (airborne). Lower HP caps the kick harder: HP 80+
            // allows up to -10, and below 20 allows only -2.
            if (mJumpFlag == 1)//徐行
            {
                if (mMode != (int)ElravoMode.FLY)
                {
                    //上昇（減速）
                    mAcc.Y -= Math.Abs((mPos.Y + 200) -mTarget.Y) * 0.03f;
                    if (mHp >= 80)
                    {
                        if (mAcc.Y < -10)
                        {
                            mAcc.Y = -10;
                        }
                    }
                    else if (mHp >= 60)
                    {
                        if (mAcc.Y < -8)
                        {
                            mAcc.Y = -8;
                        }
                    }
                    else if (mHp >= 40)
                    {
                        if (mAcc.Y < -6)
                        {
                            mAcc.Y = -6;
                        }
                    }
                    else if (mHp >= 20)
                    {
                        if (mAcc.Y < -4)
                        {
                            mAcc.Y = -4;
                        }
                    } 
                    else 
                    {
                        if (mAcc.Y < -2)
                        {
                            mAcc.Y = -2;
                        }
                    }
                }


                // Moving to 2 stops the kick from applying again. Airborne gravity then applies
                // until the flag is cleared outside this class.
                mJumpFlag = 2;
                mSway += 3;
            }
            else 
            {
                if (mMode != (int)ElravoMode.FLY)
                {
                    //落下

                    if (!isSuna && mVJumpFlag == 1)
                    {
                        mAcc.Y += -9.8f * 0.02f;
                    }
                    else if (mJumpFlag == 2)//空中
                    {
                        mAcc.Y += 9.8f * 0.03f;
                    }

                    else
                    {
                        mAcc.Y += 9.8f * 0.02f;
                    }
                }
                mSway += 3;
            }

        }

        /// <summary>
        /// Runs last in Update: it updates the body sprites through UpdateSprite, recomputes the
        /// mouth X, and then positions the minimap marker, drool, ring, shield and parasite. It
        /// also handles parasite growth rewards and delivery of a held object.
        /// </summary>
        public void UpdateSub()
        {
            if (mParaSprite!=null)
            {
                // While touching, the parasite copies the dog's target and reacts to it.
                if (isTouch)
                {//感知状態の場合
                    mParaSprite.mTouch = true;
                    mParaSprite.mTarget = mTarget;
                    mParaSprite.ParaTouch();
                }

            }

            // UpdateSprite runs first because it sets mFlip, which the mouth formula and every
            // placement below depend on.
            UpdateSprite();


            if (mFlip)
            {
                mMouthX = mPos.X - ((mBodySize[0] - head_ofs[0]) * mScale) + (mHeadSize[0] * mScale);
            }
            else
            {
                mMouthX = mPos.X - (head_ofs[0] * mScale);
            }


            // The marker maps the viewed stage onto an eight-wide grid. For example, stage 10 is
            // column 2 and row 1, giving X = mDrawWidth - 146 + 32.8 and Y = marker height + 407 +
            // 14.
            mRectSp.mRender = UIManager.mpInstance.isUiRender;
            mRectSp.mPos.X = ElravoApp.mpInstance.mDrawWidth - 146+ ( StageManger.mpInstance.mViewTargrt % 8)*16.4f;
            mRectSp.mPos.Y = (mRectSp.mRange[1]) +407+ (StageManger.mpInstance.mViewTargrt >> 3)*14;

            mSlaver.Zdepth = mSprite.Zdepth - 0.0001f;
            // The drool hangs 10 units beyond the mouth in the facing direction and follows the
            // head's edge slide through mHeadShift.
            if (mFlip)
            {
                mSlaver.mPos.X = mMouthX + mHeadShift[0] - 10;
                mSlaver.mFlip = true;
            }
            else
            {
                mSlaver.mPos.X = mMouthX + mHeadShift[0] + 10;
                mSlaver.mFlip = false;
            }
            mSlaver.mPos.Y = mPos.Y - (head_ofs[1] * mScale) - (body_ofs[1] * mScale) +40f;

            // The ring is drawn only while an external mUpdater controls the dog, 45 units beyond
            // the mouth.
            if (mUpdater != null)
            {
                mRing.mRender = true;
                mRing.mFlip = mFlip;
                if (mFlip)
                {
                    mRing.mPos.X = mMouthX - 45;
                }
                else
                {
                    mRing.mPos.X = mMouthX + 45;
                }
                mRing.mPos.Y = mPos.Y - (head_ofs[1] * mScale) - (body_ofs[1] * mScale) + 20;
            }
            else
            {
                mRing.mRender = false;
            }


            mWaveEffect.mFlip = mFlip;
            // A kind-0 shield sits 95 units beyond the mouth and a kind-1 shield sits 60 units
            // beyond it.
            if (mWaveEffect.mCol == 0)
            {
                if (mFlip)
                {
                    mWaveEffect.mPos.X = mMouthX - 95;
                }
                else
                {
                    mWaveEffect.mPos.X = mMouthX + 95;
                }
            }
            else
            {
                if (mFlip)
                {
                    mWaveEffect.mPos.X = mMouthX - 60;
                }
                else
                {
                    mWaveEffect.mPos.X = mMouthX + 60;
                }
            }
            mWaveEffect.mPos.Y = mPos.Y - (head_ofs[1] * mScale) - (body_ofs[1] * mScale) + 55;

            if (mParaSprite != null)
            {
                mParaSprite.Zdepth= mSprite.Zdepth - 0.0001f;
                mParaSprite.mFlip = mFlip;
                // A resident parasite at growth D_3 opens when mExp hits an exact checkpoint. The
                // values 100 to 500 also pass a reward index of mExp / 100 (1 to 5), while 10 to
                // 50 open with no reward. A value that skips past a checkpoint, such as 9 to 12,
                // triggers nothing.
                if (mParaSprite.mState == ParaState.Reside)
                {
                    if (mParaSprite.mGrow == Grow.D_3)
                    {
                        if (mExp == 100 || mExp == 200 || mExp == 300 || mExp == 400 || mExp == 500)
                        {
                            mParaSprite.SetPreItem(mExp / 100);
                            mParaSprite.Open();
                            UIManager.mpInstance.ParaActhive(false);
                            mExp = 0;
                        }
                        else if (mExp == 10 || mExp == 20 || mExp == 30 || mExp == 40 || mExp == 50)
                        {
                            mExp = 0;
                            mParaSprite.Open();
                            UIManager.mpInstance.ParaActhive(false);
                        }
                    }
                }
                if (mMode == (int)ElravoMode.FROZEN)
                {
                    if (mFlip)
                    {
                        mParaSprite.mPos.X = mMouthX - (mHeadSize[0] * 0.2f) + mHeadShift[0];
                    }
                    else
                    {
                        mParaSprite.mPos.X = mMouthX + (mHeadSize[0] * 0.2f) + mHeadShift[0];
                    }
                }
                else
                {
                    if (mFlip)
                    {
                        mParaSprite.mPos.X = mMouthX - (mHeadSize[0] * 0.2f) + mHeadShift[0];
                    }
                    else
                    {
                        mParaSprite.mPos.X = mMouthX + (mHeadSize[0] * 0.2f) + mHeadShift[0];
                    }
                }
                mParaSprite.mPos.Y = mPos.Y - (head_ofs[1] * mScale) - (body_ofs[1] * mScale) + 15 - 50;
            }
            else
            {
                // Without a parasite, the mouth position is offered to SpriteManager's seed check
                // instead.
                SpriteManager.mpInstance.SeedCheck(new Vector2(mMouthX, mPos.Y));
            }
          

            // Experience above 50 wraps to 0 after the checkpoints have been tested.
            if (mExp >50)
            {
                mExp = 0;
            }


            //被害者
            if (mHoldSprite != null)
            {
                // A held object with a non-zero mInfo[7] is delivered when GetFriendDog reports a
                // match near the mouth. It then takes 999 damage and is released, and the object
                // target and catch state are cleared.
                if (mHoldSprite.mInfo[7] != 0)
                {
                    if (SpriteManager.mpInstance.GetFriendDog(mMouthX, mPos.Y, mId,mHoldSprite.mInfo[7],20, (int)USE_CABIN_TYPE.Firers))
                    {
                        mHoldSprite.AddDamage(999, 1);
                        mHoldSprite.isHold = false;
                        mHoldSprite.mHoldOwner = null;
                        mHoldSprite = null;
                        mPreObj = null;
                        isCatch = false;
                    }
                }
                
            }



        }

        /// <summary>
        /// Sets the facing from tagVec, runs the vibration and damage-flash updates, then draws the
        /// head and body from the pattern tables and drags any held object or dog to the catch
        /// point.
        /// </summary>
        public override void UpdateSprite()
        {              

            // Facing follows the movement direction: a positive tagVec.X sets mFlip, and zero or
            // negative clears it, so mFlip true means facing +X.
            if (tagVec.X > 0)
            {
                mFlip = true;
            }
            else
            {
                mFlip = false;
            }



            // Turning around while in the Contact face state releases a smell sprite 40 units
            // above the mouth and plays a voice.
            if (mFlipOld != mFlip)
            {
                if (mStateF == ElravoFState.Contact)
                {
                    Vector2 pos = mPos;
                    pos.X = mMouthX;
                    pos.Y -= 40;

                    SpriteManager.mpInstance.addElravoSmell(mStg, pos, mFlip);

                    if (CUtil.Rand %2 ==0)
                    {
                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_i1_Wav);
                    }
                    else
                    {
                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_i2_Wav);
                    }


                }
            }
            mFlipOld = mFlip;

            // These must run before drawing because mVibOfsX is added to both the head and body X.
            UpdateVib();

            DmgUpdate();

            if (mSprite != null)
            {
                mSprite.mStg = mStg;
                // Head X includes the full edge slide mHeadShift, while the body below takes only
                // half of it, so the head leads the body during a slide.
                if (mFlip)
                {
                    mSprite.UpdateHead(mPos.X - (((mBodySize[0] - head_ofs[0]) * mScale)) + (mHeadSize[0] * mScale) + mHeadShift[0] + mVibOfsX, mPos.Y - (head_ofs[1] * mScale) - (body_ofs[1] * mScale),
                        mHeadSize[0], mHeadSize[1], mScale, 0, mHeadPtn[mFaceMotion][mFaceAnim][0], mHeadPtn[mFaceMotion][mFaceAnim][1], mFlip);
                }
                else
                {

                    mSprite.UpdateHead(mPos.X - (head_ofs[0] * mScale) + mHeadShift[0] + mVibOfsX, mPos.Y - (head_ofs[1] * mScale) - (body_ofs[1] * mScale),
                        mHeadSize[0], mHeadSize[1], mScale, 0, mHeadPtn[mFaceMotion][mFaceAnim][0], mHeadPtn[mFaceMotion][mFaceAnim][1], mFlip);
                }


                if (mFlip)
                {
                    mSprite.UpdateBody(mPos.X + body_ofs[0] - (mBodySize[0] - mHeadSize[0]) * mScale + mHeadShift[0] / 2 + mVibOfsX, mPos.Y + body_ofs[1],
                        mBodySize[0], mBodySize[1], mScale, 0, mBodyPtn[anm_ptn_b][mBodyAnim][0], mBodyPtn[anm_ptn_b][mBodyAnim][1], mFlip);
                }
                else
                {
                    mSprite.UpdateBody(mPos.X + body_ofs[0] + mHeadShift[0] / 2 + mVibOfsX, mPos.Y + body_ofs[1],
                        mBodySize[0], mBodySize[1], mScale, 0, mBodyPtn[anm_ptn_b][mBodyAnim][0], mBodyPtn[anm_ptn_b][mBodyAnim][1], mFlip);
                }
                mSprite.mRender = mRender;

            }

            // A held object is moved to the catch point at the dog's Y, turned with the dog and
            // drawn just behind the body.
            if (mHoldSprite != null)
            {
                mHoldSprite.mStg = mStg;
                mHoldSprite.mPos.X = mCatchX;
                mHoldSprite.mPos.Y = mPos.Y;
                mHoldSprite.mFlip = mFlip;
                mHoldSprite.isHold = true;
                mHoldSprite.Zdepth = mSprite.Zdepth - 0.0002f;

            }

            if (mHoldDog != null)
            {
                mHoldDog.mStg = mStg;
                mHoldDog.mPos.X = mCatchX;
                mHoldDog.mPos.Y = mPos.Y;
                mHoldDog.mFlip = mFlip;
                mHoldDog.SetZdepth(mSprite.Zdepth - 0.0002f);

            }

            // isTouch and isRun are per-frame inputs. They are cleared here, so whatever sets them
            // must do so again before the next UpdateState reads isTouch.
            isTouch = false;
            isRun = false;

            
        }

        /// <summary>
        /// Called from UpdateState when the mouth is within 60 horizontally and 30 vertically of
        /// the target while isTouch is set. Both targets are cleared first, and face states not
        /// listed (Predation2, Weakness, Weakness2, Peace) keep their value with targets still
        /// cleared.
        /// </summary>
        public override void ChageFace()
        {
            int SereAtk = 0;
            // One coin flip picks between the two voices of whichever transition is taken.
            SereAtk = CUtil.Rand % 2;
            mPreObj = null;
            mTagDog = null;
            switch (mStateF)
            {
                case ElravoFState.Normal:
                    mStateF = ElravoFState.Contact;


                    switch (SereAtk)
                    {
                        case 0:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_i1_Wav);
                            break;
                        case 1:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_i2_Wav);
                            break;
                    }


                    break;
                case ElravoFState.Contact:
                    mStateF = ElravoFState.Catch;
                    mPreObj = null;
                    mTagDog = null;

                    switch (SereAtk)
                    {
                        case 0:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_u1_Wav);
                            break;
                        case 1:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_u2_Wav);
                            break;
                    }

                    break;
                case ElravoFState.Predation:
                    mStateF = ElravoFState.Attack;
                    mPreObj = null;
                    mTagDog = null;

                    switch (SereAtk)
                    {
                        case 0:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_o1_Wav);
                            break;
                        case 1:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_o2_Wav);
                            break;
                    }


                    break;
                case ElravoFState.Catch:
                    mStateF = ElravoFState.Predation;
                    mPreObj = null;
                    mTagDog = null;

                    switch (SereAtk)
                    {
                        case 0:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_e1_Wav);
                            break;
                        case 1:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_e2_Wav);
                            break;
                    }


                    break;
                case ElravoFState.Attack:
                    mStateF = ElravoFState.Normal;
                    switch (SereAtk)
                    {
                        case 0:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_a1_Wav);
                            break;
                        case 1:
                            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.fc_a2_Wav);
                            break;
                    }
                    break;
            }

        }

        /// <summary>
        /// Forces the Weakness2 face for 30 frames and stops every activity: movement, jumping,
        /// digging, holding, eating, sitting and sleeping all reset.
        /// </summary>
        public override void ChageFace2()
        {
            mWeakNessFrame = 30;
            anm_ptn_b = (int)DogAniPtn.STAND;
            mFaceMotion = (int)FacePtn.NORMAL;
            mState = DogState.State0;
            mJumpFlag = 0;
            mVJumpFlag = 0;
            mStateF = ElravoFState.Weakness2;
           

            mPreObj = null;
            if (mHoldSprite != null)
            {
                mHoldSprite.isHold = false;
                mHoldSprite.mHoldOwner = null;
                mHoldSprite.mAcc.Y = 0;
            }
            mHoldSprite = null;
            mHoldDog = null;
            isCatch = false;
            isEat = false;
            isSleep = false;
            isSit = false;
            Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face7_Wav);

        }

        /// <summary>
        /// After the base move, an environment value of 10 on the new stage shifts the dog 100
        /// units left. A random guitar cue plays and the UI lock, auto and heart displays are
        /// reset.
        /// </summary>
        public override void StageChange(int stg)
        {
            base.StageChange(stg);

            if (StageManger.mpInstance.GetEnv(mStg) == 10)
            {
                mPos.X -= 100;
            }

            switch (CUtil.Rand % 3)
            {
                case 0:
                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar1_Wav);
                    break;
                case 1:
                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar2_Wav);
                    break;
                case 2:
                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar3_Wav);
                    break;
            }

            if (mUpdater != null) mUpdater.mDogState = 0;
            UIManager.mpInstance.SetCompLock2();
            UIManager.mpInstance.SetAuto2();
            UIManager.mpInstance.ResetHeart();
            // GetTotalMemory(true) forces a full garbage collection before it reports, so every
            // stage change pays that cost.
            System.Console.WriteLine("memory:" +GC.GetTotalMemory(true));
        }

        /// <summary>
        /// Called once when chewing starts. If the mouth reaches the target, its mInfo[4] is added
        /// to experience, even if the meal then fails. A successful meal heals 20 percent of
        /// mInfo[5], for example 50 gives 10 HP, and clears both targets.
        /// </summary>
        public void Predation()
        {
            System.Console.WriteLine("Eat");
            bool _hit = false;


            if (mPreObj != null)
            {
                _hit = SpriteManager.mpInstance.GetPredationObj2(mPreObj, mMouthX, mPos.Y);
                if (_hit == true)
                {
                    mExp += mPreObj.mInfo[4];


                    if (SpriteManager.mpInstance.ObjPredation(mPreObj , true))
                    {

                        AddHp((int)(mPreObj.mInfo[5]*0.2f));
                        mPreObj = null;
                        mTagDog = null;

                    }


                }

                //対象がオブジェクト
            }
            else if (mTagDog != null)
            {
                _hit = SpriteManager.mpInstance.GetPredationDog2(mMouthX, mPos.Y, mTagDog.mId);
                if (_hit == true)
                {
                    mExp += mTagDog.mInfo[4];


                    if (SpriteManager.mpInstance.DogPredation(mTagDog))
                    {
                        AddHp((int)(mTagDog.mInfo[5]*0.2f));

                        mTagDog = null;
                        mPreObj = null;
                    }

                }
            }
        }

        /// <summary>
        /// Switches body shape and mode, replaces the body and head tables with the rows for that
        /// mode, and resets movement, face and activity state so no action carries over into the
        /// new form.
        /// </summary>
        public override void SetBodyMode(int mode)
        {
            mMode = mode;

            switch (mMode)
            {
                case (int)ElravoMode.FUJI:
                    mSprite.SetBody((int)BodyType.ROUND);
                    break;

                // SUMMON spawns three extra character sprites at the dog's position.
                case (int)ElravoMode.SUMMON:
                    mSprite.SetBody((int)BodyType.ROUND);
                    SpriteManager.mpInstance.addCharacterSpriteWR(mStg, mAttr, mPos, 0);
                    SpriteManager.mpInstance.addCharacterSpriteWR(mStg, mAttr, mPos, 0);
                    SpriteManager.mpInstance.addCharacterSpriteWR(mStg, mAttr, mPos, 0);
                    break;

                // FROZEN raises each of elements 0 to 3 to at least 10, for example 3 becomes 10
                // by adding 7, and lowers the stage environment by 10.
                case (int)ElravoMode.FROZEN:
                    mSprite.SetBody((int)BodyType.FAT);

                    if (BodyManager.mpInstance.mElementValue[0] < 10)
                    {
                        BodyManager.mpInstance.AddElementValue(0, 10 - BodyManager.mpInstance.mElementValue[0]);
                    }

                    if (BodyManager.mpInstance.mElementValue[1] < 10)
                    {
                        BodyManager.mpInstance.AddElementValue(1, 10 - BodyManager.mpInstance.mElementValue[1]);
                    }

                    if (BodyManager.mpInstance.mElementValue[2] < 10)
                    {
                        BodyManager.mpInstance.AddElementValue(2, 10 - BodyManager.mpInstance.mElementValue[2]);
                    }

                    if (BodyManager.mpInstance.mElementValue[3] < 10)
                    {
                       BodyManager.mpInstance.AddElementValue(3, 10 - BodyManager.mpInstance.mElementValue[3]);
                    }

                    StageManger.mpInstance.mStage[mStg].AddEnv(-10);
                    break;

                case (int)ElravoMode.BUFF:
                    mSprite.SetBody((int)BodyType.MINI);

                    

                    break;

                case (int)ElravoMode.FLY:
                    mSprite.SetBody((int)BodyType.FLY);
                    break;

            }

            // The loop runs over 12 rows, matching the 12 body patterns sized in Init. Each mode's
            // table in ElravoBodyPtn must have at least 12 entries.
            for (int i = 0; i < 12; i++)//体
            {
                // These assignments replace the inner arrays built in Init with shared rows from
                // ElravoBodyPtn. From now on mBodyPtn/mHeadOfsTbl alias that table, so writing mBodyPtn[i][..] would
                // change the pattern for every user of it.
                mBodyPtn[i] = ElravoBodyPtn.ptn_b_num[mMode][i];
                mHeadOfsTbl[i] = ElravoBodyPtn.ptn_h_ofs[mMode][i];
            }

            // These resets run for every mode, including ones not listed in the switch, which only
            // change mMode and the tables.
            anm_ptn_b = (int)DogAniPtn.STAND;
            mFaceMotion = (int)FacePtn.NORMAL;
            mState = DogState.State0;
            mJumpFlag = 0;
            mVJumpFlag = 0;
            mStateF = ElravoFState.Normal;

            mPreObj = null;
            if (mHoldSprite != null)
            {
                mHoldSprite.isHold = false;
                mHoldSprite.mHoldOwner = null;
                mHoldSprite.mAcc.Y = 0;
            }
            mHoldSprite = null;
            mHoldDog = null;
            isCatch = false;
            isEat = false;
            isSleep = false;

            isSit = false;
            isSuna = false;

        }

        /// <summary>
        /// Turns on the shield. Kind 0 absorbs 1 hit and any other kind absorbs 3, replacing any
        /// points left over.
        /// </summary>
        public override void HitWave(int type)
        {
            if (!mWaveEffect.mRender)
            {
                mWaveEffect.mRender = true;
            }

            if (type == 0)
            {
                mWaveEffect.mCol = 0;
                mShieldPoint = 1;
            }
            else
            {
                mWaveEffect.mCol = 1;
                mShieldPoint = 3;
            }
        }

        /// <summary>
        /// Dead dogs and BUFF mode take no damage. While the shield is up, each positive hit of any
        /// size spends one shield point instead of HP. For example, a 3-point shield absorbs three
        /// hits, and the knockback and sound for types 0 and 2 still apply.
        /// </summary>
        public override void AddDamage(int dmg, int type = 0, bool flip = false)
        {
            if (mState == DogState.Dead)
            {
                return;
            }

            if (mMode == (int)ElravoMode.BUFF)
            {
                return;
            }


            if (dmg > 0)
            {
                if (mWaveEffect.mRender)
                {
                    mShieldPoint--;
                    if (mShieldPoint <= 0)
                    {
                        mShieldPoint = 0;
                        mWaveEffect.mRender = false;
                    }

                    if (type == 0)
                    {
                        mAcc.Y = -4;
                        if (mType == SpriteType.TypeElravo && StageManger.mpInstance.mViewTargrt == mStg)
                        {
                            if (CUtil.Rand % 2 == 0)
                            {
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige2_Wav);
                            }
                            else
                            {
                                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inu5_Wav);
                            }
                        }

                    }

                    if (type == 2)
                    {
                        mAcc.Y = -2;

                        Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo7_Wav);
                    }
                    return;

                }
            }

            // Damage of 0 or less skips the shield and is subtracted directly, so a negative value
            // raises mHp. The result is floored at 0 but not capped at mHpMax here.
            mHp -= dmg;

            if (mHp <= 0)
            {
                mHp = 0;
            }
            // Any damage that reaches HP wakes the dog, stops sitting and marking and returns it
            // to standing with the NORMAL face.
            if (isSleep)
            {
                mStateF = ElravoFState.Normal;
            }

            isSleep = false;
            isSit = false;
            isMarking = false;

            mState = DogState.State0;
            anm_ptn_b = (int)DogAniPtn.STAND;
            mFaceMotion = (int)FacePtn.NORMAL;


            // A resident parasite takes 1 damage whenever the dog is hurt.
            if (mParaSprite != null)
            {
                if (mParaSprite.mState == ParaState.Reside)
                {
                    mParaSprite.AddDamage(1, 1);
                }
            }
            // Type 3 damage does not start the hit flash. A flash already running is not
            // restarted.
            if (type != 3)
            {
                if (!isDamage)
                {
                    isDamage = true;
                    mDmgFlashStep = 1;
                    mDmgFlashCount = 0;
                }          
            }
            if (type == 0)
            {
                mAcc.Y = -4;
                if (mType == SpriteType.TypeElravo && StageManger.mpInstance.mViewTargrt ==mStg)
                {
                    Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige2_Wav);
                }
            }
            if (type == 2)
            {
                mAcc.Y = -2;

                Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kodo7_Wav);
            }
        }

        /// <summary>
        /// Sets the walk target 170 units beyond the given position on the side given by flip. If
        /// the stage's comp flag differs from comp, ChangeComp2(0) is called.
        /// </summary>
        public override void SetEvilPos(Vector2 pos, bool flip , bool comp)
        {
            if (flip)
            {
                mTarget.X = pos.X + 170;
            }
            else
            {
                mTarget.X = pos.X - 170;
            }

            if (StageManger.mpInstance.comps_flg != comp)
            {
                StageManger.mpInstance.ChangeComp2(0);
            }
        }

    }
}
