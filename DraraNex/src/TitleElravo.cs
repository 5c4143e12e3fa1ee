using System;
using Sce.PlayStation.Core;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	/// <summary>
	/// The pet on the title, chained at its start position and outside the 8x8 world (mStg -1, so it
	/// is drawn only while mViewTargrt is -1). Taps and flicks reach it through the BaseElravo
	/// SetTargetPos and SetMode, since Init makes it the player slot. When the start chain ends,
	/// ChainSprite sets mState 1 and the pet hands over to play: it picks the area, creates the
	/// player pet in its place, opens the curtain and removes itself.
	/// </summary>
	public class TitleElravo : BaseElravo
	{
		public TitleElravo ()
		{

		}
		public override void Destroy()
		{
			if(mSprite != null)
			{
				mSprite.Destroy();
				mSprite = null;
			}
			mParaSprite = null;
		}
		
		/// <summary>
		/// The same look and tables as the player pet (BaseDog.Init), but only the rows the title
		/// uses: faces 0 to 5 (ElravoFState Normal..Attack), body stand 0, sleep 3, sit 6, dig 7,
		/// marking 8 and excrete 11. The head offset row follows the face, as in BaseDog.
		/// </summary>
		public override void Init()
		{
			for(int i = 0;i<10;i++)
			{
				mHeadPtn[i] = new int[2][];
				mHeadPtn[i][0] = new int[2];
				mHeadPtn[i][1] = new int[2];
			}
			for(int i = 0;i<12;i++)
			{
				mBodyPtn[i] = new int[2][];
				mBodyPtn[i][0] = new int[2];
				mBodyPtn[i][1] = new int[2];
				
				mHeadOfsTbl[i] = new int[2][];
				mHeadOfsTbl[i][0] = new int[2];
				mHeadOfsTbl[i][1] = new int[2];
				
				mBodyOfsTbl[i] = new int[2][];
				mBodyOfsTbl[i][0] = new int[2];
				mBodyOfsTbl[i][1] = new int[2];
			}
			SetHeadPtn(0, 0,0, 1,0);
			SetHeadPtn(1, 2,0, 3,0);
			SetHeadPtn(2, 4,0, 5,0);
			SetHeadPtn(3, 0,1, 1,1);
			SetHeadPtn(4, 2,1, 3,1);
			SetHeadPtn(5, 4,1, 5,1);
			
			SetHeadOfs(0, 80,15, 80,15);
			SetHeadOfs(1, 80,10, 80,10);
			SetHeadOfs(2, 80,-25, 80,-25);
			SetHeadOfs(3, 80,15, 80,15);
			SetHeadOfs(4, 80,10, 80,10);
			SetHeadOfs(5, 80,15, 80,20);
			
			SetBodyPtn(0, 0,0, 0,0);
			SetBodyPtn(3, 1,1, 1,1);
			SetBodyPtn(6, 1,2, 1,2);
			SetBodyPtn(7, 0,4, 1,4);
			SetBodyPtn(8, 0,3, 1,3);
			SetBodyPtn(11, 1,2, 2,2);
			
			// Only the Y of the body offset is read.
			SetBodyOfs(3, 0,20, 0,20);
			SetBodyOfs(7, -5,0, -5,-1);
			
			// Body frame waits by pattern.
			mAnimTbl[3] = 20;
			mAnimTbl[6] = 20;
			mAnimTbl[7] = 25;
			mAnimTbl[8] = 10;
			mAnimTbl[11] = 20;
			
			// Blink cycle: each wait holds one head frame, and the frames alternate.
			mWorkTbl[0] = 5;
			mWorkTbl[1] = 30;
			mWorkTbl[2] = 5;
			mWorkTbl[3] = 60;
			mWorkTbl[4] = 5;
			mWorkTbl[5] = 5;
			mWorkTbl[6] = 30;
			
			mScale = 1.4f;
			mFlip = false;
			mBlinkWait = CUtil.Rand%10;
			mState = 0;
			mStateF = ElravoFState.Normal;
			mSprite = new SpriteDog();
			mSprite.SetSprite(0);
			mSprite.mStg = mStg;
			CUtil.mpDogsListRef.Add(mSprite);
			
			mHeadSize[0] = mSprite.GetHead().GetTileWidth(0);
			mHeadSize[1] = mSprite.GetHead().GetTileHeight(0);
			mBodySize[0] = mSprite.GetBody().GetTileWidth(0);
			mBodySize[1] = mSprite.GetBody().GetTileHeight(0);
			
			// Taps and flicks on the title reach the player slot, which a past game left at -1.
			SpriteManager.mpInstance.mPlayerId = mId;
		}
		
		/// <summary>
		/// State 0: stands chained and shows what the taps and flicks set. State 1: starts play once.
		/// State -1: done, waiting for SpriteManager.UpdateSprite to drop it.
		/// </summary>
		public override void Update()
		{
			if(mState == -1)
			{
				return;
			}
			if(mState == 1)
			{
				StartPlay();
				return;
			}
			
			// A tap wakes it. Marking, digging and excreting last 60 frames;
			// SetTargetPos and SetMode restart mWait, except SetMode(3), so a new dig does it here.
			if(isTouch)
			{
				if(isSleep)
				{
					mStateF = ElravoFState.Normal;
				}
				isSit = false;
				isSleep = false;
			}
			if(isSuna && !mDig)
			{
				mWait = 0;
			}
			mDig = isSuna;
			mWait++;
			if(mWait > 60)
			{
				isMarking = false;
				isSuna = false;
				isUnko = false;
			}
			
			if(isSleep)
			{
				mStateF = ElravoFState.Peace;
				anm_ptn_b = 3;
			}
			else if(isUnko)
			{
				anm_ptn_b = 11;
			}
			else if(isMarking)
			{
				anm_ptn_b = 8;
			}
			else if(isSuna)
			{
				anm_ptn_b = 7;
			}
			else if(isSit)
			{
				anm_ptn_b = 6;
			}
			else
			{
				anm_ptn_b = 0;
			}
			
			// ElravoFState 0..5 and the face rows 0..5 are in the same order.
			mFaceMotion = (int)mStateF;
			if(mFaceMotion > 5)
			{
				mFaceMotion = 0;
			}
			
			mBlinkWait++;
			if(mBlinkWait > mWorkTbl[mRibbitWait])
			{
				mBlinkWait = 0;
				mRibbitWait++;
				if(mRibbitWait > 6)
				{
					mRibbitWait = 0;
				}
				mFaceAnim = 1 - mFaceAnim;
			}
			
			mSway++;
			if(mSway > mAnimTbl[anm_ptn_b])
			{
				mSway = 0;
				mBodyAnim = 1 - mBodyAnim;
			}
			
			head_ofs[0] = mHeadOfsTbl[mFaceMotion][mFaceAnim][0];
			head_ofs[1] = mHeadOfsTbl[mFaceMotion][mFaceAnim][1];
			body_ofs[1] = mBodyOfsTbl[anm_ptn_b][mBodyAnim][1];
			
			// Draws head and body and clears isTouch for the next frame.
			UpdateSprite();
		}
		
		/// <summary>
		/// Hands over to play: a random area (as the chrysalis teleport picks one) with its name
		/// banner, the player pet at this position with the chosen element (addSprite sets
		/// mPlayerId), and the curtain, whose opening sets UIManager.mState 2. The area is set
		/// first, so the new pet is added to the area in view.
		/// </summary>
		void StartPlay()
		{
			StageManger.mpInstance.mViewTargrt = CUtil.Rand%64;
			UIManager.mpInstance.SetStgName();
			
			SpriteManager.mpInstance.addSprite(mHp, StageManger.mpInstance.mViewTargrt, SpriteType.TypeElravo,
				(int)mPos.X, (int)mPos.Y, UIManager.mpInstance.mSelectElement);
			
			CurtainManager.mpInstance.Move(0);
			
			// The slot is freed by SpriteManager.UpdateSprite on the next frame, so drop the ids
			// that still point at it.
			UIManager.mpInstance.mTitleDogID = -1;
			UIManager.mpInstance.mChain.mHoldId = -1;
			mState = -1;
			mActive = false;
		}
		
		bool mDig;
	}
}
