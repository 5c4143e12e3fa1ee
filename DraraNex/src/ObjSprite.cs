/*
 * Base object placed on a stage. Set loads its tile sprite and cell from CharaParam and sizes its
 * collider. Update then drains health over time, deactivates the object at zero health, applies
 * gravity and queues the sprite for the current view. When an object dies, LifeUpdate releases the
 * first two objects it holds. ElementCheck compares attribute ranks, and AddClone spawns a copy
 * through SpriteManager.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using static PSM_Pygmy_Lib.Pyg_Graphics;
using PSM_Pygmy_Lib;

namespace DraraNex
{
    public class ObjSprite : BaseSprite
    {
        public bool mGravity;
        public bool mGround;

        public bool isTrans;
        public bool isTrans2;
        public int mElePower;

        /// <summary>
        /// Objects held by this one; each held object points back through mHoldOwner.
        /// </summary>
        public ObjSprite mHoldObj1;
        public ObjSprite mHoldObj2;
        public ObjSprite mHoldObj3;

        public ObjSprite mHoldOwner;
        /// <summary>
        /// When false, as set by SetUnique, the timed health loss in LifeUpdate never happens.
        /// </summary>
        public bool isVanish = true;

        public int mWoodNo = -1;

        public ObjSprite()
        {
        }

        public override void Destroy()
        {
            base.Destroy();
            StageManger.mpInstance.RemoveObj(this, mStg);
        }

        /// <summary>
        /// Sets the stage before loading the sprite because UpdateSprite uses mStg to decide
        /// visibility.
        /// </summary>
        public virtual void Set( int stg, int objId, int col, int row )
        {
            mStg = stg;

            pSprite = SpriteMgr.GetTileSprite( CharaParam.mParams[objId].mFilename );
            mTex_Id = objId;

            // A random cell is chosen only when both column and row are -1; otherwise the given
            // values are used as they are.
            if (col == -1 && row == -1)
            {
                ObjTex objTex = CharaParam.mParams[objId].GetRand();
                mCol = objTex.cr[0];
                mRow = objTex.cr[1];
            }
            else
            {
                mCol = col;
                mRow = row;
            }

            // The collider is the first tile's size scaled by 1.4, so a 32 by 32 tile gives 44.8
            // by 44.8.
            mRange[0] = pSprite.GetTileWidth(0);
            mRange[1] = pSprite.GetTileHeight(0);

            mScale = 1.4f;

            mRangeCol[0] = mRange[0] * mScale;
            mRangeCol[1] = mRange[1] * mScale;

            Zdepth = 0.4f;
            mActive = true;
            mHpMax = mHp = 2;
            mStage_Width = ElravoApp.mpInstance.mStgWidth;
            OfsY = 30;
        }

        public override void Update()
        {
            LifeUpdate();

            // A dead object is deactivated but still runs gravity and queues its sprite this
            // frame, with the flash cleared so it draws solid.
            if( mHp <= 0 )
            {
                mHp = 0;
                mActive = false;
                mDmgFlashCount = 0;
                mDmgFlashStep = 0;
                mDmgFlashFrame = 0;
                mRender = true;
            }

            GroundCheck();
            UpdateVib();

            UpdateSprite();
        }

        public void SetPos( int x, int y )
        {
            mPos.X = x;
            mPos.Y = y;
        }

        public void SetPos( Vector2 pos )
        {
            mPos = pos;
        }

        public Vector2 GetPos()
        {
            return mPos;
        }

        public virtual void LifeUpdate()
        {
            if (isLifeGage == false)
            {
                return;
            }

            // Health is checked once every mLifeFrameMax + 1 frames, with a coin-flip chance to
            // lose one point.
            mLifeFrame++;
            if (mLifeFrame > mLifeFrameMax)
            {
                mLifeFrame = 0;
                if ( isVanish == true )
                {
                    if (CUtil.Rand % 2 == 0)
                    {
                        mHp -= 1;
                    }
                }

                if (mHp <= 0)
                {
                    mHp = 0;
                    mActive = false;

                    // Only mHoldObj1 and mHoldObj2 are released here, clearing the links on both
                    // sides.
                    if( mHoldObj1 != null )
                    {
                        mHoldObj1.isHold = false;
                        mHoldObj1.mHoldOwner = null;
                        mHoldObj1 = null;
                    }
                    if( mHoldObj2 != null )
                    {
                        mHoldObj2.isHold = false;
                        mHoldObj2.mHoldOwner = null;
                        mHoldObj2 = null;
                    }
                }
            }
        }

        public virtual void UpdateSprite()
        {
            if( pSprite == null )
            {
                return;
            }

            if (mRender == false )
            {
                return;
            }

            // A stage of -1 is always drawn; any other stage is drawn only while it is the viewed
            // one.
            if( mStg != -1 && (mStg != StageManger.mpInstance.mViewTargrt) )
            {
                return;
            }

            // The object joins the draw list only if its batch accepts another quad. The held
            // sprite is added regardless and follows the owner by mHoldOfs.
            bool res = pSprite.mpBatch.IncreaseQuadCount();
            UpdateVib();
            if (res == true)
            {
                CUtil.mpDrawListBGRef.Add(this);
            }

            if (mHoldSprite != null)
            {
                mHoldSprite.mPos = mPos + mHoldOfs;
                mHoldSprite.pSprite.mpBatch.IncreaseQuadCount();
                CUtil.mpDrawListBGRef.Add(mHoldSprite);
            }
        }



        /// <summary>
        /// Adds 1 to the Y speed each frame while gravity is on, but unlike AnimalSprite it does
        /// not clamp or zero the speed on landing.
        /// </summary>
        public virtual void GroundCheck()
        {
            if (mGravity == true)
            {
                mAcc.Y += 1;
                if (mPos.Y >= 280)
                {
                    mPos.Y = 280;
                    mGround = true;
                }
                else
                {
                    mGround = false;
                }
            }
        }

        /// <summary>
        /// Returns 0 for the same attribute. It returns 1 or 2 when the rank gap is 1 or 3, and -1
        /// otherwise. For a gap of 1, a lower incoming rank gives 1; for a gap of 3 the rule
        /// reverses, so for ranks 3 and 0 the incoming 3 gives 1.
        /// </summary>
        public int ElementCheck(int attr)
        {
            int ret = -1;
            int diff = System.Math.Abs(AttrParam.attr[attr] - AttrParam.attr[mAttr]);
            if (attr == mAttr)
            {
                ret = 0;
            }
            else if (diff == 1 || diff == 3)//有利/不利属性
            {
                if (diff == 3)
                {
                    if (AttrParam.attr[attr] > AttrParam.attr[mAttr])
                    {
                        ret = 1;
                    }
                    else
                    {
                        ret = 2;
                    }
                }
                else
                {
                    if (AttrParam.attr[attr] < AttrParam.attr[mAttr])
                    {
                        ret = 1;
                    }
                    else
                    {
                        ret = 2;
                    }
                }
            }

            return ret;
        }

        public void AddVecX(float x)
        {
            mAcc.X += x;
        }

        public virtual void SetUnique()
        {
            isVanish = false;
        }

        public virtual void Revive()
        {
        }

        /// <summary>
        /// The position is truncated to integers, and the copy keeps this object's stage, texture
        /// and cell.
        /// </summary>
        public virtual void AddClone(Vector2 pos)
        {
            SpriteManager.mpInstance.addObjSprite(mStg, mTex_Id, mCol, mRow, (int)pos.X, (int)pos.Y);
        }
    }
    

}
