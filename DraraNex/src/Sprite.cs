/*
 * Moves sprites toward target points each frame, and queues them for drawing only when their batch
 * accepts another quad. FoodSprite advances through numbered steps, each with its own speed, and
 * pauses at step 2. ElementSprite drifts toward its target and draws itself, a poison sprite or a
 * heart sprite. UnkSprite holds a creature type that SetUnk turns into a sheet cell, rank and
 * spawn settings. Its mUpdater runs first in UnkSprite.Update and may lower the rank, reroll the
 * type, spawn poison or other characters, or set mHp to zero, which Update then turns into
 * deactivation in the same frame.
 */
using System;

using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
    //------------------------------------------------------
    // ドッグフードスプライト
    //------------------------------------------------------
    public class FoodSprite : BaseSprite
    {
        /// <summary>
        /// Update reads mSpeed[mStep], so mStep must stay within 0..9; each SetTarget call adds
        /// one.
        /// </summary>
        public int mStep = 0;
        /// <summary>
        /// Per-step speed in position units per frame: steps 0–2 move 0.03, steps 3–4 move 0.04 and
        /// steps 5–9 move 0.06, as set in the constructor.
        /// </summary>
        public float[] mSpeed = new float[10];
        public float mDist = 0;
        public Vector2 mVec;

        /// <summary>
        /// Multiplies the step speed: 1 moves the sprite, 0 holds it in place while it waits.
        /// </summary>
        public float mDec = 1;
        /// <summary>
        /// Counts frames spent waiting at step 2.
        /// </summary>
        public int mWait = 0;
        /// <summary>
        /// Frames since the last random jitter of OfsX/OfsY.
        /// </summary>
        public int mVibWait = 0;
        public BaseSprite mObjSpr = null;

        public BaseElravo mDogSpr;
        public int mDogType = -1;

        /// <summary>
        /// SetFoodInfo marks filled slots here with 1 and writes the element index (0–3) of each
        /// filled slot into mElement; it never clears slots it does not fill.
        /// </summary>
        public int[] mBread = new int[8];
        public int[] mElement = new int[8];

        /// <summary>
        /// Type 0 draws this sprite's own tile; any other value forwards the position to mDogSpr
        /// and updates that sprite instead. LoadSprite sets it to 0 in both of its branches.
        /// </summary>
        public int mFoodType = 0;	// 0:エサ, 1：犬
        public bool isPoison = false;
        public bool isVomit = false;
        public bool isElement = false;

        public FoodSprite()
        {
            mSpeed[0] = 0.03f;
            mSpeed[1] = 0.03f;
            mSpeed[2] = 0.03f;
            mSpeed[3] = 0.04f;
            mSpeed[4] = 0.04f;
            mSpeed[5] = 0.06f;
            mSpeed[6] = 0.06f;
            mSpeed[7] = 0.06f;
            mSpeed[8] = 0.06f;
            mSpeed[9] = 0.06f;
            mDogType = -1;
        }

        //--------------------------------------------
        // 更新
        //--------------------------------------------
        public override void Update()
        {
            // An inactive or hidden sprite neither moves nor draws.
            if (mActive == false) return; if (mRender == false) return;

            // The direction is recomputed toward mTarget every frame, and mDist holds the
            // remaining distance measured before this frame's move.
            mVec = mTarget - mPos;
            mDist = mVec.Length();
            mVec = mVec.Normalize();
            // Poison food moves below step 2 and stops from step 2 on. Every 60 waiting frames
            // mDist reads 0 for that frame, and then the counter restarts.
            if (isPoison == true)
            {
                if (mStep >= 2)
                {
                    mWait++;
                    mDec = 0;
                    if (mWait >= 60)
                    {
                        mWait = 0;
                        mDist = 0;
                    }
                }
                else
                {
                    mDec = 1;
                }
            }
            else
            {
                // Normal food stops only at step 2, for 420 frames. After that, mWait is pinned at
                // 420 and mDec stays 1, so the sprite moves again while still at step 2.
                if (mStep == 2)
                {
                    mWait++;
                    mDec = 0;
                    if (mWait >= 60 * 7)
                    {
                        mWait = 420;
                        mDec = 1;
                    }
                    // Vomit food at step 2 calls ResetPoison and returns early, so it skips
                    // jitter, movement and drawing for that frame.
                    if (isVomit == true)
                    {
                        BodyManager.mpInstance.ResetPoison();
                        return;
                    }
                }
                else
                {
                    mDec = 1;
                }
            }

            // The counter resets once it exceeds 10, so a new offset is drawn every 11 frames.
            // When Rand is non-negative, Rand % 5 - 2 falls in -2..2.
            mVibWait++;
            if (mVibWait > 10)
            {
                mVibWait = 0;
                OfsX = CUtil.Rand % 5 - 2;
                OfsY = CUtil.Rand % 5 - 2;
            }

            // Example: at step 3 with mDec 1, the sprite moves 0.04 units along the unit
            // direction; with mDec 0 it does not move.
            mPos = mPos + mVec.Multiply(mSpeed[mStep] * mDec);

            if (mFoodType == 0)
            {
                // The sprite is queued for drawing only when the batch accepts one more quad;
                // otherwise it simply is not drawn this frame.
                bool ret = pSprite.mpBatch.IncreaseQuadCount();
                if (ret == true)
                {
                    CUtil.mpDrawListBGRef.Add(this);
                }
            }
            else
            {
                mDogSpr.mPos = mPos;
                mDogSpr.UpdateSprite();
            }
        }
        /// <summary>
        /// Draws at the current position without moving or checking mActive; only mRender is
        /// tested.
        /// </summary>
        public void UpdateLog()
        {
            if (mRender == false) return;

            if (mFoodType == 0)
            {
                bool ret = pSprite.mpBatch.IncreaseQuadCount();
                if (ret == true)
                {
                    CUtil.mpDrawListBGRef.Add(this);
                }
            }
            else
            {
                mDogSpr.mPos = mPos;
                mDogSpr.UpdateSprite();
            }
        }

        /// <summary>
        /// Each new destination also advances mStep, which changes the speed and whether the step-2
        /// pause applies.
        /// </summary>
        public void SetTarget(Vector2 pos)
        {
            mTarget = pos;
            mStep++;
        }

        /// <summary>
        /// Rolls eight slots. A slot passes when Rand % 100 is at most prob. Slots 0–1 then always
        /// fill and pick an element by falling thresholds on a 0–9 roll. Each such pick lowers prob
        /// by 5 for later slots. Slots 2–7 fill only with element 0, on a second roll above 9 -
        /// water.
        /// </summary>
        public void SetFoodInfo(int prob, int water, int tree, int fire, int wind)
        {
            int num = 0;
            int work = 100;

            for (int i = 0; i < 8; i++)
            {
                num = CUtil.Rand % 100;
                if (num <= prob)
                {
                    if (i < 2)
                    {
                        mBread[i] = 1;
                        num = CUtil.Rand % 10;
                        // Cascade example with water 2, tree 3 and fire 2: the thresholds are 7, 4
                        // and 2. So rolls 8–9 give element 0, rolls 5–7 give 1, rolls 3–4 give 2
                        // and rolls 0–2 give 3.
                        work = 9;
                        work -= water;
                        if (work < num)
                        {
                            mElement[i] = 0;
                            prob -= 5;
                        }
                        else
                        {
                            work -= tree;
                            if (work < num)
                            {
                                mElement[i] = 1;
                                prob -= 5;
                            }
                            else
                            {
                                work -= fire;
                                if (work < num)
                                {
                                    mElement[i] = 2;
                                    prob -= 5;
                                }
                                else
                                {
                                    mElement[i] = 3;
                                    prob -= 5;
                                }
                            }
                        }
                    }
                    else
                    {
                        num = CUtil.Rand % 10;
                        work = 9;
                        work -= water;
                        if (work < num)
                        {
                            mBread[i] = 1;
                            mElement[i] = 0;
                        }
                    }
                }
            }
        }

        public void LoadSprite()
        {
            // With no dog type, the existing mTex_Id picks the texture. Otherwise the dog type
            // maps to texture ids 183–195, and unlisted dog types keep the current mTex_Id.
            if (mDogType == -1)
            {
                pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[mTex_Id].mFilename);
                mRange[0] = pSprite.GetTileWidth(0);
                mRange[1] = pSprite.GetTileHeight(0);
                mFoodType = 0;
            }
            else {
                switch (mDogType)
                {
                case 0: mTex_Id = 183; break;
                case 1: mTex_Id = 184; break;
                case 2: mTex_Id = 185; break;
                case 3: mTex_Id = 186; break;
                case 4: mTex_Id = 187; break;
                case 5: mTex_Id = 188; break;
                case 6: mTex_Id = 189; break;
                case 7: mTex_Id = 190; break;
                case 8: mTex_Id = 191; break;
                case 9: mTex_Id = 192; break;
                case 10:mTex_Id = 193; break;
                case 50:mTex_Id = 194; break;
                case 25:mTex_Id = 195; break;
                }
                pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[mTex_Id].mFilename);
                mRange[0] = pSprite.GetTileWidth(0);
                mRange[1] = pSprite.GetTileHeight(0);
                mFoodType = 0;
                mFoodType = 0;
            }
            // Every loaded sprite starts at the stage's right edge, at height 200, scaled to
            // mUniScale and active.
            mPos.X = ElravoApp.mpInstance.mStgWidth;
            mPos.Y = 200;
            mScale = mUniScale;
            mActive = true;
        }

    }

    //----------------------------------------------------
    // エレメント演出スプライト
    //----------------------------------------------------
    public class ElementSprite : BaseSprite
    {
        /// <summary>
        /// Counted up by SetTarget.
        /// </summary>
        public int mStep = 0;
        public float mDist = 0;

        public BaseSprite mHeart;
        public BaseSprite mPoison;

        public bool isPara = false;
        public bool isPoison = false;

        //---------------------------------------------------
        // コンストラクタ
        //---------------------------------------------------
        public ElementSprite() { }


        //--------------------------------------------------
        // 更新
        //--------------------------------------------------
        public override void Update()
        {
            // Moves a fixed 0.5 units per frame toward mTarget. Only mRender is checked, not
            // mActive.
            if (mRender == false) return;
            Vector2 vec = mTarget - mPos;
            mDist = vec.Length();
            vec = vec.Normalize();

            mPos = mPos + vec.Multiply(0.5f);
            // Exactly one sprite is queued: mPoison when isPoison is set, this sprite when neither
            // flag is set, and mHeart when only isPara is set. A null pSprite skips drawing for
            // that frame, but the follower's position is still copied first.
            if (isPoison == true)
            {
                mPoison.mPos = mPos;
                if (mPoison.pSprite == null) return;
                bool ret = mPoison.pSprite.mpBatch.IncreaseQuadCount();

                if (ret == true)
                {
                    CUtil.mpDrawListBGRef.Add(mPoison);
                }
            }
            else if (isPara == false)
            {
                if (pSprite == null) return;
                bool ret = pSprite.mpBatch.IncreaseQuadCount();
                if (ret == true)
                {
                    CUtil.mpDrawListBGRef.Add(this);
                }
            }
            else {
                mHeart.mPos = mPos;
                if (mHeart.pSprite == null) return;
                bool ret = mHeart.pSprite.mpBatch.IncreaseQuadCount();

                if (ret == true)
                {
                    CUtil.mpDrawListBGRef.Add(mHeart);
                }

            }
        }

        //-------------------------
        // 目的地設定
        //-------------------------
        public void SetTarget(Vector2 pos)
        {
            mTarget = pos;
            mStep++;
        }
    }

    //------------------------------------------------------
    // 生体スプライト更新クラス
    //------------------------------------------------------
    public class UnkUpdater
    {
        /// <summary>
        /// Per-frame behaviour for one UnkSprite, which owns it through mUpdater and calls Update
        /// before its own state checks.
        /// </summary>
        public UnkSprite mObj;
        public int mWaitFrame = 0;
        public int mPoisonFrame = 0;

        //---------------------
        // コンストラクタ
        //---------------------
        public UnkUpdater(UnkSprite obj)
        {
            mObj = obj;
        }

        //---------------------
        // 更新
        //---------------------
        public virtual void Update()
        {
        	// Every 1800 frames, a 1-in-2 roll lowers the creature's rank.
        	mWaitFrame++;
        	if (mWaitFrame >= 1800)
        	{
        		mWaitFrame = 0;
        		int num = CUtil.Rand % 2;
        		if (num == 0)
        			mObj.RankDown();
        	}

            // mPremStep is 1 after SetUnk for types 0, 9 and 10. Each time mPremFrame exceeds 30,
            // the type is rerolled among 0, 9 and 10 and reapplied. Types 2–8 leave mPremStep
            // unchanged, so an earlier 1 keeps the rerolls going.
            if (mObj.mPremStep == 1)
            {
                mObj.mPremFrame++;
                if (mObj.mPremFrame > 30)
                {
                    mObj.mPremFrame = 0;
                    switch (CUtil.Rand % 3)
                    {
                    case 0:
                        mObj.mTypeUnk = 0;
                        break;
                    case 1:
                        mObj.mTypeUnk = 9;
                        break;
                    case 2:
                        mObj.mTypeUnk = 10;
                        break;}

                    mObj.SetUnk();

                }

            }
            // Rank -3 comes only from type 6. Each time mPoisonFrame exceeds 300, a 1-in-12 roll
            // adds one of four poison kinds at the creature's position.
            if (mObj.mUnkRank == -3)
            {
                mPoisonFrame++;
                if (mPoisonFrame > 300)
                {
                    mPoisonFrame = 0;
                    int work = CUtil.Rand % 12;
                    if (work == 0)
                    {
                        BodyManager.mpInstance.AddPoison(CUtil.Rand % 4, mObj.mPos);
                    }
                }
            }

        }
    }

    //----------------------------------------------
    // 生態スプライト２更新クラス
    //----------------------------------------------
    public class UnkUpdater2 : UnkUpdater
    {
        /// <summary>
        /// Frames toward the next spawn attempt for types 9 and 10.
        /// </summary>
        public int mCreateFrame = 0;

        //-----------------------
        // コンストラクタ
        //-----------------------
        public UnkUpdater2(UnkSprite obj) :
            base(obj)
        {
        }

        //-----------------------
        // 更新
        //-----------------------
        public override void Update()
        {
            mWaitFrame++;
            if (mWaitFrame >= 60)
            {
                mWaitFrame = 0;

                // One random value feeds both checks. With mEnvPar 1000, rand % 1000 == 0
                // therefore triggers AddEnv and death together. isEnv is true only after SetUnk
                // has set mEnvPar to 1000 or 2000, so the modulo never divides by zero.
                int rand = CUtil.Rand;

                // 進化するサイズかどうか
                if (mObj.isEnv == true)
                {
                    if ((rand % mObj.mEnvPar) == 0)
                    {
                        StageManger.mpInstance.mStage[mObj.mStg].AddEnv(mObj.mUnkRank);
                    }
                }
                // 死ぬほど小さい確率
                if ((rand % 1000) == 0)
                {
                    mObj.mHp = 0;
                }
            }

            // Every 300 frames, type 9 becomes a goddess and type 10 becomes character -3, but
            // only when no such sprite already exists. Setting mHp to 0 removes this creature in
            // the same UnkSprite.Update call.
            if (mObj.mTypeUnk == 9 || mObj.mTypeUnk == 10)
            {
                mCreateFrame++;
                if (mCreateFrame >= 300)
                {
                    mCreateFrame = 0;
                    if (mObj.mTypeUnk == 9)
                    {
                        if (SpriteManager.mpInstance.SearchGoddes() == false)
                        {
                            SpriteManager.mpInstance.addGoddess(mObj.mStg, mObj.mPos);
                            mObj.mHp = 0;
                        }
                    }
                    else if (mObj.mTypeUnk == 10)
                    {
                        if (SpriteManager.mpInstance.SearchEvil() == false)
                        {
                            SpriteManager.mpInstance.addCharacterSprite(mObj.mStg, -3, mObj.mPos, 0);
                            mObj.mHp = 0;
                        }
                    }
                }
            }
        }
    }

    //----------------------------------------------------
    // 生物スプライト
    //----------------------------------------------------
    public class UnkSprite : ObjSprite
    {
        /// <summary>
        /// Selects a SetUnk case (0–10). RankDown raises it, and UnkUpdater's reroll picks among 0,
        /// 9 and 10.
        /// </summary>
        public int mTypeUnk = 0;
        public UnkUpdater mUpdater;
        /// <summary>
        /// Rank from -4 to 4 set by SetUnk. UnkUpdater spawns poison at -3, and UnkUpdater2 passes
        /// it to AddEnv.
        /// </summary>
        public int mUnkRank = 0;
        /// <summary>
        /// Divisor for the per-60-frame AddEnv roll, read only while isEnv is true.
        /// </summary>
        public int mEnvPar = 0;
        public bool isEnv = false;

        public int mPremStep = 0;
        public int mPremFrame = 0;
        //---------------------------------------------
        // コンストラク
        //---------------------------------------------
        public UnkSprite()
        {
            mUpdater = new UnkUpdater(this);
        }

        //--------------------------------------------
        // 削除
        //--------------------------------------------
        public override void Destroy()
        {
            // Drops the updater before the base teardown, so Update no longer calls it.
            mUpdater = null;
      		base.Destroy();
        }

        //--------------------------------------------
        // 設定
        //--------------------------------------------
    	public override void Set(int stg, int objId, int col, int row)
    	{
    		// SetUnk applies whatever mTypeUnk holds at this point, so the type must be assigned
    		// before Set is called.
    		base.Set(stg, objId, col, row);
    		SetUnk();
    		OfsY = 0;

            // 下に落ちるのをキャンセル
            mGravity = false;
            mGround = false;

        }

        //------------------------
        // 更新
        //------------------------
        public override void Update()
        {
            // The updater runs before the mHp check, so a death it causes deactivates the sprite
            // in the same frame. The ground check, movement, vibration and sprite update still run
            // for that frame.
            if (mActive == false) return;
            if (mUpdater != null)
            {
                mUpdater.Update();
            }
            if (isVanish == true)
            {
                LifeUpdate();
            }
            if (mHp <= 0)
            {
                mHp = 0;
                mActive = false;
                mDmgFlashCount = 0;
                mDmgFlashStep = 0;
                mDmgFlashFrame = 0;
                mRender = false;
                mUpdater = null;
            }
            // 地面判定
            GroundCheck();
            // 座標更新
            UpdatePos();
            // 振動更新
            UpdateVib();

            // スプライト更新
    		UpdateSprite();
        }

        //---------------------------------
        // 生態設定
        //---------------------------------
        public void SetUnk()
        {
            // Each case sets the sheet cell (mCol, mRow), calls SetInfo, and sets the rank and
            // spawn flags. Values outside 0–10 change nothing.
            switch (mTypeUnk)
            {
            case 0:
                mCol = 6;
                mRow = 0;
                SetInfo(5, 1, 3, 1, 0, 60, 0, 20, 0);
                mUnkRank = 3;
                isEnv = true;
                mEnvPar = 1000;
                mPremStep = 1;
                break;
            case 1:
                mCol = 7;
                mRow = 0;
                SetInfo(5, 1, 3, 1, 0, 40, 0, 10, 0);
                mUnkRank = 2;
                isEnv = true;
                mEnvPar = 1000;
                mPremStep = 0;
                break;

            case 2:
                mCol = 0;
                mRow = 1;
                SetInfo(5, 1, 3, 1, 0, 10, 0, 0, 0);
                mUnkRank = 1;
                isEnv = true;
                mEnvPar = 1000;
                break;
            case 3:
                mCol = 6;
                mRow = 1;
                SetInfo(5, 1, 3, 1, 0, 10, 0, 0, 0);
                mUnkRank = 0;
                isEnv = true;
                mEnvPar = 1000;
                break;
            case 4:
                mCol = 1;
                mRow = 1;
                SetInfo(5, 1, 3, 1, 0, 10, 0, 0, 0);
                mUnkRank = -1;
                isEnv = true;
                mEnvPar = 2000;
                break;
            case 5:
                mCol = 1;
                mRow = 0;
                SetInfo(5, 1, 3, 1, 0, 10, 0, 0, 0);
                mUnkRank = -2;
                isEnv = true;
                mEnvPar = 1000;
                break;
            case 6:
                mCol = 2;
                mRow = 1;
                SetInfo(5, 1, 3, 1, 0, 10, 0, -50, 0);
                mUnkRank = -3;
                isEnv = true;
                mEnvPar = 1000;
                break;
            case 7:
                mCol = 2;
                mRow = 0;
                SetInfo(5, 1, 3, 1, 0, 10, 0, 10, 0);
                mUnkRank = 4;
                isEnv = false;
                break;
            case 8:
                mCol = 0;
                mRow = 2;
                SetInfo(5, 1, 3, 1, 0, 10, 0, 20, 0);
                mUnkRank = 4;
                isEnv = false;
                break;
            case 9:
                mCol = 4;
                mRow = 0;
                SetInfo(5, 1, 3, 1, 0, 10, 0, 20, 0);
                mUnkRank = 4;
                isEnv = false;
                mPremStep = 1;
                break;
            case 10:
                mCol = 5;
                mRow = 0;
                SetInfo(5, 1, 3, 1, 0, 10, 0, -20, 0);
                mUnkRank = -4;
                isEnv = false;
                mPremStep = 1;
                break;
            }
        }

        //----------------------------
        // ランク低下
        //----------------------------
        public void RankDown()
        {
            // Moves one type along, clamped at 6. Example: type 9 becomes 10 and is clamped to 6,
            // so any type of 5 or more ends at 6.
            mTypeUnk++;
            if (mTypeUnk >= 6) mTypeUnk = 6;
            SetUnk();
        }

        //-------------------
        // 縦移動更新
        //-------------------
        public void UpdatePos()
        {
            // Vertical velocity decays by a factor of 0.8 per frame: for example, 10, then 8, then
            // 6.4.
            mPos.Y += mAcc.Y;
            mAcc.Y *= 0.8f;
        }

        //-----------------------
        // 地面判定
        //-----------------------
        public override void GroundCheck()
        {
            // 下に落ちるかどうか
            if (mGravity == true)
        	{
                mAcc.Y += 1.0f;

        		if (mPos.Y >= 330)	// 地面の高さ
        		{
        			mPos.Y = 330;
        			mGround = true;
        		} else {
        			mGround = false;
                }
        	}
        }
    }
}
