/*
 * Runs random per-frame events for a plant WoodObj. One Rand draw drives every test, so the events
 * are linked. Depending on type and tile, the plant may produce nuts, enji or trash, set its HP to
 * 0, lower the stage's environment value, or add a nearby copy of itself. Types other than 13, 14,
 * 15 and 18 may also make seeds and vomit.
 */
using Sce.PlayStation.Core;

using PSM_Pygmy_Lib;

namespace DraraNex
{
    /// <summary>
    /// 植物更新クラス
    /// </summary>
    public class WoodUpdater
    {
        /// <summary>
        /// 植物データ
        /// </summary>
        public WoodObj mObj;

        public WoodUpdater(WoodObj obj)
        {
            mObj = obj;
        } // public WoodUpdater(WoodObj obj) {

        /// <summary>
        /// 更新
        /// </summary>
        public virtual void Update()
        {
            int l_rand;
            // An inactive plant skips every event, including the Rand draw.
            if (!mObj.mActive) { return; }

            // Every test below shares this one value. For example, a value divisible by 10000 is
            // also divisible by 100, so every vomit frame is also a seed frame.
            l_rand = CUtil.Rand;
            
            if (mObj.isCreate)
            {
                // Types below 13 produce a nut at 1 in 2·mCreatePar.
                if (mObj.mWoodType < 13)
                {
                    if ((l_rand % (mObj.mCreatePar * 2)) == 0)
                    {
                        mObj.CreateNut();
                    }
                }
                else
                {
                    if (mObj.mWoodType == 13)
                    {
                        // Only the tile at column 1, row 0 of type 13 makes enji. With a shared
                        // value, both enji kinds can appear in the same frame.
                        if ((mObj.mCol == 1) && (mObj.mRow == 0))
                        {
                            if ((l_rand % mObj.mCreatePar) == 0)
                            {
                                mObj.CreateEnji(0);
                            }
                            if ((l_rand % mObj.mVanishPar) == 0)
                            {
                                mObj.CreateEnji(1);
                            }
                        }
                        else if ((mObj.mCol == 0) && (mObj.mRow == 0))
                        {
                            // Tile 0,0 of type 13 makes nuts instead, and other tiles of that type
                            // create nothing.
                            if ((l_rand % (mObj.mCreatePar * 2)) == 0)
                            {
                                mObj.CreateNut();
                            }
                        } // if ((mObj.mCol == 1) && (mObj.mRow == 0)) ... else
                    } // if (mObj.mWoodType == 13) {
                    else if (mObj.mWoodType == 14)
                    {
                        if ((l_rand % (mObj.mCreatePar * 2)) == 0)
                        {
                            mObj.CreateNut();
                        }
                    } // if (mObj.mWoodType == 13) ... else
                    else if (mObj.mWoodType == 15)
                    {
                        if ((l_rand % (mObj.mCreatePar * 2)) == 0)
                        {
                            mObj.CreateNut();
                        }
                    } // if (mObj.mWoodType == 13) ... else
                    else if (mObj.mWoodType == 16)
                    {
                        if ((l_rand % (mObj.mCreatePar * 2)) == 0)
                        {
                            mObj.CreateNut();
                        }
                    } // if (mObj.mWoodType == 13) ... else
                    else if (mObj.mWoodType == 17)
                    {
                        // Type 17 is the only type that produces trash rather than nuts.
                        if ((l_rand % (mObj.mCreatePar * 2)) == 0)
                        {
                            mObj.CreateTrash();
                        }
                    } // if (mObj.mWoodType == 13) ... else
                    else if (mObj.mWoodType == 18)
                    {
                        if ((l_rand % (mObj.mCreatePar * 2)) == 0)
                        {
                            mObj.CreateNut();
                        }
                    } // if (mObj.mWoodType == 13) ... else
                }
            } // if (mObj.isCreate) {
            if (mObj.isVanish)
            {
                // Vanishing only sets mHp to 0.
                if ((l_rand % mObj.mVanishPar) == 0)
                {
                    mObj.mHp = 0;
                }
            }
            if (mObj.isEnv)
            {
                if ((l_rand % mObj.mEnvPar) == 0)
                {
                    // The environment change is applied to this plant's stage entry with a value
                    // of -1.
                    StageManger.mpInstance.mStage[mObj.mStg].AddEnv(-1);
                }
            }
            if (mObj.isClone)
            {
                if ((l_rand % mObj.mClonePar) == 0)
                {
                    // The copy keeps type, stage, texture and tile. Its position is offset by
                    // fresh draws, -40..39 on each axis for non-negative Rand.
                    SpriteManager.mpInstance.addWoodSprite(
                        mObj.mWoodType, mObj.mStg, mObj.mTex_Id,
                        mObj.mCol, mObj.mRow, (int)mObj.mPos.X + ((CUtil.Rand % 80) - 40), (int)mObj.mPos.Y + ((CUtil.Rand % 80) - 40),
                        0, 0, -1
                        );
                }
            }

            // 種
            if ((mObj.mWoodType != 13) && (mObj.mWoodType != 14) && (mObj.mWoodType != 15) && (mObj.mWoodType != 18))
            {
                // Seeds come at 1 in 100 and vomit at 1 in 10000.
                if ((l_rand % 100) == 0)
                {
                    mObj.CreateSeed();
                }
                if ((l_rand % 10000) == 0)
                {
                    mObj.CreateVomit();
                }
            }
        } // public virtual void Update() {
    } // public class WoodUpdater {
} // namespace DraraNex {
