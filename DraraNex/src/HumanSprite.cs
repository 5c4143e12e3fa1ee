/*
 * Drives a scripted character that moves to a turning point, comes back, pauses, then leaves
 * downward, triggers the curtain and deactivates itself. mEndType picks one of two variants: 0
 * moves mPos directly and animates columns, while any other value pushes mAcc and sways rows at
 * half scale. Init must run before Update, since it sets the sprite, its range and the screen
 * height that the exit test uses.
 */
using static PSM_Pygmy_Lib.Pyg_Graphics;

namespace DraraNex
{
	public class HumanSprite : AnimalSprite
	{
		/// <summary>
		/// Values 0 and 1 alternate the looping animation; 2, set on leaving state 0, stops it.
		/// </summary>
		public int mAnmState = 0;
		public int mEndType;
		public int mDeviceHeight;

		public HumanSprite()
		{
		}

		public void Init()
		{
			if (mEndType == 0)
			{
				//下の表示の時
				//正面
				mPtn_f_num[0][0][0] = 1;
				mPtn_f_num[0][0][1] = 0;
				mPtn_f_num[0][1][0] = 1;
				mPtn_f_num[0][1][1] = 1;
				//背中
				mPtn_f_num[1][0][0] = 1;
				mPtn_f_num[1][0][1] = 0;
				mPtn_f_num[1][1][0] = 1;
				mPtn_f_num[1][1][1] = 1;
				//右
				mPtn_f_num[2][0][0] = 1;
				mPtn_f_num[2][0][1] = 0;
				mPtn_f_num[2][1][0] = 1;
				mPtn_f_num[2][1][1] = 1;
				//左
				mPtn_f_num[3][0][0] = 1;
				mPtn_f_num[3][0][1] = 0;
				mPtn_f_num[3][1][0] = 1;
				mPtn_f_num[3][1][1] = 1;
				//death
				mPtn_f_num[4][0][0] = 1;
				mPtn_f_num[4][0][1] = 0;
				mPtn_f_num[4][1][0] = 1;
				mPtn_f_num[4][1][1] = 1;
			}
			else
			{
				//上の表示の時
				//正面
				mPtn_f_num[0][0][0] = 0;
				mPtn_f_num[0][0][1] = 0;
				mPtn_f_num[0][1][0] = 0;
				mPtn_f_num[0][1][1] = 2;
				//背中
				mPtn_f_num[1][0][0] = 0;
				mPtn_f_num[1][0][1] = 0;
				mPtn_f_num[1][1][0] = 0;
				mPtn_f_num[1][1][1] = 2;
				//右
				mPtn_f_num[2][0][0] = 0;
				mPtn_f_num[2][0][1] = 0;
				mPtn_f_num[2][1][0] = 0;
				mPtn_f_num[2][1][1] = 2;
				//左
				mPtn_f_num[3][0][0] = 0;
				mPtn_f_num[3][0][1] = 0;
				mPtn_f_num[3][1][0] = 0;
				mPtn_f_num[3][1][1] = 2;
				//death
				mPtn_f_num[4][0][0] = 0;
				mPtn_f_num[4][0][1] = 0;
				mPtn_f_num[4][1][0] = 0;
				mPtn_f_num[4][1][1] = 2;
			}

			mAnmWait[0] = 12;
			mAnmWait[1] = 20;
			mAnmWait[2] = 20;
			mAnmWait[3] = 20;
			mAnmWait[4] = 20;

			if (mEndType == 0)
			{
				pSprite = SpriteMgr.GetTileSprite(CharaParam.mParams[176].mFilename);
			}
			else { 
				pSprite = SpriteMgr.GetTileSprite(CharaParam.mParams[177].mFilename);
				mScale = 0.5f;
			}
			// Captured once here; state 4 of Update compares against this height plus 200.
			mDeviceHeight = ElravoApp.mpInstance.mDrawHeight;

			mRange[0] = pSprite.GetTileWidth(0);
			mRange[1] = pSprite.GetTileHeight(0);

			mType = ObjectType.Unique;
		}

		public override void Update()
		{
			mFrame++;

			if (mEndType == 0)
			{
				//口の動き
				if (mFrame > 5)
				{
					mFrame = 0;

					if (mAnmState == 0)
					{
						mCol++;
						if (mCol >= 2)
						{
							mAnmState = 1;
						}
					}
					else if (mAnmState == 1)
					{
						mCol--;
						if (mCol <= 0)
						{
							mAnmState = 0;
						}
					}
				}

				//初期状態
				if (mState == 0)
				{
					//定位置まで歩く
					mPos.Y -= 1;
					if (mPos.Y < 200)
					{
						mAnmState = 2;
						mState++;
						mCol = 0;
						mRow = 0;
					}
				}
				//定位置に行ったとき
				else if (mState == 1)
				{
					mPos.Y += 2;//少し急ぐ
					if (mPos.Y > 450)
					{
						mState++;
					}
				}
				else if (mState == 2)
				{
					mWait++;
					// State 3 counts from 0 because mWait is reset here; it is not reset on
					// entering state 4.
					if (mWait > 150)
					{
						mState++;
						mCol = 1;
						mWait = 0;
					}
				}
				else if (mState == 3)
				{
					mWait++;
					if (mWait > 120)
					{
						mState++;
					}
				}
				else if (mState == 4)
				{
					mPos.Y += 2;//さらに急ぐ
					// Clamps Y to the exit line before asking the curtain to move and stopping
					// this sprite.
					if (mPos.Y >= (mDeviceHeight + 200))
					{
						mState++;
						mPos.Y = mDeviceHeight + 200;
						CurtainManager.mpInstance.Move(0);
						mActive = false;
					}
				}
			}
			else
			{
				//体の揺れ 上から出てくるので
				if (mFrame > 30)
				{
					mFrame = 0;

					if (mAnmState == 0)
					{
						mRow = 0;
						mAnmState = 1;
					}
					else if (mAnmState == 1)
					{
						mRow = 2;
						mAnmState = 0;
					}
				}

				//初期状態
				if (mState == 0)
				{
					//定位置まで歩く
					mAcc.Y -= 0.7f;
					mAcc.X -= 0.125f;

					if (mPos.Y < 200)
					{
						mAnmState = 2;
						mState++;
						mRow = 0;
					}
				}
				//定位置に行ったとき
				else if (mState == 1)
				{
					mAcc.Y += 0.8f;//少し急ぐ
					mAcc.X -= 0.3f;
					if (mPos.Y > 450)
					{
						mState++;
					}
				}
				else if (mState == 2)
				{
					mWait++;
					if (mWait > 150)
					{
						mState++;
						mWait = 0;
						mRow = 1;
					}
				}
				else if (mState == 3)
				{
					mWait++;
					if (mWait > 120)
					{
						mState++;
					}
				}
				else if (mState == 4)
				{
					mAcc.Y += 1;//さらに急ぐ
					if (mPos.Y >= (mDeviceHeight + 200))
					{
						mState++;
						mPos.Y = mDeviceHeight + 200;
						CurtainManager.mpInstance.Move(0);
						mActive = false;
					}
				}
			
			}

			mPos.X += mAcc.X;
			mPos.Y += mAcc.Y;

			//加速度処理。
			mAcc.X *= 0.4f;
			mAcc.Y *= 0.4f;


			DmgUpdate();
			UpdateSprite();
		}
		public override void Render ()
		{
			base.Render();
		}
	}
}
