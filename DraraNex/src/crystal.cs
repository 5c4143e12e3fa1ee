/*
 * Runs a crystal object that creates up to three held crystal objects and carries them in fixed
 * slots; the file also holds a class of static music handles. Set fills mNutType with the indexes
 * of the mCrystalType entries that differ from this object's texture id. Every 6000 frames, if
 * isCreate is set, CriateCrystal fills the first empty slot with a new crystal of the matching
 * kind. Every 600 frames the stage gets a heal call. Each frame the held objects are placed at
 * their slot offsets, mirrored by mFlip, and a slot is dropped once its object stops being held or
 * gets another owner.
 */
using System;
using SecureString = System.String;
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	//================================================================
	//================================================================
	public class CrystalSprite : ObjSprite
	{
		//クリスタルが使用してるヌート情報
		//表示位置
		public int[][] mNutsPos;

		//クリスタルが使用してるヌート情報
		public int[] mNutType;

		//クリスタルの種類
		public int[] mCrystalType;

		public int mNutFrame;
		public int mHealFrame;

		public bool isCreate;

		//================================================================
		//================================================================
		public CrystalSprite()
		{
			// Slot offsets from the crystal's position: X of -32, 64 and 160, all at Y -128;
			// Update mirrors X when mFlip is false.
			mNutsPos = new int[3][];

			mNutsPos[0] = new int[2];
			mNutsPos[1] = new int[2];
			mNutsPos[2] = new int[2];

			mNutsPos[0][0] = - 32;mNutsPos[0][1] = -128;
			mNutsPos[1][0] =   64;mNutsPos[1][1] = -128;
			mNutsPos[2][0] =  160;mNutsPos[2][1] = -128;
			mCrystalType = new int[4];
			mCrystalType[0] = 196;
			mCrystalType[1] = 197;
			mCrystalType[2] = 198;
			mCrystalType[3] = 199;

			mNutType = new int[3];
		}


		public override void Update()
		{
			mNutFrame++;
			// The counter wraps even when isCreate is false, so creation can only happen on a
			// 6000-frame boundary.
			if(mNutFrame >= 6000)
			{
				mNutFrame = 0;

				if(isCreate)
				{
					CriateCrystal();
				}
			}

			mHealFrame++;
			if(mHealFrame >= 600)
			{
				mHealFrame = 0;
				StageManger.mpInstance.SetCrystalHeal(mStg,mAttr);
			}


			UpdateSprite();

			if(mHoldObj1 != null)
			{
				if(mHoldObj1.isHold)
				{
					// Slot 0 lands at mPos.X - 32 when flipped and at mPos.X + 32 otherwise, plus
					// OfsX and mVibOfsX; its depth is set just below this object's.
					mHoldObj1.mPos.Y = mPos.Y + mNutsPos[0][1] + (int)OfsY;
					if(mFlip == true)
					{
						mHoldObj1.mPos.X = mPos.X + mNutsPos[0][0] + (int)OfsX + mVibOfsX;
					}
					else
					{
						mHoldObj1.mPos.X = mPos.X - mNutsPos[0][0] + (int)OfsX + mVibOfsX;
					}

					mHoldObj1.Zdepth = Zdepth - 0.000001f;
					mHoldObj1.mFlip = mFlip;

					// The ownership check runs after positioning, so an object taken by another
					// owner is placed once more before it is released.
					if(mHoldObj1.mHoldOwner != this)
					{
						mHoldObj1.isHold = false;
						mHoldObj1 = null;
					}
				}
				else
				{
					mHoldObj1 = null;
				}
			}
			if(mHoldObj2 != null)
			{
				if(mHoldObj2.isHold)
				{
					mHoldObj2.mPos.Y = mPos.Y + mNutsPos[1][1] + (int)OfsY;
					if(mFlip == true)
					{
						mHoldObj2.mPos.X = mPos.X + mNutsPos[1][0] + (int)OfsX + mVibOfsX;
					}
					else
					{
						mHoldObj2.mPos.X = mPos.X - mNutsPos[1][0] + (int)OfsX + mVibOfsX;
					}

					mHoldObj2.Zdepth = Zdepth - 0.000001f;
					mHoldObj2.mFlip = mFlip;

					if(mHoldObj2.mHoldOwner != this)
					{
						mHoldObj2.isHold = false;
						mHoldObj2 = null;
					}
				}
				else
				{
					mHoldObj2 = null;
				}
			}

			if(mHoldObj3 != null)
			{
				if(mHoldObj3.isHold)
				{
					mHoldObj3.mPos.Y = mPos.Y + mNutsPos[2][1] + (int)OfsY;
					if(mFlip == true)
					{
						mHoldObj3.mPos.X = mPos.X + mNutsPos[2][0] + (int)OfsX + mVibOfsX;
					}
					else
					{
						mHoldObj3.mPos.X = mPos.X - mNutsPos[2][0] + (int)OfsX + mVibOfsX;
					}

					mHoldObj3.Zdepth = Zdepth - 0.000001f;
					mHoldObj3.mFlip = mFlip;

					if(mHoldObj3.mHoldOwner != this)
					{
						mHoldObj3.isHold = false;
						mHoldObj3 = null;
					}
				}
				else
				{
					mHoldObj3 = null;
				}
			}
		}

		public override void Render()
		{
			base.Render();
		}


		//***************************************************
		//情報をセット
		//***************************************************
		public override void Set(int stg,int objId,int col,int row)
		{
			//ベースの情報をセットする
			base.Set(stg,objId,col,row);

			//所持しているヌート情報
			mNutType[0] = 0;
			mNutType[1] = 0;
			mNutType[2] = 0;

			//自身のテクスチャ、クリスタル以外をセットする
			int val = 0;
			// With mTex_Id 197 the loop skips index 1 and fills mNutType with 0, 2 and 3.
			for(int i=0; i< 4 ;i++){

				if(mCrystalType[i] != mTex_Id){
					mNutType[val] = i;
					val++;
				}
			}
		}

		public void CriateCrystal()
		{
			// Each call fills at most one slot, the first empty one of 1, 2 and 3. A null result
			// from addCrystal leaves the slot empty for the next cycle, and the fixed spawn point
			// is overwritten by Update's slot placement.
			if(mHoldObj1 == null)
			{
				mHoldObj1 = SpriteManager.mpInstance.addCrystal(mStg,new Vector2(400.0f,280.0f),mNutType[0],false);
				if(mHoldObj1 != null)
				{
					mHoldObj1.isHold = true;
					mHoldObj1.mHoldOwner = this;
				}
			}
			else if(mHoldObj2 == null)
			{
				mHoldObj2 = SpriteManager.mpInstance.addCrystal(mStg,new Vector2(400.0f,280.0f),mNutType[1],false);
				if(mHoldObj2 != null)
				{
					mHoldObj2.isHold = true;
					mHoldObj2.mHoldOwner = this;
				}
			}
			else if(mHoldObj3 == null)
			{
				mHoldObj3 = SpriteManager.mpInstance.addCrystal(mStg,new Vector2(400.0f,280.0f),mNutType[2],false);
				if(mHoldObj3 != null)
				{
					mHoldObj3.isHold = true;
					mHoldObj3.mHoldOwner = this;
				}
			}
		}
	}

	//=====================================================================
	//ゲーム内で流す音楽
	//=====================================================================
	public class CGameMusic
	{
		//やけのこえ
		static public int yakennokoe = -1;
		//今のエンディング
		static public int imanoending = -1;

		/// <summary>
		/// The static music handles all start at -1.
		/// </summary>
		static public int yakennokoe_g = -1;
	}

}
