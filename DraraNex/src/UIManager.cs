/*
 * Builds and runs the screen overlay for one game session: touch buttons, HUD sprites, the title
 * screen, the gallery book, and the result and ending screens, all held by one instance reached
 * through the static mpInstance. Initialize must run first, because every per-frame method uses
 * the sprites and buttons it creates. Per-frame work is split into sprite passes (Update,
 * UpdateBodyState, UpdateEnvState, UpdateTitle, UpdateResult), button passes (Update2,
 * UpdateTitle2) and draw passes (Render, RenderTitle), and the button and draw passes read timers
 * and flags that the sprite passes advance. Handlers and Push methods change those shared flags
 * (mState, mStateTitle, mBtnSt, mCompLockState, isTutorial) and call into StageManger,
 * SpriteManager, GalleryManager and the sound managers. Play starts through TitleEnd or ButtonEnd;
 * SetEnd then SetResult lead into the ending, and SetTitle or SetTitle2 return to the title.
 */
using System;
using System.Linq;
using PSM_Pygmy_Lib;
using Sce.PlayStation.Core;

namespace DraraNex
{
	public class UIManager
	{
		/// <summary>
		/// Assigned in the constructor, so the most recently constructed UIManager is the one
		/// reached through this field.
		/// </summary>
		public static UIManager mpInstance;
		
		/// <summary>
		/// Two lock icons cut from icon_ewsn.png. Update advances both while mCompLockState is 1;
		/// otherwise it advances only the one chosen by mCompLockState2, where 1 picks index 0 and
		/// 2 picks index 1.
		/// </summary>
		private BaseSprite[] mpCompLock = new BaseSprite[2];
		/// <summary>
		/// The four camera buttons form two pairs on the same two spots: West and North on the
		/// left, East and South on the right. Update2 and Render handle only West and East when
		/// StageManger.comps_flg is false, and only South and North when it is true.
		/// </summary>
		public CGUI_Button mpBtnWest;
		public CGUI_Button mpBtnEast;
		public CGUI_Button mpBtnNorth;
		public CGUI_Button mpBtnSouth;
		/// <summary>
		/// Four icon sprites whose scale and offset are copied from mBtnScale and mBtnOfs in every
		/// Update. Indices 0 and 1 come from icon_ewsn.png and are advanced only while mBtnSt is
		/// not 0; indices 2 and 3 come from icon_ewsn_r_60.png and are advanced every frame.
		/// </summary>
		private BaseSprite[] mpBtnChange = new BaseSprite[4];
		public LeafSprite mEnvLeaf;
		public EnvSprite mEnvBase;
		public BaseSprite mEnvGage;
		public GassSprite mGass;
		public BaseSprite mCompCome;

		/// <summary>
		/// Lock phase: 0 idle; 1 for 600 frames after SetCompLock, while the lock art shows, the
		/// camera buttons are withheld and element presses only play a refusal voice; then 2 until
		/// mCompLockFrame passes 1200, after which it returns to 0. mCompLockFrame counts frames
		/// inside the current phase.
		/// </summary>
		public int mCompLockState;
		/// <summary>
		/// Set by SetCompLock2. A value of 1 shows lock icon 0 and withholds East or South; 2 shows
		/// lock icon 1 and withholds West or North; 0 shows neither and withholds nothing.
		/// </summary>
		public int mCompLockState2;
		public int mCompLockFrame;

		public BaseSprite mParaGage;
		/// <summary>
		/// While isParaActive is true, 0 holds the gauge on column 1 row 1. States 1 and 2 swap
		/// into each other, after 61 frames in state 1 and 31 frames in state 2, so the gauge
		/// blinks between column 1 row 1 and column 0 row 2.
		/// </summary>
		public int mParaState;
		public int mParaFrame;
		public bool isParaActive;

		public BaseSprite mHelpSprite;
		public CGUI_Button mBtnHelp;
		
		public BaseSprite mMap;
		public BaseSprite mStateBody;
		public CGUI_Button mDateBase;
		public BaseSprite[] mDateSpr = new BaseSprite[4];
		public BaseSprite[] mDateCount = new BaseSprite[5];
		public BaseSprite[] mDebHp = new BaseSprite[5];
		/// <summary>
		/// Column and row of each stage's name tile in stg_name.png, filled in Initialize and
		/// indexed by StageManger.mViewTargrt when the banner changes.
		/// </summary>
		public int[][] mStgTexInfo = new int[64][];
		public BaseSprite mStgName;
		public BaseSprite mStgNameBase;
		public int mStgNameFrame;
		/// <summary>
		/// Vertical offset of the stage-name banner: -120 is fully out of view and 0 fully in,
		/// moving 2 per frame, so each slide takes 60 frames.
		/// </summary>
		public int mStgNameOfs;
		/// <summary>
		/// True while the banner slides out to change its tile. It starts true, so the first frames
		/// of Update slide the banner out and load the current stage's name before it slides back
		/// in.
		/// </summary>
		public bool mStgNameRender = true;
		public CGUI_Button mBtnStart;
		public BaseSprite mDogHead;
		public BaseSprite mDogBody;
		public CGUI_Button mBtnLoad;
		public BtnStart mBaseStart;
		public BaseSprite mBaseLoad;
		
		public ChainSprite mChain;
		public BaseSprite[] mRope = new BaseSprite[2];
		public BoardSprite mTitle;
		/// <summary>
		/// Element buttons and their sprites. On the title all four pick an element. In play only
		/// indices 0 and 1 are updated and drawn, and they act as camera-turn buttons.
		/// </summary>
		public CGUI_Button[] mpBtnEle = new CGUI_Button[4];
		public TitleElement[] mpSprEle = new TitleElement[4];
		public bool isTitleElement = true;

		public int mSepFrame;
		public int mSepCnt;

		/// <summary>
		/// Per-icon offset and scale for the mBtnSt animation. The rest values are offset 0 and
		/// scale 1.4, and both are restored when an animation ends.
		/// </summary>
		public float[] mBtnDPos = new float[4];
		public Vector2[] mBtnOfs = new Vector2[4];
		public float[] mBtnScale = new float[4];
		/// <summary>
		/// 0 idle. 1 plays the icon animation started by a camera press. 2 only snaps the icons
		/// back when mBtnScale[0] is already at or below 1.0. While it is not 0, the camera buttons
		/// are neither updated nor drawn.
		/// </summary>
		public int mBtnSt;
		/// <summary>
		/// Screen phase tested by the book handlers: SetTitle sets 0, SetEnd and SetTitle2 set 3,
		/// and the handlers also branch on 2.
		/// </summary>
		public int mState;
		/// <summary>
		/// Day count last shown, capped at 9999 so it fits the four digit sprites.
		/// </summary>
		public int mDate_s;
		/// <summary>
		/// Raised when DayCount changes. It keeps the date panel fading in and its digits advancing
		/// for 301 frames; after that, mDBaseAlpha fades back out.
		/// </summary>
		public bool isDate;
		public int mDateFrame;
		public float mDBaseAlpha;
		/// <summary>
		/// 0 while the title screen takes input. TitleEnd and ButtonEnd set it to 1 when play
		/// begins, and from then on several handlers pass the touch point to
		/// SpriteManager.SetTarget instead of acting.
		/// </summary>
		public int mStateTitle;
		/// <summary>
		/// Once mLogoState is 1, UpdateTitle lifts the logo board and ropes by 2 per frame until
		/// -300, which takes 150 frames.
		/// </summary>
		public int LogoOfsY;
		public int mLogoState;
		/// <summary>
		/// Sprite ids returned by SpriteManager, or -1 before any sprite has been added.
		/// </summary>
		public int mTitleDogID = -1;
		public int mEndHumID = -1;

		public CGUI_Button mpBtnEnd;

		/// <summary>
		/// PushBook's end press damages the player only while this is true. mEndAlpha multiplies
		/// the end button's fade in Update2.
		/// </summary>
		public bool isEndActive = true;
		public float mEndAlpha = 1.0f;
		public int mEndAcFrame;

		public CGUI_Button mpBtnBook;
		public CGUI_Button mpBtnBook2;

		/// <summary>
		/// Closed and open book sprites. They sit at y 450 on the title and at y 380 in play,
		/// matching the two book buttons, and BookPos returns the closed one's position.
		/// </summary>
		private BaseSprite mCloseBook;
		private BaseSprite mOpnBook;
		/// <summary>
		/// A book press sets mBookPushStep to 1. mBookPushFrame then counts 30 frames before
		/// UpdateBook acts, and further presses are ignored meanwhile.
		/// </summary>
		private int mBookPushFrame;
		private int mBookPushStep;

		public CGUI_Button[] mItemBtn = new CGUI_Button[12];
		
		public CGUI_Button mBtnTuto;
		private BaseSprite mTutoSprite;
		public CGUI_Button mScreenTuto;
		public bool isTutorial = false;

		public CGUI_Button mDitailClose;
		public int mSelectElement;
		/// <summary>
		/// Maps an element button index to the value stored in mSelectElement: 0 stays 0, 1 gives
		/// 2, 2 gives 1 and 3 stays 3.
		/// </summary>
		public int[] mElePtn = new int[]{0,2,1,3};
		/// <summary>
		/// Chosen in SetEnd: 2 when DayCount is at least 8, otherwise 0 or 1 at random. It decides
		/// the ending characters and which heaven sprites SetResult moves into view.
		/// </summary>
		public int mEndState;

		/// <summary>
		/// Multiplier on button fades. TitleEnd and SetEnd set it to 0, and SetTitle restores 1.
		/// </summary>
		public float mUiAlpha = 1.0f;
		/// <summary>
		/// Update returns at once until this is true. SetEnd and SetSaveEnd clear it again.
		/// </summary>
		public bool isUiRender = false;
		
		public bool isEnding = false;
		public BaseSprite mResultBase;
		public BaseSprite mResultStamp;
		public BaseSprite[] mResultDate = new BaseSprite[9];
		public BaseSprite[] mResultDayRec = new BaseSprite[5];
		public BaseSprite[] mResultDie = new BaseSprite[5];

		public BaseSprite mResultCome;
		/// <summary>
		/// Result sequence: 1 slides the panel in, 2 holds it, 3 shows the text, death and
		/// day-record digits, 4 shows the item text, 5 scrolls the ending and 6 holds it.
		/// UpdateResult itself advances only 1 to 2 and 5 to 6.
		/// </summary>
		public int mResultState;
		public int mResultDayCount;
		public int mResultDayRecCount;
		public int mResultDieCount;

		public BaseSprite[] mResultText = new BaseSprite[3];
		/// <summary>
		/// mResultOfs starts at -500 and rises 5 per frame to 0 in state 1, which takes 100 frames.
		/// mEndingOfsY starts at mEndingDefault and falls 1 per frame down to mEndingRollY minus
		/// mEndingLogOfs.
		/// </summary>
		public int mResultOfs = -500;
		public int mEndingOfsY = 500;
		public int mEndingRollY = -900;

		public int mEndingState = 0;
		public int mEndingDefault = 500;
		public BaseSprite mResultItem;
		/// <summary>
		/// -1 means no item. Any other value indexes the GalleryItemList tables in SetResult, and
		/// SetTitle resets it to -1.
		/// </summary>
		public int mResultItemNo = -1;
		/// <summary>
		/// Item texture sheets, indexed by GalleryItemList.mTexId[mResultItemNo].
		/// </summary>
		public string[] mTexFile = new string[3]{"g_item1.png", "g_item2.png", "g_item3.png"};

		/// <summary>
		/// Extra scroll length for the ending. SetResult sets it to 100 for every full group of
		/// four in SpriteManager.mPreLogCnt; for example, 10 entries give 2 groups and 200.
		/// </summary>
		public int mEndingLogOfs = 50;
		public int[] mEndingItem = new int[3]{-1,0,0};
		public BaseSprite[] mEndingSpr = new BaseSprite[3];
		public HeavenSprite[] mHeavenSpr = new HeavenSprite[4];
		public LightSprite[] mLightSpr = new LightSprite[2];

		public CGUI_Button BtnFace;
		public BaseSprite StFace;
		public BaseSprite ChFace;

		public CGUI_Button mBtnDemo;
		public CGUI_Button mBtnBoard;

		public CGUI_Button mBtnAuto;
		public AutoRing mRing;
		public CGUI_Button[] mBtnLink = new CGUI_Button[6];
		
		public float mGLinkAlpha;

		/// <summary>
		/// TitleEnd zeroes both. DayCount drives the date digits, the ending choice in SetEnd and
		/// the result screen.
		/// </summary>
		public int FrameCount;
		public int DayCount;

		/// <summary>
		/// Counts frames in Update. On reaching 4800 it wraps to 0, and bgm1 starts with a
		/// one-in-two chance.
		/// </summary>
		public int mBgmFrame = 0;

		/// <summary>
		/// Column and row of tiles in the date sheets. Index i maps to column i % 4 and row i / 4,
		/// for i from 0 to 14. Indices 0 to 3 feed mDateSpr and mResultDate[1..3]. A decimal digit
		/// d uses index d + 5, so 0 is column 1 row 1 and 9 is column 2 row 3.
		/// </summary>
		public int[][] mDTIndex = new int[15][];
		
		/// <summary>
		/// Pool of ten hearts. SetHeart launches the first one whose mStep is 0.
		/// </summary>
		public FriendHeart[] mHeartSpr = new FriendHeart[10];
		
		public UIManager ()
		{
			// Only registers the instance; nothing is usable until Initialize has built the
			// sprites and buttons.
			mpInstance = this;
		}

		public void Initialize()
		{
			// The loop allocates all 15 pairs. The explicit assignments that follow fill them row
			// by row, four columns to a row.
			for(int i=0; i<15; i++)
			{
				mDTIndex[i] = new int[2];
				mDTIndex[i][0] = 0;
				mDTIndex[i][1] = 1;
			}
			mDTIndex[0][0] = 0;
			mDTIndex[0][1] = 0;
			mDTIndex[1][0] = 1;
			mDTIndex[1][1] = 0;
			mDTIndex[2][0] = 2;
			mDTIndex[2][1] = 0;
			mDTIndex[3][0] = 3;
			mDTIndex[3][1] = 0;

			mDTIndex[4][0] = 0;
			mDTIndex[4][1] = 1;
			mDTIndex[5][0] = 1;
			mDTIndex[5][1] = 1;
			mDTIndex[6][0] = 2;
			mDTIndex[6][1] = 1;
			mDTIndex[7][0] = 3;
			mDTIndex[7][1] = 1;

			mDTIndex[8][0] = 0;
			mDTIndex[8][1] = 2;
			mDTIndex[9][0] = 1;
			mDTIndex[9][1] = 2;
			mDTIndex[10][0] = 2;
			mDTIndex[10][1] = 2;
			mDTIndex[11][0] = 3;
			mDTIndex[11][1] = 2;

			// Row 3 holds only three entries, so index 14, digit 9, is the last.
			mDTIndex[12][0] = 0;
			mDTIndex[12][1] = 3;
			mDTIndex[13][0] = 1;
			mDTIndex[13][1] = 3;
			mDTIndex[14][0] = 2;
			mDTIndex[14][1] = 3;

			Pyg_RectF tmpRect = new Pyg_RectF(100, 0, 200, 120);

			float x = 40;
			float y = 20;

			/* 枠外スクロールボタン */
			mScreenTuto = new CGUI_Button();
			// The touch rectangle spans the whole draw area at display scale, from (0,0) to
			// mDrawWidth × mDispMag by mDrawHeight × mDispMag. The button stays disabled and
			// hidden here, and BtnTuto and PushTuto test its IsEnabled.
			x = 0;
			y = 0;
			tmpRect = new Pyg_RectF(0, 0, 114, 112);
			Pyg_RectF tmpRect2 = new Pyg_RectF(x,y,x + ElravoApp.mpInstance.mDrawWidth * ElravoApp.mpInstance.mDispMag, y + ElravoApp.mpInstance.mDrawHeight * ElravoApp.mpInstance.mDispMag);
			mScreenTuto.Create("sh_base.png", tmpRect, tmpRect2);
			mScreenTuto.IsEnabled = false;
			mScreenTuto.IsShown = false;
			mScreenTuto.SetZDepth(0.05f);
			mScreenTuto.SetMaxScale(1.0f);
			
			mBtnAuto = new CGUI_Button();
			// Touch rectangles are in display pixels: position and size are multiplied by
			// mDispMag, while the sprite positions set further down are not scaled.
			x = 120 * ElravoApp.mpInstance.mDispMag;
			y = 470 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 200, 60);
			tmpRect2 = new Pyg_RectF(x, y, x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag, y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			mBtnAuto.Create("sh_base.png", tmpRect, tmpRect2);
			mBtnAuto.IsEnabled = false;
			mBtnAuto.IsShown = true;
			mBtnAuto.SetZDepth(0.1f);
			mBtnAuto.SetMaxScale(1.0f);

			/* カメラ回転ボタン */
			mpBtnWest = new CGUI_Button();
			// Pyg_RectF takes left, top, right and bottom, as the destination rectangles built
			// from x + Width show. This source is the 100×120 tile starting at x 100, and the
			// touch area is 1.4 times that size; at mDispMag 1 it spans (40,20) to (180,188).
			tmpRect = new Pyg_RectF(100, 0, 200, 120);
			x = 40 * ElravoApp.mpInstance.mDispMag;
			y = 20 * ElravoApp.mpInstance.mDispMag;
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.4f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.4f * ElravoApp.mpInstance.mDispMag);
			mpBtnWest.Create("icon_ewsn.png", tmpRect, tmpRect2);
			mpBtnWest.IsEnabled = false;
			mpBtnWest.SetZDepth(0.11f);
			mpBtnWest.SetMaxScale(1.0f);

			mpBtnEast = new CGUI_Button();
			// East keeps the y left over from West, so all four camera buttons sit at y 20 ×
			// mDispMag.
			x = 792 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 100, 120);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.4f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.4f * ElravoApp.mpInstance.mDispMag);
			mpBtnEast.Create("icon_ewsn.png", tmpRect, tmpRect2);
			mpBtnEast.IsEnabled = false;
			mpBtnEast.SetZDepth(0.11f);
			mpBtnEast.SetMaxScale(1.0f);

			/* カメラ回転ボタン */
			mpBtnNorth = new CGUI_Button();
			// North reuses West's place on the left and South reuses East's place on the right;
			// comps_flg decides which pair is live.
			x = 40 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(300, 0, 400, 120);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.4f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.4f * ElravoApp.mpInstance.mDispMag);
			mpBtnNorth.Create("icon_ewsn.png", tmpRect, tmpRect2);
			mpBtnNorth.IsEnabled = false;
			mpBtnNorth.SetZDepth(0.11f);
			mpBtnNorth.SetMaxScale(1.0f);

			mpBtnSouth = new CGUI_Button();
			x = 792 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(200, 0, 300, 120);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.4f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.4f * ElravoApp.mpInstance.mDispMag);
			mpBtnSouth.Create("icon_ewsn.png", tmpRect, tmpRect2);
			mpBtnSouth.IsEnabled = false;
			mpBtnSouth.SetZDepth(0.11f);
			mpBtnSouth.SetMaxScale(1.0f);

			/* 終了ボタン */
			mpBtnEnd = new CGUI_Button();
			x = 10 * ElravoApp.mpInstance.mDispMag;
			y = 460 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 56, 66);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.4f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.4f * ElravoApp.mpInstance.mDispMag);
			mpBtnEnd.Create("status.png", tmpRect, tmpRect2);
			mpBtnEnd.IsEnabled = false;
			mpBtnEnd.SetZDepth(0.11f);
			// SetEndBtn later rebuilds this button with the same placement, choosing one of two
			// source tiles.
			mpBtnEnd.SetMaxScale(1.6f);
			
			mpBtnBook = new CGUI_Button();
			// Both book buttons start at x -10, partly past the left edge. mpBtnBook at y 450 is
			// updated and drawn by the title passes, and mpBtnBook2 at y 380 by the play passes.
			x = -10 * ElravoApp.mpInstance.mDispMag;
			y = 450 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 126, 85);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			mpBtnBook.Create("menu_book.png", tmpRect, tmpRect2);
			mpBtnBook.IsEnabled = true;
			mpBtnBook.SetZDepth(0.101f);
			mpBtnBook.SetMaxScale(1.6f);
			
			mpBtnBook2 = new CGUI_Button();
			x = -10 * ElravoApp.mpInstance.mDispMag;
			y = 380 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 126, 85);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			mpBtnBook2.Create("menu_book.png", tmpRect, tmpRect2);
			mpBtnBook2.IsEnabled = true;
			mpBtnBook2.IsShown = true;
			mpBtnBook2.SetZDepth(0.101f);
			mpBtnBook2.SetMaxScale(1.6f);

			mpBtnEle[0] = new CGUI_Button();
			// Element buttons form two columns around mStgWidth, with the left column's edge at
			// mStgWidth - 448 and the right at mStgWidth + 260, and rows at y 50 and 230. For
			// example, if mStgWidth were 480 with mDispMag 1, the left column would start at x 32.
			x = (ElravoApp.mpInstance.mStgWidth - 188-260) * ElravoApp.mpInstance.mDispMag;
			y = 50 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 188, 108);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			mpBtnEle[0].Create("sh_base.png", tmpRect, tmpRect2);
			mpBtnEle[0].IsEnabled = true;
			mpBtnEle[0].SetZDepth(0.11f);
			mpBtnEle[0].SetMaxScale(1.0f);
			
			mpBtnEle[1] = new CGUI_Button();
			x = (ElravoApp.mpInstance.mStgWidth + 260) * ElravoApp.mpInstance.mDispMag;
			y = 50 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 188, 108);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			mpBtnEle[1].Create("sh_base.png", tmpRect, tmpRect2);
			mpBtnEle[1].IsEnabled = true;
			mpBtnEle[1].SetZDepth(0.11f);
			mpBtnEle[1].SetMaxScale(1.0f);

			mpBtnEle[2] = new CGUI_Button();
			x = (ElravoApp.mpInstance.mStgWidth - 188- 260) * ElravoApp.mpInstance.mDispMag;
			y = 230 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 188, 107);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			mpBtnEle[2].Create("sh_base.png", tmpRect, tmpRect2);
			mpBtnEle[2].IsEnabled = true;
			mpBtnEle[2].SetZDepth(0.11f);
			mpBtnEle[2].SetMaxScale(1.0f);
			
			mpBtnEle[3] = new CGUI_Button();
			x = (ElravoApp.mpInstance.mStgWidth + 260) * ElravoApp.mpInstance.mDispMag;
			y = 230 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 188, 107);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			mpBtnEle[3].Create("sh_base.png", tmpRect, tmpRect2);
			mpBtnEle[3].IsEnabled = true;
			mpBtnEle[3].SetZDepth(0.11f);
			mpBtnEle[3].SetMaxScale(1.0f);

			mDitailClose = new CGUI_Button();
			x = 724 * ElravoApp.mpInstance.mDispMag;
			y = 389 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 50, 50);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			mDitailClose.Create("sh_base.png", tmpRect, tmpRect2);
			mDitailClose.IsEnabled = true;
			mDitailClose.SetZDepth(0.11f);
			mDitailClose.SetMaxScale(1.0f);

			// Item buttons are created here; InitItemBtn fills only empty slots.
			InitItemBtn();

			// Sprites 1 to 3 start in state 1 and sprite 0 keeps its initial state, which is the
			// same split BtnElement and PushElement make when index 0 is selected.
			mpSprEle[0] = new TitleElement();
			mpSprEle[0].Set(0, (ElravoApp.mpInstance.mStgWidth - 94-360), 40, 10, 3, 4);
			mpSprEle[1] = new TitleElement();
			mpSprEle[1].Set(1, (ElravoApp.mpInstance.mStgWidth - 94+350), 40, 12, 3, 4);
			mpSprEle[1].SetState(1);
			mpSprEle[2] = new TitleElement();
			mpSprEle[2].Set(3, (ElravoApp.mpInstance.mStgWidth - 94-360), 220, 2, 2, 1);
			mpSprEle[2].SetState(1);
			mpSprEle[3] = new TitleElement();
			mpSprEle[3].Set(2, (ElravoApp.mpInstance.mStgWidth - 94+350), 220, 6, 2, 3);
			mpSprEle[3].SetState(1);

			// The chain sits near the title dog added further down, and its mHoldId is linked only
			// after that sprite exists.
			mChain = new ChainSprite();
			mChain.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("chain.png");
			mChain.mRange[0] = mChain.pSprite.GetTileWidth(0);
			mChain.mRange[1] = mChain.pSprite.GetTileHeight(0);
			mChain.mScale = 1.0f;
			mChain.mCol = 0;
			mChain.mPos.X = (ElravoApp.mpInstance.mStgWidth + 270);
			mChain.mPos.Y = 475;
			mChain.Zdepth = 0.11f;
			mChain.Init();

			mTitle = new BoardSprite();
			mTitle.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("title_logo.png");
			mTitle.mRange[0] = mTitle.pSprite.GetTileWidth(0);
			mTitle.mRange[1] = mTitle.pSprite.GetTileHeight(0);
			mTitle.mScale = 1.0f;
			mTitle.mCol = 0;
			mTitle.mPos.X = (ElravoApp.mpInstance.mStgWidth);
			mTitle.mPos.Y = 150;
			mTitle.Zdepth = 0.11f;

			mRope[0] = new BaseSprite();
			// Both ropes use row 1 of the title logo sheet, 170 units either side of mStgWidth,
			// and UpdateTitle moves them with the board through LogoOfsY.
			mRope[0].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("title_logo.png");
			mRope[0].mRange[0] = mRope[0].pSprite.GetTileWidth(0);
			mRope[0].mRange[1] = mRope[0].pSprite.GetTileHeight(0);
			mRope[0].mScale = 1.0f;
			mRope[0].mRow = 1;
			mRope[0].mPos.X = ElravoApp.mpInstance.mStgWidth -170;
			mRope[0].mPos.Y = 0;
			mRope[0].Zdepth = 0.111f;

			mRope[1] = new BaseSprite();
			mRope[1].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("title_logo.png");
			mRope[1].mRange[0] = mRope[1].pSprite.GetTileWidth(0);
			mRope[1].mRange[1] = mRope[1].pSprite.GetTileHeight(0);
			mRope[1].mScale = 1.0f;
			mRope[1].mRow = 1;
			mRope[1].mPos.X = ElravoApp.mpInstance.mStgWidth +170;
			mRope[1].mPos.Y = 0;
			mRope[1].Zdepth = 0.111f;

			// The initial columns here (1, 0, 3, 2) are the same ones Update restores after an
			// animation when comps_flg is false.
			mpBtnChange[0] = new BaseSprite();
			mpBtnChange[0].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("icon_ewsn.png");
			mpBtnChange[0].mRange[0] = mpBtnChange[0].pSprite.GetTileWidth(0);
			mpBtnChange[0].mRange[1] = mpBtnChange[0].pSprite.GetTileHeight(0);
			mpBtnChange[0].mScale = 1.4f;
			mpBtnChange[0].mCol = 1;
			mpBtnChange[0].mPos.X = 105;
			mpBtnChange[0].mPos.Y = 100;
			mpBtnChange[0].Zdepth = 0.12f;
			
			mpBtnChange[1] = new BaseSprite();
			mpBtnChange[1].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("icon_ewsn.png");
			mpBtnChange[1].mRange[0] = mpBtnChange[1].pSprite.GetTileWidth(0);
			mpBtnChange[1].mRange[1] = mpBtnChange[1].pSprite.GetTileHeight(0);
			mpBtnChange[1].mScale = 1.4f;
			mpBtnChange[1].mCol = 0;
			mpBtnChange[1].mPos.X = 858;
			mpBtnChange[1].mPos.Y = 100;
			mpBtnChange[1].Zdepth = 0.12f;

			mpBtnChange[2] = new BaseSprite();
			mpBtnChange[2].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("icon_ewsn_r_60.png");
			mpBtnChange[2].mRange[0] = mpBtnChange[2].pSprite.GetTileWidth(0);
			mpBtnChange[2].mRange[1] = mpBtnChange[2].pSprite.GetTileHeight(0);
			mpBtnChange[2].mScale = 1.4f;
			mpBtnChange[2].mCol = 3;
			mpBtnChange[2].mPos.X = 50;
			mpBtnChange[2].mPos.Y = 80;
			mpBtnChange[2].Zdepth = 0.12f;
			
			mpBtnChange[3] = new BaseSprite();
			mpBtnChange[3].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("icon_ewsn_r_60.png");
			mpBtnChange[3].mRange[0] = mpBtnChange[3].pSprite.GetTileWidth(0);
			mpBtnChange[3].mRange[1] = mpBtnChange[3].pSprite.GetTileHeight(0);
			mpBtnChange[3].mScale = 1.4f;
			mpBtnChange[3].mCol = 2;
			mpBtnChange[3].mPos.X = 910;
			mpBtnChange[3].mPos.Y = 80;
			mpBtnChange[3].Zdepth = 0.12f;
			
			mBtnOfs[0].X = 0;
			mBtnOfs[0].Y = 0;
			mBtnOfs[1].X = 0;
			mBtnOfs[1].Y = 0;
			mBtnOfs[2].X = 0;
			mBtnOfs[2].Y = 0;
			mBtnOfs[3].X = 0;
			mBtnOfs[3].Y = 0;
			mBtnScale[0] = 1.4f;
			mBtnScale[1] = 1.4f;
			mBtnScale[2] = 1.4f;
			mBtnScale[3] = 1.4f;


			mCloseBook = new BaseSprite();
			mCloseBook.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("menu_book.png");
			mCloseBook.mRange[0] = mCloseBook.pSprite.GetTileWidth(0);
			mCloseBook.mRange[1] = mCloseBook.pSprite.GetTileHeight(0);
			mCloseBook.mScale = 1.0f;
			mCloseBook.mRow = 0;
			// Adding half the tile size to (-10, 450) lines the sprite up with the book button's
			// rectangle, which starts at that corner. SetTitleBtn and SetMainBtn move it between y
			// 450 and 380 with the same half-height term.
			mCloseBook.mPos.X = -10 + mCloseBook.mRange[0]/2;
			mCloseBook.mPos.Y = 450 + mCloseBook.mRange[1]/2;
			mCloseBook.Zdepth = 0.11f;
			mCloseBook.mRender = false;

			mOpnBook = new BaseSprite();
			mOpnBook.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("menu_book.png");
			mOpnBook.mRange[0] = mOpnBook.pSprite.GetTileWidth(0);
			mOpnBook.mRange[1] = mOpnBook.pSprite.GetTileHeight(0);
			mOpnBook.mScale = 1.0f;
			mOpnBook.mRow = 1;
			mOpnBook.mPos.X = -10 + mOpnBook.mRange[0]/2;
			mOpnBook.mPos.Y = 450 + mOpnBook.mRange[1]/2;
			mOpnBook.Zdepth = 0.11f;
			mOpnBook.mRender = false;

			mMap = new BaseSprite();
			mMap.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("map.png");
			// Uses a fixed 128×116 tile instead of querying the sheet. The sprite stays hidden
			// until Update shows it, and UpdateBodyState resets its Y every frame with the same
			// formula.
			mMap.mRange[0] = 128;
			mMap.mRange[1] = 116;
			mMap.mScale = 1.3f;
			mMap.mPos.X = ElravoApp.mpInstance.mDrawWidth - 90;
			mMap.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mMap.mRange[1] + 40;
			mMap.Zdepth = 0.115f;
			mMap.mRender = false;
			
			mStateBody = new BaseSprite();
			mStateBody.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("body_state.png");
			mStateBody.mRange[0] = 216;
			mStateBody.mRange[1] = 70;
			mStateBody.mCol = 0;
			mStateBody.mRow = 0;
			mStateBody.mScale = 1.3f;
			mStateBody.mPos.X = (ElravoApp.mpInstance.mStgWidth) + 130;
			mStateBody.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mStateBody.mRange[1] + 20;
			mStateBody.Zdepth = 0.19f;
			
			// Starts on column 0 row 2, the tile ParaActhive(false) also selects.
			mParaGage = new BaseSprite();
			mParaGage.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("status.png");
			mParaGage.mRange[0] = 56;
			mParaGage.mRange[1] = 66;
			mParaGage.mCol = 0;
			mParaGage.mRow = 2;
			mParaGage.mScale = 1.3f;
			mParaGage.mPos.X = (ElravoApp.mpInstance.mStgWidth) - 35;
			mParaGage.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mParaGage.mRange[1] + 13 - 25;
			mParaGage.Zdepth = 0.21f;
			mParaGage.mRender = true;

			mEnvBase = new EnvSprite();
			mEnvBase.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("env_base.png");
			mEnvBase.mRange[0] = mEnvBase.pSprite.GetTileWidth(0);
			mEnvBase.mRange[1] = mEnvBase.pSprite.GetTileHeight(0);
			mEnvBase.mRow = 0;
			mEnvBase.mScale = 1.0f;
			mEnvBase.mPos.X = (ElravoApp.mpInstance.mStgWidth) - 260;
			mEnvBase.mPos.Y = ElravoApp.mpInstance.mDrawHeight - 80;
			mEnvBase.Zdepth = 0.21f;
			
			mEnvGage = new BaseSprite();
			mEnvGage.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("kankyogage01.png");
			mEnvGage.mRange[0] = mEnvGage.pSprite.GetTileWidth(0);
			mEnvGage.mRange[1] = mEnvGage.pSprite.GetTileHeight(0);
			mEnvGage.mScale = 0.25f;
			mEnvGage.mPos.X = (ElravoApp.mpInstance.mStgWidth) - 260;
			mEnvGage.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mEnvGage.mRange[1] / 2 + 60+10;
			mEnvGage.Zdepth = 0.21f;
			
			mEnvLeaf = new LeafSprite();
			mEnvLeaf.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("ha.png");
			mEnvLeaf.mRange[0] = mEnvLeaf.pSprite.GetTileWidth(0);
			mEnvLeaf.mRange[1] = mEnvLeaf.pSprite.GetTileHeight(0);
			mEnvLeaf.mScale = 1.0f;
			mEnvLeaf.mPos.X = (ElravoApp.mpInstance.mStgWidth) - 260 - 60;
			mEnvLeaf.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mEnvLeaf.mRange[1] / 2 - 25;
			mEnvLeaf.Zdepth = 0.2f;
			// Its X offset is set each frame from the environment value in UpdateEnvState; the
			// vertical offset stays 40.
			mEnvLeaf.OfsY = 40;

			mBaseStart = new BtnStart();
			mBaseStart.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("start_btn1.png");
			mBaseStart.mRange[0] = mBaseStart.pSprite.GetTileWidth(0);
			mBaseStart.mRange[1] = mBaseStart.pSprite.GetTileHeight(0);
			mBaseStart.mScale = 0.4f;
			// mDefaultPos keeps the starting spot so BtnStart can be placed back there.
			mBaseStart.mPos.X = ElravoApp.mpInstance.mStgWidth + 35 + 200;
			mBaseStart.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mBaseStart.mRange[1] * mBaseStart.mScale + 100;
			mBaseStart.mDefaultPos = mBaseStart.mPos;
			mBaseStart.Zdepth = 0.101f;
			
			mBtnStart = new CGUI_Button();
			// The start button's touch area is the 230×400 source at 0.4 scale, so 92×160 units
			// from (mStgWidth + 190, 400), scaled by mDispMag. mBaseStart is the sprite drawn
			// around it at 0.4 scale.
			x = (ElravoApp.mpInstance.mStgWidth + 40+ 150) * ElravoApp.mpInstance.mDispMag;
			y = 400 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 230, 400);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 0.4f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 0.4f * ElravoApp.mpInstance.mDispMag);
			mBtnStart.Create("start_btn1.png", tmpRect, tmpRect2);
			mBtnStart.IsEnabled = true;
			mBtnStart.SetZDepth(0.1f);
			mBtnStart.SetMaxScale(1.6f);

			mBtnTuto = new CGUI_Button();
			x = (ElravoApp.mpInstance.mStgWidth + 340) * ElravoApp.mpInstance.mDispMag;
			y = 460 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 250, 140);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 0.5f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 0.5f * ElravoApp.mpInstance.mDispMag);
			mBtnTuto.Create("btn_tuto.png", tmpRect, tmpRect2);
			mBtnTuto.IsEnabled = true;
			mBtnTuto.SetZDepth(0.101f);
			mBtnTuto.SetMaxScale(1.6f);
			
			mTutoSprite = new BaseSprite();
			mTutoSprite.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("tutorial.png");
			mTutoSprite.mRange[0] = mTutoSprite.pSprite.GetTileWidth(0);
			mTutoSprite.mRange[1] = mTutoSprite.pSprite.GetTileHeight(0);
			mTutoSprite.mRow = 0;
			mTutoSprite.mScale = 1.0f;
			mTutoSprite.mPos.X = ElravoApp.mpInstance.mStgWidth;
			mTutoSprite.mPos.Y = ElravoApp.mpInstance.mDrawHeight / 2;
			mTutoSprite.Zdepth = 0.01f;

			mHelpSprite = new BaseSprite();
			mHelpSprite.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("status.png");
			mHelpSprite.mRange[0] = 56;
			mHelpSprite.mRange[1] = 66;
			mHelpSprite.mCol = 1;
			mHelpSprite.mRow = 2;
			mHelpSprite.mScale = 1.3f;
			mHelpSprite.mPos.X = (ElravoApp.mpInstance.mStgWidth) - 80 - 25;
			mHelpSprite.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mHelpSprite.mRange[1] + 13;
			mHelpSprite.Zdepth = 0.21f;
			mHelpSprite.mRender = true;

			mBtnHelp = new CGUI_Button();
			x = (ElravoApp.mpInstance.mStgWidth - 140) * ElravoApp.mpInstance.mDispMag;
			y = 450 * ElravoApp.mpInstance.mDispMag;
			// The source is the 56×66 tile at column 1 row 2 of status.png (56 × 1, 66 × 2), the
			// same tile mHelpSprite draws.
			tmpRect = new Pyg_RectF(56, 132, 112, 198);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.3f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.3f * ElravoApp.mpInstance.mDispMag);
			mBtnHelp.Create("status.png", tmpRect, tmpRect2);
			mBtnHelp.IsEnabled = true;
			mBtnHelp.SetZDepth(0.1f);
			mBtnHelp.SetMaxScale(1.1f);
			
			mDateBase = new CGUI_Button();
			x = (ElravoApp.mpInstance.mStgWidth + 170) * ElravoApp.mpInstance.mDispMag;
			y = 2 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 290, 80);
			// Width is scaled by 0.7 but height by 1.0, so the touch area is 203×80 units before
			// mDispMag.
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 0.7f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height  * 1.0f  * ElravoApp.mpInstance.mDispMag);
			mDateBase.Create("date_base.png", tmpRect, tmpRect2);
			mDateBase.IsEnabled = false;
			mDateBase.SetZDepth(0.15f);
			
			mDateSpr[0] = new BaseSprite();
			mDateSpr[0].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
			mDateSpr[0].mRange[0] = mDateSpr[0].pSprite.GetTileWidth(0);
			mDateSpr[0].mRange[1] = mDateSpr[0].pSprite.GetTileHeight(0);
			// The four label tiles take mDTIndex entries 0 to 3. Update later moves them to
			// mStgWidth + 290 through + 350, 20 apart.
			mDateSpr[0].mCol = mDTIndex[0][0];
			mDateSpr[0].mRow = mDTIndex[0][1];
			mDateSpr[0].mScale = 1.0f;
			mDateSpr[0].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 160;
			mDateSpr[0].mPos.Y = 40;
			mDateSpr[0].Zdepth = 0.15f;


			mDateSpr[1] = new BaseSprite();
			mDateSpr[1].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
			mDateSpr[1].mRange[0] = mDateSpr[1].pSprite.GetTileWidth(0);
			mDateSpr[1].mRange[1] = mDateSpr[1].pSprite.GetTileHeight(0);
			mDateSpr[1].mCol = mDTIndex[1][0];
			mDateSpr[1].mRow = mDTIndex[1][1];
			mDateSpr[1].mScale = 1.0f;
			mDateSpr[1].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 190;
			mDateSpr[1].mPos.Y = 40;
			mDateSpr[1].Zdepth = 0.15f;


			mDateSpr[2] = new BaseSprite();
			mDateSpr[2].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
			mDateSpr[2].mRange[0] = mDateSpr[2].pSprite.GetTileWidth(0);
			mDateSpr[2].mRange[1] = mDateSpr[2].pSprite.GetTileHeight(0);
			mDateSpr[2].mCol = mDTIndex[2][0];
			mDateSpr[2].mRow = mDTIndex[2][1];
			mDateSpr[2].mScale = 1.0f;
			mDateSpr[2].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 220;
			mDateSpr[2].mPos.Y = 40;
			mDateSpr[2].Zdepth = 0.15f;
			
			mDateSpr[3] = new BaseSprite();
			mDateSpr[3].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
			mDateSpr[3].mRange[0] = mDateSpr[3].pSprite.GetTileWidth(0);
			mDateSpr[3].mRange[1] = mDateSpr[3].pSprite.GetTileHeight(0);
			mDateSpr[3].mCol = mDTIndex[3][0];
			mDateSpr[3].mRow = mDTIndex[3][1];
			mDateSpr[3].mScale = 1.0f;
			mDateSpr[3].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 250;
			mDateSpr[3].mPos.Y = 40;
			mDateSpr[3].Zdepth = 0.15f;



			// The digit sprites start on index 5, digit 0. Update places them by value: [2] holds
			// the ones at +270, [1] the tens at +250, [3] the hundreds at +230 and [4] the
			// thousands at +210, so digits read right to left.
			mDateCount[0] = new BaseSprite();
			mDateCount[0].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
			mDateCount[0].mRange[0] = mDateCount[0].pSprite.GetTileWidth(0);
			mDateCount[0].mRange[1] = mDateCount[0].pSprite.GetTileHeight(0);
			mDateCount[0].mCol = mDTIndex[4][0];
			mDateCount[0].mRow = mDTIndex[4][1];
			mDateCount[0].mScale = 1.0f;
			mDateCount[0].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 300;
			mDateCount[0].mPos.Y = 40;
			mDateCount[0].Zdepth = 0.15f;


			mDateCount[1] = new BaseSprite();
			mDateCount[1].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
			mDateCount[1].mRange[0] = mDateCount[1].pSprite.GetTileWidth(0);
			mDateCount[1].mRange[1] = mDateCount[1].pSprite.GetTileHeight(0);
			mDateCount[1].mCol = mDTIndex[5][0];
			mDateCount[1].mRow = mDTIndex[5][1];
			mDateCount[1].mScale = 1.0f;
			mDateCount[1].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 250;
			mDateCount[1].mPos.Y = 40;
			mDateCount[1].Zdepth = 0.15f;


			mDateCount[2] = new BaseSprite();
			mDateCount[2].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
			mDateCount[2].mRange[0] = mDateCount[1].pSprite.GetTileWidth(0);
			mDateCount[2].mRange[1] = mDateCount[1].pSprite.GetTileHeight(0);
			mDateCount[2].mCol = mDTIndex[5][0];
			mDateCount[2].mRow = mDTIndex[5][1];
			mDateCount[2].mScale = 1.0f;
			mDateCount[2].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 270;
			mDateCount[2].mPos.Y = 40;
			mDateCount[2].Zdepth = 0.15f;
			
			mDateCount[3] = new BaseSprite();
			mDateCount[3].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
			mDateCount[3].mRange[0] = mDateCount[1].pSprite.GetTileWidth(0);
			mDateCount[3].mRange[1] = mDateCount[1].pSprite.GetTileHeight(0);
			mDateCount[3].mCol = mDTIndex[5][0];
			mDateCount[3].mRow = mDTIndex[5][1];
			mDateCount[3].mScale = 1.0f;
			mDateCount[3].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 230;
			mDateCount[3].mPos.Y = 40;
			mDateCount[3].Zdepth = 0.15f;
			
			mDateCount[4] = new BaseSprite();
			mDateCount[4].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
			mDateCount[4].mRange[0] = mDateCount[1].pSprite.GetTileWidth(0);
			mDateCount[4].mRange[1] = mDateCount[1].pSprite.GetTileHeight(0);
			mDateCount[4].mCol = mDTIndex[5][0];
			mDateCount[4].mRow = mDTIndex[5][1];
			mDateCount[4].mScale = 1.0f;
			mDateCount[4].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 210;
			mDateCount[4].mPos.Y = 40;
			mDateCount[4].Zdepth = 0.15f;


			
			// Five debug HP digits spaced 15 units leftwards from mStgWidth + 10. Update fills and
			// advances them only when ElravoApp.isDebug is set.
			for(int i=0; i<5; i++)
			{
				mDebHp[i] = new BaseSprite();
				mDebHp[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date.png");
				mDebHp[i].mRange[0] = mDebHp[i].pSprite.GetTileWidth(0);
				mDebHp[i].mRange[1] = mDebHp[i].pSprite.GetTileHeight(0);
				mDebHp[i].mCol = mDTIndex[5][0];
				mDebHp[i].mRow = mDTIndex[5][1];
				mDebHp[i].mScale = 1.0f;
				mDebHp[i].mPos.X = (ElravoApp.mpInstance.mStgWidth) - (i * 15) + 10;
				mDebHp[i].mPos.Y = 40;
				mDebHp[i].Zdepth = 0.15f;
			}

			mStgNameBase = new BaseSprite();
			mStgNameBase.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("stg_n_base.png");
			mStgNameBase.mRange[0] = mStgNameBase.pSprite.GetTileWidth(0);
			mStgNameBase.mRange[1] = mStgNameBase.pSprite.GetTileHeight(0);
			mStgNameBase.mScale = 0.6f;
			mStgNameBase.mPos.X = 170 + mStgNameBase.mRange[0]/4;
			mStgNameBase.mPos.Y = mStgNameBase.mRange[1]/4 + 10;
			mStgNameBase.Zdepth = 0.62f;

			mStgName = new BaseSprite();
			mStgName.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("stg_name.png");
			mStgName.mRange[0] = mStgName.pSprite.GetTileWidth(0);
			mStgName.mRange[1] = mStgName.pSprite.GetTileHeight(0);
			mStgName.mScale = 1.0f;
			mStgName.mPos.X = 160 + mStgName.mRange[0]/2;
			mStgName.mPos.Y = 20 + mStgName.mRange[1]/2 + 10;
			mStgName.Zdepth = 0.61f;
			mStgNameOfs = -120;
			
			// Stages 0 to 31 take even rows and stages 32 to 63 odd rows, with eight stages per
			// column. For example, i = 5 gives column 0 row 10, and i = 37 gives column 4 - 4 = 0
			// and row 10 + 1 = 11.
			for(int i=0; i<64; i++)
			{
				mStgTexInfo[i] = new int[2];
				if(i < 32)
				{
					mStgTexInfo[i][0] = i / 8;
					mStgTexInfo[i][1] = (i*2) % 16;
				}
				else
				{
					mStgTexInfo[i][0] = i / 8 - 4;
					mStgTexInfo[i][1] = (i*2) % 16+1;
				}
			}
			
			// Here the dog is added with -1 where SetTitle later passes StageManger.mViewTargrt,
			// and the chain holds on to the sprite by the returned id.
			mTitleDogID = SpriteManager.mpInstance.addSprite(1000, -1, SpriteType.TypeTitle, ElravoApp.mpInstance.mStgWidth + 290, 410, 0);
			mChain.mHoldId = mTitleDogID;

			// Starts hidden; Update shows and launches it when BodyManager reports isGass.
			mGass = new GassSprite();
			mGass.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("gass_2.png");
			mGass.mCol = 0;
			mGass.mRange[0] = mGass.pSprite.GetTileWidth(0);
			mGass.mRange[1] = mGass.pSprite.GetTileHeight(0);
			mGass.mScale = 0.8f;
			mGass.mPos.X = (ElravoApp.mpInstance.mStgWidth) + mGass.mRange[0] / 2 + 120;
			mGass.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mGass.mRange[1] / 2 + 10;
			mGass.Zdepth = 0.11f;
			mGass.mRender = false;

			mCompCome = new BaseSprite();
			mCompCome.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("comp_come.png");
			mCompCome.mCol = 0;
			mCompCome.mRange[0] = mCompCome.pSprite.GetTileWidth(0);
			mCompCome.mRange[1] = mCompCome.pSprite.GetTileHeight(0);
			mCompCome.mScale = 0.5f;
			mCompCome.mPos.X = (ElravoApp.mpInstance.mDrawWidth) - mCompCome.mRange[0] * mCompCome.mScale / 2 - 50;
			mCompCome.mPos.Y = ElravoApp.mpInstance.mDrawHeight / 2 - mCompCome.mRange[1] * mCompCome.mScale / 2 - 70;
			mCompCome.Zdepth = 0.11f;
			
			// Index 0 is placed from the right edge of the draw area and index 1 from mStgWidth.
			// SetCompLock and SetCompLock2 change their columns to match comps_flg.
			mpCompLock[0] = new BaseSprite();
			mpCompLock[0].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("icon_ewsn.png");
			mpCompLock[0].mCol = 0;
			mpCompLock[0].mRow = 1;
			mpCompLock[0].mRange[0] = mpCompLock[0].pSprite.GetTileWidth(0);
			mpCompLock[0].mRange[1] = mpCompLock[0].pSprite.GetTileHeight(0);
			mpCompLock[0].mScale = 1.4f;
			mpCompLock[0].mPos.X = (ElravoApp.mpInstance.mDrawWidth) - mpCompLock[0].mRange[0] * mCompCome.mScale / 2f - 85;
			mpCompLock[0].mPos.Y = ElravoApp.mpInstance.mDrawHeight / 2 - mpCompLock[0].mRange[1] * mCompCome.mScale / 2 - 152;
			mpCompLock[0].Zdepth = 0.11f;
			
			mpCompLock[1] = new BaseSprite();
			mpCompLock[1].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("icon_ewsn.png");
			mpCompLock[1].mCol = 1;
			mpCompLock[1].mRow = 1;
			mpCompLock[1].mRange[0] = mpCompLock[1].pSprite.GetTileWidth(0);
			mpCompLock[1].mRange[1] = mpCompLock[1].pSprite.GetTileHeight(0);
			mpCompLock[1].mScale = 1.4f;
			mpCompLock[1].mPos.X = (ElravoApp.mpInstance.mStgWidth) - mpCompLock[1].mRange[0] * mCompCome.mScale / 2f - 358;
			mpCompLock[1].mPos.Y = ElravoApp.mpInstance.mDrawHeight / 2 - mpCompLock[1].mRange[1] * mCompCome.mScale / 2 - 153;
			mpCompLock[1].Zdepth = 0.11f;


			BtnFace = new CGUI_Button();
			x = (ElravoApp.mpInstance.mStgWidth - 20) * ElravoApp.mpInstance.mDispMag;
			y = 440 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 110, 110);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			BtnFace.Create("menu_head.png", tmpRect, tmpRect2);
			BtnFace.IsEnabled = false;
			BtnFace.SetZDepth(0.11f);
			BtnFace.SetMaxScale(1.0f);
			
			// StFace shows the tile chosen by SetStFace, about the point (mStgWidth + 48, 498),
			// inside the 110×110 area BtnFace covers from (mStgWidth - 20, 440).
			StFace = new BaseSprite();
			StFace.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("menu_head.png");
			StFace.mCol = 0;
			StFace.mRow = 0;
			StFace.mRange[0] = StFace.pSprite.GetTileWidth(0);
			StFace.mRange[1] = StFace.pSprite.GetTileHeight(0);
			StFace.mScale = 1.0f;
			StFace.mPos.X = ElravoApp.mpInstance.mStgWidth + 48;
			StFace.mPos.Y = 498;
			StFace.Zdepth = 0.17f;

			ChFace = new BaseSprite();
			ChFace.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("facechange.png");
			ChFace.mCol = 0;
			ChFace.mRow = 1;
			ChFace.mRange[0] = ChFace.pSprite.GetTileWidth(0);
			ChFace.mRange[1] = ChFace.pSprite.GetTileHeight(0);
			ChFace.mScale = 1.0f;
			ChFace.mPos.X = ElravoApp.mpInstance.mStgWidth - 23;
			ChFace.mPos.Y = 520;
			ChFace.Zdepth = 0.17f;


			mBtnDemo = new CGUI_Button();
			x = ElravoApp.mpInstance.mStgWidth * ElravoApp.mpInstance.mDispMag;
			y = 370 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 188, 108);
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
			mBtnDemo.Create("sh_base.png", tmpRect, tmpRect2);
			mBtnDemo.IsEnabled = true;
			mBtnDemo.SetZDepth(0.101f);
			mBtnDemo.SetMaxScale(1.6f);

			mBtnBoard = new CGUI_Button();
			x = (ElravoApp.mpInstance.mStgWidth - 235) * ElravoApp.mpInstance.mDispMag;
			y = 40 * ElravoApp.mpInstance.mDispMag;
			tmpRect = new Pyg_RectF(0, 0, 188, 108);
			// The board button is 2.5 times as wide and 1.5 times as tall as its source, so
			// 470×162 units from (mStgWidth - 235, 40) before mDispMag.
			tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 2.5f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.5f * ElravoApp.mpInstance.mDispMag);
			mBtnBoard.Create("sh_base.png", tmpRect, tmpRect2);
			mBtnBoard.IsEnabled = true;
			mBtnBoard.SetZDepth(0.1f);
			mBtnBoard.SetMaxScale(1.0f);

			mRing = new AutoRing();
			mRing.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("ring.png");
			mRing.mRange[0] = mRing.pSprite.GetTileWidth(0);
			mRing.mRange[1] = mRing.pSprite.GetTileHeight(0);
			mRing.mPos.X = ElravoApp.mpInstance.mStgWidth - 330;
			mRing.mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 + 150;
			// mDefault records the ring's home position before it is moved, and the water sprite
			// is built as a child of the ring.
			mRing.mDefault = mRing.mPos;
			mRing.mRender = false;
			mRing.Zdepth = 0.1f;
			
			mRing.mWater = new BaseSprite();
			mRing.mWater.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("auto_water.png");
			mRing.mWater.mRange[0] = mRing.mWater.pSprite.GetTileWidth(0);
			mRing.mWater.mRange[1] = mRing.mWater.pSprite.GetTileHeight(0);
			mRing.mWater.mScale = 0.5f;
			mRing.mWater.Zdepth = 0.1f;

			for(int i=0; i<10; i++)
			{
				mHeartSpr[i] = new FriendHeart();
				mHeartSpr[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("heart01.png");
				mHeartSpr[i].mRange[0] = mHeartSpr[i].pSprite.GetTileWidth(0);
				mHeartSpr[i].mRange[1] = mHeartSpr[i].pSprite.GetTileHeight(0);
				mHeartSpr[i].mCol = 0;
				mHeartSpr[i].mRow = 0;
				mHeartSpr[i].mScale = 0.5f;
				mHeartSpr[i].Zdepth = 0.1f;
			}

			// Link buttons are 120 units apart from mStgWidth - 355 at y 470, each 112.8×64.8
			// units at 0.6 scale, and they start enabled.
			for(int i=0; i<5; i++)
			{
				mBtnLink[i] = new CGUI_Button();
				x = (ElravoApp.mpInstance.mStgWidth - 355+120*i) * ElravoApp.mpInstance.mDispMag;
				y = 470 * ElravoApp.mpInstance.mDispMag;
				tmpRect = new Pyg_RectF(0, 0, 188, 108);
				tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 0.6f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 0.6f * ElravoApp.mpInstance.mDispMag);
				mBtnLink[i].Create("sh_base.png", tmpRect, tmpRect2);
				mBtnLink[i].IsEnabled = true;
				mBtnLink[i].SetZDepth(0.11f);
				mBtnLink[i].SetMaxScale(1.0f);
			}
			// Runs last, after the title dog sprite exists.
			SpriteManager.mpInstance.InitPreLog();
		}

		public void Destroy()
		{
			// Releases only the four camera buttons, the end button and the two book buttons,
			// nulling each so a repeated call skips it.
			if(mpBtnWest != null)
			{
				mpBtnWest.Destroy();
				mpBtnWest = null;
			}
			
			if(mpBtnEast != null)
			{
				mpBtnEast.Destroy();
				mpBtnEast = null;
			}
			
			if(mpBtnNorth != null)
			{
				mpBtnNorth.Destroy();
				mpBtnNorth = null;
			}
			
			if(mpBtnSouth != null)
			{
				mpBtnSouth.Destroy();
				mpBtnSouth = null;
			}
			
			if(mpBtnEnd != null)
			{
				mpBtnEnd.Destroy();
				mpBtnEnd = null;
			}
			
			if(mpBtnBook != null)
			{
				mpBtnBook.Destroy();
				mpBtnBook = null;
			}
			
			if(mpBtnBook2 != null)
			{
				mpBtnBook2.Destroy();
				mpBtnBook2 = null;
			}
		}
		
		public void Update()
		{
			// Nothing in play advances, not even the timers below, until SetEnd, SetSaveEnd or
			// outside code sets isUiRender.
			if(isUiRender == false)
			{
				return;
			}
				
			mMap.mRender = true;
			
			// Each frame the icons drift diagonally outward by 3 and 1; icons 0 and 1 shrink by
			// 0.02 while 2 and 3 grow by 0.03. From 1.4, mBtnScale[0] reaches 1.0 after about 20
			// frames, when icons 2 and 3 are near 2.0 and the offsets near ±60 and ±20.
			if(mBtnSt == 1)
			{
				mBtnOfs[0].X -= 3;
				mBtnOfs[0].Y -= 1;
				mBtnOfs[1].X += 3;
				mBtnOfs[1].Y -= 1;
				mBtnOfs[2].X += 3;
				mBtnOfs[2].Y += 1;
				mBtnOfs[3].X -= 3;
				mBtnOfs[3].Y += 1;
				
				mBtnScale[0] -= 0.02f;
				mBtnScale[1] -= 0.02f;
				mBtnScale[2] += 0.03f;
				mBtnScale[3] += 0.03f;
				if(mBtnScale[0] <= 1.0f)
				{
					mBtnScale[0] = 1.4f;
					mBtnScale[1] = 1.4f;
					mBtnScale[2] = 1.4f;
					mBtnScale[3] = 1.4f;
					mBtnSt = 0;
					mBtnOfs[0].X = 0;
					mBtnOfs[0].Y = 0;
					mBtnOfs[1].X = 0;
					mBtnOfs[1].Y = 0;
					mBtnOfs[2].X = 0;
					mBtnOfs[2].Y = 0;
					mBtnOfs[3].X = 0;
					mBtnOfs[3].Y = 0;
					// The column sets follow comps_flg: true gives 3, 2, 1, 0 and false gives 1,
					// 0, 3, 2.
					if(StageManger.mpInstance.comps_flg == true)
					{
						mpBtnChange[0].mCol = 3;
						mpBtnChange[1].mCol = 2;
						mpBtnChange[2].mCol = 1;
						mpBtnChange[3].mCol = 0;
					}
					else
					{
						mpBtnChange[0].mCol = 1;
						mpBtnChange[1].mCol = 0;
						mpBtnChange[2].mCol = 3;
						mpBtnChange[3].mCol = 2;
					}
				}
			}
			else if(mBtnSt == 2)
			{
				// In state 2 nothing is stepped, so the snap-back and the 3, 2, 1, 0 columns apply
				// only when mBtnScale[0] is already at or below 1.0, and mBtnSt stays 2.
				if(mBtnScale[0] <= 1.0f)
				{

					mBtnScale[0] = 1.4f;
					mBtnScale[1] = 1.4f;
					mBtnScale[2] = 1.4f;
					mBtnScale[3] = 1.4f;
					mBtnOfs[0].X = 0;
					mBtnOfs[0].Y = 0;
					mBtnOfs[1].X = 0;
					mBtnOfs[1].Y = 0;
					mBtnOfs[2].X = 0;
					mBtnOfs[2].Y = 0;
					mBtnOfs[3].X = 0;
					mBtnOfs[3].Y = 0;
					mpBtnChange[0].mCol = 3;
					mpBtnChange[1].mCol = 2;
					mpBtnChange[2].mCol = 1;
					mpBtnChange[3].mCol = 0;
				}
			}
			
			mpBtnChange[0].mScale = mBtnScale[0];
			mpBtnChange[1].mScale = mBtnScale[1];
			mpBtnChange[2].mScale = mBtnScale[2];
			mpBtnChange[3].mScale = mBtnScale[3];
			mpBtnChange[0].OfsX = mBtnOfs[0].X;
			mpBtnChange[0].OfsY = mBtnOfs[0].Y;
			mpBtnChange[1].OfsX = mBtnOfs[1].X;
			mpBtnChange[1].OfsY = mBtnOfs[1].Y;
			mpBtnChange[2].OfsX = mBtnOfs[2].X;
			mpBtnChange[2].OfsY = mBtnOfs[2].Y;
			mpBtnChange[3].OfsX = mBtnOfs[3].X;
			mpBtnChange[3].OfsY = mBtnOfs[3].Y;


			// Icons 0 and 1 are advanced only while an animation runs; icons 2 and 3 every frame.
			if(mBtnSt != 0)
			{
				mpBtnChange[0].Update();
				mpBtnChange[1].Update();
			}
			
			mpBtnChange[2].Update();
			mpBtnChange[3].Update();
			
			if(BodyManager.mpInstance.isGass == true)
			{
				// Launches only when mGass.mState is 0; the state set here keeps the block from
				// running again until mState returns to 0, as SetEnd and SetTitle2 do.
				if(mGass.mState == 0)
				{
					Vector2 targetPos;
					// An environment below 5 puts the target 200 units further right than the
					// other case (+150 against -50) and picks state 2 instead of 1.
					if(StageManger.mpInstance.GetEnv() < 5)
					{
						targetPos.X = (ElravoApp.mpInstance.mDrawWidth) - mCompCome.mRange[0] * mCompCome.mScale / 2 + 150;
						targetPos.Y =  (ElravoApp.mpInstance.mDrawHeight/2) - mCompCome.mRange[1] * mCompCome.mScale / 2 - 150;
						mGass.mState = 2;
					} else {
						targetPos.X = (ElravoApp.mpInstance.mDrawWidth) - mCompCome.mRange[0] * mCompCome.mScale / 2 - 50;
						targetPos.Y =  (ElravoApp.mpInstance.mDrawHeight/2) - mCompCome.mRange[1] * mCompCome.mScale / 2 - 150;
						mGass.mState = 1;	
					}
					mGass.mTarget = targetPos;	
					mGass.mRender = true;
					mGass.mPos.X = (ElravoApp.mpInstance.mStgWidth) + (mGass.mRange[0]/2) + 180;
					mGass.mPos.Y = ElravoApp.mpInstance.mDrawHeight - (mGass.mRange[1]/2) + 10;
				}
			}
			
			UpdateBook();
			
			// The date panel is raised only when the count differs from the value shown last
			// frame.
			if(mDate_s != DayCount)
			{
				isDate = true;
			}
			
			mDate_s = DayCount;
			
			if(mDate_s > 9999) mDate_s = 9999;
			
			// Example with DayCount 1234: the ones digit 4 uses index 9 (column 1 row 2), tens 3
			// uses index 8 (column 0 row 2), hundreds 2 uses index 7 (column 3 row 1) and
			// thousands 1 uses index 6 (column 2 row 1).
			mDateCount[2].mCol = mDTIndex[(mDate_s % 10) + 5][0];
			mDateCount[2].mRow = mDTIndex[(mDate_s % 10) + 5][1];
			
			mDateCount[1].mCol = mDTIndex[((mDate_s % 100) / 10) + 5][0];
			mDateCount[1].mRow = mDTIndex[((mDate_s % 100) / 10) + 5][1];
			
			mDateCount[3].mCol = mDTIndex[((mDate_s % 1000) / 100) + 5][0];
			mDateCount[3].mRow = mDTIndex[((mDate_s % 1000) / 100) + 5][1];
			
			mDateCount[4].mCol = mDTIndex[((mDate_s % 10000) / 1000) + 5][0];
			mDateCount[4].mRow = mDTIndex[((mDate_s % 10000) / 1000) + 5][1];

			mDateSpr[0].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 290;
			mDateSpr[1].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 310;
			mDateSpr[2].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 330;
			mDateSpr[3].mPos.X = (ElravoApp.mpInstance.mStgWidth) + 350;
			
			// Alpha moves 0.025 per frame, so a full fade in or out takes 40 frames, and the panel
			// stays raised for 301 frames.
			if(isDate == true)
			{
				mDateFrame++;
				if(mDateFrame > 300)
				{
					mDateFrame = 0;
					isDate = false;
				}
				if(mDBaseAlpha < 1.0f)
				{
					mDBaseAlpha += 0.025f;
					if(mDBaseAlpha >= 1.0f) mDBaseAlpha = 1.0f;
				}
			}
			else
			{
				if(mDBaseAlpha > 0.0f)
				{
					mDBaseAlpha -= 0.025f;
					if(mDBaseAlpha <= 0.0f) mDBaseAlpha = 0.0f;
				}
			}
		
			// Digits advance only while mDateFrame is nonzero, which is the 301-frame window.
			// Leading places are skipped: tens from 10, hundreds from 100, thousands from 1000,
			// and mDateSpr[3] only from day 2.
			if(mDateFrame > 0)
			{
				mDateSpr[0].Update();
				mDateSpr[1].Update();
				mDateSpr[2].Update();
				if(mDate_s >= 2) mDateSpr[3].Update();
				mDateCount[2].Update();
				if(mDate_s >= 10) mDateCount[1].Update();
				if(mDate_s >= 100) mDateCount[3].Update();
				if(mDate_s >= 1000) mDateCount[4].Update();
			}
			int hp = SpriteManager.mpInstance.GetPlayerHp();
			if(ElravoApp.mpInstance.isDebug == true)
			{
				// Example with hp 87: [0] gets digit 7 from index 12 (column 0 row 3) and [1] gets
				// digit 8 from index 13 (column 1 row 3); the higher places get digit 0.
				mDebHp[0].mCol = mDTIndex[(hp % 10) + 5][0];
				mDebHp[0].mRow = mDTIndex[(hp % 10) + 5][1];
				
				mDebHp[1].mCol = mDTIndex[((hp % 100) / 10) + 5][0];
				mDebHp[1].mRow = mDTIndex[((hp % 100) / 10) + 5][1];
				
				mDebHp[2].mCol = mDTIndex[((hp % 1000) / 100) + 5][0];
				mDebHp[2].mRow = mDTIndex[((hp % 1000) / 100) + 5][1];
				
				mDebHp[3].mCol = mDTIndex[((hp % 10000) / 1000) + 5][0];
				mDebHp[3].mRow = mDTIndex[((hp % 10000) / 1000) + 5][1];
				
				mDebHp[4].mCol = mDTIndex[((hp) / 10000) + 5][0];
				mDebHp[4].mRow = mDTIndex[((hp) / 10000) + 5][1];
				
				mDebHp[0].Update();
				mDebHp[1].Update();
				mDebHp[2].Update();
				mDebHp[3].Update();
				mDebHp[4].Update();
			}
			
			if(mStgNameRender == true)
			{
				mStgNameOfs-=2;
				// The tile changes only at -120, the fully hidden point, so the new stage name
				// never appears mid-slide.
				if(mStgNameOfs <= -120)
				{
					mStgNameOfs = -120;
					mStgName.mCol = mStgTexInfo[StageManger.mpInstance.mViewTargrt][0];
					mStgName.mRow = mStgTexInfo[StageManger.mpInstance.mViewTargrt][1];
					mStgNameRender = false;
				}
			}
			else
			{
				mStgNameOfs+=2;
				if(mStgNameOfs >= 0)
				{
					mStgNameOfs = 0;
				}
			}
			mStgNameBase.OfsY = mStgNameOfs;
			mStgName.OfsY = mStgNameOfs;
			mStgNameBase.Update();
			mStgName.Update();
			
			mGass.Update();
			
			if(mRing.mRender == true) mRing.Update();
			for(int i=0; i<10; i++)
			{
				mHeartSpr[i].Update();
			}
			StFace.Update();
			ChFace.Update();
			// In phase 1 the warning art and both lock icons are advanced. Otherwise at most one
			// lock icon is, as mCompLockState2 selects.
			if(mCompLockState == 1)
			{
				mCompCome.Update();
				mpCompLock[0].Update();
				mpCompLock[1].Update();
			}
			else
			{
				if(mCompLockState2 != 0)
				{
					if(mCompLockState2 == 1)
					{
						mpCompLock[0].Update();
					}
					else if(mCompLockState2 == 2)
					{
						mpCompLock[1].Update();
					}
				}
			}
			if(mCompLockState != 0)
			{
				mCompLockFrame++;
				if(mCompLockState == 1)
				{
					// Phase 1 ends at frame 600 (>=), phase 2 only after frame 1200 (>), so phase
					// 2 lasts 1201 frames.
					if(mCompLockFrame >= 600)
					{
						mCompLockFrame = 0;
						mCompLockState = 2;
					}
				}
				else if(mCompLockState == 2)
				{
					if(mCompLockFrame > 1200)
					{
						mCompLockFrame = 0;
						mCompLockState = 0;
					}
				}
				
			}
			
			mBgmFrame++;
			if(mBgmFrame >= 4800)
			{
				mBgmFrame = 0;
				// CUtil.Rand % 2 gives a one-in-two chance every 4800 frames.
				if(CUtil.Rand % 2 == 0)
				{
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.bgm1,1f,true);
				}
			}
		}
		
		public void Update2 ()
		{
			// With both alphas at 1 the panel is drawn at half strength, 0.5; it vanishes when
			// either reaches 0.
			mDateBase.SetAlphaFade(0.5f * mUiAlpha * mDBaseAlpha);
			mDateBase.Update(1.0f);
			
			// Uses the same condition as Render, so a withheld camera button is neither updated
			// nor drawn.
			if(mBtnSt == 0 && mCompLockState != 1)
			{
				if(StageManger.mpInstance.comps_flg == false)
				{
					mpBtnWest.SetAlphaFade(mUiAlpha);
					if(mCompLockState2 != 2) mpBtnWest.Update(1.0f);

					mpBtnEast.SetAlphaFade(mUiAlpha);
					if(mCompLockState2 != 1) mpBtnEast.Update(1.0f);
				} else {
					mpBtnSouth.SetAlphaFade(mUiAlpha);
					if(mCompLockState2 != 1) mpBtnSouth.Update(1.0f);

					mpBtnNorth.SetAlphaFade(mUiAlpha);
					if(mCompLockState2 != 2) mpBtnNorth.Update(1.0f);
				}
			}

			mpBtnEnd.SetAlphaFade(mUiAlpha * mEndAlpha);
			mpBtnEnd.Update(1.0f);

			mpBtnBook2.SetAlphaFade(mUiAlpha);
			mpBtnBook2.Update(1.0f);

			// Face, start, element and auto buttons get a fade of 0 but are still updated every
			// frame.
			BtnFace.SetAlphaFade(0);
			BtnFace.Update(1.0f);

			mBtnStart.SetAlphaFade(0);
			mBtnStart.Update(1.0f);

			mpBtnEle[0].SetAlphaFade(0);
			mpBtnEle[0].Update(1.0f);

			mpBtnEle[1].SetAlphaFade(0);
			mpBtnEle[1].Update(1.0f);

			mBtnAuto.SetAlphaFade(0);
			mBtnAuto.Update(1.0f);

			UpdateItemBtn();
			
			mBtnHelp.SetAlphaFade(mUiAlpha);
			mBtnHelp.Update(1.0f);
		}
		
		public void UpdateBodyState()
		{
			mMap.mAngle = 0.0f;
			mMap.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mMap.mRange[1] + 40;
			mMap.Update();
			
			int hp = SpriteManager.mpInstance.GetPlayerHp();
			// Example: hp 65 fails 80 and 70 but passes 60, giving column 0 row 1; anything below
			// 50 gives column 0 row 2.
			if(hp >= 80)
			{
				mStateBody.mCol = 0;
				mStateBody.mRow = 0;
			}
			else if(hp >= 70)
			{
				mStateBody.mCol = 1;
				mStateBody.mRow = 0;
			}
			else if(hp >= 60)
			{
				mStateBody.mCol = 0;
				mStateBody.mRow = 1;
			}
			else if(hp >= 50)
			{
				mStateBody.mCol = 1;
				mStateBody.mRow = 1;
			}
			else
			{
				mStateBody.mCol = 0;
				mStateBody.mRow = 2;
			}
			mStateBody.Update();
			
			// Blinks only while isParaActive; mParaState must be set nonzero by ParaState to start
			// the cycle.
			if(isParaActive == true)
			{
				if(mParaState == 0)
				{
					mParaGage.mCol = 1;
					mParaGage.mRow = 1;
				}
				else
				{
					if(mParaState == 1)
					{
						mParaFrame++;
						if(mParaFrame > 60)
						{
							mParaFrame = 0;
							mParaGage.mCol = 1;
							mParaGage.mRow = 1;
							mParaState++;
						}
					}
					else if(mParaState == 2)
					{
						mParaFrame++;
						if(mParaFrame > 30)
						{
							mParaFrame = 0;
							mParaGage.mCol = 0;
							mParaGage.mRow = 2;
							mParaState--;
						}
					}
				}
			}
			mParaGage.Update();
		}
		
		public void UpdateEnvState()
		{
			// The leaf slides 12 units per environment step; for example, an environment of 3
			// gives an X offset of 36.
			mEnvLeaf.OfsX = StageManger.mpInstance.GetEnv() * 12;
			mEnvBase.mEnv = StageManger.mpInstance.GetEnv();
			mEnvLeaf.mEnv = StageManger.mpInstance.GetEnv();
			mEnvBase.Update();
			mEnvGage.Update();
			mEnvLeaf.Update();
		}
		
		public void UpdateBook()
		{
			if(mBookPushStep != 0)
			{
				mBookPushFrame++;
				// The gallery toggles only after 30 frames. State 0 becomes 1 and hides the play
				// book button; state 2 is closed through PushClose and the button shown again. Any
				// other state just ends the wait.
				if(mBookPushFrame >= 30)
				{
					mBookPushFrame = 0;
					mBookPushStep = 0;
					System.Console.WriteLine("Push Book Btn");
					
					if(GalleryManager.mpInstance.mState == 0)
					{
						GalleryManager.mpInstance.mState = 1;
						mpBtnBook2.IsShown = false;
					}
					else if(GalleryManager.mpInstance.mState == 2)
					{
						GalleryManager.mpInstance.PushClose();
						mpBtnBook2.IsShown = true;
					}
				}
			}
		}
		
		public void UpdateTitle()
		{
			UpdateBook();

			mBaseStart.Update();
			
			// The logo only rises; it comes back only when SetTitle resets LogoOfsY to 0.
			if(mLogoState == 1)
			{
				LogoOfsY-=2;
				if(LogoOfsY <= -300)
				{
					LogoOfsY = -300;
				}
			}
			
			if(isTitleElement == true)
			{
				for(int i=0; i<4; i++)
				{
					mpSprEle[i].Update2();
				}
			}
			mRope[0].OfsY = LogoOfsY;
			mRope[1].OfsY = LogoOfsY;
			mTitle.OfsY = LogoOfsY;
			mRope[0].Update();
			mRope[1].Update();
			mTitle.Update();

			mChain.Update();
			
			if(isTutorial == true)
			{
				mTutoSprite.Update();
			}
		}
		
		public void UpdateTitle2()
		{
			mpBtnBook.SetAlphaFade(mUiAlpha);
			mpBtnBook.Update(1.0f);
			
			if(isTitleElement == true)
			{
				for(int i=0; i<4; i++)
				{
					mpBtnEle[i].SetAlphaFade(mUiAlpha);
					mpBtnEle[i].Update(1.0f);
				}
			}
			
			// mSepCnt steps every 11 frames and wraps from 11 back to 0.
			mSepFrame++;
			if(mSepFrame > 10)
			{
				mSepFrame = 0;
				mSepCnt++;
				if(mSepCnt >= 12) mSepCnt = 0;
			}
			if(isTitleElement == true)
			{
				mpSprEle[0].Update(mUiAlpha);
				mpSprEle[1].Update(mUiAlpha);
				mpSprEle[2].Update(mUiAlpha);
				mpSprEle[3].Update(mUiAlpha);
			}
			UpdateItemBtn();
			
			mBtnStart.SetAlphaFade(mUiAlpha);
			mBtnStart.Update(1.0f);

			mBtnTuto.SetAlphaFade(mUiAlpha);
			mBtnTuto.Update(1.0f);

			mBtnDemo.SetAlphaFade(0);
			mBtnDemo.Update(1.0f);

			mBtnBoard.SetAlphaFade(0);
			mBtnBoard.Update(1.0f);

			mBtnHelp.SetAlphaFade(mUiAlpha);
			mBtnHelp.Update(1.0f);
		}
		
		public void UpdateResult()
		{
			// States 1 to 4 draw the result panel; states 5 and 6 are the ending scroll.
			if(mResultState != 0 && mResultState < 5)
			{
				if(mResultState == 1)
				{
					mResultOfs+=5;
					if(mResultOfs >= 0)
					{
						mResultOfs = 0;
						mResultState = 2;
					}
				}
				
				mResultBase.OfsY = mResultOfs;
				mResultStamp.OfsY = mResultOfs;
				mResultCome.OfsY = mResultOfs;
				
				mResultBase.Update();
				
				if(mResultState <= 2)
				{
					mResultStamp.Update();
					// The fourth label tile is hidden for fewer than 2 days, as SetResult also
					// decides.
					if(DayCount < 2)
					{
						mResultDate[3].mRender = false;
					}
					else
					{
						mResultDate[3].mRender=true;
					}
					// mResultDayCount covers the label tiles 0 to 3, the comment tile 4 and one to
					// four digits from index 5.
					for(int i=0; i<mResultDayCount; i++)
					{
						mResultDate[i].OfsY = mResultOfs;
						mResultDate[i].Update();
					}
					mResultCome.Update();
				}
				else if(mResultState == 3)
				{
					mResultText[0].Update();
					mResultText[1].Update();
					
					for(int i=0; i<mResultDieCount; i++)
					{
						mResultDie[i].Update();
					}
					
					for(int i=0; i<mResultDayRecCount; i++)
					{
						mResultDayRec[i].Update();
					}

					// State 3 tests the saved day record instead of DayCount, then moves the four
					// label tiles to the row 94 units under the centre.
					if(CSaveData.mDayCount < 2)
					{
						mResultDate[3].mRender = false;
					}
					else
					{
						mResultDate[3].mRender=true;
					}
					for(int i=0; i<4; i++)
					{
						mResultDate[i].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 + 94;
						mResultDate[i].OfsY = mResultOfs;
						mResultDate[i].Update();
					}
				}
				else if(mResultState == 4)
				{
					mResultText[2].Update();
					if(mResultItemNo != -1)
					{
						mResultItem.Update();
					}
				}
			}
			
			if(mResultState == 5 || mResultState == 6)
			{
				if(mResultState == 5)
				{
					mEndingOfsY--;
					// Example: with mEndingRollY -900 and mEndingLogOfs 200 the scroll stops at
					// -1100, 1600 frames after starting at 500.
					if(mEndingOfsY <= mEndingRollY-mEndingLogOfs)
					{
						mEndingOfsY = mEndingRollY-mEndingLogOfs;
						mResultState = 6;
					}
				}
				// The same offset goes to SpriteManager so its sprites scroll in step. The board
				// scrolls at mEndingOfsY and the two lower pieces mEndingLogOfs further down.
				SpriteManager.mpInstance.mEndingOfsY = mEndingOfsY;
				mEndingSpr[0].OfsY = mEndingOfsY;
				mEndingSpr[1].OfsY = mEndingOfsY+mEndingLogOfs;
				mEndingSpr[2].OfsY = mEndingOfsY+mEndingLogOfs;
				mEndingSpr[0].Update();
				mEndingSpr[1].Update();
				mEndingSpr[2].Update();
			}
			else
			{
				// Outside the ending scroll, and also during result states 1 to 4, the heaven and
				// light sprites SetEnd may have created are advanced; null slots are skipped.
				for(int i=0; i<4; i++)
				{
					if(mHeavenSpr[i] != null) mHeavenSpr[i].Update();
				}
				for(int i=0; i<2; i++)
				{
					if(mLightSpr[i] != null) mLightSpr[i].Update();
				}

			}				
		}
		
		public void UpdateItemBtn()
		{
			/* 各アイテムボタン */
			for(int i=0; i<12; i++)
			{
				// Item slots can be empty after ResetItemBtn, so they are checked; link buttons
				// are used without a check and must exist from Initialize.
				if(mItemBtn[i] != null)
				{
					mItemBtn[i].SetAlphaFade(0);
					mItemBtn[i].Update(1.0f);
				}
			}
			for(int i=0; i<5; i++)
			{
				mBtnLink[i].SetAlphaFade(0);
				mBtnLink[i].Update(1.0f);
			}
		}
		
		public void RenderItemBtn()
		{
			/* 各アイテムボタン */
			for(int i=0; i<12; i++)
			{
				if(mItemBtn[i] != null)
				{
					mItemBtn[i].Render();
				}
			}
			
			for(int i=0; i<5; i++)
			{
				mBtnLink[i].Render();
			}
		}
		
		public void Render()
		{
			mDateBase.Render();
			
			// Mirrors Update2, so the camera pair follows comps_flg and mCompLockState2, and is
			// withheld during lock phase 1 and any icon animation.
			if(mBtnSt == 0 && mCompLockState != 1)
			{
				if(StageManger.mpInstance.comps_flg == false)
				{
					if(mCompLockState2 != 2) mpBtnWest.Render();
					if(mCompLockState2 != 1) mpBtnEast.Render();
				}
				else
				{
					if(mCompLockState2 != 1) mpBtnSouth.Render();
					if(mCompLockState2 != 2) mpBtnNorth.Render();
				}
			}

			mpBtnEnd.Render();

			mpBtnBook2.Render();

			BtnFace.Render();

			mBtnStart.Render();

			mpBtnEle[0].Render();
			mpBtnEle[1].Render();
			
			mBtnAuto.Render();
			RenderItemBtn();
			
			mBtnHelp.Render();
		}
		
		public void RenderTitle()
		{
			mpBtnEnd.Render();
			mpBtnBook.Render();
			
			mBtnStart.Render();
			mBtnTuto.Render();
			mBtnDemo.Render();
			mBtnBoard.Render();

			// The four element buttons and sprites are drawn only until TitleEnd or ButtonEnd
			// clear isTitleElement; SetTitle sets it again.
			if(isTitleElement == true)
			{
				mpBtnEle[0].Render();
				mpBtnEle[1].Render();
				mpBtnEle[2].Render();
				mpBtnEle[3].Render();

				mpSprEle[0].Render();
				mpSprEle[1].Render();
				mpSprEle[2].Render();
				mpSprEle[3].Render();
			}

			RenderItemBtn();
			mBtnHelp.Render();
		}
		
		/// <summary>
		/// Returns from the result or ending to the title. mResultCome, mResultBase and
		/// mResultStamp are destroyed only if SetResult built them.
		/// </summary>
		public void SetTitle()
		{
			// The ending character and pre-log sprites are reset before the result sprites are
			// torn down; each result slot is destroyed only when set, then nulled.
			SpriteManager.mpInstance.RemoveAnmSprite(mEndHumID);
			SpriteManager.mpInstance.RemovePreLog();
			SpriteManager.mpInstance.InitPreLog();
			for(int i=0; i<4; i++)
			{
				if(mHeavenSpr[i] != null)
				{
					mHeavenSpr[i].Destroy();
					mHeavenSpr[i] = null;
				}
			}
			
			if(mResultCome != null) mResultCome.Destroy();
			mResultCome = null;
			for(int i=0; i<2; i++)
			{
				if(mLightSpr[i] != null)
				{
					mLightSpr[i].Destroy();
					mLightSpr[i] = null;
				}
			}

			if(mResultBase != null) mResultBase.Destroy();
			mResultBase = null;
			if(mResultStamp != null) mResultStamp.Destroy();
			mResultStamp = null;
			for(int i=0; i<9; i++)
			{	
				if(mResultDate[i] != null)
				{
					mResultDate[i].Destroy();
					mResultDate[i] = null;
				}
			}
			
			for(int i=0; i<5; i++)
			{	
				if(mResultDie[i] != null)
				{
					mResultDie[i].Destroy();
					mResultDie[i] = null;
				}
			}
			
			for(int i=0; i<5; i++)
			{	
				if(mResultDayRec[i] != null)
				{
					mResultDayRec[i].Destroy();
					mResultDayRec[i] = null;
				}
			}
			// Restores the end button to the left half of its two-tile source.
			SetEndBtn(false);
			
			mBaseStart.Set();
			
			// Clears the ending state: the item slot back to -1, the logo, banner and chain back
			// to rest, and mState to 0.
			mEndingItem[0] = -1;
			mEndingItem[1] = 0;
			mEndingItem[2] = 0;
			
			isEnding = false;

			mStateTitle = 0;
			mUiAlpha = 1.0f;
			mLogoState = 0;
			mTitle.SetState(0);
			LogoOfsY = 0;

			mStgNameOfs = -120;

			mState = 0;
			
			mResultItemNo = -1;

			mChain.SetState(0);
			
			SetTitleBtn();
			
			// StageManger is reinitialised first, so the new title dog is added with the fresh
			// mViewTargrt, and the chain then holds on to it by id.
			StageManger.mpInstance.Initialize();
			
			mTitleDogID = SpriteManager.mpInstance.addSprite(1000, StageManger.mpInstance.mViewTargrt, SpriteType.TypeTitle, ElravoApp.mpInstance.mStgWidth + 290, 410, 0);
			mChain.mHoldId = mTitleDogID;
			
			isTitleElement = true;

			Pyg_MusicManager.mpInstance.Volume = 1.0f;
			Pyg_MusicManager.mpInstance.PlayMusic(CGameMusic.yakennokoe);
		}
		
		public void SetTitleBtn()
		{
			// Title layout: the title book button and all four element buttons are enabled, and
			// the book sprites move back to y 450.
			mpBtnBook.IsEnabled = true;
			mpBtnEle[0].IsEnabled = true;
			mpBtnEle[1].IsEnabled = true;
			mpBtnEle[2].IsEnabled = true;
			mpBtnEle[3].IsEnabled = true;
			mCloseBook.mPos.Y = 450 + mCloseBook.mRange[1]/2;
			mCloseBook.mRender = true;
			mOpnBook.mPos.Y = 450 + mOpnBook.mRange[1]/2;
			mOpnBook.mRender = false;
			
			mBtnStart.IsEnabled = true;
			mBtnStart.IsShown = true;
			mBtnBoard.IsEnabled = true;
			mBtnDemo.IsEnabled = true;

			mBtnAuto.IsEnabled = false;
			BtnFace.IsEnabled = false;
			mBtnHelp.IsEnabled = true;
		}
		
		public void SetMainBtn()
		{
			mpBtnBook2.IsEnabled = true;
			// Item buttons are used without a null check, so InitItemBtn must have filled all
			// twelve slots since the last ResetItemBtn.
			for(int i=0; i<12; i++)
			{
				mItemBtn[i].IsEnabled = false;
			}
			mBtnAuto.IsEnabled = true;
			// Play layout: the book sprites move to y 380 to sit over mpBtnBook2.
			mCloseBook.mPos.Y = 380 + mCloseBook.mRange[1]/2;
			mCloseBook.mRender = true;
			mOpnBook.mPos.Y = 380 + mOpnBook.mRange[1]/2;
			mOpnBook.mRender = false;
			BtnFace.IsEnabled = true;
			mBtnHelp.IsEnabled = true;
			
			for(int i=0; i<5; i++)
			{
				mBtnLink[i].IsEnabled = false;
			}
			mGLinkAlpha = 0;
		}

		public void SetEnd()
		{
			// Clears the play field: lock and gas states go back to 0, bodies, sprites, animations
			// and objects are removed, and the auto ring's step is reset before the heaven scene
			// is added.
			isEnding = true;
			mState = 3;
			mGass.mState = 0;
			mCompLockState = 0;
			mCompLockFrame = 0;
			BodyManager.mpInstance.RemoveBody();
			SpriteManager.mpInstance.RemoveSpriteAll();
			SpriteManager.mpInstance.RemoveAnmAll();
			SpriteManager.mpInstance.RemoveObjAll();
			mRing.mStep = 0;

			SpriteManager.mpInstance.addSprite(1000, StageManger.mpInstance.mViewTargrt, SpriteType.TypeHeaven, ElravoApp.mpInstance.mStgWidth + 50, 300, 0);

			// Example: DayCount 10 always gives 2; DayCount 3 gives 0 or 1 by CUtil.Rand % 2.
			// State 0 adds no character, so mEndHumID keeps its previous value.
			if(DayCount >= 8)
			{
				mEndState = 2;
			}
			else
			{
				mEndState = CUtil.Rand % 2;
			}

			if(mEndState != 0)
			{
				if(mEndState == 1)
				{
					mEndHumID = SpriteManager.mpInstance.addCharacterSpriteHM(StageManger.mpInstance.mViewTargrt, 0, new Vector2(ElravoApp.mpInstance.mStgWidth + 50, 550), 0);
				} else {
					mEndHumID = SpriteManager.mpInstance.addCharacterSpriteHM(StageManger.mpInstance.mViewTargrt, 0, new Vector2(ElravoApp.mpInstance.mStgWidth + 100, 550), 1);
				}
			}

			// Heaven sprites 0 and 1 are built in every case. Sprites 2 and 3 and both lights
			// exist only when mEndState is 2, and SetResult relies on that split.
			mHeavenSpr[0] = new HeavenSprite();
			mHeavenSpr[0].mPos.X = 100;
			mHeavenSpr[0].mPos.Y = 400;
			mHeavenSpr[0].mFlip = true;
			mHeavenSpr[0].Zdepth = 0.2f;
			mHeavenSpr[0].mSprType = 0;
			mHeavenSpr[0].Init();
			
			mHeavenSpr[1] = new HeavenSprite();
			mHeavenSpr[1].mPos.X = 900;
			mHeavenSpr[1].mPos.Y = 400;
			mHeavenSpr[1].mAnmPtn2 = 1;
			mHeavenSpr[1].Zdepth = 0.2f;
			mHeavenSpr[1].mSprType = 0;
			mHeavenSpr[1].Init();

			if(mEndState == 2)
			{
				mHeavenSpr[2] = new HeavenSprite();
				mHeavenSpr[2].mPos.X = -200;
				mHeavenSpr[2].mPos.Y = 400;
				mHeavenSpr[2].mFlip = true;
				mHeavenSpr[2].Zdepth = 0.2f;
				mHeavenSpr[2].mSprType = 1;
				mHeavenSpr[2].Init();
				
				mHeavenSpr[3] = new HeavenSprite();
				mHeavenSpr[3].mPos.X = 1200;
				mHeavenSpr[3].mPos.Y = 400;
				mHeavenSpr[3].mAnmPtn2 = 1;
				mHeavenSpr[3].Zdepth = 0.2f;
				mHeavenSpr[3].mSprType = 2;
				mHeavenSpr[3].Init();
			}
			
			if(mEndState == 2)
			{
				mLightSpr[0] = new LightSprite();
				mLightSpr[0].mPos.X = 200;
				mLightSpr[0].mPos.Y = 100;
				mLightSpr[0].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("light02.png");
				mLightSpr[0].mRange[0] = mLightSpr[0].pSprite.GetTileWidth(0);
				mLightSpr[0].mRange[1] = mLightSpr[0].pSprite.GetTileHeight(0);
				mLightSpr[0].mRow = 1;
				mLightSpr[0].Zdepth = 0.2f;
				mLightSpr[0].mScale = 0.5f;
				mLightSpr[0].mSprType = 1;
				mLightSpr[0].Init();
				
				mLightSpr[1] = new LightSprite();
				mLightSpr[1].mPos.X = 800;
				mLightSpr[1].mPos.Y = 100;
				mLightSpr[1].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("light02.png");
				mLightSpr[1].mRange[0] = mLightSpr[1].pSprite.GetTileWidth(0);
				mLightSpr[1].mRange[1] = mLightSpr[1].pSprite.GetTileHeight(0);
				mLightSpr[1].mRow = 0;
				mLightSpr[1].Zdepth = 0.2f;
				mLightSpr[1].mScale = 0.5f;
				mLightSpr[1].mSprType = 0;
				mLightSpr[1].Init();
			}
			
			// The UI is hidden last: isUiRender false stops Update, and mUiAlpha 0 fades every
			// button.
			SpriteManager.mpInstance.removeSun();
			StageManger.mpInstance.Destroy();
			isUiRender = false;
			mUiAlpha = 0;
			mMap.mRender = false;

			SpriteManager.mpInstance.removeSeed();
		}
		
		public void SetSaveEnd()
		{
			// Moves the curtain and hides the play UI without building any ending; isEnding is
			// cleared so PushElement is accepted again.
			CurtainManager.mpInstance.Move(0);
			isUiRender = false;
			mUiAlpha = 0;
			mMap.mRender = false;
			isEnding = false;
		}

		/// <summary>
		/// Leaves a game in progress straight back to the title. The play field is cleared as in
		/// SetEnd, but with no ending. SetTitle skips result sprites that were never built.
		/// </summary>
		public void SetTitle2()
		{
			mState = 3;
			mGass.mState = 0;
			BodyManager.mpInstance.RemoveBody();
			SpriteManager.mpInstance.RemoveSpriteAll();
			SpriteManager.mpInstance.RemoveAnmAll();
			SpriteManager.mpInstance.RemoveObjAll();
			SpriteManager.mpInstance.removeSun();
			StageManger.mpInstance.Destroy();
			SpriteManager.mpInstance.removeSeed();
			
			SetTitle();
		}

		public void SetResult()
		{
			// Requires SetEnd to have run, since the heaven sprites moved at the end of this
			// method are created there.
			mResultOfs = -500;
			mResultState = 1;
			isEnding = true;
			mEndingOfsY = mEndingDefault;
			
			// Integer division: a pre-log count of 7 gives (7 / 4) × 100 = 100.
			mEndingLogOfs = ((SpriteManager.mpInstance.mPreLogCnt / 4) * 100);
			
			// The saved result is written before CSaveData.mDieCount and mDayCount are read
			// further down, so those digits show whatever SetResult stored.
			CSaveData.SetResult(DayCount);
			SpriteManager.mpInstance.LoadPreLog();
			
			mResultBase = new BaseSprite();
			mResultBase.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("result.png");
			mResultBase.mRange[0] = mResultBase.pSprite.GetTileWidth(0);
			mResultBase.mRange[1] = mResultBase.pSprite.GetTileHeight(0);
			mResultBase.mScale = 1.0f;
			mResultBase.mPos.X = (ElravoApp.mpInstance.mStgWidth);
			mResultBase.mPos.Y = ElravoApp.mpInstance.mDrawHeight/2;
			mResultBase.Zdepth = 0.11f;
		
			mResultStamp = new BaseSprite();
			mResultStamp.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("stamp_maru.png");
			mResultStamp.mRange[0] = mResultStamp.pSprite.GetTileWidth(0);
			mResultStamp.mRange[1] = mResultStamp.pSprite.GetTileHeight(0);
			mResultStamp.mScale = 1.0f;
			mResultStamp.mPos.X = (ElravoApp.mpInstance.mStgWidth) + 140;
			mResultStamp.mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 + 160;
			mResultStamp.Zdepth = 0.105f;
			
			int days = DayCount;
			// Capped like mDate_s, so at most four digits are needed.
			if(days > 9999) days = 9999;
			int ofs = 40;
			// Nine sprites: index 4 is the comment sheet; the others use date_black.png with the
			// same mDTIndex tiles as the HUD digits.
			for(int i=0; i<9; i++)
			{
				mResultDate[i] = new BaseSprite();
				if(i == 4)
				{ 
					mResultDate[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("coment01.png");
				}
				else
				{
					mResultDate[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date_black.png");
				}
				mResultDate[i].mRange[0] = mResultDate[i].pSprite.GetTileWidth(0);
				mResultDate[i].mRange[1] = mResultDate[i].pSprite.GetTileHeight(0);
				mResultDate[i].mScale = 1.0f;
				mResultDate[i].Zdepth = 0.105f;
			}
			// With ofs 40, the four label tiles sit at mStgWidth + 57, + 99, + 137 and + 173.
			mResultDate[0].mPos.X = ElravoApp.mpInstance.mStgWidth - 108 + 125 + ofs;
			mResultDate[0].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 54;
			
			mResultDate[1].mPos.X = ElravoApp.mpInstance.mStgWidth - 66 + 125 + ofs;
			mResultDate[1].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 54;
			mResultDate[1].mCol = mDTIndex[1][0];
			mResultDate[1].mRow = mDTIndex[1][1];
			
			mResultDate[2].mPos.X = ElravoApp.mpInstance.mStgWidth - 28 + 125 + ofs;
			mResultDate[2].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 54;
			mResultDate[2].mCol = mDTIndex[2][0];
			mResultDate[2].mRow = mDTIndex[2][1];
			
			mResultDate[3].mPos.X = ElravoApp.mpInstance.mStgWidth + 8 + 125 + ofs;
			mResultDate[3].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 54;
			mResultDate[3].mCol = mDTIndex[3][0];
			mResultDate[3].mRow = mDTIndex[3][1];
			
			mResultDate[4].mPos.X = ElravoApp.mpInstance.mStgWidth - 20 + ofs;
			mResultDate[4].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 120;
			mResultDate[4].mCol = 1;
			mResultDate[4].mRow = 5;
			
			mResultDate[5].mCol = mDTIndex[5][0];
			mResultDate[5].mRow = mDTIndex[5][1];
			
			mResultDate[6].mCol = mDTIndex[5][0];
			mResultDate[6].mRow = mDTIndex[5][1];
			
			mResultDate[7].mCol = mDTIndex[5][0];
			mResultDate[7].mRow = mDTIndex[5][1];
			
			mResultDate[8].mCol = mDTIndex[5][0];
			mResultDate[8].mRow = mDTIndex[5][1];
			
			if(days == 1)
			{
				mResultDate[3].mRender = false;
			}
			else
			{
				mResultDate[3].mRender=true;
			}
			
			// Example: days 57 gives mResultDayCount 7, with the ones digit 7 at mStgWidth + 13
			// and the tens digit 5 at mStgWidth - 27.
			if(days < 10)
			{
				mResultDayCount = 6;
				mResultDate[5].mPos.X = ElravoApp.mpInstance.mStgWidth - 22 + ofs;
				mResultDate[5].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
			}
			else if(days < 100)
			{
				mResultDayCount = 7;
				mResultDate[5].mPos.X = ElravoApp.mpInstance.mStgWidth - 27 + ofs;
				mResultDate[5].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
				mResultDate[6].mPos.X = ElravoApp.mpInstance.mStgWidth - 67 + ofs;
				mResultDate[6].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
			}
			else if(days < 1000)
			{
				mResultDayCount = 8;
				mResultDate[5].mPos.X = ElravoApp.mpInstance.mStgWidth - 27 + ofs;
				mResultDate[5].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
				mResultDate[6].mPos.X = ElravoApp.mpInstance.mStgWidth - 67 + ofs;
				mResultDate[6].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
				mResultDate[7].mPos.X = ElravoApp.mpInstance.mStgWidth - 107 + ofs;
				mResultDate[7].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
			}
			else
			{
				mResultDayCount = 9;
				mResultDate[5].mPos.X = ElravoApp.mpInstance.mStgWidth - 22 + ofs;
				mResultDate[5].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
				mResultDate[6].mPos.X = ElravoApp.mpInstance.mStgWidth - 57 + ofs;
				mResultDate[6].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
				mResultDate[7].mPos.X = ElravoApp.mpInstance.mStgWidth - 92 + ofs;
				mResultDate[7].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
				mResultDate[8].mPos.X = ElravoApp.mpInstance.mStgWidth - 127 + ofs;
				mResultDate[8].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 50;
			}
			
			mResultCome = new BaseSprite();
			mResultCome.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("coment01.png");
			mResultCome.mRange[0] = mResultCome.pSprite.GetTileWidth(0);
			mResultCome.mRange[1] = mResultCome.pSprite.GetTileHeight(0);
			mResultCome.mScale = 1.0f;
			mResultCome.mPos.X = ElravoApp.mpInstance.mStgWidth + ofs - 10;
			mResultCome.mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 + 50;
			mResultCome.Zdepth = 0.105f;
			
			// The comment tile follows day ranges. For example, 15 days gives column 0 row 3, and
			// 500 gives column 1 row 3. Counts below 1 match no branch and keep the tile the new
			// sprite starts on.
			if(days == 1)
			{
				mResultCome.mRow = 1;
			}
			else if(days == 2)
			{
				mResultCome.mRow = 2;
			}
			else if(days >= 3 && days <= 5)
			{
				mResultCome.mRow = 3;
			}
			else if(days >= 6 && days <= 10)
			{
				mResultCome.mRow = 4;
			}
			else if(days >= 11 && days <= 20)
			{
				mResultCome.mRow = 3;
			}
			else if(days >= 21 && days <= 40)
			{
				mResultCome.mCol = 1;
			}
			else if(days >= 41 && days <= 70)
			{
				mResultCome.mCol = 1;
				mResultCome.mRow = 1;
			}
			else if(days >= 71 && days <= 100)
			{
				mResultCome.mCol = 1;
				mResultCome.mRow = 2;
			}
			else if(days >= 101 && days <= 999)
			{
				mResultCome.mCol = 1;
				mResultCome.mRow = 3;
			}
			else if(days >= 1000)
			{
				mResultCome.mCol = 1;
				mResultCome.mRow = 4;
			}
			
			mResultDate[5].mCol = mDTIndex[(days % 10) + 5][0];
			mResultDate[5].mRow = mDTIndex[(days % 10) + 5][1];
			
			mResultDate[6].mCol = mDTIndex[((days % 100) / 10) + 5][0];
			mResultDate[6].mRow = mDTIndex[((days % 100) / 10) + 5][1];
			
			mResultDate[7].mCol = mDTIndex[((days % 1000) / 100) + 5][0];
			mResultDate[7].mRow = mDTIndex[((days % 1000) / 100) + 5][1];
			
			mResultDate[8].mCol = mDTIndex[((days % 10000) / 1000) + 5][0];
			mResultDate[8].mRow = mDTIndex[((days % 10000) / 1000) + 5][1];
					
			int die = CSaveData.mDieCount;
			for(int i=0; i<5; i++)
			{
				mResultDie[i] = new BaseSprite();
				mResultDie[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date_black.png");
				mResultDie[i].mRange[0] = mResultDie[i].pSprite.GetTileWidth(0);
				mResultDie[i].mRange[1] = mResultDie[i].pSprite.GetTileHeight(0);
				mResultDie[i].mScale = 1.0f;
				mResultDie[i].Zdepth = 0.105f;
				mResultDie[i].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 54;
			}
			// Index 0 is a fixed tile at column 3 row 3, placed to the right of the digits;
			// indices 1 to 4 hold ones to thousands.
			mResultDie[0].mCol = 3;
			mResultDie[0].mRow = 3;
			mResultDie[1].mCol = mDTIndex[(die % 10) + 5][0];
			mResultDie[1].mRow = mDTIndex[(die % 10) + 5][1];
			
			mResultDie[2].mCol = mDTIndex[((die % 100) / 10) + 5][0];
			mResultDie[2].mRow = mDTIndex[((die % 100) / 10) + 5][1];
			
			mResultDie[3].mCol = mDTIndex[((die % 1000) / 100) + 5][0];
			mResultDie[3].mRow = mDTIndex[((die % 1000) / 100) + 5][1];
			
			mResultDie[4].mCol = mDTIndex[((die % 10000) / 1000) + 5][0];
			mResultDie[4].mRow = mDTIndex[((die % 10000) / 1000) + 5][1];

			mResultDie[0].mPos.X = ElravoApp.mpInstance.mStgWidth + 20 + 20 + ofs;
			// Example: a death count of 42 gives mResultDieCount 3, with digit 2 at mStgWidth + 33
			// and digit 4 at mStgWidth - 17.
			if(die < 10)
			{
				mResultDieCount = 2;
				mResultDie[1].mPos.X = ElravoApp.mpInstance.mStgWidth - 52 + 20 + ofs;
			}
			else if(die < 100)
			{
				mResultDieCount = 3;
				mResultDie[1].mPos.X = ElravoApp.mpInstance.mStgWidth - 27 + 20 + ofs;
				mResultDie[2].mPos.X = ElravoApp.mpInstance.mStgWidth - 77 + 20 + ofs;
			}
			else if(die < 1000)
			{
				mResultDieCount = 4;
				mResultDie[0].mPos.X = ElravoApp.mpInstance.mStgWidth + 30 + 20 + ofs;
				mResultDie[1].mPos.X = ElravoApp.mpInstance.mStgWidth - 12 + 20 + ofs;
				mResultDie[2].mPos.X = ElravoApp.mpInstance.mStgWidth - 52 + 20 + ofs;
				mResultDie[3].mPos.X = ElravoApp.mpInstance.mStgWidth - 92 + 20 + ofs;
			}
			else
			{
				mResultDieCount = 5;
				mResultDie[0].mPos.X = ElravoApp.mpInstance.mStgWidth + 77 + 20 + ofs;
				mResultDie[1].mPos.X = ElravoApp.mpInstance.mStgWidth + 23 + 20 + ofs;
				mResultDie[2].mPos.X = ElravoApp.mpInstance.mStgWidth - 27 + 20 + ofs;
				mResultDie[3].mPos.X = ElravoApp.mpInstance.mStgWidth - 77 + 20 + ofs;
				mResultDie[4].mPos.X = ElravoApp.mpInstance.mStgWidth - 127 + 20 + ofs;
			}

			int daycount = CSaveData.mDayCount;
			for(int i=0; i<5; i++)
			{
				mResultDayRec[i] = new BaseSprite();
				mResultDayRec[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("date_black.png");
				mResultDayRec[i].mRange[0] = mResultDayRec[i].pSprite.GetTileWidth(0);
				mResultDayRec[i].mRange[1] = mResultDayRec[i].pSprite.GetTileHeight(0);
				mResultDayRec[i].mScale = 1.0f;
				mResultDayRec[i].Zdepth = 0.105f;
				mResultDayRec[i].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 + 10 + 54 + 27;
			}
			
			// Index 0 is a fixed tile at column 0 row 1; the digits follow the same place layout
			// as the day digits, with the row 91 units under the centre.
			mResultDayRec[0].mCol = 0;
			mResultDayRec[0].mRow = 1;
			mResultDayRec[1].mCol = mDTIndex[(daycount % 10) + 5][0];
			mResultDayRec[1].mRow = mDTIndex[(daycount % 10) + 5][1];
			
			mResultDayRec[2].mCol = mDTIndex[((daycount % 100) / 10) + 5][0];
			mResultDayRec[2].mRow = mDTIndex[((daycount % 100) / 10) + 5][1];
			
			mResultDayRec[3].mCol = mDTIndex[((daycount % 1000) / 100) + 5][0];
			mResultDayRec[3].mRow = mDTIndex[((daycount % 1000) / 100) + 5][1];
			
			mResultDayRec[4].mCol = mDTIndex[((daycount % 10000) / 1000) + 5][0];
			mResultDayRec[4].mRow = mDTIndex[((daycount % 10000) / 1000) + 5][1];
			
			mResultDayRec[0].mPos.X = ElravoApp.mpInstance.mStgWidth + 20 + 20 + ofs;
			if(daycount < 10)
			{
				mResultDayRecCount = 2;
				mResultDayRec[1].mPos.X = ElravoApp.mpInstance.mStgWidth - 22 +  ofs;
			}
			else if(daycount < 100)
			{
				mResultDayRecCount = 3;
				mResultDayRec[1].mPos.X = ElravoApp.mpInstance.mStgWidth - 27 + ofs;
				mResultDayRec[2].mPos.X = ElravoApp.mpInstance.mStgWidth - 67 + ofs;
			}
			else if(daycount < 1000)
			{
				mResultDayRecCount = 4;
				mResultDayRec[1].mPos.X = ElravoApp.mpInstance.mStgWidth - 27 + ofs;
				mResultDayRec[2].mPos.X = ElravoApp.mpInstance.mStgWidth - 67 + ofs;
				mResultDayRec[3].mPos.X = ElravoApp.mpInstance.mStgWidth - 107 + ofs;
			}
			else
			{
				mResultDayRecCount = 5;
				mResultDayRec[1].mPos.X = ElravoApp.mpInstance.mStgWidth - 22 + ofs;
				mResultDayRec[2].mPos.X = ElravoApp.mpInstance.mStgWidth - 57 + ofs;
				mResultDayRec[3].mPos.X = ElravoApp.mpInstance.mStgWidth - 92 + ofs;
				mResultDayRec[4].mPos.X = ElravoApp.mpInstance.mStgWidth - 127 + ofs;
			}
			
			for(int i=0; i<3; i++)
			{
				mResultText[i] = new BaseSprite();
				mResultText[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("result_txt.png");
				mResultText[i].mRange[0] = mResultText[i].pSprite.GetTileWidth(0);
				mResultText[i].mRange[1] = mResultText[i].pSprite.GetTileHeight(0);
				mResultText[i].mScale = 1.0f;
				mResultText[i].Zdepth = 0.105f;
			}
			// Rows 0 and 1 label the two record lines shown in state 3. Row 3 is the state-4 text,
			// which changes to row 2 and moves up 120 when an item was won.
			mResultText[0].mRow = 0;
			mResultText[1].mRow = 1;
			mResultText[2].mRow = 3;
			mResultText[0].mPos.X = ElravoApp.mpInstance.mStgWidth - 20 + ofs;
			mResultText[0].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 54 - 54;
			mResultText[1].mPos.X = ElravoApp.mpInstance.mStgWidth - 20 + ofs;
			mResultText[1].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 + 10 + 27;
			mResultText[2].mPos.X = ElravoApp.mpInstance.mStgWidth - 20 + ofs;
			mResultText[2].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2;
			
			if(mResultItemNo != -1)
			{
				mResultText[2].mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 - 120;
				mResultText[2].mRow = 2;
				mResultItem = new BaseSprite();
				// mTexId picks one of the three sheets in mTexFile, and mTexPos gives the tile's
				// column and row on it.
				mResultItem.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite(mTexFile[GalleryItemList.mTexId[mResultItemNo]]);
				mResultItem.mRange[0] = mResultItem.pSprite.GetTileWidth(0);
				mResultItem.mRange[1] = mResultItem.pSprite.GetTileHeight(0);
				mResultItem.mCol = GalleryItemList.mTexPos[mResultItemNo][0];
				mResultItem.mRow = GalleryItemList.mTexPos[mResultItemNo][1];
				mResultItem.mRangeCol[0] = ((mResultItem.mRange[0]>>1) * mResultItem.mScale);
				mResultItem.mRangeCol[1] = ((mResultItem.mRange[1]>>1) * mResultItem.mScale);
				mResultItem.mScale = 1.0f;
				mResultItem.Zdepth = 0.105f;
				mResultItem.mPos.X = ElravoApp.mpInstance.mStgWidth - 20 + ofs;
				mResultItem.mPos.Y = ElravoApp.mpInstance.mDrawHeight/2 + 20;
				mResultItem.mStg = mResultItemNo;
			}

			// The three ending pieces stack downward: the board at y 50, ed_ita 121 units under
			// the board's bottom, and ed_pygmy 159 units under ed_ita, each placed from half
			// heights.
			for(int i=0; i<3; i++)
			{
				mEndingSpr[i] = new BaseSprite();
				mEndingSpr[i].mScale = 1.0f;
				mEndingSpr[i].Zdepth = 0.105f;
				mEndingSpr[i].mPos.X = ElravoApp.mpInstance.mStgWidth;
			}
			mEndingSpr[0].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("ed_board.png");
			mEndingSpr[0].mRange[0] = mEndingSpr[0].pSprite.GetTileWidth(0);
			mEndingSpr[0].mRange[1] = mEndingSpr[0].pSprite.GetTileHeight(0);
			mEndingSpr[0].mPos.Y = 50;

			mEndingSpr[1].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("ed_ita.png");
			mEndingSpr[1].mRange[0] = mEndingSpr[1].pSprite.GetTileWidth(0);
			mEndingSpr[1].mRange[1] = mEndingSpr[1].pSprite.GetTileHeight(0);
			mEndingSpr[1].mPos.Y = 50 + 121 + mEndingSpr[0].mRange[1] + mEndingSpr[1].mRange[1]/2;

			mEndingSpr[2].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("ed_pygmy.png");
			mEndingSpr[2].mRange[0] = mEndingSpr[2].pSprite.GetTileWidth(0);
			mEndingSpr[2].mRange[1] = mEndingSpr[2].pSprite.GetTileHeight(0);
			mEndingSpr[2].mPos.Y = mEndingSpr[1].mPos.Y + 159 + mEndingSpr[1].mRange[1]/2+mEndingSpr[2].mRange[1]/2;
		
			// Only the pair that SetEnd built for this mEndState is moved: 2 and 3 when mEndState
			// is 2, otherwise 0 and 1. Each is placed at x 250 or 750 with OfsY -500.
			if(mEndState == 2)
			{
				mHeavenSpr[2].mState = 1;
				mHeavenSpr[2].Zdepth = 0.1f;
				mHeavenSpr[2].mPos.X = 250;
				mHeavenSpr[2].mPos.Y = (ElravoApp.mpInstance.mDrawHeight/2) - 50;
				mHeavenSpr[2].OfsY = -500;
				mHeavenSpr[3].mState = 1;
				mHeavenSpr[3].Zdepth = 0.1f;
				mHeavenSpr[3].mPos.X = 750;
				mHeavenSpr[3].mPos.Y = (ElravoApp.mpInstance.mDrawHeight/2) - 50;
				mHeavenSpr[3].OfsY = -500;
			}
			else
			{
				mHeavenSpr[0].mState = 1;
				mHeavenSpr[0].Zdepth = 0.1f;
				mHeavenSpr[0].mPos.X = 250;
				mHeavenSpr[0].mPos.Y = (ElravoApp.mpInstance.mDrawHeight/2) - 50;
				mHeavenSpr[0].OfsY = -500;
				
				mHeavenSpr[1].mState = 1;
				mHeavenSpr[1].Zdepth = 0.1f;
				mHeavenSpr[1].mPos.X = 750;
				mHeavenSpr[1].mPos.Y = (ElravoApp.mpInstance.mDrawHeight/2) - 50;
				mHeavenSpr[1].OfsY = -500;
			}
		}

		public void TitleEnd()
		{
			// Ignored while the gallery is open or the tutorial is showing, so play cannot start
			// over either.
			if(GalleryManager.mpInstance.mState == 2)
			{
				return;
			}
			if(isTutorial == true) return;
			isTitleElement = false;
			// Zeroing mDate_s together with DayCount keeps the date panel from being raised on the
			// first frame of play.
			FrameCount = DayCount = mDate_s = 0;
			mBaseStart.mState = 1;
			mStateTitle = 1;
			mUiAlpha = 0.0f;
			mLogoState = 1;
			mTitle.SetState(1);
			mChain.SetState(1);
			mpBtnBook2.IsEnabled = true;
			mBtnBoard.IsEnabled = false;
			mBtnDemo.IsEnabled = false;
			// Item buttons are used without a null check and must all exist.
			for(int i=0; i<12; i++)
			{
				mItemBtn[i].IsEnabled = false;
			}
			
			for(int i=0; i<5; i++)
			{
				mBtnLink[i].IsEnabled = false;
			}
			mGLinkAlpha = 0;

			mBtnStart.IsEnabled = false;
						
			mpBtnEle[2].IsEnabled = false;
			mpBtnEle[3].IsEnabled = false;
			
			mBtnAuto.IsEnabled = true;
			BtnFace.IsEnabled = true;
			mBtnHelp.IsEnabled = true;
			
			mCloseBook.mPos.Y = 380 + mCloseBook.mRange[1]/2;
			mCloseBook.mRender = true;
			mOpnBook.mPos.Y = 380 + mOpnBook.mRange[1]/2;
			mOpnBook.mRender = false;
			
			// The stage is loaded after the buttons are set, and isTutorial is cleared again even
			// though the guard above has already required it to be false.
			StageManger.mpInstance.LoadStage();
			isTutorial = false;

			Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ken1_Wav,1f,true);
			Pyg_MusicManager.mpInstance.StopMusic();
		}

		private void ButtonEnd(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			if(GalleryManager.mpInstance.mState == 2)
			{
				return;
			}
			if(isTutorial == true) return;
			// On the title this starts play much as TitleEnd does, without zeroing the counters or
			// turning off the gallery buttons. After that, the touch point is passed to
			// SpriteManager.SetTarget.
			if(mStateTitle == 0)
			{
				isTitleElement = false;
				mBaseStart.mState = 1;
				mStateTitle = 1;
				mUiAlpha = 0.0f;
				mLogoState = 1;
				mTitle.SetState(1);
				mChain.SetState(1);
				mpBtnBook2.IsEnabled = true;
				mBtnAuto.IsEnabled = true;
				BtnFace.IsEnabled = true;
				
				mCloseBook.mPos.Y = 380 + mCloseBook.mRange[1]/2;
				mCloseBook.mRender = true;
				mOpnBook.mPos.Y = 380 + mOpnBook.mRange[1]/2;
				mOpnBook.mRender = false;
				
				StageManger.mpInstance.LoadStage();
				isTutorial = false;
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ken1_Wav,1f,true);
				Pyg_MusicManager.mpInstance.StopMusic();
			}
			else
			{
				SpriteManager.mpInstance.SetTarget(v2Start);
			}
		}
		
		private void BtnFaceChange(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			SpriteManager.mpInstance.SetFace();
		}
		
		private void ButtonLoad(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			if(GalleryManager.mpInstance.mState == 2)
			{
				return;
			}
			// Does nothing on the title; in play it forwards the touch start to
			// SpriteManager.SetTarget unless the gallery is open.
			if(mStateTitle != 0)
			{
				SpriteManager.mpInstance.SetTarget(v2Start);
			}
		}

		private void ButtonBook(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			// Ignored during the tutorial, a curtain move, the ending (mState 3), a pending press,
			// or the moment play has started on the title screen.
			if(isTutorial == true) return;
			if(CurtainManager.mpInstance.mState != 0) return;
			if(mState == 0 && mStateTitle == 1) return;
			if(mState == 3) return;
			if(mBookPushStep != 0) return;
			// In mState 2, index 0 is the end button: with the gallery closed it deals 99999
			// damage to the player and returns. Outside mState 2, index 1, the play book, is
			// ignored.
			if(mState == 2)
			{
				if(index == 0)
				{
					if(GalleryManager.mpInstance.mState != 2)
					{
						System.Console.WriteLine("Push End Btn");
						SpriteManager.mpInstance.SetDamagePlayer(99999);
						return;
					}
				}
				else if(index == 1)
				{
					if(GalleryManager.mpInstance.mState == 2) return;
				}
			} else {
				if(index == 1) return;
			}
			// Only starts the 30-frame wait; UpdateBook does the actual gallery toggle.
			if(mBookPushStep == 0)
			{
				mBookPushStep = 1;
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige4_Wav,1f,true);
			}
		}
		/// <summary>
		/// Same gates as ButtonBook, but the end press deals damage only while isEndActive, and the
		/// button enables are switched at once instead of after the wait.
		/// </summary>
		public void PushBook(int index)
		{
			if(isTutorial == true) return;
			if(CurtainManager.mpInstance.mState != 0) return;
			if(mState == 0 && mStateTitle == 1) return;
			if(mState == 3) return;
			if(mBookPushStep != 0) return;
			if(mState == 2)
			{
				if(index == 0)
				{
					if(GalleryManager.mpInstance.mState != 2)
					{
						System.Console.WriteLine("Push End Btn");
						if(isEndActive == true)
						{
							SpriteManager.mpInstance.SetDamagePlayer(99999);
						}
						return;
					}
				}
				else if(index == 1)
				{
					if(GalleryManager.mpInstance.mState == 2) return;
				}
			} else {
				if(index == 1) return;
			}
			if(mBookPushStep == 0)
			{
				mBookPushStep = 1;
				// GetTotalMemory(true) waits for a full garbage collection before returning the
				// byte count, which is discarded here.
				System.GC.GetTotalMemory(true);
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige4_Wav,1f,true);
				
				// Opening the gallery enables the item and link buttons and disables the element,
				// auto, face and help buttons. Closing it reverses this, with the title and play
				// screens restoring different sets.
				if(GalleryManager.mpInstance.mState == 0)
				{
					for(int i=0; i<12; i++)
					{
						mItemBtn[i].IsEnabled = true;
					}
					for(int i=0; i<5; i++)
					{
						mBtnLink[i].IsEnabled = true;
					}
					mGLinkAlpha = 1;

					if(mState == 0)
					{
						
						mBtnBoard.IsEnabled = false;
						mBtnDemo.IsEnabled = false;
					}
					
					mpBtnEle[0].IsEnabled = false;
					mpBtnEle[1].IsEnabled = false;
					mpBtnEle[2].IsEnabled = false;
					mpBtnEle[3].IsEnabled = false;
					
					mBtnAuto.IsEnabled = false;
					BtnFace.IsEnabled = false;
					mBtnHelp.IsEnabled = false;
				}
				else if(GalleryManager.mpInstance.mState == 2)
				{
					for(int i=0; i<12; i++)
					{
						mItemBtn[i].IsEnabled = false;
					}
					for(int i=0; i<5; i++)
					{
						mBtnLink[i].IsEnabled = false;
					}
					mGLinkAlpha = 0;

					if(mState == 0)
					{
						
						mBtnBoard.IsEnabled = true;
						mBtnDemo.IsEnabled = true;
						
						mpBtnEle[0].IsEnabled = true;
						mpBtnEle[1].IsEnabled = true;
						mpBtnEle[2].IsEnabled = true;
						mpBtnEle[3].IsEnabled = true;
					}
					else if(mState == 2)
					{
						mpBtnEle[0].IsEnabled = true;
						mpBtnEle[1].IsEnabled = true;
						mBtnAuto.IsEnabled = true;
						BtnFace.IsEnabled = true;
					}
					
					mBtnHelp.IsEnabled = true;
				}
			}
		}
		private void ButtonComp(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			if(isTutorial == true) return;
			// The icon animation starts before the rectangles are checked, and a release inside
			// either the West or the East button's rectangle calls ChangeComp2(0).
			mBtnSt = 1;
			
			Pyg_RectF westRect = mpBtnWest.ListenRect;
			if(westRect.Contains(v2Final) == true)
			{
				StageManger.mpInstance.ChangeComp2(0);
				System.Console.WriteLine("Push Comp Btn");
			}
			Pyg_RectF eastRect = mpBtnEast.ListenRect;
			if(eastRect.Contains(v2Final) == true)
			{
				StageManger.mpInstance.ChangeComp2(0);
				System.Console.WriteLine("Push Comp Btn");
			}
		}
		
		public void ButtonBookSelect(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			if(isTutorial == true) return;
			// With the gallery closed, the touch start goes to SpriteManager.SetTarget once play
			// has started; otherwise the press is ignored.
			if(GalleryManager.mpInstance.mState != 2)
			{
				if(mStateTitle != 0)
				{
					SpriteManager.mpInstance.SetTarget(v2Start);
				}
				return;
			}
			if(GalleryManager.mpInstance.IsDetail)
			{
				return;
			}
			// The index is used directly as the save-data slot, and only unlocked items open the
			// detail view.
			if(!CSaveData.mItemComp[index]) return;

			GalleryManager.mpInstance.IsDetail = true;
			GalleryManager.mpInstance.mDitailNum = index;
			CSaveData.mItemLook[index] = true;

			System.Console.WriteLine("Push Book Select Btn No." + index);
			GalleryManager.mpInstance.SetDitail();
			Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.waru2_Wav,1f,true);
		}
		
		public void BookSelect(int index)
		{
			if(isTutorial == true) return;
			if(GalleryManager.mpInstance.mState != 2)
			{
				return;
			}
			// A press while the detail view is open closes it and does nothing else.
			if(GalleryManager.mpInstance.IsDetail)
			{
				GalleryManager.mpInstance.IsDetail = false;
				return;
			}
			// The save-data slot adds twelve per gallery page; for example, page 2, button 5 is
			// slot 29. mDitailNum keeps the button index without the page.
			if(!CSaveData.mItemComp[index + GalleryManager.mpInstance.mPageNo * 12]) return;
			GalleryManager.mpInstance.IsDetail = true;
			CSaveData.mItemLook[index + GalleryManager.mpInstance.mPageNo * 12] = true;
			GalleryManager.mpInstance.mDitailNum = index;
			
			System.Console.WriteLine("Push Book Select Btn No." + index);
			GalleryManager.mpInstance.SetDitail();
			// One of six voice clips is picked by CUtil.Rand % 6.
			switch(CUtil.Rand % 6)
			{
			case 0:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.uta1_Wav,1f,true);
				break;
			case 1:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.uta2_Wav,1f,true);
				break;
			case 2:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.un1_Wav,1f,true);
				break;
			case 3:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.un2_Wav,1f,true);
				break;
			case 4:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.lalala1,1f,true);
				break;
			case 5:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.lalala2,1f,true);
				break;
			}
		}

		public void ButtonDitailClose(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			if(isTutorial == true) return;
			// Closes the detail view only when the gallery is open and the view is showing.
			if(GalleryManager.mpInstance.mState != 2)
			{
				return;
			}
			if(!GalleryManager.mpInstance.IsDetail)
			{
				return;
			}
			GalleryManager.mpInstance.IsDetail = false;
			System.Console.WriteLine("Push Ditail Close Btn");
		}
		public void DitailClose()
		{
			if(isTutorial == true) return;
			if(GalleryManager.mpInstance.mState != 2)
			{
				return;
			}
			if(!GalleryManager.mpInstance.IsDetail)
			{
				return;
			}
			GalleryManager.mpInstance.IsDetail = false;
			System.Console.WriteLine("Push Ditail Close Btn");
		}
		
		public void BtnElement(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			if(GalleryManager.mpInstance.mState != 0) return;
			if(isTutorial == true) return;
			// In play (mStateTitle 1), indices 0 and 1 turn the camera through ChangeComp2(0) and
			// the icon animation. During lock phase 1 they only play a refusal voice, whose set
			// depends on comps_flg; other indices forward the touch.
			if(mStateTitle == 1)
			{
				if(index == 0 || index == 1)
				{
					if(mCompLockState == 1)
					{
						if(StageManger.mpInstance.comps_flg == true)
						{
							if(CUtil.Rand % 2 == 0)
							{
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena1_Wav,1f,true);
							}
							else
							{
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena2_Wav,1f,true);
							}
						}
						else
						{
							if(CUtil.Rand % 2 == 0)
							{
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena1_Wav,1f,true);
							}
							else
							{
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena2_Wav,1f,true);
							}

						}
					}
					else
					{
						mBtnSt = 1;
						StageManger.mpInstance.ChangeComp2(0);
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face7_Wav,1f,true);
					}
				}
				else
				{
					SpriteManager.mpInstance.SetTarget(v2Start);
				}
			}
			else
			{
				System.Console.WriteLine("Push Element Btn No." + index);
				// On the title the pressed sprite goes to state 0 and the other three to state 1.
				// For example, index 1 stores mElePtn[1], which is 2.
				for(int i=0; i<4; i++)
				{
					if(i == index)
					{
						mpSprEle[i].SetState(0);
					}
					else
					{
						mpSprEle[i].SetState(1);
					}
				}
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.waru2_Wav,1f,true);
				mSelectElement = mElePtn[index];
			}
		}

		public void PushElement(int index)
		{
			if(GalleryManager.mpInstance.mState != 0) return;
			if(isTutorial == true) return;
			// Same as BtnElement, but also ignored during the ending, silent for indices 2 and 3
			// in play, and choosing a voice clip per index on the title.
			if(isEnding == true) return;
			if(mStateTitle == 1)
			{
				if(index == 0 || index == 1)
				{
					if(mCompLockState == 1)
					{
						if(StageManger.mpInstance.comps_flg == true)
						{
							if(CUtil.Rand % 2 == 0)
							{
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena1_Wav,1f,true);
							}
							else
							{
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena2_Wav,1f,true);
							}
						}
						else
						{
							if(CUtil.Rand % 2 == 0)
							{
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena1_Wav,1f,true);
							}
							else
							{
								Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena2_Wav,1f,true);
							}

						}
					}
					else
					{
						mBtnSt = 1;
						StageManger.mpInstance.ChangeComp2(0);
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.face7_Wav,1f,true);
					}
				}
			}
			else
			{
				System.Console.WriteLine("Push Element Btn No." + index);
				for(int i=0; i<4; i++)
				{
					if(i == index)
					{
						mpSprEle[i].SetState(0);
					}
					else
					{
						mpSprEle[i].SetState(1);
					}
				}
				switch(index)
				{
					case 0:
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige1_Wav,1f,true);
						break;
					case 1:
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige3_Wav,1f,true);
						break;
					case 2:
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige2_Wav,1f,true);
						break;
					case 3:
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige5_Wav,1f,true);
						break;
				}
				mSelectElement = mElePtn[index];
			}
		}

		public void BtnTuto(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			// Title only. The tutorial turns on only when it is off and mScreenTuto is disabled;
			// any other press turns it off.
			if(mStateTitle != 0) return;
			if(mScreenTuto.IsEnabled == false && isTutorial == false)
			{
				isTutorial = true;
			}
			else
			{
				isTutorial = false;
			}
			Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige6_Wav,1f,true);
		}
		public void PushTuto()
		{
			if(GalleryManager.mpInstance.mState != 0) return;
			if(mStateTitle != 0) return;
			if(mScreenTuto.IsEnabled == false && isTutorial == false)
			{
				isTutorial = true;
			}
			else
			{
				isTutorial = false;
			}
			Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.nanige6_Wav,1f,true);
		}
		public void BtnDemo(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			// In play the touch goes to SpriteManager.SetTarget. On the title the sound plays only
			// when no tutorial is showing.
			if(mStateTitle != 0)
			{
				SpriteManager.mpInstance.SetTarget(v2Start);
				return;
			}
			if(mScreenTuto.IsEnabled == false && isTutorial == false)
			{
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ken4_Wav,1f,true);
			}
		}
		public void PushDemo()
		{
			if(mStateTitle != 0)
			{
				return;
			}
			if(mScreenTuto.IsEnabled == false && isTutorial == false)
			{
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.ken4_Wav,1f,true);
			}
		}
		public void BtnBoard(Sce.PlayStation.Core.Vector2 v2Start,Sce.PlayStation.Core.Vector2 v2Final,int index)
		{
			if(mStateTitle != 0)
			{
				SpriteManager.mpInstance.SetTarget(v2Start);
				return;
			}
			// Puts the title board into state 2 and plays one of three laugh clips chosen by
			// CUtil.Rand % 3.
			mTitle.SetState(2);
			
			switch(CUtil.Rand % 3)
			{
			case 0:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inuwarai1_Wav,1f,true);
				break;
			case 1:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inuwarai2_Wav,1f,true);
				break;
			case 2:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inuwarai3_Wav,1f,true);
				break;
			}
		}
		public void PushBoard()
		{
			if(mStateTitle != 0)
			{
				return;
			}
			mTitle.SetState(2);
			
			switch(CUtil.Rand % 3)
			{
			case 0:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inuwarai1_Wav,1f,true);
				break;
			case 1:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inuwarai2_Wav,1f,true);
				break;
			case 2:
				Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.inuwarai3_Wav,1f,true);
				break;
			}
		}

		public void PushGalleryLink(int no)
		{
		}
		
		public void ParaActhive(bool flg)
		{
			// Turning the gauge on shows column 1 row 1. Turning it off shows column 0 row 2 and
			// stops the blink cycle by setting mParaState to 0.
			isParaActive = flg;
			if(isParaActive == true)
			{
				mParaGage.mCol = 1;
				mParaGage.mRow = 1;
			}
			else
			{
				mParaGage.mCol = 0;
				mParaGage.mRow = 2;
				mParaState = 0;
			}
		}
		
		public void ParaState(int state)
		{
			// Ignored while the gauge is off. State 0 stops the blink; any other value starts it
			// only from 0, so a running cycle is not restarted.
			if(isParaActive == false) return;
			if(state == 0)
			{
				mParaState = 0;
				mParaGage.mCol = 1;
				mParaGage.mRow = 1;
			}
			else
			{
				if(mParaState == 0)
				{
					mParaState = state;
				}
			}
		}
		
		public void SetCompLock()
		{
			// Starts lock phase 1 only from 0, so repeated calls during a lock do nothing. The
			// lock columns and refusal voice set follow comps_flg: 0 and 1 when false, 2 and 3
			// when true.
			if(mCompLockState == 0)
			{
				mCompLockState = 1;
				if(StageManger.mpInstance.comps_flg == false)
				{
					mpCompLock[0].mCol = 0;
					mpCompLock[1].mCol = 1;
					if(CUtil.Rand % 2 == 0)
					{
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena1_Wav,1f,true);
					}
					else
					{
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.e_ikena2_Wav,1f,true);
					}
				}
				else
				{
					mpCompLock[0].mCol = 2;
					mpCompLock[1].mCol = 3;
					if(CUtil.Rand % 2 == 0)
					{
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena1_Wav,1f,true);
					}
					else
					{
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.s_ikena2_Wav,1f,true);
					}
				}
			}
		}
		
		public void SetCompLock2()
		{
			int chgstage = -1;
			// If ChangeStage with false returns the current target, lock icon 0 is chosen;
			// otherwise the call is repeated with true, and a match chooses icon 1. With neither,
			// no icon is shown.
			chgstage = StageManger.mpInstance.ChangeStage(false, StageManger.mpInstance.mViewTargrt, StageManger.mpInstance.comps_flg, false);
			
			if(chgstage == StageManger.mpInstance.mViewTargrt)
			{
				mCompLockState2 = 1;
				if(StageManger.mpInstance.comps_flg == false)
				{
					mpCompLock[0].mCol = 0;
				}
				else
				{
					mpCompLock[0].mCol = 2;
				}
			}
			else
			{
				chgstage = StageManger.mpInstance.ChangeStage(true, StageManger.mpInstance.mViewTargrt, StageManger.mpInstance.comps_flg, false);
				if(chgstage == StageManger.mpInstance.mViewTargrt)
				{
					mCompLockState2 = 2;
					if(StageManger.mpInstance.comps_flg == false)
					{
						mpCompLock[1].mCol = 1;
					}
					else
					{
						mpCompLock[1].mCol = 3;
					}
				}
				else
				{
					mCompLockState2 = 0;
				}
			}
		}
		
		public void SetStgName()
		{
			// Restarts the slide-out, so the next frames of Update hide the banner, load the
			// current stage's tile and slide it back in.
			mStgNameRender = true;
			mStgNameFrame = 0;
		}
		
		public Vector2 BookPos()
		{
			return mCloseBook.mPos;
		}
		
		public void SetStFace(int num)
		{
			// Only values 0, 1, 3, 4, 5 and 8 change the face tile; 4 and 8 share column 0 row 1,
			// and any other value keeps the current tile.
			if(num == 0)
			{
				StFace.mCol = 0;
				StFace.mRow = 0;
			}
			else if(num == 1)
			{
				StFace.mCol = 1;
				StFace.mRow = 0;
			}
			else if(num == 3)
			{
				StFace.mCol = 2;
				StFace.mRow = 0;
			}
			else if(num == 5)
			{
				StFace.mCol = 1;
				StFace.mRow = 1;
			}
			else if(num == 4 || num == 8)
			{
				StFace.mCol = 0;
				StFace.mRow = 1;
			}
		}
		
		public void InitItemBtn()
		{			
			Pyg_RectF tmpRect = new Pyg_RectF(100, 0, 200, 120);
			
			float x = 40;
			float y = 20;
			// Only empty slots are created, so calling this after ResetItemBtn rebuilds what was
			// removed. Buttons form two blocks of three by two, 130 apart: x 71, 201, 331 and 541,
			// 671, 801, with y 77 or 317. For example, i = 7 gives (671, 77) before mDispMag.
			for(int i=0; i<12; i++)
			{
				if(mItemBtn[i] == null)
				{
					mItemBtn[i] = new CGUI_Button();

					if(i < 3)
					{
						x = 71 + 130 * i;
						y = 77;
					}
					else if(i < 6)
					{
						x = 71 + 130 * (i-3);
						y = 317;
					}
					else if(i < 9)
					{
						x = 541 + 130 * (i-6);
						y = 77;
					}
					else if(i < 12)
					{
						x = 541 + 130 * (i-9);
						y = 317;
					}
			
					x = x * ElravoApp.mpInstance.mDispMag;
					y = y * ElravoApp.mpInstance.mDispMag;
					
					tmpRect = new Pyg_RectF(0, 0, 114, 112);
					Pyg_RectF tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.0f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.0f * ElravoApp.mpInstance.mDispMag);
					mItemBtn[i].Create("sh_base.png", tmpRect, tmpRect2);
					mItemBtn[i].IsEnabled = false;
					mItemBtn[i].SetZDepth(0.11f);
					mItemBtn[i].SetMaxScale(1.0f);
				}
			}
		}
		
		public void ResetItemBtn()
		{
			// Destroys and nulls every item button; the update and render loops skip null slots,
			// but the enable loops need InitItemBtn to run again first.
			for(int i=0; i<12; i++)
			{
				if(mItemBtn[i] != null)
				{
					mItemBtn[i].Destroy();
					mItemBtn[i] = null;
				}
			}
		}

		public void SetAuto()
		{
			BaseElravo elravo = SpriteManager.mpInstance.GetElravo();
			// With a current Elravo, step 0 plays a sound and aims the ring at it, and step 2 ends
			// the ring and sets the player to auto; other steps do nothing. Without one, the
			// player's animation is set to auto.
			if(elravo != null)
			{
				if(mRing.mStep == 0)
				{
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.auto1,1f,true);
					mRing.SetTarget(SpriteManager.mpInstance.GetElravo());
				}
				else if(mRing.mStep == 2)
				{
					Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.auto4,1f,true);
					mRing.mStep = 0;
					SpriteManager.mpInstance.SetPlayerAuto();
				}
			}
			else
			{
				SpriteManager.mpInstance.SetPlayerAnmAuto();
			}
		}
		
		public void SetAuto2()
		{
			BaseElravo elravo = SpriteManager.mpInstance.GetElravo();
			if(elravo != null)
			{
				if(mRing.mStep == 2)
				{
					mRing.SetTarget2();
				}
			}
		}
		
		public void ResetAuto()
		{
			mRing.mStep = 0;
		}
		
		public void SetHeart(float x,float y)
		{
			// The first idle heart starts at (x, y), remembers that spot in mDefault and aims at
			// the current Elravo. When all ten are busy the request is dropped.
			for(int i=0; i<10; i++)
			{
				if(mHeartSpr[i].mStep == 0)
				{
					mHeartSpr[i].mPos.X = x;
					mHeartSpr[i].mPos.Y = y;
					mHeartSpr[i].mDefault = mHeartSpr[i].mPos;
					mHeartSpr[i].SetTarget(SpriteManager.mpInstance.GetElravo());
					return;
				}
			}
		}
		
		public void ResetHeart()
		{
			for(int i=0; i<10; i++)
			{
				// Forces all ten hearts back to idle so SetHeart can reuse them.
				mHeartSpr[i].mStep = 0;
			}
		}
		
		public void SetEndBtn(bool flg)
		{
			Pyg_RectF tmpRect;
			float x = 10 * ElravoApp.mpInstance.mDispMag;
			float y = 460 * ElravoApp.mpInstance.mDispMag;
			
			// false picks the left 56×66 tile of status.png and true the right one; the placement
			// matches Initialize.
			if(!flg)
			{
				tmpRect = new Pyg_RectF(0, 0, 56, 66);
			}
			else
			{
				tmpRect = new Pyg_RectF(56, 0, 112, 66);
			}
			Pyg_RectF tmpRect2 = new Pyg_RectF(x,y,x + tmpRect.Width * 1.4f * ElravoApp.mpInstance.mDispMag,y + tmpRect.Height * 1.4f * ElravoApp.mpInstance.mDispMag);
			mpBtnEnd.Create("status.png", tmpRect, tmpRect2);
		}
	}
}
