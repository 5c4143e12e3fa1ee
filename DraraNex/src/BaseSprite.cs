/*
 * Holds the shared state of a drawn, hittable game object and the base routines that subclasses
 * override or call. UpdateSp sets position, size and scale and derives the half extents in
 * mRangeCol that Contain2 and Contain4 test against, while SetRangeDitail fills the rectangle that
 * Contain3 uses. Update registers the sprite in CUtil.mpDrawListBGRef when its batch accepts
 * another quad and drags any held sprite along; Render then emits the quad with the vibration,
 * quake and offset shifts added. AddDamage starts a blink that DmgUpdate drives by toggling
 * mRender, and SetVib starts a horizontal shake that UpdateVib steps. ElravoBodyPtn is a separate
 * static table of frame pairs and offsets, filled once in its static constructor.
 */
using System.Collections.Generic;
 
namespace DraraNex
{
    public class BaseSprite {
        public const int GRAND_H = 280;

        public int mStage_Width;

        /// <summary>
        /// Compared with StageManger.mpInstance.mViewTargrt in AddDamage and AddDamagePre, so hit
        /// sounds play only for sprites whose mStg matches the stage being viewed; the default of
        /// -1 keeps a sprite silent until a stage is assigned.
        /// </summary>
        public int mStg = -1;

        public int mId = -1;

        /// <summary>
        /// When null, Update and Render draw nothing; Destroy drops this reference.
        /// </summary>
        public PSM_Pygmy_Lib.Pyg_TileSprite pSprite;
        public int mTex_Id;

        public int mHp;

        public int mHpMax;

        public int mLife;

        public int mLifeFrame;

        public int mLifeFrameMax;

        public int mLifePro;

        /// <summary>
        /// Update copies this sprite's flip to the held sprite and places it at mHoldOfs from mPos,
        /// mirroring the X offset when flipped; Destroy destroys it as well.
        /// </summary>
        public BaseSprite mHoldSprite;
        public Sce.PlayStation.Core.Vector2 mHoldOfs;

        public bool isLifeGage;

        public int mPow;

        public int mDex;

        public Sce.PlayStation.Core.Vector2 mPos;

        public Sce.PlayStation.Core.Vector2 mTarget;

        public Sce.PlayStation.Core.Vector2 mAcc;

        /// <summary>
        /// Width and height in pixels, passed unscaled to AddQuad together with mScale.
        /// </summary>
        public int[] mRange;

        /// <summary>
        /// Half width and half height multiplied by mScale, computed by UpdateSp and read by
        /// Contain2 and Contain4.
        /// </summary>
        public float[] mRangeCol;

        /// <summary>
        /// Scaled x offset, y offset, width and height of the Contain3 rectangle, written by
        /// SetRangeDitail.
        /// </summary>
        public int[] mRangeDitail;

        public float mScale;

        public float mAngle;

        public int mCol;

        public int mRow;

        /// <summary>
        /// Gates both Update and Render; UpdateSp clears it and DmgUpdate toggles it while
        /// blinking.
        /// </summary>
        public bool mRender;

        public bool mFlip;

        public bool mActive;

        public bool mPause;

        public bool mTouch;

        public ObjectType mType;

        public int mFrame;

        public int[] mAnmWait;

        public int mAnmPtn;

        public int mAnmPtn2;

        public int[][][] mPtn_f_num;

        public float Zdepth;

        public float ZdepthDef;

        public int mAttr;

        public int mPara;

        public int[] mInfo;

        public float mUniScale;

        public float mFoodScale;

        /// <summary>
        /// OfsX and OfsY shift both drawing and the Contain2, Contain3 and Contain4 tests, but
        /// Render ignores them while isHold is set.
        /// </summary>
        public float OfsX;

        public float OfsY;

        /// <summary>
        /// Added only when drawing, so it moves the picture without moving the hit areas.
        /// </summary>
        public float QuakeOfsX;

        /// <summary>
        /// Blink state for DmgUpdate: step 0 is idle, and steps 1 and 2 alternate between hiding
        /// and showing the sprite.
        /// </summary>
        public int mDmgFlashStep;
        public int mDmgFlashFrame;
        public int mDmgFlashCount;

        /// <summary>
        /// Shake state for UpdateVib; mVibOfsX is added to the drawn X in Render.
        /// </summary>
        public int mVibStep;
        public int mVibOfsX;

        /// <summary>
        /// When true, Render draws at mPos plus the shake and quake shifts only, without OfsX and
        /// OfsY.
        /// </summary>
        public bool isHold;

        public AttackCollision mAtk;
        /// <summary>
        /// Static list shared by every BaseSprite instance.
        /// </summary>
        public static List<BaseSprite> mpListFriendsList;

        /// <summary>
        /// Starts with 1 HP, so a single Contain hit or Predation call brings a default sprite to
        /// 0.
        /// </summary>
        public BaseSprite()
        {
            mHp = 1;
            mHpMax = 1;
            mLife = 1;
            mLifeFrameMax = 600;
            mLifePro = 1;
            mPos = new Sce.PlayStation.Core.Vector2(0.0f, 0.0f);
            mTarget = new Sce.PlayStation.Core.Vector2(0.0f, 0.0f);
            mAcc = new Sce.PlayStation.Core.Vector2(0.0f, 0.0f);
            mRange = new int[2];
            mRangeCol = new float[2];
            mRangeDitail = new int[4];
            mScale = 1.0f;
            mRender = true;
            mInfo = new int[9];
            mAnmWait = new int[5];
            // Five animation slots, each holding two (x, y) frame pairs, matching the
            // [slot][pair][axis] layout of the ElravoBodyPtn tables.
            mPtn_f_num = new int[5][][];
            for (int i = 0; i < 5; i++)
            {
                mPtn_f_num[i] = new int[2][];
                mPtn_f_num[i][0] = new int[2];
                mPtn_f_num[i][1] = new int[2];
            }

            Zdepth = 0.1f;
            ZdepthDef = 0.1f;
            mUniScale = 1;
            mFoodScale = 1;
            // Created only by the first constructed sprite; later constructors keep the existing
            // list and its contents.
            if (mpListFriendsList == null)
            {

                mpListFriendsList = new List<BaseSprite>();
            }
        }
        /// <summary>
        /// Stops updating and drawing, drops the sprite reference and destroys any held sprite in
        /// turn, so a chain of held sprites is torn down together.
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
        }
        /// <summary>
        /// Only marks the sprite active and records its type; mRender is left as it was.
        /// </summary>
        public void SetSprite(ObjectType type = ObjectType.DefaultObject)
        {
            mActive = true;
            mType = type;
        }
        /// <summary>
        /// Sets placement and size in one call and derives the collision half extents from them.
        /// </summary>
        public void UpdateSp(float posx, float posy, int width, int height, float scale, float angle, int col, int row, bool flip)
        {
            mPos.X = posx;
            mPos.Y = posy;
            mRange[0] = width;
            mRange[1] = height;
            mScale = scale;
            // Example: width 65 and scale 2 give (65 >> 1) * 2 = 32 * 2 = 64, so an odd width
            // loses its last pixel before scaling.
            mRangeCol[0] = (mRange[0] >> 1) * mScale;
            mRangeCol[1] = (mRange[1] >> 1) * mScale;
            mAngle = angle;
            mCol = col;
            mRow = row;
            mFlip = flip;
            // Leaves the sprite hidden, so mRender must be set true again before Update or Render
            // draws anything.
            mRender = false;
        }
        /// <summary>
        /// Returns early without a sprite or while hidden; otherwise it counts a quad in the batch
        /// and then moves the held sprite.
        /// </summary>
        public virtual void Update()
        {
            if (pSprite == null)
            {
                return;
            }
            if (mRender == false)
            {
                return;
            }
            {

                // The sprite joins the draw list only when IncreaseQuadCount returns true.
                bool IncBatch = pSprite.mpBatch.IncreaseQuadCount(); if (IncBatch == true) { CUtil.mpDrawListBGRef.Add(this); }
            }

            if (mHoldSprite != null)
            {
                mHoldSprite.mFlip = mFlip;
                // A flipped sprite places the held sprite on the opposite side by subtracting the
                // X offset.
                if (mFlip == true)
                {
                    mHoldSprite.mPos.X = mPos.X - mHoldOfs.X;
                }
                else
                {
                    mHoldSprite.mPos.X = mPos.X + mHoldOfs.X;
                }

                mHoldSprite.mPos.Y = mPos.Y + mHoldOfs.Y;
            }
        }
        /// <summary>
        /// Adds the vibration and quake shifts, plus OfsX and OfsY unless isHold is set, then emits
        /// one quad centred on CUtil.mpv2Center at depth Zdepth.
        /// </summary>
        public virtual void Render()
        {
            float rposx, rposy;
            if (mRender == false)
            {
                return;
            }
            if (isHold == true)
            {
                rposx = mPos.X + mVibOfsX + QuakeOfsX;
                rposy = mPos.Y;
            }
            else
            {
                rposx = mPos.X + OfsX + mVibOfsX + QuakeOfsX;
                rposy = mPos.Y + OfsY;
            }
            if (pSprite != null)
            {

                pSprite.AddQuad(rposx, rposy, mRange[0], mRange[1],
                                        mScale, mAngle, mCol, mRow, 0, mFlip, CUtil.mpv2Center, Zdepth,0.5f);
            }
        }
        /// <summary>
        /// Does the same batch registration as Update but without Update's pSprite and mRender
        /// checks, so pSprite must be set before calling it.
        /// </summary>
        public virtual void CullQuad()
        {
            {

                bool IncBatch = pSprite.mpBatch.IncreaseQuadCount(); if (IncBatch == true) { CUtil.mpDrawListBGRef.Add(this); }
            }
        }
        /// <summary>
        /// Hit test with the Contain2 box at range 1; a hit also takes one HP, and the HP is kept
        /// from going below 0.
        /// </summary>
        public bool Contain(float x, float y)
        {
            bool rflag = false;
            rflag = Contain2(x, y);
            if (rflag == true)
            {
                mHp--;
                if (mHp < 0)
                {
                    mHp = 0;
                }
            }
            return rflag;
        }
        /// <summary>
        /// Box centred horizontally on mPos.X + OfsX; with range 1 and mRangeCol of (32, 16) it
        /// accepts x strictly between posx - 32 and posx + 32 and y strictly between posy - 32 and
        /// posy + 32.
        /// </summary>
        public bool Contain2(float x, float y,float range=1f)
        {
            bool rflag = false;
            float posx, posy;
            posx = mPos.X + OfsX;
            posy = mPos.Y + OfsY;
            if (posx + (mRangeCol[0] * range) > x &&
                posx - (mRangeCol[0] * range) < x &&
                posy - ((mRangeCol[1] * range) * 2) < y &&
                posy + ((mRangeCol[1] * range) * range * 2) > y)
            {
                rflag = true;
            }
            return rflag;
        }
        /// <summary>
        /// Rectangle whose top-left corner is mPos + Ofs minus the scaled (x, y) offsets and whose
        /// size is the scaled width and height, grown by range on every side; all edges are
        /// exclusive.
        /// </summary>
        public bool Contain3(float x, float y, float range=1f)
        {
            bool rflag = false;
            float posx, posy;
            posx = mPos.X + OfsX - mRangeDitail[0];
            posy = mPos.Y + OfsY - mRangeDitail[1];
            if (posx + (mRangeDitail[2]) > x - range &&
                posx < x + range &&
                posy < y + range &&
                posy + (mRangeDitail[3]) > y - range)
            {
                rflag = true;
            }
            return rflag;
        }
        /// <summary>
        /// With range 1 and mRangeCol of (32, 16) it accepts x strictly between posx - 32 and posx
        /// + 32 and y strictly between posy - 32 and posy + 16, so the box reaches twice as far
        /// above the point as below it.
        /// </summary>
        public bool Contain4(float x, float y,float range=1f)
        {
            bool rflag = false;
            float posx, posy;
            posx = mPos.X + OfsX;
            posy = mPos.Y + OfsY;
            if (posx + (mRangeCol[0] ) * range > x &&
                posx - (mRangeCol[0] ) * range < x &&
                posy - ((mRangeCol[1] ) * 2) * range < y &&
                posy + (mRangeCol[1]) * range > y)
            {
                rflag = true;
            }
            return rflag;
        }
        /// <summary>
        /// Takes one HP exactly as a Contain hit does, but without a position test.
        /// </summary>
        public void Predation()
        {
                mHp--;
                if (mHp < 0)
                {
                    mHp = 0;
                }
        }
        /// <summary>
        /// Subtracts dmg and clamps the result to 0..mHpMax, so a negative dmg heals up to the
        /// maximum; type then chooses the blink, the upward kick and the sound.
        /// </summary>
        public virtual void AddDamage(int dmg, int type = 0)
        {
            mHp -= dmg;
            if (mHp <= 0)
            {
                mHp = 0;
            }

            if (mHp >= mHpMax)
            {
                mHp = mHpMax;
            }

            // Type 3 never blinks, and a blink that is already running is not restarted, so quick
            // repeated hits do not lengthen it.
            if(type != 3)
            {

                if(mDmgFlashStep == 0)
                {
                    mDmgFlashStep = 1;
                    mDmgFlashCount = 0;
                }
            }

            // Type 0 kicks upward with -4 and type 2 with -2; any other type gets neither a kick
            // nor a sound.
            switch (type)
            {
                case 0:
                    mAcc.Y = -4;
                    if (StageManger.mpInstance.mViewTargrt == mStg)
                    {
                        PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sika1_Wav);
                    }
                    break;
                case 2:
                    mAcc.Y = -2;
                    if (StageManger.mpInstance.mViewTargrt == mStg)
                    {
                        // Picks one of three sounds from CUtil.Rand % 3.
                        switch (CUtil.Rand % 3)
                        {
                            case 0:
                                PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inu6_Wav);
                                break;
                            case 1:
                                PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sento2_Wav);
                                break;
                            case 2:
                                {
                                    PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sento3_Wav);
                                    break;
                                }
                        }
                    }
                    break;

            }
        }
        /// <summary>
        /// Damage that cannot kill from above 1 HP: with mHp 3 and dmg 5 the result is 1, and only
        /// the next hit, taken at mHp 1, can reach 0. An mHp of 0 takes the second branch too, so
        /// it comes out as 1 for any non-negative dmg.
        /// </summary>
        public virtual void AddDamagePre(int dmg, int type = 0)
        {
            if (mHp == 1)
            {
                mHp -= dmg;
                if (mHp <= 0)
                {
                    mHp = 0;
                }
            }
            else if (mHp != 1)
            {
                mHp -= dmg;
                if (mHp <= 0)
                {
                    mHp = 1;
                }
            }
            if (mHp >= mHpMax)
            {
                mHp = mHpMax;
            }

            // Only type 0 kicks (-2, half the AddDamage kick) and plays a sound; there is no blink
            // here.
            switch (type)
            {
                case 0:
                    mAcc.Y = -2;
                    if (StageManger.mpInstance.mViewTargrt == mStg)
                    {

                        PSM_Pygmy_Lib.Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.sika1_Wav);
                    }
                    break;
            }

        }
        /// <summary>
        /// Starts the shake only when none is running, so calling it again mid-shake changes
        /// nothing.
        /// </summary>
        public void SetVib()
        {
            if (mVibStep == 0)
            {
                mVibStep = 1;
                mVibOfsX = 0;
            }
        }
        /// <summary>
        /// Step 1 adds 2 per call, 0, 2, 4, 6, 8, then clamps to 6 and moves on; steps 2 to 4
        /// reverse direction in turn, step 5 sets the offset to 0 and returns to idle once it is
        /// positive, and step 0 does nothing.
        /// </summary>
        public void UpdateVib()
        {
            switch (mVibStep)
            {
                case 1:
                    mVibOfsX += 2;
                    if (mVibOfsX > 6)
                    {
                        mVibOfsX = 6;
                        mVibStep++;
                    }
                    break;
                case 2:
                    mVibOfsX += -2;
                    if (mVibOfsX < -(6))
                    {
                        mVibOfsX = 6;
                        mVibStep++;
                    }
                    break;
                case 3:
                    mVibOfsX += 2;
                    if (mVibOfsX > 6)
                    {
                        mVibOfsX = 6;
                        mVibStep++;
                    }
                    break;
                case 4:
                    mVibOfsX += -2;
                    if (mVibOfsX < -(6))
                    {
                        mVibOfsX = 6;
                        mVibStep++;
                    }
                    break;
                case 5:
                    if (mVibOfsX > 0)
                    {
                        mVibOfsX = 0;
                        mVibStep = 0;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the nine values by position in mInfo, indices 0 to 8 in parameter order.
        /// </summary>
        public void SetInfo(int watr, int tree, int fire, int wind, int exp, int val, int dex, int fre = 0, int poison = 0)
        {
            mInfo[0] = watr;
            mInfo[1] = tree;
            mInfo[2] = fire;
            mInfo[3] = wind;
            mInfo[4] = exp;
            mInfo[5] = val;
            mInfo[6] = dex;
            mInfo[7] = fre;
            mInfo[8] = poison;
        }
        /// <summary>
        /// Scales by the current mScale and truncates to int, so set the scale (for example through
        /// UpdateSp) before calling; a later scale change does not rescale these values.
        /// </summary>
        public void SetRangeDitail(int x, int y, int w, int h)
        {
            mRangeDitail[0] = (int)(x * mScale);
            mRangeDitail[1] = (int)(y * mScale);
            mRangeDitail[2] = (int)(w * mScale);
            mRangeDitail[3] = (int)(h * mScale);
        }
        /// <summary>
        /// Empty hook that subclasses may override.
        /// </summary>
        public virtual void SetValue(int n)
        {

        }
        /// <summary>
        /// Advances the blink started by AddDamage: every 10 calls it flips mRender, so with step 1
        /// the sprite hides at call 10, shows at 20, hides at 30 and shows at 40.
        /// </summary>
        public void DmgUpdate()
        {
            if (mDmgFlashStep > 0)
            {
                mDmgFlashFrame++;
                if (mDmgFlashFrame >= 10)
                {
                    mDmgFlashFrame = 0;
                    mDmgFlashCount++;
                    if (mDmgFlashStep == 1)
                    {
                        mRender = false;
                        mDmgFlashStep = 2;
                    }
                    else if (mDmgFlashStep == 2)
                    {
                        mDmgFlashStep = 1;
                        mRender = true;
                    }

                    // The fifth flip, at call 50, ends the blink and forces the sprite visible
                    // again.
                    if (mDmgFlashCount > 4)
                    {
                        mDmgFlashCount = 0;
                        mDmgFlashStep = 0;
                        mDmgFlashFrame = 0;
                        mRender = true;
                    }
                }
            }
        }

    }
    /// <summary>
    /// Static tables indexed [mode 0..4][no 0..11][pair 0..1][x or y]: ptn_b_num holds frame
    /// numbers set by SetPtn and ptn_h_ofs holds offsets set by SetOfs.
    /// </summary>
    public static class ElravoBodyPtn
    {
        public static int[][][][] ptn_b_num;
        public static int[][][][] ptn_h_ofs;
        static ElravoBodyPtn()
        {
            ptn_b_num = new int[5][][][];
            ptn_b_num[0] = new int[12][][];
            ptn_b_num[1] = new int[12][][];
            ptn_b_num[2] = new int[12][][];

            ptn_b_num[3] = new int[12][][];
            ptn_b_num[4] = new int[12][][];

            ptn_h_ofs = new int[5][][][];
            ptn_h_ofs[0] = new int[12][][];
            ptn_h_ofs[1] = new int[12][][];
            ptn_h_ofs[2] = new int[12][][];

            ptn_h_ofs[3] = new int[12][][];
            ptn_h_ofs[4] = new int[12][][];

            // Allocates every innermost pair first, because SetPtn and SetOfs write into existing
            // arrays and would fail on unallocated ones.
            for (int n=0; n<12;n++)
            {
                ptn_b_num[0][n] = new int[2][];
                ptn_b_num[0][n][0] = new int[2];
                ptn_b_num[0][n][1] = new int[2];

                ptn_b_num[1][n] = new int[2][];
                ptn_b_num[1][n][0] = new int[2];
                ptn_b_num[1][n][1] = new int[2];

                ptn_b_num[2][n] = new int[2][];
                ptn_b_num[2][n][0] = new int[2];
                ptn_b_num[2][n][1] = new int[2];

                ptn_b_num[3][n] = new int[2][];
                ptn_b_num[3][n][0] = new int[2];
                ptn_b_num[3][n][1] = new int[2];

                ptn_b_num[4][n] = new int[2][];
                ptn_b_num[4][n][0] = new int[2];
                ptn_b_num[4][n][1] = new int[2];

                ptn_h_ofs[0][n] = new int[2][];
                ptn_h_ofs[0][n][0] = new int[2];
                ptn_h_ofs[0][n][1] = new int[2];

                ptn_h_ofs[1][n] = new int[2][];
                ptn_h_ofs[1][n][0] = new int[2];
                ptn_h_ofs[1][n][1] = new int[2];

                ptn_h_ofs[2][n] = new int[2][];
                ptn_h_ofs[2][n][0] = new int[2];
                ptn_h_ofs[2][n][1] = new int[2];

                ptn_h_ofs[3][n] = new int[2][];
                ptn_h_ofs[3][n][0] = new int[2];
                ptn_h_ofs[3][n][1] = new int[2];

                ptn_h_ofs[4][n] = new int[2][];
                ptn_h_ofs[4][n][0] = new int[2];
                ptn_h_ofs[4][n][1] = new int[2];
            }

            //　std
            SetPtn(0, 0, 0, 0, 0, 0);
            SetPtn(0, 1, 1, 0, 2, 0);
            SetPtn(0, 2, 3, 0, 4, 0);

            SetPtn(0, 3, 1, 1, 1, 1);
            SetPtn(0, 4, 2, 1, 3, 1);
            SetPtn(0, 5, 1, 1, 4, 1);

            SetPtn(0, 6, 1, 2, 1, 2);
            SetPtn(0, 7, 0, 4, 1, 4);
            SetPtn(0, 8, 0, 3, 1, 3);

            SetPtn(0, 9, 2, 3, 3, 3);
            SetPtn(0, 10, 3, 2, 4, 2);
            SetPtn(0, 11, 1, 2, 2, 2);

            SetOfs(0, 0, 80, 15, 80, 15);
            SetOfs(0, 1, 80, 10, 80, 10);
            SetOfs(0, 2, 80, -25, 80, -25);

            SetOfs(0, 3, 80, 15, 80, 15);
            SetOfs(0, 4, 80, 10, 80, 10);
            SetOfs(0, 5, 80, 15, 80, 20);

            SetOfs(0, 6, 60, 35, 60, 35);
            SetOfs(0, 7, 80, 10, 80, 10);
            SetOfs(0, 8, 80, -25, 80, -30);

            SetOfs(0, 9, 60, 45, 60, 45);
            SetOfs(0, 10, 60, 30, 60, 30);
            SetOfs(0, 11, 60, 30, 60, 30);

            // Mode 1 gets the same values as mode 0.
            SetPtn(1, 0, 0, 0, 0, 0);
            SetPtn(1, 1, 1, 0, 2, 0);
            SetPtn(1, 2, 3, 0, 4, 0);

            SetPtn(1, 3, 1, 1, 1, 1);
            SetPtn(1, 4, 2, 1, 3, 1);
            SetPtn(1, 5, 1, 1, 4, 1);

            SetPtn(1, 6, 1, 2, 1, 2);
            SetPtn(1, 7, 0, 4, 1, 4);
            SetPtn(1, 8, 0, 3, 1, 3);

            SetPtn(1, 9, 2, 3, 3, 3);
            SetPtn(1, 10, 3, 2, 4, 2);
            SetPtn(1, 11, 1, 2, 2, 2);

            SetOfs(1, 0, 80, 15, 80, 15);
            SetOfs(1, 1, 80, 10, 80, 10);
            SetOfs(1, 2, 80, -25, 80, -25);

            SetOfs(1, 3, 80, 15, 80, 15);
            SetOfs(1, 4, 80, 10, 80, 10);
            SetOfs(1, 5, 80, 15, 80,20);

            SetOfs(1, 6, 60, 35, 60, 35);
            SetOfs(1, 7, 80, 10, 80, 10);
            SetOfs(1, 8, 80, -25, 80, -30);

            SetOfs(1, 9, 60, 45, 60, 45);
            SetOfs(1, 10, 60, 30, 60, 30);
            SetOfs(1, 11, 60, 30, 60, 30);

            //　small
            SetPtn(2, 0, 0, 0, 0, 0);
            SetPtn(2, 1, 0, 0, 0, 0);
            SetPtn(2, 2, 0, 0, 0, 0);

            SetPtn(2, 3, 0, 0, 0, 0);  
            SetPtn(2, 4, 0, 0, 0, 0);
            SetPtn(2, 5, 0, 0, 0, 0);

            SetPtn(2, 6, 0, 0, 0, 0);
            SetPtn(2, 7, 0, 0, 0, 0);
            SetPtn(2, 8, 0, 0, 0, 0);

            SetPtn(2, 9, 0, 0, 0, 0);
            SetPtn(2, 10, 0, 0, 0, 0);
            SetPtn(2, 11, 0, 0, 0, 0);

            SetOfs(2, 0, 0, 0, 0, 0);
            SetOfs(2, 1, 0, 0, 0, 0);
            SetOfs(2, 2, 0, 0, 0, 0);

            SetOfs(2, 3, 0, 0, 0, 0);
            SetOfs(2, 4, 0, 0, 0, 0);
            SetOfs(2, 5, 0, 0, 0, 0);

            SetOfs(2, 6, 0, 0, 0, 0);
            SetOfs(2, 7, 0, 0, 0, 0);
            SetOfs(2, 8, 0, 0, 0, 0);

            SetOfs(2, 9, 0, 0, 0, 0);
            SetOfs(2, 10, 0, 0, 0, 0);
            SetOfs(2, 11, 0, 0, 0, 0);

            //　std
            SetPtn(3, 0, 0, 0, 0, 0);
            SetPtn(3, 1, 1, 0, 2, 0);
            SetPtn(3, 2, 3, 0, 0, 1);

            SetPtn(3, 3, 1, 1, 1, 1);
            SetPtn(3, 4, 2, 1, 2, 1);
            SetPtn(3, 5, 1, 1, 4, 1);

            SetPtn(3, 6, 3, 1, 3, 1);
            SetPtn(3, 7, 3, 0, 2, 1);
            SetPtn(3, 8, 1, 2, 1, 2);

            SetPtn(3, 9, 0, 0, 0, 0);
            SetPtn(3, 10, 0, 1, 1, 1);
            SetPtn(3, 11, 3, 1, 0, 2);

            SetOfs(3, 0, 80, 15, 80, 15);
            SetOfs(3, 1, 80, 10, 80, 10);
            SetOfs(3, 2, 80, -25, 80, -25);

            SetOfs(3, 3, 80, 15, 80, 15);
            SetOfs(3, 4, 80, 10, 80, 10);
            SetOfs(3, 5, 80, 15, 80, 20);

            SetOfs(3, 6, 60, 35, 60, 35);
            SetOfs(3, 7, 80, 10, 80, 10);
            SetOfs(3, 8, 80, -25, 80, -30);

            SetOfs(3, 9, 60, 45, 60, 45);
            SetOfs(3, 10, 60, 30, 60, 30);
            SetOfs(3, 11, 60, 30, 60, 30);

            // Mode 4 gets the same values as mode 3.
            SetPtn(4, 0, 0, 0, 0, 0);
            SetPtn(4, 1, 1, 0, 2, 0);
            SetPtn(4, 2, 3, 0, 0, 1);

            SetPtn(4, 3, 1, 1, 1, 1);
            SetPtn(4, 4, 2, 1, 2, 1);
            SetPtn(4, 5, 1, 1, 4, 1);

            SetPtn(4, 6, 3, 1, 3, 1);
            SetPtn(4, 7, 3, 0, 2, 1);
            SetPtn(4, 8, 1, 2, 1, 2);

            SetPtn(4, 9, 0, 0, 0, 0);
            SetPtn(4, 10, 0, 1, 1, 1);
            SetPtn(4, 11, 3, 1, 0, 2);

            SetOfs(4, 0, 80, 15, 80, 15);
            SetOfs(4, 1, 80, 10, 80, 10);
            SetOfs(4, 2, 80, -25, 80, -25);

            SetOfs(4, 3, 80, 15, 80, 15);
            SetOfs(4, 4, 80, 10, 80, 10);
            SetOfs(4, 5, 80, 15, 80, 20);

            SetOfs(4, 6, 60, 35, 60, 35);
            SetOfs(4, 7, 80, 10, 80, 10);
            SetOfs(4, 8, 80, -25, 80, -30);

            SetOfs(4, 9, 60, 45, 60, 45);
            SetOfs(4, 10, 60, 30, 60, 30);
            SetOfs(4, 11, 60, 30, 60, 30);
        }
        /// <summary>
        /// Writes two (x, y) frame pairs for one mode and entry; the indices are not range-checked.
        /// </summary>
        static void SetPtn(int mode, int no, int x1, int y1, int x2, int y2)
        {
            ptn_b_num[mode][no][0][0] = x1;
            ptn_b_num[mode][no][0][1] = y1;
            ptn_b_num[mode][no][1][0] = x2;
            ptn_b_num[mode][no][1][1] = y2;
        }
        /// <summary>
        /// Writes two (x, y) offset pairs in the same layout as SetPtn.
        /// </summary>
        static void SetOfs(int mode, int no, int x1, int y1, int x2, int y2)
        {
            ptn_h_ofs[mode][no][0][0] = x1;
            ptn_h_ofs[mode][no][0][1] = y1;
            ptn_h_ofs[mode][no][1][0] = x2;
            ptn_h_ofs[mode][no][1][1] = y2;
        }
    }
}
