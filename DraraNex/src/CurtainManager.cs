/*
 * Animates a curtain made of six tiled sprites, three sliding panels on the left (indices 0-2) and
 * three on the right (3-5), between two sets of X positions held in cur_pos. Initialize builds the
 * sprites. Move starts a timed slide by resetting mFrame and mState and toggling mMode. Update,
 * called once per frame, advances the slide in three stages keyed to mFrame and then ticks each
 * sprite. A closing slide ends by forcing a garbage collection and switching UIManager to its
 * result or title screen, while an opening slide ends by restoring the UI and adding four sun
 * sprites through SpriteManager. MoveEdge starts a short swing of one outer panel that Update runs
 * alongside the slide, and FixPos and SetDepth snap the panels to their closed layout or rearrange
 * their depths.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using static PSM_Pygmy_Lib.Pyg_Graphics;

namespace DraraNex
{
    public class CurtainManager
    {
        /// <summary>
        /// Registers the newest instance as the shared mpInstance. Initialize must still run before
        /// Move, FixPos or SetDepth, because they index mCurtain without null checks.
        /// </summary>
        public CurtainManager()
        {
            mpInstance = this;
        }

        /// <summary>
        /// Builds the six panel sprites from tiles of curtain.png at scale 1.4 and Y 270, placing
        /// each at cur_pos[mMode] and then flipping mMode. The next Move flips it back, so its
        /// slide starts from the same position set. With the default mMode of 1, the panels start
        /// in set 1 and the first Move opens them.
        /// </summary>
        public void Initialize()
        {
            // cur_pos[set][panel]: indices 0-2 are the left panels and 3-5 the right ones. In set
            // 1 every left panel sits further right, and every right panel further left, than in
            // set 0 (left 140/270/330 against 100/76.5/189.3).
            cur_pos[0] = new float[6];
            cur_pos[1] = new float[6];

            cur_pos[0][0] = 100 ;
            cur_pos[0][1] = 76.5f;
            cur_pos[0][2] = 189.3f ;

            cur_pos[0][3] = 860f ;
            cur_pos[0][4] = 883.5f ;
            cur_pos[0][5] = 748.3f ;

            cur_pos[1][0] = 140 ;
            cur_pos[1][1] = 270f ;
            cur_pos[1][2] = 330f ;

            cur_pos[1][3] = 820f ;
            cur_pos[1][4] = 690f ;
            cur_pos[1][5] = 590f ;

            // Panels 0, 1 and 2 use tile columns 0, 1 and 2 and depths 0.13, 0.14 and 0.15; the
            // right-hand panels 3-5 repeat the same columns and depths.
            mCurtain[0] = new BaseSprite();
            mCurtain[0].pSprite = SpriteMgr.GetTileSprite("curtain.png");
            mCurtain[0].mRange[0] = mCurtain[0].pSprite.GetTileWidth(0);
            mCurtain[0].mRange[1] = mCurtain[0].pSprite.GetTileHeight(0);
            mCurtain[0].mScale = 1.4f;
            mCurtain[0].mCol = 0;
            mCurtain[0].mPos.X = cur_pos[mMode][0];
            mCurtain[0].mPos.Y = 270;
            mCurtain[0].Zdepth = 0.13f;

            mCurtain[1] = new BaseSprite();
            mCurtain[1].pSprite = SpriteMgr.GetTileSprite("curtain.png");
            mCurtain[1].mRange[0] = mCurtain[1].pSprite.GetTileWidth(0);
            mCurtain[1].mRange[1] = mCurtain[1].pSprite.GetTileHeight(0);
            mCurtain[1].mCol = 1;
            mCurtain[1].mRow = 0;
            mCurtain[1].mScale = 1.4f;
            mCurtain[1].mPos.X = cur_pos[mMode][1];
            mCurtain[1].mPos.Y = 270;
            mCurtain[1].Zdepth = 0.14f;

            mCurtain[2] = new BaseSprite();
            mCurtain[2].pSprite = SpriteMgr.GetTileSprite("curtain.png");
            mCurtain[2].mRange[0] = mCurtain[2].pSprite.GetTileWidth(0);
            mCurtain[2].mRange[1] = mCurtain[2].pSprite.GetTileHeight(0);
            mCurtain[2].mCol = 2;
            mCurtain[2].mScale = 1.4f;
            mCurtain[2].mPos.X = cur_pos[mMode][2];
            mCurtain[2].mPos.Y = 270;
            mCurtain[2].Zdepth = 0.15f;


            mCurtain[3] = new BaseSprite();
            mCurtain[3].pSprite = SpriteMgr.GetTileSprite("curtain.png");
            // The right-hand panels store the tile width negated in mRange[0], where the left-hand
            // panels store it positive.
            mCurtain[3].mRange[0] = -mCurtain[3].pSprite.GetTileWidth(0);
            mCurtain[3].mRange[1] = mCurtain[3].pSprite.GetTileHeight(0);
            mCurtain[3].mScale = 1.4f;
            mCurtain[3].mCol = 0;
            mCurtain[3].mPos.X = cur_pos[mMode][3];
            mCurtain[3].mPos.Y = 270;
            mCurtain[3].Zdepth = 0.13f;

            mCurtain[4] = new BaseSprite();
            mCurtain[4].pSprite = SpriteMgr.GetTileSprite("curtain.png");
            mCurtain[4].mRange[0] = -mCurtain[4].pSprite.GetTileWidth(0);
            mCurtain[4].mRange[1] = mCurtain[4].pSprite.GetTileHeight(0);
            mCurtain[4].mCol = 1;
            mCurtain[4].mRow = 0;
            mCurtain[4].mScale = 1.4f;
            mCurtain[4].mPos.X = cur_pos[mMode][4];
            mCurtain[4].mPos.Y = 270;
            mCurtain[4].Zdepth = 0.14f;

            mCurtain[5] = new BaseSprite();
            mCurtain[5].pSprite = SpriteMgr.GetTileSprite("curtain.png");
            mCurtain[5].mRange[0] = -mCurtain[5].pSprite.GetTileWidth(0);
            mCurtain[5].mRange[1] = mCurtain[5].pSprite.GetTileHeight(0);
            mCurtain[5].mCol = 2;
            mCurtain[5].mRow = 1;
            mCurtain[5].mScale = 1.4f;
            mCurtain[5].mPos.X = cur_pos[mMode][5];
            mCurtain[5].mPos.Y = 270;
            mCurtain[5].Zdepth = 0.15f;

            // Coming from set 0, only the outer pair, panels 0 and 3, stays visible; the other
            // four panels are hidden until a closing slide reveals them.
            if (mMode == 0)
            {
                mMode = 1;

                mCurtain[1].mRender = false;
                mCurtain[2].mRender = false;

                mCurtain[4].mRender = false;
                mCurtain[5].mRender = false;
            }
            else
            {
                mMode = 0;
            }
        }

        /// <summary>
        /// Runs the slide stage picked by mMode and mState (mState 0 means no slide), then the
        /// edge-swing phase picked by mModeRot, then increments mFrame and ticks the sprites. Stage
        /// checks read mFrame before the increment, so the frame-82 check fires on the 83rd Update
        /// after Move.
        /// </summary>
        public void Update()
        {
            // mMode 0 is a closing slide from set 0 toward set 1. Stage 1 moves panels 0 and 3
            // inward by 2.2 per frame for frames 64-80, which is 17 steps or 37.4 units. Panel 0
            // ends at 137.4 from 100 and panel 3 at 822.6 from 860, both short of the clamps at
            // 140 and 820.
            if (mMode == 0)
            {
                if (mState == 1)
                {
                    if (mFrame >= 64 && mFrame <= 80)
                    {
                        mCurtain[0].mPos.X += 2.2f;
                        mCurtain[3].mPos.X -= 2.2f;
                    }

                    // From frame 76 on, the outer pair shows tile row 1.
                    if (mFrame >= 76)
                    {
                        mCurtain[0].mRow = 1;
                        mCurtain[3].mRow = 1;
                    }

                    // At frame 82 the middle panels 1 and 4 appear, still at the set-0 positions
                    // Move gave them, and stage 2 begins.
                    if (mFrame == 82)
                    {
                        mCurtain[1].mRender = true;
                        mCurtain[4].mRender = true;
                        mState++;
                    }

                    // Clamps stop each panel at its set-1 position if the per-frame steps would
                    // carry it past.
                    if (mCurtain[0].mPos.X >cur_pos[1][0])
                    {
                        mCurtain[0].mPos.X = cur_pos[1][0];
                    }

                    if (mCurtain[3].mPos.X < cur_pos[1][3])
                    {
                        mCurtain[3].mPos.X = cur_pos[1][3];
                    }
                }
                else if (mState == 2)
                {
                    // 17 steps of 10.75 make 182.75, so panel 1 reaches 259.25 from 76.5 and panel
                    // 4 reaches 700.75 from 883.5. Both stay inside their limits of 270 and 690.
                    if (mFrame >= 86 && mFrame <= 102)
                    {
                        mCurtain[1].mPos.X += 10.75f;
                        mCurtain[4].mPos.X -= 10.75f;
                    }

                    if (mFrame == 92 && mFrame == 102)
                    {
                        mCurtain[1].mRow = 1;
                        mCurtain[4].mRow = 1;
                    }
                    else
                    {
                        mCurtain[1].mRow = 0;
                        mCurtain[4].mRow = 0;
                    }

                    // At frame 102 the innermost panels 2 and 5 appear and stage 3 begins.
                    if (mFrame == 102)
                    {
                        mState++;
                        mCurtain[2].mRender = true;
                        mCurtain[5].mRender = true;
                    }

                    if (mCurtain[1].mPos.X > cur_pos[1][1])
                    {
                        mCurtain[1].mPos.X = cur_pos[1][1];
                    }

                    if (mCurtain[4].mPos.X < cur_pos[1][4])
                    {
                        mCurtain[4].mPos.X = cur_pos[1][4];
                    }
                }
                else if (mState == 3)
                {
                    // Frames 104-122 are 19 steps of 7.8, or 148.2 units. Panel 2 would reach
                    // 337.5 from 189.3 and is clamped to 330, while panel 5 reaches 600.1 from
                    // 748.3, above its 590 limit.
                    if (mFrame >= 104 && mFrame <= 122)
                    {
                        mCurtain[2].mPos.X += 7.8f;
                        mCurtain[5].mPos.X -= 7.8f;
                    }

                    // The stage ends on frame 122, after that frame's step has already moved the
                    // panels; mState 0 stops any further slide work.
                    if (mFrame == 122)
                    {
                        mState = 0;

                        // Forces a full garbage collection and waits for it while the curtain is
                        // closed.
                        GC.GetTotalMemory(true);

                        // isEnding decides which UIManager screen follows the closed curtain.
                        if (UIManager.mpInstance.isEnding)
                        {
                            UIManager.mpInstance.SetResult();
                        }
                        else
                        {
                            UIManager.mpInstance.SetTitle2();
                        }
                    }

                    if (mCurtain[2].mPos.X > cur_pos[1][2])
                    {
                        mCurtain[2].mPos.X = cur_pos[1][2];
                    }

                    if (mCurtain[5].mPos.X < cur_pos[1][5])
                    {
                        mCurtain[5].mPos.X = cur_pos[1][5];
                    }
                }
            }
            else
            {
                // mMode 1 is an opening slide from set 1 back toward set 0. It retracts the panels
                // in reverse order: innermost pair first, outer pair last.
                if (mState == 1)
                {
                    // Frames 64-82 move panels 2 and 5 outward by 148.2 units. Panel 2 reaches
                    // 181.8 and is clamped up to 189.3, and panel 5 reaches 738.2. Both are hidden
                    // at frame 82, after that frame's step.
                    if (mFrame >= 64 && mFrame <= 82)
                    {
                        mCurtain[2].mPos.X -= 7.8f;
                        mCurtain[5].mPos.X += 7.8f;
                    }

                    if (mFrame == 82)
                    {
                        mCurtain[2].mRender = false;
                        mCurtain[5].mRender = false;
                        mState++;
                    }

                    if (mCurtain[2].mPos.X < cur_pos[0][2])
                    {
                        mCurtain[2].mPos.X = cur_pos[0][2];
                    }

                    if (mCurtain[5].mPos.X > cur_pos[0][5])
                    {
                        mCurtain[5].mPos.X = cur_pos[0][5];
                    }
                }
                else if (mState == 2)
                {
                    // Frames 86-102 retract the middle pair by 182.75 units, to 87.25 and 872.75,
                    // inside the set-0 limits of 76.5 and 883.5. Both panels are then hidden at
                    // frame 102.
                    if (mFrame >= 86 && mFrame <= 102)
                    {
                        mCurtain[1].mPos.X -= 10.75f;
                        mCurtain[4].mPos.X += 10.75f;
                    }

                    if (mFrame == 102)
                    {
                        mState++;
                        mCurtain[1].mRender = false;
                        mCurtain[4].mRender = false;
                    }

                    if (mCurtain[1].mPos.X < cur_pos[0][1])
                    {
                        mCurtain[1].mPos.X = cur_pos[0][1];
                    }

                    if (mCurtain[4].mPos.X > cur_pos[0][4])
                    {
                        mCurtain[4].mPos.X = cur_pos[0][4];
                    }
                }
                else if (mState == 3)
                {
                    // The outer pair moves only during frames 104-120, 17 steps or 37.4 units,
                    // ending at 102.6 and 857.4. The stage still finishes at frame 122.
                    if (mFrame >= 104 && mFrame <= 120)
                    {
                        mCurtain[0].mPos.X -= 2.2f;
                        mCurtain[3].mPos.X += 2.2f;
                    }

                    // Ending an opening slide hands control back to the UI. UIManager goes to
                    // state 2 with its UI drawn at alpha 1, and four sun sprites are added through
                    // SpriteManager from the same start vector, with only the last call passing
                    // true.
                    if (mFrame == 122)
                    {
                        mState = 0;
                        UIManager.mpInstance.mState = 2;
                        UIManager.mpInstance.isUiRender = true;
                        UIManager.mpInstance.mUiAlpha = 1.0f;
                        SpriteManager.mpInstance.addSun(0, 0, new Vector2(400f, 0.0f), 0, false);
                        SpriteManager.mpInstance.addSun(7, 1, new Vector2(400f, 0.0f), 1, false);
                        SpriteManager.mpInstance.addSun(56, 2, new Vector2(400f, 0.0f), 2, false);
                        SpriteManager.mpInstance.addSun(63, 3, new Vector2(400f, 0.0f), 3, true);
                    }

                    if (mCurtain[0].mPos.X < cur_pos[0][0])
                    {
                        mCurtain[0].mPos.X = cur_pos[0][0];
                    }

                    if (mCurtain[3].mPos.X > cur_pos[0][3])
                    {
                        mCurtain[3].mPos.X = cur_pos[0][3];
                    }
                }
            }

            // Edge swing on panel mRollNum; only panels 0, 3 and 5 have branches. Phase 1 tilts
            // the panel by 0.02 per frame while OfsX steps by 1, in opposite directions on the
            // left and right panels. Starting from OfsX 0, the third step passes 2 in magnitude.
            // The angle has then reached 0.06, OfsX is set to 0.5 with the panel's sign, and phase
            // 3 follows.
            if (mModeRot == 1)
            {
                if (mRollNum == 0)
                {
                    mCurtain[mRollNum].mAngle += 0.02f;
                    mCurtain[mRollNum].OfsX--;

                    if (mCurtain[mRollNum].OfsX < -2f)
                    {
                        mCurtain[mRollNum].OfsX = -0.5f;
                        mModeRot = 3;
                    }
                }
                else if (mRollNum == 3)
                {
                    mCurtain[mRollNum].mAngle -= 0.02f;
                    mCurtain[mRollNum].OfsX++;

                    if (mCurtain[mRollNum].OfsX > 2f)
                    {
                        mCurtain[mRollNum].OfsX = 0.5f;
                        mModeRot = 3;
                    }
                }
                else if (mRollNum == 5)
                {
                    mCurtain[mRollNum].mAngle -= 0.02f;
                    mCurtain[mRollNum].OfsX++;

                    if (mCurtain[mRollNum].OfsX > 2f)
                    {
                        mCurtain[mRollNum].OfsX = 0.5f;
                        mModeRot = 3;
                    }
                }
            }
            else if (mModeRot == 2)
            {
                // Phase 2 moves OfsX by 0.125 per frame, opposite to the phase 1 direction, until
                // its magnitude passes 2. It then sets OfsX to 1 with that sign and moves to phase
                // 3. MoveEdge starts phase 1, not this one.
                if (mRollNum == 0)
                {
                    mCurtain[mRollNum].OfsX += 0.125f;

                    if (mCurtain[mRollNum].OfsX > 2f)
                    {
                        mCurtain[mRollNum].OfsX = 1.0f;
                        mModeRot = 3;
                    }
                }
                else if (mRollNum == 3)
                {
                    mCurtain[mRollNum].OfsX -= 0.125f;

                    if (mCurtain[mRollNum].OfsX < -2f)
                    {
                        mCurtain[mRollNum].OfsX = -1.0f;
                        mModeRot = 3;
                    }
                }
                else if (mRollNum == 5)
                {
                    mCurtain[mRollNum].OfsX -= 0.125f;

                    if (mCurtain[mRollNum].OfsX < -2f)
                    {
                        mCurtain[mRollNum].OfsX = -1.0f;
                        mModeRot = 3;
                    }
                }
            }
            else if (mModeRot == 3)
            {
                // Phase 3 eases the angle back by 0.00125 per frame, about 48 frames from 0.06,
                // then clamps it at 0. It sets mModeRot to 0 so MoveEdge can start another swing.
                // OfsX keeps its last value until FixPos resets it.
                if (mRollNum == 0)
                {
                    mCurtain[mRollNum].mAngle -= 0.00125f;

                    if (mCurtain[mRollNum].mAngle < 0f)
                    {
                        mCurtain[mRollNum].mAngle = 0f;
                        mModeRot = 0;
                    }
                }
                else if (mRollNum == 3)
                {
                    mCurtain[mRollNum].mAngle += 0.00125f;

                    if (mCurtain[mRollNum].mAngle > 0)
                    {
                        mCurtain[mRollNum].mAngle = 0;
                        mModeRot = 0;
                    }
                }
                else if (mRollNum == 5)
                {
                    mCurtain[mRollNum].mAngle += 0.00125f;

                    if (mCurtain[mRollNum].mAngle > 0)
                    {
                        mCurtain[mRollNum].mAngle = 0;
                        mModeRot = 0;
                    }
                }
            }

            // mFrame keeps counting while no slide runs; Move resets it to 0.
            mFrame++;

            // The null checks let Update run before Initialize has built the sprites.
            for (int i = 0; i < 6; i++)
            {
                if (mCurtain[i] != null)
                {
                    mCurtain[i].Update();
                }
            }
        }

        /// <summary>
        /// Empty: nothing is drawn from here.
        /// </summary>
        public void Render()
        {

        }

        /// <summary>
        /// Starts a slide: resets mFrame to 0 and mState to 1, flips mMode, and snaps all six
        /// panels to cur_pos[mMode]. Flipping to 1 begins an opening slide and leaves visibility
        /// unchanged. Flipping to 0 begins a closing slide with only panels 0 and 3 visible. The
        /// panels stand still until frame 64.
        /// </summary>
        public void Move(int flg)
        {
            mFrame = 0;
            mState = 1;

            if (mMode == 0)
            {
                mMode = 1;
            }
            else
            {
                mMode = 0;

                mCurtain[0].mRender = true;
                mCurtain[1].mRender = false;
                mCurtain[2].mRender = false;

                mCurtain[3].mRender = true;
                mCurtain[4].mRender = false;
                mCurtain[5].mRender = false;
            }

            for (int i = 0; i < 6; i++ )
            {
                mCurtain[i].mPos.X = cur_pos[mMode][i];
            }

        }

        /// <summary>
        /// Snaps every panel to the set-1 layout and clears the angle and OfsX left by an edge
        /// swing. It also restores the columns, rows, Y and depths set by Initialize, and leaves
        /// mMode, mState and visibility unchanged.
        /// </summary>
        public void FixPos()
        {
            for (int i = 0; i < 6; i++)
            {
                mCurtain[i].mPos.X = cur_pos[1][i];
                mCurtain[i].mAngle = 0f;
                mCurtain[i].OfsX = 0f;
            }

            mCurtain[0].mCol = 0;
            mCurtain[0].mPos.Y = 270;
            mCurtain[0].Zdepth = 0.13f;

            mCurtain[1].mCol = 1;
            mCurtain[1].mRow = 0;
            mCurtain[1].mPos.Y = 270;
            mCurtain[1].Zdepth = 0.14f;

            mCurtain[2].mCol = 2;
            mCurtain[2].mPos.Y = 270;
            mCurtain[2].Zdepth = 0.15f;


            mCurtain[3].mCol = 0;
            mCurtain[3].mPos.Y = 270;
            mCurtain[3].Zdepth = 0.13f;

            mCurtain[4].mCol = 1;
            mCurtain[4].mRow = 0;
            mCurtain[4].mPos.Y = 270;
            mCurtain[4].Zdepth = 0.14f;

            mCurtain[5].mCol = 2;
            mCurtain[5].mRow = 1;
            mCurtain[5].mPos.Y = 270;
            mCurtain[5].Zdepth = 0.15f;
        }

        /// <summary>
        /// Starts the edge swing on panel flg only when no swing is running (mModeRot 0); a call
        /// during a swing is ignored. Update animates only flg 0, 3 or 5. For any other value
        /// mModeRot stays at 1, so later calls are ignored too.
        /// </summary>
        public void MoveEdge(int flg)
        {
            if (mModeRot == 0)
            {
                mModeRot = 1;
                mRollNum = flg;
            }
        }

        /// <summary>
        /// Types 0 and 2 restore the Initialize depths, where each left panel shares its right-hand
        /// partner's depth. Type 1 raises the left set by 0.01 to 0.14-0.16 and drops the right set
        /// to 0.10-0.12, so the two sides no longer share depths. Any other value changes nothing.
        /// </summary>
        public void SetDepth(int type)
        {
            if ( type == 0 )
            {
                mCurtain[0].Zdepth = 0.13f;
                mCurtain[1].Zdepth = 0.14f;
                mCurtain[2].Zdepth = 0.15f;
                mCurtain[3].Zdepth = 0.13f;
                mCurtain[4].Zdepth = 0.14f;
                mCurtain[5].Zdepth = 0.15f;
            }
            else if (type == 1)
            {
                mCurtain[0].Zdepth = 0.14f;
                mCurtain[1].Zdepth = 0.15f;
                mCurtain[2].Zdepth = 0.16f;
                mCurtain[3].Zdepth = 0.10f;
                mCurtain[4].Zdepth = 0.11f;
                mCurtain[5].Zdepth = 0.12f;
            }
            else if ( type == 2 )
            {
                mCurtain[0].Zdepth = 0.13f;
                mCurtain[1].Zdepth = 0.14f;
                mCurtain[2].Zdepth = 0.15f;
                mCurtain[3].Zdepth = 0.13f;
                mCurtain[4].Zdepth = 0.14f;
                mCurtain[5].Zdepth = 0.15f;

            }
        }


        /// <summary>
        /// Set by the constructor, so the last constructed instance is the one other code reaches.
        /// </summary>
        public static CurtainManager mpInstance = null;
        /// <summary>
        /// Indices 0-2 are the left panels and 3-5 their right-hand partners in the same order;
        /// panels 0 and 3 are the pair that a closing slide starts from.
        /// </summary>
        public BaseSprite[] mCurtain = new BaseSprite[6];
        public float[][] cur_pos = new float[2][];
        /// <summary>
        /// 0 means idle; 1-3 are the stages of a slide.
        /// </summary>
        public int mState;
        /// <summary>
        /// Frames since the last Move; the stage timing compares it against fixed values from 64 to
        /// 122.
        /// </summary>
        public int mFrame;
        /// <summary>
        /// In Update, 0 runs a closing slide toward set 1 and 1 runs an opening slide toward set 0;
        /// both Initialize and Move flip it.
        /// </summary>
        public int mMode = 1;
        /// <summary>
        /// Edge-swing phase: 0 idle, 1 tilt, 2 offset nudge, 3 ease back.
        /// </summary>
        public int mModeRot;
        /// <summary>
        /// Index of the panel the edge swing acts on.
        /// </summary>
        public int mRollNum;
        public int mRollCnt;
    }
}
