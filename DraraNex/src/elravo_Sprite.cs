/*
 * Three stage characters, each stepped once per frame through Update. HeavenElravo fills its
 * pattern and offset tables in Init, animates a head and body on a SpriteDog with a separate wing
 * sprite, rises once its wait counter passes 90, and when it reaches Y = -200 it asks
 * CurtainManager to move. ChrysalisSprite regains HP over time and at full HP spawns a new
 * character through SpriteManager; tapping it starts a countdown that deletes a saved item and
 * sends it to a random stage. SunSprite drifts between stages and cycles through three quake
 * states that it reports in StageManger.mQuakeStgSt. It also emits element sprites and keeps a map
 * icon in step with its stage.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	/// <summary>
	/// Init must run before Update, because Update indexes the tables and uses mSprite and mWing,
	/// which Init creates.
	/// </summary>
	public class HeavenElravo : BaseElravo
	{
		public HeavenElravo ()
		{

		}
		/// <summary>
		/// Destroys the SpriteDog made in Init and drops the references to it and mParaSprite.
		/// </summary>
		public override void Destroy()
		{
			mSprite.Destroy();
			mSprite = null;
			mParaSprite = null;
		}
		
		/// <summary>
		/// Fills the head (mHeadPtn), body (mBodyPtn) and offset (mHeadOfsTbl, mBodyOfsTbl) tables. Each entry is [pattern][frame
		/// 0 or 1][col or row], so each pattern toggles between two frames.
		/// </summary>
		public override void Init()
		{
			// Only mHeadPtn[0] to mHeadPtn[8] are filled below, and Update indexes mHeadPtn with mFaceMotion, which stays 0 here.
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
			mHeadPtn[0][0][0] = 4;
			mHeadPtn[0][0][1] = 0;
			mHeadPtn[0][1][0] = 4;
			mHeadPtn[0][1][1] = 0;
			mHeadPtn[1][0][0] = 2;
			mHeadPtn[1][0][1] = 0;
			mHeadPtn[1][1][0] = 3;
			mHeadPtn[1][1][1] = 0;
			mHeadPtn[2][0][0] = 4;
			mHeadPtn[2][0][1] = 0;
			mHeadPtn[2][1][0] = 5;
			mHeadPtn[2][1][1] = 0;
			
			mHeadPtn[3][0][0] = 0;
			mHeadPtn[3][0][1] = 1;
			mHeadPtn[3][1][0] = 1;
			mHeadPtn[3][1][1] = 1;
			mHeadPtn[4][0][0] = 2;
			mHeadPtn[4][0][1] = 1;
			mHeadPtn[4][1][0] = 3;
			mHeadPtn[4][1][1] = 1;
			mHeadPtn[5][0][0] = 4;
			mHeadPtn[5][0][1] = 1;
			mHeadPtn[5][1][0] = 5;
			mHeadPtn[5][1][1] = 1;
			
			mHeadPtn[6][0][0] = 0;
			mHeadPtn[6][0][1] = 2;
			mHeadPtn[6][1][0] = 1;
			mHeadPtn[6][1][1] = 2;
			mHeadPtn[7][0][0] = 2;
			mHeadPtn[7][0][1] = 2;
			mHeadPtn[7][1][0] = 3;
			mHeadPtn[7][1][1] = 2;
			mHeadPtn[8][0][0] = 4;
			mHeadPtn[8][0][1] = 2;
			mHeadPtn[8][1][0] = 5;
			mHeadPtn[8][1][1] = 2;
			
			// Seeds the paging fields from head pattern 0. This gives mPageA = {4, 4} (both frame
			// columns), mIntentWait = 0 (the row) and mPageB = {4, 0}.
			mPageA[0] = mHeadPtn[0][0][0];
			mPageA[1] = mHeadPtn[0][1][0];
			mIntentWait = mHeadPtn[0][0][1];
			mPageB[0] = mPageA[0];
			mPageB[1] = mIntentWait;
			mFaceMotion = 0;
			
			// Frame counts for head pattern mRibbitWait. Update advances mRibbitWait once mBlinkWait goes past mWorkTbl[mRibbitWait], and mRibbitWait
			// wraps after 6, so only mWorkTbl[0] to mWorkTbl[6] are read.
			mWorkTbl[0] = 5;
			mWorkTbl[1] = 30;
			mWorkTbl[2] = 5;
			mWorkTbl[3] = 60;
			mWorkTbl[4] = 5;
			mWorkTbl[5] = 5;
			mWorkTbl[6] = 30;
			mWorkTbl[7] = 30;
			mWorkTbl[8] = 20;
			
			
			mBodyPtn[0][0][0] = 1;
			mBodyPtn[0][0][1] = 1;
			mBodyPtn[0][1][0] = 1;
			mBodyPtn[0][1][1] = 1;
			
			mBodyPtn[1][0][0] = 2;
			mBodyPtn[1][0][1] = 1;
			mBodyPtn[1][1][0] = 2;
			mBodyPtn[1][1][1] = 1;
			
			mBodyPtn[2][0][0] = 0;
			mBodyPtn[2][0][1] = 2;
			mBodyPtn[2][1][0] = 0;
			mBodyPtn[2][1][1] = 2;
			
			mBodyPtn[3][0][0] = 1;
			mBodyPtn[3][0][1] = 1;
			mBodyPtn[3][1][0] = 1;
			mBodyPtn[3][1][1] = 1;
			
			mBodyPtn[4][0][0] = 2;
			mBodyPtn[4][0][1] = 1;
			mBodyPtn[4][1][0] = 3;
			mBodyPtn[4][1][1] = 1;
			
			mBodyPtn[5][0][0] = 1;
			mBodyPtn[5][0][1] = 1;
			mBodyPtn[5][1][0] = 4;
			mBodyPtn[5][1][1] = 1;
			
			mBodyPtn[6][0][0] = 1;
			mBodyPtn[6][0][1] = 2;
			mBodyPtn[6][1][0] = 1;
			mBodyPtn[6][1][1] = 2;
			
			mBodyPtn[7][0][0] = 0;
			mBodyPtn[7][0][1] = 4;
			mBodyPtn[7][1][0] = 1;
			mBodyPtn[7][1][1] = 4;
			
			mBodyPtn[8][0][0] = 2;
			mBodyPtn[8][0][1] = 4;
			mBodyPtn[8][1][0] = 3;
			mBodyPtn[8][1][1] = 4;
			
			mBodyPtn[9][0][0] = 2;
			mBodyPtn[9][0][1] = 3;
			mBodyPtn[9][1][0] = 3;
			mBodyPtn[9][1][1] = 3;
			
			mBodyPtn[10][0][0] = 1;
			mBodyPtn[10][0][1] = 1;
			mBodyPtn[10][1][0] = 1;
			mBodyPtn[10][1][1] = 1;
			
			mBodyPtn[11][0][0] = 1;
			mBodyPtn[11][0][1] = 2;
			mBodyPtn[11][1][0] = 2;
			mBodyPtn[11][1][1] = 2;
			
			// Same seeding for body pattern 0: mWorkA = {1, 1}, mBoundCycle = 1 and mWorkB = {1,
			// 1}.
			mWorkA[0] = mBodyPtn[0][0][0];
			mWorkA[1] = mBodyPtn[0][1][0];
			mBoundCycle = mBodyPtn[0][0][1];
			mWorkB[0] = mWorkA[0];
			mWorkB[1] = mBoundCycle;
			
			// Body pattern starts at 0. Update moves it to 1 when mWait reaches 120 and to 2 at
			// 140, and it stays at 2 after that.
			anm_ptn_b = 0;
			
			// Per-pattern wait before the body frame toggles. It is compared against mSway, scaled by
			// mRate.
			mAnimTbl[0] = 0;
			mAnimTbl[1] = 20;
			mAnimTbl[2] = 30;
			mAnimTbl[3] = 20;
			mAnimTbl[4] = 20;
			mAnimTbl[5] = 20;
			mAnimTbl[6] = 20;
			mAnimTbl[7] = 25;
			mAnimTbl[8] = 10;
			mAnimTbl[9] = 20;
			mAnimTbl[10] = 20;
			mAnimTbl[11] = 20;
			
			// Unscaled X and Y head offsets per pattern and frame. Update multiplies them by
			// mScale and subtracts them from mPos. With pattern 0 and mScale 1.4, the head is
			// drawn 112 left of mPos.X.
			mHeadOfsTbl[0][0][0] = 80;
			mHeadOfsTbl[0][0][1] = -25;
			mHeadOfsTbl[0][1][0] = 80;
			mHeadOfsTbl[0][1][1] = -25;
			mHeadOfsTbl[1][0][0] = 80;
			mHeadOfsTbl[1][0][1] = 10;
			mHeadOfsTbl[1][1][0] = 80;
			mHeadOfsTbl[1][1][1] = 10;
			mHeadOfsTbl[2][0][0] = 80;
			mHeadOfsTbl[2][0][1] = -25;
			mHeadOfsTbl[2][1][0] = 80;
			mHeadOfsTbl[2][1][1] = -25;
			mHeadOfsTbl[3][0][0] = 80;
			mHeadOfsTbl[3][0][1] = 15;
			mHeadOfsTbl[3][1][0] = 80;
			mHeadOfsTbl[3][1][1] = 15;
			mHeadOfsTbl[4][0][0] = 80;
			mHeadOfsTbl[4][0][1] = 10;
			mHeadOfsTbl[4][1][0] = 80;
			mHeadOfsTbl[4][1][1] = 10;
			mHeadOfsTbl[5][0][0] = 80;
			mHeadOfsTbl[5][0][1] = 15;
			mHeadOfsTbl[5][1][0] = 80;
			mHeadOfsTbl[5][1][1] = 15;
			mHeadOfsTbl[6][0][0] = 60;
			mHeadOfsTbl[6][0][1] = 35;
			mHeadOfsTbl[6][1][0] = 60;
			mHeadOfsTbl[6][1][1] = 35;
			mHeadOfsTbl[7][0][0] = 80;
			mHeadOfsTbl[7][0][1] = 10;
			mHeadOfsTbl[7][1][0] = 80;
			mHeadOfsTbl[7][1][1] = 10;
			mHeadOfsTbl[8][0][0] = 80;
			mHeadOfsTbl[8][0][1] = 8;
			mHeadOfsTbl[8][1][0] = 80;
			mHeadOfsTbl[8][1][1] = 14;
			mHeadOfsTbl[9][0][0] = 60;
			mHeadOfsTbl[9][0][1] = 45;
			mHeadOfsTbl[9][1][0] = 60;
			mHeadOfsTbl[9][1][1] = 45;
			mHeadOfsTbl[10][0][0] = 60;
			mHeadOfsTbl[10][0][1] = 30;
			mHeadOfsTbl[10][1][0] = 60;
			mHeadOfsTbl[10][1][1] = 30;
			mHeadOfsTbl[11][0][0] = 60;
			mHeadOfsTbl[11][0][1] = 30;
			mHeadOfsTbl[11][1][0] = 60;
			mHeadOfsTbl[11][1][1] = 30;
			
			// Update copies only the Y entry of each pair, into body_ofs[1]. For body patterns 0
			// to 2 that value is 20.
			mBodyOfsTbl[0][0][0] = 0;
			mBodyOfsTbl[0][0][1] = 20;
			mBodyOfsTbl[0][1][0] = 0;
			mBodyOfsTbl[0][1][1] = 20;
			mBodyOfsTbl[1][0][0] = 0;
			mBodyOfsTbl[1][0][1] = 20;
			mBodyOfsTbl[1][1][0] = 0;
			mBodyOfsTbl[1][1][1] = 20;
			mBodyOfsTbl[2][0][0] = 0;
			mBodyOfsTbl[2][0][1] = 20;
			mBodyOfsTbl[2][1][0] = 0;
			mBodyOfsTbl[2][1][1] = 20;
			mBodyOfsTbl[3][0][0] = 0;
			mBodyOfsTbl[3][0][1] = 0;
			mBodyOfsTbl[3][1][0] = 0;
			mBodyOfsTbl[3][1][1] = 0;
			mBodyOfsTbl[4][0][0] = 0;
			mBodyOfsTbl[4][0][1] = 0;
			mBodyOfsTbl[4][1][0] = 0;
			mBodyOfsTbl[4][1][1] = 0;
			mBodyOfsTbl[5][0][0] = 0;
			mBodyOfsTbl[5][0][1] = 0;
			mBodyOfsTbl[5][1][0] = 0;
			mBodyOfsTbl[5][1][1] = 0;
			mBodyOfsTbl[6][0][0] = 0;
			mBodyOfsTbl[6][0][1] = 0;
			mBodyOfsTbl[6][1][0] = 0;
			mBodyOfsTbl[6][1][1] = 0;
			mBodyOfsTbl[7][0][0] = -5;
			mBodyOfsTbl[7][0][1] = 0;
			mBodyOfsTbl[7][1][0] = -5;
			mBodyOfsTbl[7][1][1] = -1;
			mBodyOfsTbl[8][0][0] = 0;
			mBodyOfsTbl[8][0][1] = 0;
			mBodyOfsTbl[8][1][0] = 0;
			mBodyOfsTbl[8][1][1] = 0;
			mBodyOfsTbl[9][0][0] = 0;
			mBodyOfsTbl[9][0][1] = 0;
			mBodyOfsTbl[9][1][0] = 0;
			mBodyOfsTbl[9][1][1] = 0;
			mBodyOfsTbl[10][0][0] = 0;
			mBodyOfsTbl[10][0][1] = 0;
			mBodyOfsTbl[10][1][0] = 0;
			mBodyOfsTbl[10][1][1] = 0;
			mBodyOfsTbl[11][0][0] = 0;
			mBodyOfsTbl[11][0][1] = 0;
			mBodyOfsTbl[11][1][0] = 0;
			mBodyOfsTbl[11][1][1] = 0;
			
			// mBlinkWait starts at CUtil.Rand%10, so head frames do not start in lockstep across
			// instances whenever Rand varies.
			mScale = 1.4f;
			mFlip = false;
			mBlinkWait = CUtil.Rand%10;
			mSatiety = 1000;
			mState = 0;
			mStateF = ElravoFState.Normal;
			mTarget.X = mPos.X;
			mTarget.Y = mPos.Y;
			mDex = 1;
			// Head and body sizes are read from tile 0 of the SpriteDog, so they must come after
			// SetSprite.
			mSprite = new SpriteDog();
			mSprite.SetSprite(100);
			mSprite.mStg = mStg;
			CUtil.mpDogsListRef.Add(mSprite);
			
			mHeadSize[0] = mSprite.GetHead().GetTileWidth(0);
			mHeadSize[1] = mSprite.GetHead().GetTileHeight(0);
			mBodySize[0] = mSprite.GetBody().GetTileWidth(0);
			mBodySize[1] = mSprite.GetBody().GetTileHeight(0);	
			// The wing is drawn just behind the SpriteDog (Zdepth 0.01 lower). Update keeps it at
			// (-20, +10) from mPos.
			mWing = new BaseSprite();
			mWing.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("nega_rodebody13_w.png");
			mWing.mRange[0] = mWing.pSprite.GetTileWidth(0);
			mWing.mRange[1] = mWing.pSprite.GetTileHeight(0);
			mWing.Zdepth = mSprite.Zdepth-0.01f;

			CUtil.mpCharacterListRef.Add(mWing);
		}
		
		/// <summary>
		/// Returns at once when mState is -1. Otherwise the steps are: advance counters, choose
		/// head and body frames, move, clamp the height, then push the draw parameters to the
		/// SpriteDog.
		/// </summary>
		public override void Update()
		{
			if(mState == -1)
			{
				return;
			}
			
			
			mWait++;
			if(anm_ptn_b == 0)
			{
				if(mWait >= 120)
				{
					anm_ptn_b = 1;
				}
			}
			else if(anm_ptn_b == 1)
			{
				if(mWait >= 140)
				{
					anm_ptn_b = 2;
				}
			}
			
			// From the 91st tick on, mAcc.Y is -1, so the creature rises one unit per tick until
			// the clamp below.
			if(mWait > 90)
			mAcc.Y = -1f;

			
			
			// Wrapping before the lookup keeps mRibbitWait in 0..6, the filled part of mWorkTbl.
			// mBlinkWait is not advanced in this method, so timing depends on whatever increments
			// it. Each step toggles mFaceAnim between 0 and 1.
			if(mRibbitWait>6)
			{
				mRibbitWait= 0;
			}
			if(mBlinkWait>mWorkTbl[mRibbitWait])
			{
			mBlinkWait=0;
			mRibbitWait++;
			mFaceAnim++;
			if(mFaceAnim>1)
			{
				mFaceAnim=0;
			}
			}
			
			// Body frame toggles after mAnimTbl[anm_ptn_b]*mRate ticks. For example, pattern 1 with mRate = 1
			// toggles after 20.
			if(((int)mSway)>mAnimTbl[anm_ptn_b]*mRate)
			{
			mSway=0;
			mBodyAnim++;
			if(mBodyAnim>1)
			{
				mBodyAnim=0;
			}
			}
			
			// The head offset comes from mFaceMotion and mFaceAnim. Only the body's Y offset is
			// taken, so body_ofs[0] keeps any earlier value.
			head_ofs[0] = mHeadOfsTbl[mFaceMotion][mFaceAnim][0];
			head_ofs[1] = mHeadOfsTbl[mFaceMotion][mFaceAnim][1];	
			body_ofs[1] = mBodyOfsTbl[anm_ptn_b][mBodyAnim][1];
			
			
			mPos += mAcc;	
			// The clamp holds mPos.Y at -200 on every later tick. Because mState moves from 0 to
			// 1, the curtain request is made at most once.
			if(mPos.Y<=-200)
			{
				mPos.Y = -200;
				
				if(mState == 0)
				{
					if(UIManager.mpInstance.mEndState == 0)
					{
						CurtainManager.mpInstance.Move(0);
					}
					mState++;
				}
			
			}
			
			
			mSprite.mStg = mStg;
			
			// Worked example for pattern 0, frame 0, unflipped, mScale 1.4, body Y offset 20: X =
			// mPos.X - 112 + mHeadShift[0], and Y = mPos.Y + 35 - 28 = mPos.Y + 7. The flipped
			// branch mirrors X around the body width.
			if(mFlip)
			{
				mSprite.UpdateHead(mPos.X-(mBodySize[0]-head_ofs[0])*mScale+mHeadSize[0]*mScale+mHeadShift[0], mPos.Y-head_ofs[1]*mScale-body_ofs[1]*mScale, mHeadSize[0], mHeadSize[1], mScale, 0, mHeadPtn[mFaceMotion][mFaceAnim][0], mHeadPtn[mFaceMotion][mFaceAnim][1], mFlip);
			}
			else
			{
				mSprite.UpdateHead(mPos.X-head_ofs[0]*mScale+mHeadShift[0],  mPos.Y-head_ofs[1]*mScale-body_ofs[1]*mScale, mHeadSize[0], mHeadSize[1], mScale, 0, mHeadPtn[mFaceMotion][mFaceAnim][0], mHeadPtn[mFaceMotion][mFaceAnim][1], mFlip);
			}
	
			// The body Y offset is added unscaled, while the head applies it scaled. The flipped
			// branch shifts the body left by (mBodySize[0] - mHeadSize[0]) * mScale.
			if(mFlip)
			{
				mSprite.UpdateBody(mPos.X+body_ofs[0]-(mBodySize[0]-mHeadSize[0])*mScale, mPos.Y+body_ofs[1], mBodySize[0], mBodySize[1], mScale, 0, mBodyPtn[anm_ptn_b][mBodyAnim][0], mBodyPtn[anm_ptn_b][mBodyAnim][1], mFlip);
			}
			else
			{
				mSprite.UpdateBody(mPos.X+body_ofs[0], mPos.Y+body_ofs[1], mBodySize[0], mBodySize[1], mScale, 0, mBodyPtn[anm_ptn_b][mBodyAnim][0], mBodyPtn[anm_ptn_b][mBodyAnim][1], mFlip);
			}
		
		
			mWing.mPos.X = mPos.X-20;
			mWing.mPos.Y = mPos.Y+10;
		
		}
		protected int mSatiety;
		
		protected BaseSprite mWing;
	}
	
	
	/// <summary>
	/// The constructor builds the frame table and the hidden item overlay. Set then places the
	/// chrysalis on a stage, and Update drives growth, teleport and animation each frame.
	/// </summary>
	public class ChrysalisSprite : AnimalSprite
	{
		
		public ChrysalisSprite()
		{
			// Indexed as [mAnmPtn][frame][col or row]. Only pattern 0 alternates, between columns
			// 0 and 1; patterns 1 to 4 stay on cell (0, 0).
			mPtn_f_num[0][0][0] = 0;
			mPtn_f_num[0][0][1] = 0;
			
			mPtn_f_num[0][1][0] = 1;
			mPtn_f_num[0][1][1] = 0;
			
			mPtn_f_num[1][0][0] = 0;
			mPtn_f_num[1][0][1] = 0;
			mPtn_f_num[1][1][0] = 0;
			mPtn_f_num[1][1][1] = 0;
			
			mPtn_f_num[2][0][0] = 0;
			mPtn_f_num[2][0][1] = 0;
			mPtn_f_num[2][1][0] = 0;
			mPtn_f_num[2][1][1] = 0;
			
			mPtn_f_num[3][0][0] = 0;
			mPtn_f_num[3][0][1] = 0;
			mPtn_f_num[3][1][0] = 0;
			mPtn_f_num[3][1][1] = 0;
			
			mPtn_f_num[4][0][0] = 0;
			mPtn_f_num[4][0][1] = 0;
			mPtn_f_num[4][1][0] = 0;
			mPtn_f_num[4][1][1] = 0;
			
			// Frame toggles happen when mFrame exceeds this wait. For pattern 0 (15), that is
			// every 16 updates.
			mAnmWait[0] = 15;
			mAnmWait[1] = 20;
			mAnmWait[2] = 20;
			mAnmWait[3] = 20;
			mAnmWait[4] = 20;

			
			// The overlay shows the item to be deleted while a teleport runs. It is hidden until
			// SetTargetPos picks an item and Update flashes it.
			mDelItem = new BaseSprite();
			mDelItem.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("g_item1.png");
			mDelItem.mRange[0] = mDelItem.pSprite.GetTileWidth(0);
			mDelItem.mRange[1] = mDelItem.pSprite.GetTileHeight(0);
			mDelItem.mCol = 0;
			mDelItem.mRow = 0;
			mDelItem.mScale = 0.5f;
			mDelItem.mRender = false;
			
		}
		/// <summary>
		/// HP starts at 5 of 10. isMuteki stays set until Update has counted mMutekiFrame down from
		/// 180 to 0.
		/// </summary>
		public void Set(int stg, int col, int row)
		{
			mStg = stg;
			pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[3].mFilename);
			mRange[0] = pSprite.GetTileWidth(0);
			mRange[1] = pSprite.GetTileHeight(0);
			mRangeCol[0] = mRange[0];
			mRangeCol[1] = mRange[1];
			mScale = 1.4f;
			mType = ObjectType.Unique;
			Zdepth = 0.1f;
			
			mActive = true;
			
			mHp = 5;
			mHpMax = 10;
			mLifeFrameMax = 60;
			mGravity = true;
			
			mMutekiFrame = 180;
			isMuteki = true;
			
		}
		
		/// <summary>
		/// LifeUpdate can clear mActive, but the rest of this call still runs; the early return
		/// takes effect from the next frame.
		/// </summary>
		public override void Update()
		{
			if(mPause)
			{
				return;
			}
			if(!mActive)
			{
				return;
			}
			LifeUpdate();
			GroundCheck();	
			UpdatePos();
			
			mMutekiFrame--;
			if(mMutekiFrame <= 0)
			{
				mMutekiFrame = 0;
				isMuteki = false;
			}
			
			// Every 30 teleport frames the chrysalis and the overlay swap visibility, so exactly
			// one of them is shown. At 180 frames both are reset, the saved item mItemNo is
			// deleted, and the chrysalis jumps to stage CUtil.Rand%64 through the teleport path of
			// StageChange.
			if(isTeleport)
			{
				mTelFrame++;
				
				
				mFlashFrame++;
				if(mFlashFrame >= 30)
				{
					mFlashFrame = 0;
					mRender = !mRender;
					
					mDelItem.mRender = !mRender;
				}
				
				if(mTelFrame >= 180)
				{
					mTelFrame = 0;
					mRender = true;
					mDelItem.mRender = false;
					isTeleport = false;
					
					CSaveData.ItemDelete(mItemNo);
					
					StageChange((CUtil.Rand%64),true);
				}
			}
			
			// Death ends the run: mState -1, the chrysalis is hidden and deactivated, and
			// UIManager is told to end with the end button off.
			if(isDead)
			{
				mHp = 0;
				mState = -1;
				
				mRender = false;
				mActive = false;
				UIManager.mpInstance.SetEnd();
				
				UIManager.mpInstance.SetEndBtn(false);
				return;
			}
			
			mFrame++;
			if(mFrame > mAnmWait[mAnmPtn])
			{
				mFrame = 0;
				mAnmPtn2++;
				if(mAnmPtn2>1)
				{
					mAnmPtn2= 0;
				}
			}
			mCol = mPtn_f_num[mAnmPtn][mAnmPtn2][0];
			mRow = mPtn_f_num[mAnmPtn][mAnmPtn2][1];
			
			DmgUpdate();
			UpdateSprite();
			
			// The overlay follows the chrysalis only when a teleport has chosen an item; mItemNo
			// -1 means none.
			if(mItemNo != -1)
			{
				mDelItem.mPos = mPos;
				mDelItem.Update();
				
			}
			
		}
		
		public override void  Render ()
		{
			
			
			base.Render ();
		}
		
		/// <summary>
		/// Every 61 updates (mLifeFrame must exceed 60) there is a 1 in 2 chance, via CUtil.Rand%2,
		/// of gaining 1 HP. Going from 5 to 10 therefore averages about 10 periods. At mHpMax the
		/// chrysalis deactivates and spawns a character of its mAttr at its position.
		/// </summary>
		public override void LifeUpdate()
		{
			mLifeFrame++;
			if(mLifeFrame > mLifeFrameMax)
			{
				mLifeFrame = 0;
				if(CUtil.Rand%2 == 0)
				{
				mHp++;
				}
				
				if(mHp >=mHpMax)
				{
					mHp = mHpMax;
					mActive = false;
					
					SpriteManager.mpInstance.addCharacterSpriteU(mStg, mAttr, mPos, 0);
					
					UIManager.mpInstance.SetEndBtn(false);
				}
			}
			
		}
		public override void UpdatePos()
		{
			
			// Velocity decays by 0.4 per update, for example 10, then 4, then 1.6. Facing is set
			// from the damped X velocity, whose sign is unchanged.
			pos_old = mPos;
			mPos += mAcc;	
			
			mAcc.X *= 0.4f;
			mAcc.Y *= 0.4f;

			
			if(mAcc.X > 0)	
			{
				mFlip = true;
			}
			else
			{
				mFlip = false;
			}
			
			int stg;
			// Despite the names, left is the larger threshold (stage width + half column + 40) and
			// right the smaller one. Crossing above left asks ChangeStage(false); crossing below
			// right asks ChangeStage(true).
			int left = mStage_Width+ElravoApp.mpInstance.mStgColWidthH+40;
			int right = mStage_Width-ElravoApp.mpInstance.mStgColWidthH-40;
			
			if(mPos.X > left)
			{
				stg = StageManger.mpInstance.ChangeStage(false);
				
				// On a real stage change, X is placed just inside the opposite edge and the base
				// StageChange runs. If the stage is unchanged, X reverts to the previous position,
				// capped at the threshold, and facing flips so the chrysalis turns back.
				if(stg != mStg)
				{
					mPos.X = (mStage_Width-ElravoApp.mpInstance.mStgColWidthH);
					
					mState = 0;
					StageChange(stg);
				}
				else
				{
					if(left < pos_old.X)
					{
						pos_old.X = left;
					}
					mPos.X = pos_old.X;
					mFlip = !mFlip;
				}
				
				// mCompass flips with 1 in 2 odds on any edge hit, whether or not the stage
				// changed.
				if((CUtil.Rand%2) == 0)
				{
					mCompass = !mCompass;
				}
				
				mStg = stg;
				return;
			}
			else if(mPos.X < right)
			{
				stg = StageManger.mpInstance.ChangeStage(true);
				
				if(stg != mStg)
				{
					mPos.X = (mStage_Width+ElravoApp.mpInstance.mStgColWidthH);
					
					mState = 0;
					StageChange(stg);
					
				}
				else
				{
					if(right > pos_old.X)
					{
						pos_old.X = right;
					}
					mPos.X = pos_old.X;
					mFlip = !mFlip;
				}
				
				if((CUtil.Rand%2) == 0)
				{
					mCompass = !mCompass;
				}
				
				mStg = stg;
				return;
			}
			
			
			
			
		}
		
		/// <summary>
		/// Treated as a tap. If the point falls inside Contain2 at factor 0.5 it starts a teleport
		/// and asks CSaveData for an item to delete. When one is found (not -1), the overlay takes
		/// that item's texture from mTexFile and its cell from GalleryItemList. A tap during a
		/// teleport cancels it and clears the item.
		/// </summary>
		public override void SetTargetPos(float x, float y)
		{
			
			
			if(!isTeleport)
			{
			if(Contain2(x,y, 0.5f))
			{
				isTeleport = true;
				
				mItemNo = CSaveData.ItemDeleteCheck();
				
				if(mItemNo != -1)
				{
					mDelItem.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(mTexFile[GalleryItemList.mTexId[mItemNo]]);
					mDelItem.mRange[0] = mDelItem.pSprite.GetTileWidth(0);
					mDelItem.mRange[1] = mDelItem.pSprite.GetTileHeight(0);
					
					mDelItem.mCol = GalleryItemList.mTexPos[mItemNo][0];
					mDelItem.mRow = GalleryItemList.mTexPos[mItemNo][1];
				}
				
				Console.WriteLine("sanagi");
			}
			}
			else
			{
				if(Contain2(x,y, 0.5f))
				{
					mTelFrame = 0;
					mRender = true;
					mDelItem.mRender = false;
					isTeleport = false;
				
					mItemNo = -1;
					
				}
			}
		}
		
		/// <summary>
		/// With flg set, this is the teleport move. A random stage equal to the current one
		/// triggers another random draw by recursion until they differ. ChageStgAnimal receives the
		/// old mStg before it is overwritten, then X resets to 480 and one of three guitar sounds
		/// plays at random. Without flg the base class handles the change.
		/// </summary>
		public void StageChange(int stg, bool flg = false)
		{
			if(flg)
			{
				if(mStg == stg)
				{
					StageChange((CUtil.Rand%64), true);
					return;
				}
				
				StageManger.mpInstance.mViewTargrt= stg;
				UIManager.mpInstance.SetStgName();
				StageManger.mpInstance.ChageStgAnimal(mStg, stg, this);
				mStg = stg;
				mPos.X = 480;
				
				
				
				switch ((CUtil.Rand%3)) {
				case 0 :
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar1_Wav,1,true);
					break;
				case 1 :
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar2_Wav,1,true);
					break;
				case 2 :
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.guitar3_Wav,1,true);
					break;
				}
				mTagSpr = null;
			}
			else
			{
				base.StageChange(stg);
			}
		}
		/// <summary>
		/// Indexed by GalleryItemList.mTexId values, so those must lie in 0..2.
		/// </summary>
		public string[] mTexFile =
		{
			"g_item1.png",
			"g_item2.png",
			"g_item3.png"
		};
		
		
		public int mMutekiFrame;
		
		
		
		public bool isTeleport;
		public int mTelFrame;
		public int mFlashFrame;
		
		public int mItemNo = -1;
		public BaseSprite mDelItem;
		
		
	}
	/// <summary>
	/// mAttr (0 to 3) selects the cells, map icon, SetInfo values and sound, so it must be set
	/// before Set. Set must also run before Update, which uses mMapSp and OPmElement.
	/// </summary>
	public class SunSprite : AnimalSprite
	{
		
		public SunSprite()
		{
			
		}
		
		/// <summary>
		/// Destroys the map icon before handing off to the base Destroy.
		/// </summary>
		public override void Destroy()
		{
			mMapSp.Destroy();
			mMapSp = null;
			
			base.Destroy();
		}
		
		public override void Update()
		{
			if(!mActive)
			{
				return;
			}
			
			Vector2 pos_old = mPos;
			// On death the sun hides itself and its map icon, sets a 1800-frame respawn timer for
			// its mAttr, and awards 200 + mAttr * 100 experience (400 for mAttr 2).
			if(mHp <= 0)
			{
				mHp = 0;
				isDead = true;
				mActive = false;
				mRender = false;
				mMapSp.mRender = false;
				mMapSp.mActive = false;
				SpriteManager.mpInstance.mSunRespawnFrame[mAttr] = 1800;
				
				SpriteManager.mpInstance.SetExp(200+mAttr*100);
				return;
			}
			
			
			// mEnvFrame is not advanced in this method. When it passes 600, mTransFrame shifts by
			// mEnvValue - 5.
			if(mEnvFrame > 600)
			{
			mEnvFrame = 0;
			mTransFrame += (mEnvValue-5);
			}
			
			DmgUpdate();
			// The sun drifts 0.35 * mDex per update: rightward when comps_flg is false (mFlip
			// true), leftward otherwise.
			if(!comps_flg)
			{
			mPos.X += mDex*0.35f;
			}
			else
			{
			mPos.X -= mDex*0.35f;	
			}
			
			mFlip = !comps_flg;
			
			int stg;
			// Uses the same edge thresholds as ChrysalisSprite. mEnvValue is read while mStg still
			// holds the stage being left.
			if(mPos.X > mStage_Width+ElravoApp.mpInstance.mStgColWidthH+40)	
			{
				stg = StageManger.mpInstance.CollStageSun(mStg, false, comps_flg);
				if(stg != mStg)
				{
					mPos.X = (mStage_Width-ElravoApp.mpInstance.mStgColWidthH);
					mEnvValue = StageManger.mpInstance.GetEnv(mStg);
					StageManger.mpInstance.ChageStgAnimal(mStg, stg, this);
				}
				else
				{
					mPos.X = pos_old.X;
				}
				mStg = stg;
			}
			else if(mPos.X < mStage_Width-ElravoApp.mpInstance.mStgColWidthH-40)
			{
				stg = StageManger.mpInstance.CollStageSun(mStg, true, comps_flg);
				if(stg != mStg)
				{
					mPos.X = (mStage_Width+ElravoApp.mpInstance.mStgColWidthH);
					mEnvValue = StageManger.mpInstance.GetEnv(mStg);
					StageManger.mpInstance.ChageStgAnimal(mStg, stg, this);
				}
				else
				{
					mPos.X = pos_old.X;
				}
			mStg = stg;
			}
			
			// State cycle: 0 emits elements for 601 updates, 1 blinks the map icon for
			// mQuakeFrameE, 2 uses the alternate cell and emits every 240 frames, then back to 0.
			// Each transition is mirrored in mQuakeStgSt.
			if(mState == 0)
			{
				

				
				if(mWait > mCreateWait)
				{
					mWait = 0;
					
					// Spawn chance in percent is (10 + (10 - env) * 5) / 4 with integer division.
					// Env 5 gives 8, env 10 gives 2, env 0 gives 15. It is tried about every 41
					// updates, because mWait must exceed mCreateWait.
					int rand = CUtil.Rand%100;
					if(rand < (10 + (10-StageManger.mpInstance.GetEnv(mStg))*5)/4)
					{
					
						if(mFlip)
						{
							SpriteManager.mpInstance.addElementSprite(mStg, mAttr, (int)mPos.X-OPmElement[mAttr][0],(int)mPos.Y+OPmElement[mAttr][1], 50, ObjectType.Element, 0, 0, 5,0);
						}
						else
						{
							SpriteManager.mpInstance.addElementSprite(mStg, mAttr, (int)mPos.X+OPmElement[mAttr][0],(int)mPos.Y+OPmElement[mAttr][1], 50, ObjectType.Element, 0, 0, 5,0);
						}
					}
					
				}
				mWait++;
			

			
			
				mQuakeFrame++;
				if(mQuakeFrame > 600)
				{
					mQuakeFrame = 0;
					mState++;
		
					StageManger.mpInstance.mQuakeStgSt[mAttr] = 1;
				}
				
				
			}
			else if(mState == 1)
			{
				mQuakeFrame++;
				// isMini is false only on frames where mQuakeFrame is a multiple of 30, so the map
				// icon drops out for one frame in every 30.
				if((mQuakeFrame%30) == 0)
				{
					isMini = false;
				}
				else
				{
					isMini = true;
				}
				
				if(mQuakeFrame > mQuakeFrameE)
				{
					mQuakeFrame = 0;
					isMini = true;
					
					mState ++;
					StageManger.mpInstance.mQuakeStgSt[mAttr] = 2;
					
					
					// The active cell is one column right of the resting cell that Set and the
					// state-2 exit use: 0 becomes 1 and 2 becomes 3, on the same row.
					if(mAttr == 0)
					{
						mCol = 1;
						mRow = 0;
					}
					else if( mAttr == 1)
					{
						mCol = 1;
						mRow = 1;
						mAttr = 1;
					}
					else if(mAttr == 2)
					{
						mCol = 3;
						mRow = 0;
					}
					else if(mAttr == 3)
					{
						mCol = 3;
						mRow = 1;
					}

				}
				
			}
			else if(mState == 2)
			{
				mQuakeFrame++;
				// With mQuakeFrameE 600, emissions fall at frames 240 and 480. They use the second
				// pair of OPmElement offsets.
				if((mQuakeFrame%240) == 0)
				{
					if(mFlip)
					{
						SpriteManager.mpInstance.addElementSprite(mStg, mAttr, (int)mPos.X-OPmElement[mAttr][2],(int)mPos.Y+OPmElement[mAttr][3], 20, ObjectType.Element, 0, 0, 5,0);
					}
					else
					{
						SpriteManager.mpInstance.addElementSprite(mStg, mAttr, (int)mPos.X+OPmElement[mAttr][2],(int)mPos.Y+OPmElement[mAttr][3], 20, ObjectType.Element, 0, 0, 5,0);
					}
				}
				
				
				if(mQuakeFrame > mQuakeFrameE)
				{
					mQuakeFrame = 0;
					
					isMini = true;
					mState = 0;
					StageManger.mpInstance.mQuakeStgSt[mAttr] = 0;
					
					
					if(mAttr == 0)
					{
						mCol = 0;
						mRow = 0;
					}
					else if( mAttr == 1)
					{
						mCol = 0;
						mRow = 1;
						mAttr = 1;	
					}
					else if(mAttr == 2)
					{
						mCol = 2;
						mRow = 0;
					}
					else if(mAttr == 3)
					{
						mCol = 2;
						mRow = 1;
					}
					
				}
			}
			
			
			// Publishes position and stage each update so StageManger can read where each sun is.
			StageManger.mpInstance.mSunPos[mAttr] = mPos;
			StageManger.mpInstance.SunStg[mAttr] = mStg;
			
			mMapSp.mRender = UIManager.mpInstance.isUiRender && isMini;
			// The map is a grid 8 stages wide. For example, stage 19 is column 3 and row 2, giving
			// X = mDrawWidth - 146 + 49.2 and Y = icon height + 407 + 28.
			mMapSp.mPos.X = (ElravoApp.mpInstance.mDrawWidth -146 + (mStg%8)*16.4f);
			mMapSp.mPos.Y = (mMapSp.mRange[1] +407 + (mStg>>3)*14);
			
			
			// Once the countdown reaches 0, the sun's sound plays only while its stage is viewed
			// and it is not in state 2. The countdown then reloads to 960, 720 or 600 frames by
			// mAttr; until then it rechecks every frame.
			mSongFrame--;
			if(mSongFrame <= 0)
			{
				mSongFrame = 0;
				if(StageManger.mpInstance.mViewTargrt == mStg)
				{
					if(mState != 2)
					{
					switch (mAttr) {
						case 0 :
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taiyou1_Wav,1,true);
						mSongFrame = 960;
						break;
						case 1:
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taiyou2_Wav,1,true);
						mSongFrame = 720;
						break;
						case 2 :
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taiyou3_Wav,1,true);
						mSongFrame = 600;
						break;
						case 3:
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.taiyou4_Wav,1,true);
						mSongFrame = 600;
						break;
						
					}
					}
				}
			}
			
			
			
			
			
			
			
			
			// The sun joins the background draw list only if visible, on the viewed stage, and the
			// batch accepts another quad. mHoldSprite is repositioned only when these checks pass.
			if(pSprite == null)return;
			
			
			if(!mRender)return;
			
			if(mStg != StageManger.mpInstance.mViewTargrt)
			{
				return;
			}
			
			
			bool ret = pSprite.mpBatch.IncreaseQuadCount();
			if(ret )
			{
				CUtil.mpDrawListBGRef.Add(this);
			}
			
			
			if(mHoldSprite!= null)
			{
				mHoldSprite.mPos = (mPos+mHoldOfs);
			}
		}
		
		public override void  Render ()
		{
			
			base.Render ();
		}
		
		/// <summary>
		/// For mAttr 0 to 3, the col and row arguments are replaced by the branch for that value.
		/// </summary>
		public void Set(int stg, int col, int row)
		{
			mStg = stg;
			pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(CharaParam.mParams[126].mFilename);
			mCol = col;
			mRow = row;
			mRange[0] = pSprite.GetTileWidth(0);
			mRange[1] = pSprite.GetTileHeight(0);
			mScale = 1;
			Zdepth = 0.3f;
			
			mActive = true;
			
			mHp = 9000;
			mHpMax = 9000;
			mDex = 1;
			
			mRangeCol[0] = 100f;
			mRangeCol[1] = 100f;
			
			mStage_Width = ElravoApp.mpInstance.mStgWidth;
			
			mMapSp = new BaseSprite();
			mMapSp.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("map_icon.png");
			mMapSp.mRange[0] = mMapSp.pSprite.GetTileWidth(0);
			mMapSp.mRange[1] = mMapSp.pSprite.GetTileHeight(0);
			if(mAttr == 0)
			{
				mCol = 0;
				mRow = 0;
				mMapSp.mCol = 1;
				mMapSp.mRow = 0;
				SetInfo(10, 0, 0, 0, 200, 100, 1, 0, 0);
			}
			else if(mAttr == 1)
			{
				mCol = 0;
				mRow = 1;
				mMapSp.mCol = 0;
				mMapSp.mRow = 1;
				SetInfo(0, 10, 0, 0, 200, 100, 1, 0, 0);
			}
			else if(mAttr == 2)
			{
				mCol = 2;
				mRow = 0;
				mMapSp.mCol = 2;
				mMapSp.mRow = 0;
				SetInfo(0, 0, 10, 0, 200, 100, 1, 0, 0);
			}
			else if(mAttr == 3)
			{
				mCol = 2;
				mRow = 1;
				mMapSp.mCol = 1;
				mMapSp.mRow = 1;
				SetInfo(0, 0, 0, 10, 200, 100, 1, 0, 0);
			}
			
			mMapSp.Zdepth = 0.11f;
			CUtil.mpCharacterListRef.Add(mMapSp);
			
			
			
			// Per mAttr: entries 0 and 1 are the X and Y spawn offsets used in state 0, entries 2
			// and 3 those used in state 2. The X entry is subtracted when mFlip is set.
			OPmElement[0] = new int[4];
			OPmElement[1] = new int[4];
			OPmElement[2] = new int[4];
			OPmElement[3] = new int[4];
			
			OPmElement[0][0] = -40;
			OPmElement[0][1] = 80;
			OPmElement[0][2] = -40;
			OPmElement[0][3] = 80;
			
			OPmElement[1][0] = 0;
			OPmElement[1][1] = 0;
			OPmElement[1][2] = 0;
			OPmElement[1][3] = 0;
			
			OPmElement[2][0] = -30;
			OPmElement[2][1] = 50;
			OPmElement[2][2] = -30;
			OPmElement[2][3] = 0;
			
			OPmElement[3][0] = -50;
			OPmElement[3][1] = 120;
			OPmElement[3][2] = -50;
			OPmElement[3][3] = 120;
		}
		/// <summary>
		/// True makes the sun move left and sets mFlip false.
		/// </summary>
		public bool comps_flg;
		
		protected BaseSprite mMapSp;
		
		public int mMakeCount;
		public int mMakeMax = 50;
		public int mCreateWait = 40;
		
		public int mQuakeFrame;
		/// <summary>
		/// Length in frames of quake states 1 and 2.
		/// </summary>
		public int mQuakeFrameE = 600;
		
		public int mEnvFrame;
		public int mEnvValue;
		public int mEnvFrame2;
		
		public int mTransFrame;
		public int mTransState;
		
		public int mSongFrame;
		
		public int[][] OPmElement = new int[4][];
		
		/// <summary>
		/// Gates the map icon's visibility together with UIManager.isUiRender.
		/// </summary>
		public bool isMini = true;
	}
}
