/*
 * Runs the per-frame life of animals on a stage. Each animal picks animation cells, loses health
 * over time, handles death, and moves to a neighbouring stage when it walks past either side of
 * its play band. Init must run after mStg is set, because it records that stage as home. Init also
 * creates the AnimalUpdater, which, on each frame the animal is not held, applies gravity, chooses
 * a behaviour state and finally calls UpdatePos. Update then advances the animation and queues the
 * sprite. CrabSprite sets its own stats, uses a ground check without falling acceleration, and
 * plays occasional sounds while its stage is in view.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace DraraNex
{
    public class AnimalSprite : ObjSprite
    {
        public int mActType = -1;
        public int mOpsionType = -1;

        /// <summary>
        /// Passed to CollStage when leaving the band and set by the updater with each move. In
        /// CheckStg, false goes with steps within a row of the 8-wide stage grid and true goes with
        /// steps of 8 between rows.
        /// </summary>
        public bool mCompass;
        /// <summary>
        /// Position before the latest UpdatePos step, restored when the animal bounces off an edge
        /// that has no neighbouring stage.
        /// </summary>
        public Vector2 pos_old;
        /// <summary>
        /// Horizontal offset to the chase target; the updater zeroes Y, so tagDist is just the
        /// absolute X gap.
        /// </summary>
        public Vector2 tagVec;
        public float tagDist;
        public float tagDist2;
        /// <summary>
        /// Countdown of grounded frames between wander pushes, and between attacks once a target is
        /// within 10 units.
        /// </summary>
        public int mWait;
        /// <summary>
        /// Frames since the updater last re-evaluated its state; it is reset once it passes 60.
        /// </summary>
        public int mRootWait;

        /// <summary>
        /// Behaviour state that AnimalUpdater.Update dispatches on, 0 through 6.
        /// </summary>
        public int mState;

        public BaseElravo mTagDog;
        public BaseSprite mTagSpr;

        public int anm_type;

        /// <summary>
        /// Stage recorded by Init; the updater asks SpriteManager for the direction from the
        /// current stage back to it.
        /// </summary>
        public int mStgHome = -1;

        public bool isDead;
        public int mDeadFrame;
        public bool isMuteki;

        public int mSoundFrame;

        public AnimalUpdater mUpdater;

        public int mPreCount;

        public bool isWall;

        public AnimalSprite()
        {
            // The stage width is read from the app instance, so that instance must exist before
            // any animal is constructed.
            mStage_Width = ElravoApp.mpInstance.mStgWidth;
        }

        /// <summary>
        /// Hides the inherited Destroy, so it removes the animal from the stage's animal list
        /// rather than going through ObjSprite's RemoveObj path.
        /// </summary>
        public virtual void Destroy()
        {

            mActive = false;
            mRender = false;

            if (pSprite != null)
            {
                pSprite = null;
            }
            if (mHoldSprite != null)
            {
                mHoldSprite.Destroy();
                mHoldSprite = null;
            }

            StageManger.mpInstance.RemoveAnimal(this, mStg);
        }

        public virtual void Init( )
        {
            // The default updater; subclasses may replace it after calling base.Init.
            mUpdater = new AnimalUpdater( this );

            // mPtn_f_num is indexed as [pattern][step][0 = column, 1 = row], and Update alternates
            // step 0 and 1. In this table every pattern alternates between cell (1,0) and (1,1).
            if(anm_type == 0)
            {//歩く潜れる

                //非ジャンプ//ジャンプ
                mPtn_f_num[0][0][0] = 1;
                mPtn_f_num[0][0][1] = 0;
                mPtn_f_num[0][1][0] = 1;
                mPtn_f_num[0][1][1] = 1;

                mPtn_f_num[1][0][0] = 1;
                mPtn_f_num[1][0][1] = 0;
                mPtn_f_num[1][1][0] = 1;
                mPtn_f_num[1][1][1] = 1;

                mPtn_f_num[2][0][0] = 1;
                mPtn_f_num[2][0][1] = 0;
                mPtn_f_num[2][1][0] = 1;
                mPtn_f_num[2][1][1] = 1;

                mPtn_f_num[3][0][0] = 1;
                mPtn_f_num[3][0][1] = 0;
                mPtn_f_num[3][1][0] = 1;
                mPtn_f_num[3][1][1] = 1;

                mPtn_f_num[4][0][0] = 1;
                mPtn_f_num[4][0][1] = 0;
                mPtn_f_num[4][1][0] = 1;
                mPtn_f_num[4][1][1] = 1;

                //4step
                mAnmWait[0] = 12;
                // Each entry is the frame count per step for a pattern. Because Update advances
                // only when mFrame exceeds the wait, pattern 0 switches every 13 frames and the
                // others every 21.
                mAnmWait[1] = 20;
                mAnmWait[2] = 20;
                mAnmWait[3] = 20;
                mAnmWait[4] = 20;
            }
            else
            {
                //歩く潜れる

                //非ジャンプ//ジャンプ
                mPtn_f_num[0][0][0] = 0;
                // In this table only pattern 0 animates, alternating cells (0,0) and (1,0);
                // patterns 1 to 4 stay on (0,0).
                mPtn_f_num[0][0][1] = 0;
                mPtn_f_num[0][1][0] = 1;
                mPtn_f_num[0][1][1] = 0;

                mPtn_f_num[1][0][0] = 0;
                mPtn_f_num[1][0][1] = 0;
                mPtn_f_num[1][1][0] = 0;
                mPtn_f_num[1][1][1] = 0;

                mPtn_f_num[2][0][0] = 0;
                mPtn_f_num[2][0][1] = 0;
                mPtn_f_num[2][1][0] = 0;
                mPtn_f_num[2][1][1] = 0;

                mPtn_f_num[3][0][0] = 0;
                mPtn_f_num[3][0][1] = 0;
                mPtn_f_num[3][1][0] = 0;
                mPtn_f_num[3][1][1] = 0;

                mPtn_f_num[4][0][0] = 0;
                mPtn_f_num[4][0][1] = 0;
                mPtn_f_num[4][1][0] = 0;
                mPtn_f_num[4][1][1] = 0;

                //4step
                mAnmWait[0] = 12;
                mAnmWait[1] = 20;
                mAnmWait[2] = 20;
                mAnmWait[3] = 20;
                mAnmWait[4] = 20;
            }

            // With the strict comparison in LifeUpdate, health is checked once every 601 frames.
            mLifeFrameMax = 600;

            mType = ObjectType.Animal;
            mAtk = new AttackCollision();
            mStgHome = mStg;
        }

        public override void Update()
        {
            if (mPause == true)
            {
                return;
            }

            if ( mActive == false )
            {
                return;
            }

            LifeUpdate();

            // A held animal skips its updater, so it neither moves nor changes state, but it still
            // animates and draws.
            if ( isHold == false )
            {
                if ( mUpdater != null )
                {
                    mUpdater.Update();
                }
            }

            // While dead, the damage flash is cleared and pattern 2 is forced. After 601 dead
            // frames the animal is deactivated and the rest of the frame is skipped.
            if ( isDead == true )
            {
                mDmgFlashCount = 0;
                mDmgFlashStep = 0;
                mDmgFlashFrame = 0;
                mRender = true;
                mAnmPtn = 2;
                mDeadFrame++;
                if( mDeadFrame > 600 )
                {
                    mDeadFrame = 0;
                    mActive = false;
                    return;
                }
            }
            
            mFrame++;
            if (mFrame > mAnmWait[mAnmPtn])
            {
                mFrame = 0;
                mAnmPtn2++;
                if (mAnmPtn2 > 1)
                {
                    mAnmPtn2 = 0;
                }
            }

            // mAnmPtn must stay within 0 to 4, the size of both tables.
            mCol = mPtn_f_num[mAnmPtn][mAnmPtn2][0];
            mRow = mPtn_f_num[mAnmPtn][mAnmPtn2][1];

            DmgUpdate();
            UpdateSprite();
        }

        public override void Render()
        {
            base.Render();
        }

        /// <summary>
        /// Unlike the ObjSprite version, reaching zero health marks the animal dead instead of
        /// deactivating it, so the death handling in Update still runs.
        /// </summary>
        public override void LifeUpdate()
        {
            if (isLifeGage == false)
            {
                return;
            }

            mLifeFrame++;
            if (mLifeFrame > mLifeFrameMax)
            {
                mLifeFrame = 0;
                if (CUtil.Rand % 2 == 0)
                {
                    mHp -= 1;
                }

                if (mHp <= 0)
                {
                    mHp = 0;
                    isDead = true;
                }
            }
        }
        
        public override void GroundCheck()
        {
            if ( mGravity == true)
            {
                if (mPos.Y > 280)
                {
                    mPos.Y = 280;
                    mAcc.Y = 0;
                    mGround = true;
                }
                else
                {
                    mGround = false;
                }
            }

            // This is added even on the frame that lands, so a grounded animal carries 0.196 into
            // UpdatePos and is clamped back to 280 the next frame.
            mAcc.Y += 0.196f;
        }

        /// <summary>
        /// The band is centred on mStage_Width and extends mStgColWidthH plus 50 to each side. For
        /// example, with a width value of 480 and a half column of 200, an animal at X 731 leaves
        /// on the right and re-enters at 280.
        /// </summary>
        public virtual void UpdatePos()
        {
            pos_old = mPos;

            mPos.X += mAcc.X;
            mPos.Y += mAcc.Y;

            // X speed decays to 60% each frame, so a push of 1.0 becomes 0.6, then 0.36.
            mAcc.X *= 0.6f;

            if( mAcc.X > 0 )
            {
                mFlip = true;
            }
            else
            {
                mFlip = false;
            }
            
            if (mPos.X > mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50)
            {
                int next_stg = StageManger.mpInstance.CollStage(mStg, false, mCompass);
                if( next_stg != mStg )
                {
                    mPos.X = mStage_Width - (ElravoApp.mpInstance.mStgColWidthH);
                    mState = 0;
                    StageChange( next_stg );
                }
                else
                {
                    // With no neighbour, the old position is capped at the edge and restored, so
                    // the animal cannot stay outside the band.
                    if (pos_old.X > mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50)
                    {
                        pos_old.X = mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50;
                    }
                    mPos.X = pos_old.X;
                    mFlip = !mFlip;
                }


                // mStg changes only after StageChange, which needs the old stage to move the
                // animal between stage lists.
                mStg = next_stg;
            }
            else if (mPos.X < mStage_Width - (ElravoApp.mpInstance.mStgColWidthH) - 50)
            {//左
                // The mirror case for the left edge; it re-enters at the right inner edge.
                int next_stg = StageManger.mpInstance.CollStage(mStg, true, mCompass);
                if( next_stg != mStg )
                {
                    mPos.X = mStage_Width + ElravoApp.mpInstance.mStgColWidthH;
                    mState = 0;
                    StageChange( next_stg );
                }
                else
                {
                    if (pos_old.X < mStage_Width - (ElravoApp.mpInstance.mStgColWidthH) - 50)
                    {
                        pos_old.X = mStage_Width - (ElravoApp.mpInstance.mStgColWidthH) - 50;
                    }
                    mPos.X = pos_old.X;
                    mFlip = !mFlip;
                }

                mStg = next_stg;
            }
        }

        /// <summary>
        /// Damage to a dead animal is ignored, so death is only triggered once.
        /// </summary>
        public override void AddDamage(int dmg, int type = 0)
        {
            if (isDead == true)
            {
                return;
            }

            base.AddDamage(dmg, type);

            if ( mHp <= 0 )
            {
                mHp = 0;
                isDead = true;
            }
        }

        public virtual void SetTargetPos(float x, float y)
        {
        }

        public virtual void Predation()
        {
        }

        public virtual void StageChange( int stg )
        {
            // Also drops the sprite target, so a chase in states 1, 3 or 5 falls back to mTagDog
            // or stops.
            StageManger.mpInstance.ChageStgAnimal(mStg, stg, this);
            mTagSpr = null;
        }

        /// <summary>
        /// Does nothing without an updater. Otherwise it restarts the 600-frame surprise window,
        /// during which the updater skips all decisions.
        /// </summary>
        public void SetSurprise()
        {
            if( mUpdater != null )
            {
                mUpdater.isSurprise = true;
                mUpdater.mSurpriseFrame = 0;
                mState = 0;
            }
        }
    }

    public class CrabSprite : AnimalSprite
    {
        public CrabSprite( )
            : base()
        {
        }

        public override void Init()
        {
            base.Init();

            mHpMax = mHp = 22;
            mPow = 5;
            mDex = 2;
            // This call is passed nine values that are not used by the code shown here.
            SetInfo(4, 2, 2, 2, 5, 30, 2, 0, 0);
            // Pattern 2 is the one forced while dead, so a dead crab shows the fixed cell (1,1).
            mPtn_f_num[2][0][0] = 1;
            mPtn_f_num[2][0][1] = 1;
            mPtn_f_num[2][1][0] = 1;
            mPtn_f_num[2][1][1] = 1;
            mType = ObjectType.Animal;
            OfsY = 50;
            // Replaces the AnimalUpdater created by base.Init.
            mUpdater = new SquirrelUpdater(this);
        }

        /// <summary>
        /// Unlike the base version, this adds no downward acceleration, so a crab's Y speed only
        /// changes when something else sets it.
        /// </summary>
        public override void GroundCheck()
        {
            if (mGravity == true)
            {
                if (mPos.Y >= 280)
                {
                    mPos.Y = 280;
                    mAcc.Y = 0;
                    mGround = true;
                }
                else
                {
                    mGround = false;
                }
            }
        }

        public override void Update()
        {
            if (mPause == true)
            {
                return;
            }

            if (mActive == false)
            {
                return;
            }

            base.Update();

            if (isDead == true)
            {
                return;
            }

            // Sound is only considered on the viewed stage. Every 120 frames there is a one-in-six
            // roll, then an even split between the two effects.
            if (mStg == StageManger.mpInstance.mViewTargrt)
            {
                mSoundFrame++;
                if (mSoundFrame >= 120)
                {
                    mSoundFrame = 0;
                    if (CUtil.Rand % 6 == 0)
                    {
                        if (CUtil.Rand % 2 == 0)
                        {
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sika1_Wav, 1.0f, true);
                        }
                        else
                        {
                            PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.kani1, 1.0f, true);
                        }
                    }
                }
            }
        }
    }
}
