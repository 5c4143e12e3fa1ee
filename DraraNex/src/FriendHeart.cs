using System;
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	//=====================================================================
	//
	//仲間のハート
	//
	//=====================================================================
	/// <summary>
	/// Heart sent by a friend dog to the player pet (UIManager.SetHeart). It flies like AutoRing
	/// and goes back to idle on arrival; nothing else happens to the pet.
	/// </summary>
	public class FriendHeart : BaseSprite
	{
		//ステップ 0:待機 1:飛行中
		public int			mStep;
		//距離
		public float		mDist;
		//対象ロードム
		public BaseElravo	mTagDog;

		//初期値
		public Vector2 mDefault;

		public FriendHeart()
		{
		}

		//***************************************************
		//更新
		//***************************************************
		public override void Update()
		{
			if(mStep == 0) return;

			// No pet, or the pet is gone: the flight just ends.
			if(mTagDog == null || !mTagDog.mActive)
			{
				mStep = 0;
				return;
			}

			// Aims at the pet's head anchor, the point BaseDog places the head sprite at.
			mTarget.X = mTagDog.mMouthX;
			mTarget.Y = mTagDog.mPos.Y - mTagDog.head_ofs[1]*mTagDog.mScale - mTagDog.body_ofs[1]*mTagDog.mScale;

			Vector2 vec = mTarget - mPos;
			mDist = vec.Length();

			//到着
			if(mDist < 3)
			{
				mStep = 0;
				mPos = mDefault;
				return;
			}

			// Same flight speed as AutoRing (4 per frame).
			vec = vec.Normalize();
			mPos = mPos + (vec*4);

			if(pSprite != null)
			{
				//空きがあるときだけ
				if(pSprite.mpBatch.IncreaseQuadCount())
				{
					CUtil.mpDrawListBGRef.Add(this);
				}
			}
		}

		//***************************************************
		//ターゲット設定
		//***************************************************
		public void SetTarget(BaseElravo dog)
		{
			mTagDog = dog;
			mStep = 1;
			mPos = mDefault;
			mRender = true;
		}
	}
}
