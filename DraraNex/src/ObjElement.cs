/*
 * An element that moves by a pluggable ElementUpdate, queues periodic damage hits, and expires.
 * Set configures size, collision, the updater chosen by row and attribute-based stats; Update runs
 * the updater and then LifeUpdate; Render animates between two tile columns. UpdatePos and
 * UpdatePos2 both move, clamp X and queue the damage hit, and UpdatePos2 also clamps Y.
 */
using PSM_Pygmy_Lib;
using static PSM_Pygmy_Lib.Pyg_Graphics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace DraraNex
{
	public class ObjElement : ObjSprite
	{
		// 更新
		public ElementUpdate mUpdater;
		public int mWait;
		public Vector2 pos_old;

		public int mAnmCol;
		public int mAnmWait;
		public int mVibWait;
		public BaseSprite mRect;
		public int mAnmFrame = 30;

		public ObjElement() : base()
		{
			// Random start values stagger elements created together: for non-negative Rand the
			// first move wait is 60 to 119 frames and the extra animation delay 0 to 29.
			mWait = CUtil.Rand % 60 + 60;
			mAnmWait = CUtil.Rand % 30;
		}

		public override void Set(int stg, int objId, int col, int row)
		{
			mStg = stg;
			pSprite = SpriteMgr.GetTileSprite(CharaParam.mParams[objId].mFilename);
			mTex_Id = objId;
			mCol = col;
			mRow = row;
			mRange[0] = pSprite.GetTileWidth(0);
			mRange[1] = pSprite.GetTileHeight(0);
			mScale = (1.2f + 0.2f);
			mRangeCol[0] = mRange[0] * mScale;
			mRangeCol[1] = mRange[1] * mScale;
			Zdepth = 0.3f;

			mActive = true;
			mHp = mHpMax = 1;

			// Next, row picks the updater: 2 random, 3 wind, 0 follow, and any other row
			// repulsion.
			mLife = 60;

			// 更新オブジェクト取得
			if ( row == 2 ) mUpdater = new ElementRandUpdate(this);
			else if ( row == 3 ) mUpdater = new ElementWindUpdate(this);
			else if ( row == 0 ) mUpdater = new ElementFollowUpdate(this);
			else mUpdater = new ElementRepulsionUpdate(this);

			OfsY = 40.0f;

			mStage_Width = ElravoApp.mpInstance.mStgWidth;
			// One attack object is made here and reused for every hit this element queues; mAttr
			// must already be set, since it decides which SetInfo slot receives 10.
			mAtk = new AttackCollision();

			// 攻撃力」
			if ( mAttr == App.Attr.Normal ) SetInfo(10, 0, 0, 0, 0, 20, 0, 0, 0);
			else if ( mAttr == App.Attr.Fire ) SetInfo(0, 10, 0, 0, 0, 20, 0, 0, 0);
			else if ( mAttr == App.Attr.Aqua ) SetInfo(0, 0, 10, 0, 0, 20, 0, 0, 0);
			else SetInfo(0, 0, 0, 10, 0, 20, 0, 0, 0);
		}

		public override void Update()
		{
			if ( !mActive )
			{
				return;
			}

			// 更新
			if ( mUpdater != null ) mUpdater.Update();

			// 死亡判定
			LifeUpdate();

		}


		// 死亡判定
		public override void LifeUpdate()
		{
			if ( !isLifeGage )
			{
				return;
			}

			// The check runs once every mLifeFrameMax + 1 frames. With isVanish, each check has a
			// half chance to lose one HP and a quarter chance to spawn a character sprite here,
			// add 1 to the stage environment and die.
			mLifeFrame++;
			if ( mLifeFrame > mLifeFrameMax )
			{
				mLifeFrame = 0;

				if ( isVanish )
				{
					if ( CUtil.Rand % 2 == 0 ) mHp--;
					if ( CUtil.Rand % 4 == 0 )
					{
						// 経験値になる
						// 親にかえす
						SpriteManager.mpInstance.addCharacterSprite(mStg, mAttr, mPos, 0);
						StageManger.mpInstance.mStage[mStg].AddEnv(1);
						mHp = 0;
					}
				}

				// On death both held objects are released, clearing their hold flag and owner so
				// they do not point at an inactive element.
				if ( mHp <= 0 )
				{
					mHp = 0;
					mActive = false;

					if ( mHoldObj1 != null )
					{
						mHoldObj1.isHold = false;
						mHoldObj1.mHoldOwner = null;
						mHoldObj1 = null;
					}
					if ( mHoldObj2 != null )
					{
						mHoldObj2.isHold = false;
						mHoldObj2.mHoldOwner = null;
						mHoldObj2 = null;
					}
				}			
			}
		}

		public override void Render()
		{
			if ( !mActive )
			{
				return;
			}

			if ( !mRender )
			{
				return;
			}

			// mAnmCol toggles between 0 and 1 every 31 + mAnmWait frames, so the drawn column
			// alternates between mCol and mCol - 1.
			mAnmFrame--;
			if ( mAnmFrame < 0 )
			{
				mAnmFrame = 30 + mAnmWait;
				mAnmCol++;
				if ( mAnmCol > 1 ) mAnmCol = 0;
			}

			if ( pSprite != null )
			{
				// アニメ
				pSprite.AddQuad(
					mPos.X + OfsX, mPos.Y + OfsY, mRange[0], mRange[1], mScale, mAngle, mCol - mAnmCol, mRow, 0, mFlip, CUtil.mpv2Center, Zdepth, 0.5f);
			}
		}

		public void UpdatePos()
		{
			pos_old = mPos;
			mPos.X += mAcc.X;
			mPos.Y += mAcc.Y;
			// Acceleration decays by 20% per frame, except that beam elements keep their X speed.
			if ( mType != ObjectType.BeamElement ) mAcc.X *= 0.8f;
			mAcc.Y *= 0.8f;

			// 画面外なら戻せ
			float max_x = mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50;
			float min_x = mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50;

			// Past either bound, X falls back to the previous X, itself clamped to the bound; a
			// beam element is also deactivated.
			if ( mPos.X > max_x )
			{
				if ( pos_old.X > max_x ) pos_old.X = max_x;
				mPos.X = pos_old.X;
				if ( mType == ObjectType.BeamElement )
				{
					mActive = false;
				}
			}
			else if ( mPos.X < min_x )
			{
				if ( pos_old.X < min_x ) pos_old.X = min_x;
				mPos.X = pos_old.X;
				if ( mType == ObjectType.BeamElement )
				{
					mActive = false;
				}
			}

			// ダメりあり
			mVibWait++;
			if ( mVibWait > 30 )
			{
				mVibWait = 0;

				// Every 31 frames a hit is queued with damage (Rand % mPow + 1) * 3, so mPow 4
				// gives 3 to 12, while beams deal 4 with type 3; the hit's Y adds OfsY twice.
				mAtk.mDmg = ( CUtil.Rand % mPow + 1 ) * 3;
				mAtk.mAttr = mAttr;
				mAtk.mPos.X = mPos.X + OfsX;
				mAtk.mPos.Y = mPos.Y + OfsY + OfsY;
				mAtk.mStg = mStg;
				mAtk.mActive = true;
				mAtk.mFrame = 1;
				mAtk.mRange = mRange[0];
				mAtk.mOwnerObj = this;
				if ( mType == ObjectType.BeamElement )
				{
					mAtk.mDmg = 4;
					mAtk.mType = 3;
				}
				else
				{
					mAtk.mType = 0;
				}
				AtkManager.mpInstance.Add(mAtk);
			}

			// 犬がとおったら弱体化
			if ( mInfo[7] != 0 )
			{
				// While airborne, a match from GetFriendDog clears mInfo[7] and ends the update;
				// on the ground it is cleared too.
				if ( !mGround )
				{
					if ( SpriteManager.mpInstance.GetFriendDog(mPos.X, mPos.Y, -1, mInfo[7], mRange[0]) )
					{
						mInfo[7] = 0;
						return;
					}
				}
				else
				{
					mInfo[7] = 0;
				}
			}
		}

		public void UpdatePos2()
		{
			pos_old = mPos;
			mPos.X += mAcc.X;
			mPos.Y += mAcc.Y;
			if ( mType != ObjectType.BeamElement ) mAcc.X *= 0.8f;
			mAcc.Y *= 0.8f;

			// 画面外なら戻せ
			float max_x = mStage_Width + ElravoApp.mpInstance.mStgColWidthH + 50;
			float min_x = mStage_Width - ElravoApp.mpInstance.mStgColWidthH - 50;

			if ( mPos.X > max_x )
			{
				if ( pos_old.X > max_x ) pos_old.X = max_x;
				mPos.X = pos_old.X;
				if ( mType == ObjectType.BeamElement )
				{
					mActive = false;
				}
			}
			else if ( mPos.X < min_x )
			{
				if ( pos_old.X < min_x ) pos_old.X = min_x;
				mPos.X = pos_old.X;
				if ( mType == ObjectType.BeamElement )
				{
					mActive = false;
				}
			}

			// 地面以上にあるようにしている
			if ( mPos.Y >= 280 )
			{
				// Y is held in the band 180 to 280.
				mPos.Y = 280;
			}
			else if ( mPos.Y < 180 )
			{
				mPos.Y = 180;
			}

			// ダメりあり
			mVibWait++;
			if ( mVibWait > 30 )
			{
				mVibWait = 0;

				mAtk.mDmg = ( CUtil.Rand % mPow + 1 ) * 3;
				mAtk.mAttr = mAttr;
				mAtk.mPos.X = mPos.X + OfsX;
				mAtk.mPos.Y = mPos.Y + OfsY + OfsY;
				mAtk.mStg = mStg;
				mAtk.mActive = true;
				mAtk.mFrame = 1;
				mAtk.mRange = mRange[0];
				// Unlike UpdatePos, this leaves mAtk.mOwnerObj unchanged.
				if ( mType == ObjectType.BeamElement )
				{
					mAtk.mDmg = 4;
					mAtk.mType = 3;
				}
				else
				{
					mAtk.mType = 0;
				}
				AtkManager.mpInstance.Add(mAtk);
			}

			// 犬がとおったら弱体化
			if ( mInfo[7] != 0 )
			{
				if ( !mGround )
				{
					if ( SpriteManager.mpInstance.GetFriendDog(mPos.X, mPos.Y, -1, mInfo[7], mRange[0]) )
					{
						mInfo[7] = 0;
						return;
					}
				}
				else
				{
					mInfo[7] = 0;
				}
			}
		}
	}
}
