/*
 * Keeps an 8-by-8 grid of 64 stages, indexed row by row so that index = row * 8 + column, along
 * with the sky, background and ground sprites drawn behind the stage being viewed. Initialize
 * builds the sprites, fills the StgData table through InitStage, creates the 64 Stage objects with
 * their parameter pairs and spawns the first sprites; LoadStage later pushes StgData into each
 * Stage. Update runs once per frame: it slides the ground, background and sky widths according to
 * grd_state2, steps a screen-shake state machine driven by CheckQuake against the four sun slots,
 * plays quake sounds, updates every stage and now and then spawns an element dog. The neighbour
 * methods move a stage index one column or one row inside the grid, and the Chage* methods move
 * dogs, objects and animals between the lists of two stages. Much of this, including Update, reads
 * mStage[mViewTargrt], so mViewTargrt must hold a valid index 0..63 before those calls.
 */
using System;

using Sce.PlayStation.Core;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	/// <summary>
	/// The constructor stores each new instance in the static mpInstance, so other code reaches the
	/// stage grid through that field. Initialize must then run before Update, LoadStage or any of
	/// the stage lookups.
	/// </summary>
	public class StageManger
	{
		/// <summary>
		/// Set by the constructor, so it points to the most recently constructed manager.
		/// ChageStgDog also reaches its own instance through this field.
		/// </summary>
		public static StageManger mpInstance;
		
		/// <summary>
		/// Grid width. The neighbour arithmetic below uses the literals 8 and 64, which match these
		/// sizes (8 * 8 = 64).
		/// </summary>
		public const int STAGE_NUM_W = 8;
		public const int STAGE_NUM_H = 8;
		/// <summary>
		/// Thirteen (column, row) pairs into the sky tile sheet. Update picks entry 2 + (10 -
		/// mEnv), so mEnv has to stay within 0..10 for the index to stay within 0..12.
		/// </summary>
		public int[][] mAirPtn = new int[13][];
		/// <summary>
		/// Next id handed to Stage.setId while Initialize creates stages. Destroy resets it to 0,
		/// so a fresh Initialize numbers the stages 0..63 again.
		/// </summary>
		int mLastId;
		int mVT_col;
		/// <summary>
		/// Index of the stage on screen. -1 means none, which is the value Initialize leaves, so a
		/// caller must set it before Update, AddObj, GetEnv() or GetParaNo index mStage with it.
		/// </summary>
		public int mViewTargrt = -1;
		/// <summary>
		/// Chooses the axis for ChangeStage(bool): false steps one column (±1) and true steps one
		/// row (±8). ChangeComp2 flips it.
		/// </summary>
		public bool comps_flg;
		
		/// <summary>
		/// Cycled by ChangeComp: from 0 it becomes 1 or 2, and from any other value it goes back to
		/// 0.
		/// </summary>
		public int grd_state;
		/// <summary>
		/// Scroll direction for Update. When 0, the ground, background and sky widths grow toward
		/// +grd_width; any other value shrinks them toward -grd_width. ChangeComp2 sets it.
		/// </summary>
		public int grd_state2;
		/// <summary>
		/// Records which ground texture is current, 0 for mGrndTex[0] and 1 for mGrndTex[1]. It
		/// lets Update swap the texture once per zero crossing instead of on every frame.
		/// </summary>
		int grd_tex_flg;
		/// <summary>
		/// Limit for the sliding widths in Update. Initialize takes it from the ground sprite's
		/// scaled-down tile width.
		/// </summary>
		public int grd_width;
		/// <summary>
		/// Width written each frame into the background sprite of the viewed stage. It moves in
		/// step with the ground width.
		/// </summary>
		int bg_width;
		
		int stg_scll_X;
		int stg_scll_X2;
		/// <summary>
		/// Ground width times mDefaultScale, truncated to an int. Initialize sets it.
		/// </summary>
		int scll_width;
		
		/// <summary>
		/// Two ground textures, CharaParam entries 19 and 174. Update swaps between them when the
		/// ground width changes sign.
		/// </summary>
		PSM_Pygmy_Lib.Pyg_TileSprite[] mGrndTex = new PSM_Pygmy_Lib.Pyg_TileSprite[2];

		/// <summary>
		/// Created in Initialize and also handed to CUtil.mpBgListRef, so both refer to the same
		/// list. Destroy tears it down and clears this field.
		/// </summary>
		CUnitList mpBgs;
		/// <summary>
		/// One background sprite per stage, at the same index as mStage. Only the one at
		/// mViewTargrt is updated each frame.
		/// </summary>
		BaseSprite[] mBgSpr = new BaseSprite[64];
		
		BaseSprite mAirSpr;
		BaseSprite mGrndSpr;

		/// <summary>
		/// The 64 stages, with index = row * 8 + column. Initialize allocates every entry, and
		/// Destroy sets them back to null.
		/// </summary>
		public Stage[] mStage = new Stage[64];

		/// <summary>
		/// Object set-up for each stage, filled by InitStage and copied into the stages by
		/// LoadStage, which skips null entries.
		/// </summary>
		public StgParam[] StgData = new StgParam[64];
		/// <summary>
		/// Scale applied to the sky, background and ground sprites and to their collision
		/// half-sizes.
		/// </summary>
		public float mDefaultScale = 1.76f;
		public float mStgScale = 1;
		
		/// <summary>
		/// Shake state for Update: 0 idle, 1 swinging toward +10, 2 swinging toward -10, 3 easing
		/// back to 0.
		/// </summary>
		public int mQuakeState;
		public int mQuakeCnt;
		/// <summary>
		/// Horizontal shake offset, kept within -10..10. It is copied into the sprites and the
		/// viewed stage each frame.
		/// </summary>
		public float mQuakeOfsX;
		/// <summary>
		/// Frames left before another quake sound may play. It counts down to 0 and is reset to 360
		/// after each sound.
		/// </summary>
		public int mQuakeSongFrame;
		
		/// <summary>
		/// Frames since the last element-dog spawn check in Update.
		/// </summary>
		public int mEneFrame;
	
		// 指定の場所に太陽が落ちたかどうか.
		public int[] SunStg = new int[4];
		/// <summary>
		/// State of each of the four sun slots. CheckQuake and CheckQuakeVec only look at a slot
		/// whose state is 2.
		/// </summary>
		public int[] mQuakeStgSt = new int[4];
		/// <summary>
		/// Position of each sun. CheckQuakeVec compares its X against a caller's x.
		/// </summary>
		public Vector2[] mSunPos = new Vector2[4];


		public StageManger ()
		{
			mpInstance = this;
		}
		
		/// <summary>
		/// Reads ElravoApp.mpInstance for the stage width and draw height, SpriteManager.mpInstance
		/// for spawning, and CharaParam.mParams entries 19, 20..83 and 174 for sprite files, so
		/// those must all exist first. Calling it again after Destroy rebuilds everything.
		/// </summary>
		public void Initialize ()
		{
			mpBgs = new CUnitList();
			CUtil.mpBgListRef = mpBgs;
			
			// Every entry is zeroed first, then overwritten below. Entry k gets column k % 6 and
			// row k / 6, so entries 0..5 cover row 0, entries 6..11 cover row 1, and entry 12 is
			// (0, 2).
			for (int i=0; i<13; i++) {
				mAirPtn[i] = new int[2];
				mAirPtn[i][0] = 0;
				mAirPtn[i][1] = 0;
			}
			mAirPtn[0][0] = 0;
			mAirPtn[0][1] = 0;
			mAirPtn[1][0] = 1;
			mAirPtn[1][1] = 0;
			mAirPtn[2][0] = 2;
			mAirPtn[2][1] = 0;
			mAirPtn[3][0] = 3;
			mAirPtn[3][1] = 0;
			mAirPtn[4][0] = 4;
			mAirPtn[4][1] = 0;
			mAirPtn[5][0] = 5;
			mAirPtn[5][1] = 0;
			mAirPtn[6][0] = 0;
			mAirPtn[6][1] = 1;
			mAirPtn[7][0] = 1;
			mAirPtn[7][1] = 1;
			mAirPtn[8][0] = 2;
			mAirPtn[8][1] = 1;
			mAirPtn[9][0] = 3;
			mAirPtn[9][1] = 1;
			mAirPtn[10][0] = 4;
			mAirPtn[10][1] = 1;
			mAirPtn[11][0] = 5;
			mAirPtn[11][1] = 1;
			mAirPtn[12][0] = 0;
			mAirPtn[12][1] = 2;

			// 空スプライト初期化...............
			mAirSpr = new BaseSprite();
			mAirSpr.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite ("air_color.png");
			// The sky uses a fixed 502 by 702 range rather than the tile's own size.
			mAirSpr.mRange[0] = 502;						// 奥行
			mAirSpr.mRange[1] = 702;						// 奥行
			mAirSpr.mScale = mDefaultScale;
			// Collision half-size is half the range times the scale: 502 >> 1 = 251, and 251 *
			// 1.76 = 441.76; 702 >> 1 = 351, and 351 * 1.76 = 617.76.
			mAirSpr.mRangeCol[0] = (mAirSpr.mRange[0]>>1) * mAirSpr.mScale;		// 当たり幅Ｘ
			mAirSpr.mRangeCol[1] = (mAirSpr.mRange[1]>>1) * mAirSpr.mScale;		// 当たり幅Ｙ
			// Starts on entry 7, which is (1, 1). That is the entry Update picks for mEnv 5, the
			// value every stage gets below.
			mAirSpr.mCol = mAirPtn[7][0];			
			mAirSpr.mRow = mAirPtn[7][1];			
			mAirSpr.mPos.X = ElravoApp.mpInstance.mStgWidth;
			// Places the sky's Y at the draw height minus the 702 range height minus a further
			// 100.
			mAirSpr.mPos.Y = ElravoApp.mpInstance.mDrawHeight - mAirSpr.mRange[1] - 100;
			mAirSpr.Zdepth = 0.8f;
			
			// 事前に64個作る ********************
			for (int i=0, c=64; i<c; i++) {
				mBgSpr[i] = new BaseSprite();
				mBgSpr[i].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite ( CharaParam.mParams[20 + i].mFilename );
				mBgSpr[i].mTex_Id = 20 + i;
				mBgSpr[i].mRange[0] = mBgSpr[i].pSprite.GetTileWidth(0);
				mBgSpr[i].mRange[1] = mBgSpr[i].pSprite.GetTileHeight(0);
				mBgSpr[i].mPos.X =  ElravoApp.mpInstance.mStgWidth;
				mBgSpr[i].mScale = mDefaultScale * 1;
				mBgSpr[i].mRangeCol[0] = (mBgSpr[i].mRange[0]>>1) * mBgSpr[i].mScale;	// 当たり幅Ｘ
				mBgSpr[i].mRangeCol[1] = (mBgSpr[i].mRange[1]>>1) * mBgSpr[i].mScale;	// 当たり幅Ｙ
				// Y sits two tile heights above the bottom of the draw area. Depths are 0.8 for
				// the sky, 0.71 for the backgrounds and 0.7 for the ground.
				mBgSpr[i].mPos.Y =  ElravoApp.mpInstance.mDrawHeight - mBgSpr[i].mRange[1] * 2;
				mBgSpr[i].Zdepth = 0.71f;
			}
			
			mGrndTex[0] = Pyg_Graphics.SpriteMgr.GetTileSprite ( CharaParam.mParams[19].mFilename );
			mGrndTex[1] = Pyg_Graphics.SpriteMgr.GetTileSprite ( CharaParam.mParams[174].mFilename );
			mGrndSpr = new BaseSprite();
			mGrndSpr.pSprite = mGrndTex[0];
			// The ground range is 42% of the tile width and 35% of the tile height, truncated. For
			// example, a 1000 by 400 tile gives 420 by 140.
			mGrndSpr.mRange[0] = (int)(mGrndSpr.pSprite.GetTileWidth(0) * 0.42f);		// 奥行
			mGrndSpr.mRange[1] = (int)(mGrndSpr.pSprite.GetTileHeight(0) * 0.35f);		// 奥行
			mGrndSpr.mScale = mDefaultScale;
			mGrndSpr.mRangeCol[0] = (mGrndSpr.mRange[0]>>1) * mGrndSpr.mScale;	// 当たり幅Ｘ
			mGrndSpr.mRangeCol[1] = (mGrndSpr.mRange[1]>>1) * mGrndSpr.mScale;	// 当たり幅Ｙ
			mGrndSpr.mPos.X =  ElravoApp.mpInstance.mStgWidth;
			mGrndSpr.mPos.Y =  ElravoApp.mpInstance.mDrawHeight - mGrndSpr.mRange[1];
			mGrndSpr.Zdepth = 0.7f;

			// グランド用スクロールです。
			grd_width = mGrndSpr.mRange[0];
			bg_width = grd_width;
			
			//（等倍として）実際に使われる長さ.
			scll_width = (int)(grd_width * mDefaultScale);
						
			// Only fills StgData. The Stage objects created next receive that data later, when
			// LoadStage runs.
			InitStage ();
			
			// ステージ
			int cnt=0;
			
			// Creates the stages with consecutive ids from mLastId, which is 0..63 on a fresh
			// start, and gives every stage mEnv 5.
			for (int i=0, c=64; i<c; i++) {
				mStage[i] = new Stage();
				mStage[i].setId ( mLastId );
				mStage[i].mEnv = 5;
				if (cnt >= 8) {
					cnt = 0;
				}
				mLastId++;
			}
			
							// Each stage gets two parameter numbers, and GetParaNo picks one of
							// the pair at random for the viewed stage. The blocks of eight below
							// each correspond to one grid row.
							mStage[0].mParaNo[0] = 6; mStage[0].mParaNo[1] = 14;
							mStage[1].mParaNo[0] = 8; mStage[1].mParaNo[1] = 12;
							mStage[2].mParaNo[0] = 0; mStage[2].mParaNo[1] = 2;
							mStage[3].mParaNo[0] = 8; mStage[3].mParaNo[1] = 13;
							mStage[4].mParaNo[0] = 8; mStage[4].mParaNo[1] = 13;
							mStage[5].mParaNo[0] = 12; mStage[5].mParaNo[1] = 13;
							mStage[6].mParaNo[0] = 8; mStage[6].mParaNo[1] = 13;
							mStage[7].mParaNo[0] = 4; mStage[7].mParaNo[1] = 10;
				
							mStage[8].mParaNo[0] = 6; mStage[8].mParaNo[1] = 9;
							mStage[9].mParaNo[0] = 6; mStage[9].mParaNo[1] = 11;
							mStage[10].mParaNo[0] = 0; mStage[10].mParaNo[1] = 2;
							mStage[11].mParaNo[0] = 5; mStage[11].mParaNo[1] = 9;
							mStage[12].mParaNo[0] = 5; mStage[12].mParaNo[1] = 9;
							mStage[13].mParaNo[0] = 5; mStage[13].mParaNo[1] = 10;
							mStage[14].mParaNo[0] = 4; mStage[14].mParaNo[1] = 8;
							mStage[15].mParaNo[0] = 4; mStage[15].mParaNo[1] = 5;
				
							mStage[16].mParaNo[0] = 6; mStage[16].mParaNo[1] = 9;
							mStage[17].mParaNo[0] = 6; mStage[17].mParaNo[1] = 11;
							mStage[18].mParaNo[0] = 1; mStage[18].mParaNo[1] = 2;
							mStage[19].mParaNo[0] = 5; mStage[19].mParaNo[1] = 8;
							mStage[20].mParaNo[0] = 5; mStage[20].mParaNo[1] = 9;
							mStage[21].mParaNo[0] = 5; mStage[21].mParaNo[1] = 0;
							mStage[22].mParaNo[0] = 4; mStage[22].mParaNo[1] = 8;
							mStage[23].mParaNo[0] = 4; mStage[23].mParaNo[1] = 5;
				
							mStage[24].mParaNo[0] = 14; mStage[24].mParaNo[1] = 11;
							mStage[25].mParaNo[0] = 6; mStage[25].mParaNo[1] = 11;
							mStage[26].mParaNo[0] = 1; mStage[26].mParaNo[1] = 2;
							mStage[27].mParaNo[0] = 5; mStage[27].mParaNo[1] = 8;
							mStage[28].mParaNo[0] = 5; mStage[28].mParaNo[1] = 13;
							mStage[29].mParaNo[0] = 5; mStage[29].mParaNo[1] = 8;
							mStage[30].mParaNo[0] = 4; mStage[30].mParaNo[1] = 13;
							mStage[31].mParaNo[0] = 4; mStage[31].mParaNo[1] = 8;
				
							mStage[32].mParaNo[0] = 6; mStage[32].mParaNo[1] = 14;
							mStage[33].mParaNo[0] = 6; mStage[33].mParaNo[1] = 11;
							mStage[34].mParaNo[0] = 1; mStage[34].mParaNo[1] = 2;
							mStage[35].mParaNo[0] = 10; mStage[35].mParaNo[1] = 13;
							mStage[36].mParaNo[0] = 5; mStage[36].mParaNo[1] = 5;
							mStage[37].mParaNo[0] = 10; mStage[37].mParaNo[1] = 14;
							mStage[38].mParaNo[0] = 8; mStage[38].mParaNo[1] = 5;
							mStage[39].mParaNo[0] = 0; mStage[39].mParaNo[1] = 2;
				
							mStage[40].mParaNo[0] = 10; mStage[40].mParaNo[1] = 6;
							mStage[41].mParaNo[0] = 8; mStage[41].mParaNo[1] = 6;
							mStage[42].mParaNo[0] = 1; mStage[42].mParaNo[1] = 2;
							mStage[43].mParaNo[0] = 10; mStage[43].mParaNo[1] = 13;
							mStage[44].mParaNo[0] = 13; mStage[44].mParaNo[1] = 14;
							mStage[45].mParaNo[0] = 14; mStage[45].mParaNo[1] = 13;
							mStage[46].mParaNo[0] = 10; mStage[46].mParaNo[1] = 11;
							mStage[47].mParaNo[0] = 10; mStage[47].mParaNo[1] = 1;
				
							mStage[48].mParaNo[0] = 8; mStage[48].mParaNo[1] = 6;
							mStage[49].mParaNo[0] = 10; mStage[49].mParaNo[1] = 15;
							mStage[50].mParaNo[0] = 2; mStage[50].mParaNo[1] = 3;
							mStage[51].mParaNo[0] = 11; mStage[51].mParaNo[1] = 15;
							mStage[52].mParaNo[0] = 7; mStage[52].mParaNo[1] = 12;
							mStage[53].mParaNo[0] = 7; mStage[53].mParaNo[1] = 12;
							mStage[54].mParaNo[0] = 11; mStage[54].mParaNo[1] = 7;
							mStage[55].mParaNo[0] = 11; mStage[55].mParaNo[1] = 7;
				
							mStage[56].mParaNo[0] = 7; mStage[56].mParaNo[1] = 15;
							mStage[57].mParaNo[0] = 11; mStage[57].mParaNo[1] = 15;
							mStage[58].mParaNo[0] = 2; mStage[58].mParaNo[1] = 3;
							mStage[59].mParaNo[0] = 11; mStage[59].mParaNo[1] = 15;
							mStage[60].mParaNo[0] = 7; mStage[60].mParaNo[1] = 15;
							mStage[61].mParaNo[0] = 7; mStage[61].mParaNo[1] = 15;
							mStage[62].mParaNo[0] = 11; mStage[62].mParaNo[1] = 15;
							mStage[63].mParaNo[0] = 11; mStage[63].mParaNo[1] = 15;
			
			// Clears all four sun slots. With mQuakeStgSt also 0, CheckQuake and CheckQuakeVec
			// skip every slot, so no quake is active at start.
			SunStg[0] = -1;
			SunStg[1] = -1;
			SunStg[2] = -1;
			SunStg[3] = -1;

			mQuakeStgSt[0] = 0;
			mQuakeStgSt[1] = 0;
			mQuakeStgSt[2] = 0;
			mQuakeStgSt[3] = 0;
			
				// Spawns the starting character, grow, nuts and goddess sprites at fixed screen
				// positions through SpriteManager.
				SpriteManager.mpInstance.addCharacterSprite( 56, -2, new Vector2 (400, 250), 0);
				SpriteManager.mpInstance.addCharacterSprite( 39, -3, new Vector2 (400, 250), 0);
				SpriteManager.mpInstance.addCharacterSprite( 63, -4, new Vector2 (400, 250), 0);

			SpriteManager.mpInstance.addCharacterSprite( 3, 3, new Vector2 (400, 250), 1);
			SpriteManager.mpInstance.addCharacterSprite( 21, 2, new Vector2 (400, 250), 2);

			SpriteManager.mpInstance.addGrowSprite( 1, 4, 131, 0, 2, 400, 200, 0);
			SpriteManager.mpInstance.addGrowSprite( 3, 16, 131, 0, 4, 400, 200, 0);
			SpriteManager.mpInstance.addGrowSprite( 0, 22, 131, 0, 1, 400, 200, 0);
			SpriteManager.mpInstance.addGrowSprite( 2, 51, 131, 0, 3, 400, 200, 0);

			SpriteManager.mpInstance.addNutsSprite( 76, 36, 0, 0, 0, 400, 250, 0);
			SpriteManager.mpInstance.addGoddess(0, new Vector2 (400, 250));

			for (int i=0;i<4;i++) {
				// Each pass spawns three invaders, so four passes give 12 in all. For a
				// non-negative Rand, X = 450 + (Rand % 400) - 200 falls in 250..649, and the
				// second argument falls in 0..3.
				SpriteManager.mpInstance.addInvader( 55, CUtil.Rand % 4, new Vector2 ( 450+(CUtil.Rand % 400)-200, 250 ));
				SpriteManager.mpInstance.addInvader(54, CUtil.Rand % 4 , new Vector2 (450+(CUtil.Rand % 400)-200, 250 ));
				SpriteManager.mpInstance.addInvader( 62, CUtil.Rand % 4 , new Vector2 (450+(CUtil.Rand % 400)-200, 250 ));
				
			}
			
			// Leaves no stage selected. A caller has to choose one before the first Update.
			mViewTargrt = -1;
			grd_tex_flg = 0;
			grd_state = 0;
	
			grd_state2 = 0;
		}
		
		/// <summary>
		/// Destroys all 64 stages and nulls them, then the sky sprite and the background list.
		/// Resetting mLastId makes a later Initialize hand out ids from 0 again.
		/// </summary>
		public void Destroy ()
		{
			for (int i=0, c=64; i<c; i++) {
				mStage[i].Destroy();
				mStage[i] = null;
			}
			mAirSpr.Destroy();
			mAirSpr = null;
			mpBgs.Destroy();
			mpBgs = null;
		
			mLastId = 0;
		}
		
		/// <summary>
		/// Sets up the StgData entries with object lists and ObjNo, PtnNo and ItmNo. Some mObj
		/// arrays are longer than the number of slots filled, so they hold null slots, and entry 37
		/// gets no mObj array at all.
		/// </summary>
		public void InitStage()
		{
			// Objects given Tex.cr directly use a fixed column and row in their sheet. The others
			// take Tex from CharaParam.mParams[id].GetRand().
			StgData[0] = new StgParam();
			StgData[0].mObj = new ObjParam[3];
			StgData[0].mObj[0] = new ObjParam();
			StgData[0].mObj[0].ObjId = 132;
			StgData[0].mObj[0].Tex.cr[0] = 2;
			StgData[0].mObj[0].Tex.cr[1] = 1;
			StgData[0].mObj[1] = new ObjParam();
			StgData[0].mObj[1].ObjId = 132;
			StgData[0].mObj[1].Tex.cr[0] = 2;
			StgData[0].mObj[1].Tex.cr[1] = 1;
			StgData[0].mObj[2] = new ObjParam();
			StgData[0].mObj[2].ObjId = 131;
			StgData[0].mObj[2].Tex.cr[0] = 3;
			StgData[0].mObj[2].Tex.cr[1] = 4;
	
			StgData[1] = new StgParam();
			StgData[1].mObj = new ObjParam[3];
			StgData[1].mObj[0] = new ObjParam();
			StgData[1].mObj[0].ObjId = 154;
			StgData[1].mObj[0].Tex = CharaParam.mParams[154].GetRand();
			StgData[1].mObj[1] = new ObjParam();
			StgData[1].mObj[1].ObjId = 154;
			StgData[1].mObj[1].Tex = CharaParam.mParams[154].GetRand();
			StgData[1].mObj[2] = new ObjParam();
			StgData[1].mObj[2].ObjId = 154;
			StgData[1].mObj[2].Tex = CharaParam.mParams[154].GetRand();
	 
			StgData[2] = new StgParam();
			StgData[2].mObj = new ObjParam[3];
			StgData[2].mObj[0] = new ObjParam();
			StgData[2].mObj[0].ObjId = 154;
			StgData[2].mObj[0].Tex = CharaParam.mParams[154].GetRand();
			StgData[2].mObj[1] = new ObjParam();
			StgData[2].mObj[1].ObjId = 154;
			StgData[2].mObj[1].Tex = CharaParam.mParams[154].GetRand();
			StgData[2].mObj[2] = new ObjParam();
			StgData[2].mObj[2].ObjId = 154;
			StgData[2].mObj[2].Tex = CharaParam.mParams[154].GetRand();
	
			StgData[3] = new StgParam();
			StgData[3].mObj = new ObjParam[3];
			StgData[3].mObj[0] = new ObjParam();
			StgData[3].mObj[0].ObjId = 145;
			// Object 145 is marked ObjectType.Wave wherever it is used. Object 146 is marked
			// ObjectType.Hunsui and always gets fixed cr values.
			StgData[3].mObj[0].Type = ObjectType.Wave;
			StgData[3].mObj[0].Tex = CharaParam.mParams[145].GetRand();
			StgData[3].mObj[1] = new ObjParam();
			StgData[3].mObj[1].ObjId = 145;
			StgData[3].mObj[1].Type = ObjectType.Wave;
			StgData[3].mObj[1].Tex = CharaParam.mParams[145].GetRand();
	
			StgData[4] = new StgParam();
			StgData[4].mObj = new ObjParam[2];
			StgData[4].mObj[0] = new ObjParam();
			StgData[4].mObj[0].ObjId = 154;
			StgData[4].mObj[0].Tex = CharaParam.mParams[154].GetRand();
			StgData[4].mObj[1] = new ObjParam();
			StgData[4].mObj[1].ObjId = 154;
			StgData[4].mObj[1].Tex = CharaParam.mParams[154].GetRand();
	
			StgData[5] = new StgParam();
			StgData[5].mObj = new ObjParam[2];
			StgData[5].mObj[0] = new ObjParam();
			StgData[5].mObj[0].ObjId = 154;
			StgData[5].mObj[0].Tex = CharaParam.mParams[154].GetRand();
			StgData[5].mObj[1] = new ObjParam();
			StgData[5].mObj[1].ObjId = 154;
			StgData[5].mObj[1].Tex = CharaParam.mParams[154].GetRand();
	
			StgData[6] = new StgParam();
			StgData[6].mObj = new ObjParam[3];
			StgData[6].mObj[0] = new ObjParam();
			StgData[6].mObj[0].ObjId = 150;
			StgData[6].mObj[0].Tex = CharaParam.mParams[150].GetRand();
			StgData[6].mObj[1] = new ObjParam();
			StgData[6].mObj[1].ObjId = 151;
			StgData[6].mObj[1].Tex = CharaParam.mParams[151].GetRand();
			StgData[6].mObj[2] = new ObjParam();
			StgData[6].mObj[2].ObjId = 152;
			StgData[6].mObj[2].Tex = CharaParam.mParams[152].GetRand();
	
			StgData[7] = new StgParam();
			StgData[7].mObj = new ObjParam[3];
			StgData[7].mObj[0] = new ObjParam();
			StgData[7].mObj[0].ObjId = 113;
			StgData[7].mObj[0].Tex = CharaParam.mParams[113].GetRand();
			StgData[7].mObj[1] = new ObjParam();
			StgData[7].mObj[1].ObjId = 113;
			StgData[7].mObj[1].Tex = CharaParam.mParams[113].GetRand();
			StgData[7].mObj[2] = new ObjParam();
			StgData[7].mObj[2].ObjId = 113;
			StgData[7].mObj[2].Tex = CharaParam.mParams[113].GetRand();
	
			StgData[8] = new StgParam();
			StgData[8].mObj = new ObjParam[3];
			StgData[8].mObj[0] = new ObjParam();
			StgData[8].mObj[0].ObjId = 148;
			StgData[8].mObj[0].Tex = CharaParam.mParams[148].GetRand();
			StgData[8].mObj[1] = new ObjParam();
			StgData[8].mObj[1].ObjId = 148;
			StgData[8].mObj[1].Tex = CharaParam.mParams[148].GetRand();
			StgData[8].mObj[2] = new ObjParam();
			StgData[8].mObj[2].ObjId = 148;
			StgData[8].mObj[2].Tex = CharaParam.mParams[148].GetRand();
	
			StgData[9] = new StgParam();
			StgData[9].mObj = new ObjParam[2];
			StgData[9].mObj[0] = new ObjParam();
			StgData[9].mObj[0].ObjId = 149;
			StgData[9].mObj[0].Tex = CharaParam.mParams[149].GetRand();
			StgData[9].mObj[1] = new ObjParam();
			StgData[9].mObj[1].ObjId = 149;
			StgData[9].mObj[1].Tex = CharaParam.mParams[149].GetRand();
	
			StgData[10] = new StgParam();
			StgData[10].mObj = new ObjParam[2];
			StgData[10].mObj[0] = new ObjParam();
			StgData[10].mObj[0].ObjId = 149;
			StgData[10].mObj[0].Tex = CharaParam.mParams[149].GetRand();
			StgData[10].mObj[1] = new ObjParam();
			StgData[10].mObj[1].ObjId = 152;
			StgData[10].mObj[1].Tex = CharaParam.mParams[152].GetRand();
	
			StgData[11] = new StgParam();
			StgData[11].mObj = new ObjParam[3];
			StgData[11].mObj[0] = new ObjParam();
			StgData[11].mObj[0].ObjId = 145;
			StgData[11].mObj[0].Type = ObjectType.Wave;
			StgData[11].mObj[0].Tex = CharaParam.mParams[145].GetRand();
			StgData[11].mObj[1] = new ObjParam();
			StgData[11].mObj[1].ObjId = 145;
			StgData[11].mObj[1].Type = ObjectType.Wave;
			StgData[11].mObj[1].Tex = CharaParam.mParams[145].GetRand();
	
			StgData[12] = new StgParam();
			StgData[12].mObj = new ObjParam[2];
			StgData[12].mObj[0] = new ObjParam();
			StgData[12].mObj[0].ObjId = 151;
			StgData[12].mObj[0].Tex = CharaParam.mParams[151].GetRand();
			StgData[12].mObj[1] = new ObjParam();
			StgData[12].mObj[1].ObjId = 152;
			StgData[12].mObj[1].Tex = CharaParam.mParams[152].GetRand();
	
			StgData[13] = new StgParam();
			StgData[13].mObj = new ObjParam[3];
			StgData[13].mObj[0] = new ObjParam();
			StgData[13].mObj[0].ObjId = 146;
			StgData[13].mObj[0].Type = ObjectType.Hunsui;
			StgData[13].mObj[0].Tex.cr[0] = 1;
			StgData[13].mObj[0].Tex.cr[1] = 0;
	 
			StgData[14] = new StgParam();
			StgData[14].mObj = new ObjParam[3];
			StgData[14].mObj[0] = new ObjParam();
			StgData[14].mObj[0].ObjId = 151;
			StgData[14].mObj[0].Tex = CharaParam.mParams[151].GetRand();
			StgData[14].mObj[1] = new ObjParam();
			StgData[14].mObj[1].ObjId = 151;
			StgData[14].mObj[1].Tex = CharaParam.mParams[151].GetRand();
			StgData[14].mObj[2] = new ObjParam();
			StgData[14].mObj[2].ObjId = 152;
			StgData[14].mObj[2].Tex = CharaParam.mParams[152].GetRand();
	
			StgData[15] = new StgParam();
			StgData[15].mObj = new ObjParam[3];
			StgData[15].mObj[0] = new ObjParam();
			StgData[15].mObj[0].ObjId = 150;
			StgData[15].mObj[0].Tex = CharaParam.mParams[150].GetRand();
	
			StgData[16] = new StgParam();
			StgData[16].mObj = new ObjParam[3];
			StgData[16].mObj[0] = new ObjParam();
			StgData[16].mObj[0].ObjId = 148;
			StgData[16].mObj[0].Tex = CharaParam.mParams[148].GetRand();
			StgData[16].mObj[1] = new ObjParam();
			StgData[16].mObj[1].ObjId = 148;
			StgData[16].mObj[1].Tex = CharaParam.mParams[148].GetRand();
	
			StgData[17] = new StgParam();
			StgData[17].mObj = new ObjParam[3];
			StgData[17].mObj[0] = new ObjParam();
			StgData[17].mObj[0].ObjId = 148;
			StgData[17].mObj[0].Tex = CharaParam.mParams[148].GetRand();
			StgData[17].mObj[1] = new ObjParam();
			StgData[17].mObj[1].ObjId = 148;
			StgData[17].mObj[1].Tex = CharaParam.mParams[148].GetRand();
	
			StgData[18] = new StgParam();
			StgData[18].mObj = new ObjParam[3];
			StgData[18].mObj[0] = new ObjParam();
			StgData[18].mObj[0].ObjId = 146;
			StgData[18].mObj[0].Type = ObjectType.Hunsui;
			StgData[18].mObj[0].Tex.cr[0] = 0;
			StgData[18].mObj[0].Tex.cr[1] = 1;
	
			StgData[19] = new StgParam();
			StgData[19].mObj = new ObjParam[3];
			StgData[19].mObj[0] = new ObjParam();
			StgData[19].mObj[0].ObjId = 145;
			StgData[19].mObj[0].Type = ObjectType.Wave;
			StgData[19].mObj[0].Tex = CharaParam.mParams[145].GetRand();
			StgData[19].mObj[1] = new ObjParam();
			StgData[19].mObj[1].ObjId = 145;
			StgData[19].mObj[1].Type = ObjectType.Wave;
			StgData[19].mObj[1].Tex = CharaParam.mParams[145].GetRand();
	
			StgData[20] = new StgParam();
			StgData[20].mObj = new ObjParam[1];
			StgData[20].mObj[0] = new ObjParam();
			StgData[20].mObj[0].ObjId = 153;
			StgData[20].mObj[0].Tex = CharaParam.mParams[153].GetRand();
	
			StgData[21] = new StgParam();
			StgData[21].mObj = new ObjParam[3];
			StgData[21].mObj[0] = new ObjParam();
			StgData[21].mObj[0].ObjId = 137;
			StgData[21].mObj[0].Tex = CharaParam.mParams[137].GetRand();
			StgData[21].mObj[1] = new ObjParam();
			StgData[21].mObj[1].ObjId = 137;
			StgData[21].mObj[1].Tex = CharaParam.mParams[137].GetRand();
			StgData[21].mObj[2] = new ObjParam();
			StgData[21].mObj[2].ObjId = 137;
			StgData[21].mObj[2].Tex = CharaParam.mParams[137].GetRand();
	
			StgData[22] = new StgParam();
			StgData[22].mObj = new ObjParam[1];
			StgData[22].mObj[0] = new ObjParam();
			StgData[22].mObj[0].ObjId = 158;
			StgData[22].mObj[0].Tex = CharaParam.mParams[158].GetRand();
	 
			StgData[23] = new StgParam();
			StgData[23].mObj = new ObjParam[3];
			StgData[23].mObj[0] = new ObjParam();
			StgData[23].mObj[0].ObjId = 158;
			StgData[23].mObj[0].Tex = CharaParam.mParams[158].GetRand();
			StgData[23].mObj[1] = new ObjParam();
			StgData[23].mObj[1].ObjId = 158;
			StgData[23].mObj[1].Tex = CharaParam.mParams[158].GetRand();
			StgData[23].mObj[1] = new ObjParam();
			StgData[23].mObj[1].ObjId = 130;
			StgData[23].mObj[1].Tex = CharaParam.mParams[130].GetRand();
	
			StgData[24] = new StgParam();
			StgData[24].mObj = new ObjParam[3];
			StgData[24].mObj[0] = new ObjParam();
			StgData[24].mObj[0].ObjId = 148;
			StgData[24].mObj[0].Tex = CharaParam.mParams[148].GetRand();
			StgData[24].mObj[1] = new ObjParam();
			StgData[24].mObj[1].ObjId = 148;
			StgData[24].mObj[1].Tex = CharaParam.mParams[148].GetRand();
	
			StgData[25] = new StgParam();
			StgData[25].mObj = new ObjParam[3];
			StgData[25].mObj[0] = new ObjParam();
			StgData[25].mObj[0].ObjId = 148;
			StgData[25].mObj[0].Tex = CharaParam.mParams[148].GetRand();
			StgData[25].mObj[1] = new ObjParam();
			StgData[25].mObj[1].ObjId = 148;
			StgData[25].mObj[1].Tex = CharaParam.mParams[148].GetRand();
	
			StgData[26] = new StgParam();
			StgData[26].mObj = new ObjParam[3];
			StgData[26].mObj[0] = new ObjParam();
			StgData[26].mObj[0].ObjId = 148;
			StgData[26].mObj[0].Tex = CharaParam.mParams[148].GetRand();
			StgData[26].mObj[1] = new ObjParam();
			StgData[26].mObj[1].ObjId = 148;
			StgData[26].mObj[1].Tex = CharaParam.mParams[148].GetRand();
	
			StgData[27] = new StgParam();
			StgData[27].mObj = new ObjParam[3];
			StgData[27].mObj[0] = new ObjParam();
			StgData[27].mObj[0].ObjId = 145;
			StgData[27].mObj[0].Type = ObjectType.Wave;
			StgData[27].mObj[0].Tex = CharaParam.mParams[145].GetRand();
			StgData[27].mObj[1] = new ObjParam();
			StgData[27].mObj[1].ObjId = 145;
			StgData[27].mObj[1].Type = ObjectType.Wave;
			StgData[27].mObj[1].Tex = CharaParam.mParams[145].GetRand();
	
			StgData[28] = new StgParam();
			StgData[28].mObj = new ObjParam[3];
			StgData[28].mObj[0] = new ObjParam();
			StgData[28].mObj[0].ObjId = 153;
			StgData[28].mObj[0].Tex = CharaParam.mParams[153].GetRand();
			StgData[28].mObj[1] = new ObjParam();
			StgData[28].mObj[1].ObjId = 153;
			StgData[28].mObj[1].Tex = CharaParam.mParams[153].GetRand();
	
			StgData[29] = new StgParam();
			StgData[29].mObj = new ObjParam[3];
			StgData[29].mObj[0] = new ObjParam();
			StgData[29].mObj[0].ObjId = 139;
			StgData[29].mObj[0].Tex = CharaParam.mParams[139].GetRand();
			StgData[29].mObj[1] = new ObjParam();
			StgData[29].mObj[1].ObjId = 153;
			StgData[29].mObj[1].Tex = CharaParam.mParams[153].GetRand();
	
			StgData[30] = new StgParam();
			StgData[30].mObj = new ObjParam[3];
			StgData[30].mObj[0] = new ObjParam();
			StgData[30].mObj[0].ObjId = 158;
			StgData[30].mObj[0].Tex = CharaParam.mParams[158].GetRand();
	
			StgData[31] = new StgParam();
			StgData[31].mObj = new ObjParam[3];
			StgData[31].mObj[0] = new ObjParam();
			StgData[31].mObj[0].ObjId = 158;
			StgData[31].mObj[0].Tex = CharaParam.mParams[158].GetRand();
			StgData[31].mObj[1] = new ObjParam();
			StgData[31].mObj[1].ObjId = 158;
			StgData[31].mObj[1].Tex = CharaParam.mParams[158].GetRand();
			StgData[31].mObj[2] = new ObjParam();
			StgData[31].mObj[2].ObjId = 158;
			StgData[31].mObj[2].Tex = CharaParam.mParams[158].GetRand();
	
			StgData[32] = new StgParam();
			StgData[32].mObj = new ObjParam[3];
			StgData[32].mObj[0] = new ObjParam();
			StgData[32].mObj[0].ObjId = 148;
			StgData[32].mObj[0].Tex = CharaParam.mParams[148].GetRand();
			StgData[32].mObj[1] = new ObjParam();
			StgData[32].mObj[1].ObjId = 148;
			StgData[32].mObj[1].Tex = CharaParam.mParams[148].GetRand();
	
			StgData[33] = new StgParam();
			StgData[33].mObj = new ObjParam[3];
			StgData[33].mObj[0] = new ObjParam();
			StgData[33].mObj[0].ObjId = 148;
			StgData[33].mObj[0].Tex = CharaParam.mParams[148].GetRand();
			StgData[33].mObj[1] = new ObjParam();
			StgData[33].mObj[1].ObjId = 148;
			StgData[33].mObj[1].Tex = CharaParam.mParams[148].GetRand();
			StgData[33].mObj[2] = new ObjParam();
			StgData[33].mObj[2].ObjId = 148;
			StgData[33].mObj[2].Tex = CharaParam.mParams[148].GetRand();
	
			StgData[34] = new StgParam();
			StgData[34].mObj = new ObjParam[3];
			StgData[34].mObj[0] = new ObjParam();
			StgData[34].mObj[0].ObjId = 145;
			StgData[34].mObj[0].Type = ObjectType.Wave;
			StgData[34].mObj[0].Tex = CharaParam.mParams[145].GetRand();
			StgData[34].mObj[1] = new ObjParam();
			StgData[34].mObj[1].ObjId = 145;
			StgData[34].mObj[1].Type = ObjectType.Wave;
			StgData[34].mObj[1].Tex = CharaParam.mParams[145].GetRand();
	
			StgData[35] = new StgParam();
			StgData[35].mObj = new ObjParam[3];
			StgData[35].mObj[0] = new ObjParam();
			StgData[35].mObj[0].ObjId = 145;
			StgData[35].mObj[0].Type = ObjectType.Wave;
			StgData[35].mObj[0].Tex = CharaParam.mParams[145].GetRand();
			StgData[35].mObj[1] = new ObjParam();
			StgData[35].mObj[1].ObjId = 145;
			StgData[35].mObj[1].Type = ObjectType.Wave;
			StgData[35].mObj[1].Tex = CharaParam.mParams[145].GetRand();
	
			StgData[36] = new StgParam();
			StgData[36].mObj = new ObjParam[3];
			StgData[36].mObj[0] = new ObjParam();
			StgData[36].mObj[0].ObjId = 154;
			StgData[36].mObj[0].Tex = CharaParam.mParams[154].GetRand();
			StgData[36].mObj[1] = new ObjParam();
			StgData[36].mObj[1].ObjId = 160;
			StgData[36].mObj[1].Tex = CharaParam.mParams[160].GetRand();
	
			// Stage 37 gets a StgParam with no object list. Only its ObjNo, PtnNo and ItmNo are
			// set below.
			StgData[37] = new StgParam();
	
			StgData[38] = new StgParam();
			StgData[38].mObj = new ObjParam[3];
			StgData[38].mObj[0] = new ObjParam();
			StgData[38].mObj[0].ObjId = 155;
			StgData[38].mObj[0].Tex = CharaParam.mParams[155].GetRand();
	
			StgData[39] = new StgParam();
			StgData[39].mObj = new ObjParam[3];
			StgData[39].mObj[0] = new ObjParam();
			StgData[39].mObj[0].ObjId = 113;
			StgData[39].mObj[0].Tex = CharaParam.mParams[113].GetRand();
			StgData[39].mObj[1] = new ObjParam();
			StgData[39].mObj[1].ObjId = 113;
			StgData[39].mObj[1].Tex = CharaParam.mParams[113].GetRand();
			StgData[39].mObj[1] = new ObjParam();
			StgData[39].mObj[1].ObjId = 113;
			StgData[39].mObj[1].Tex = CharaParam.mParams[113].GetRand();
	
			StgData[40] = new StgParam();
			StgData[40].mObj = new ObjParam[3];
			StgData[40].mObj[0] = new ObjParam();
			StgData[40].mObj[0].ObjId = 156;
			StgData[40].mObj[0].Tex = CharaParam.mParams[156].GetRand();
			StgData[40].mObj[1] = new ObjParam();
			StgData[40].mObj[1].ObjId = 156;
			StgData[40].mObj[1].Tex = CharaParam.mParams[156].GetRand();
	
			StgData[41] = new StgParam();
			StgData[41].mObj = new ObjParam[3];
			StgData[41].mObj[0] = new ObjParam();
			StgData[41].mObj[0].ObjId = 156;
			StgData[41].mObj[0].Tex = CharaParam.mParams[156].GetRand();
			StgData[41].mObj[1] = new ObjParam();
			StgData[41].mObj[1].ObjId = 156;
			StgData[41].mObj[1].Tex = CharaParam.mParams[156].GetRand();
	
			StgData[42] = new StgParam();
			StgData[42].mObj = new ObjParam[3];
			StgData[42].mObj[0] = new ObjParam();
			StgData[42].mObj[0].ObjId = 145;
			StgData[42].mObj[0].Type = ObjectType.Wave;
			StgData[42].mObj[0].Tex = CharaParam.mParams[145].GetRand();
			StgData[42].mObj[1] = new ObjParam();
			StgData[42].mObj[1].ObjId = 145;
			StgData[42].mObj[1].Type = ObjectType.Wave;
			StgData[42].mObj[1].Tex = CharaParam.mParams[145].GetRand();
	
			StgData[43] = new StgParam();
			StgData[43].mObj = new ObjParam[3];
			StgData[43].mObj[0] = new ObjParam();
			StgData[43].mObj[0].ObjId = 145;
			StgData[43].mObj[0].Type = ObjectType.Wave;
			StgData[43].mObj[0].Tex = CharaParam.mParams[145].GetRand();
			StgData[43].mObj[1] = new ObjParam();
			StgData[43].mObj[1].ObjId = 145;
			StgData[43].mObj[1].Type = ObjectType.Wave;
			StgData[43].mObj[1].Tex = CharaParam.mParams[145].GetRand();
	
			StgData[44] = new StgParam();
			StgData[44].mObj = new ObjParam[3];
			StgData[44].mObj[0] = new ObjParam();
			StgData[44].mObj[0].ObjId = 153;
			StgData[44].mObj[0].Tex = CharaParam.mParams[153].GetRand();
			StgData[44].mObj[1] = new ObjParam();
			StgData[44].mObj[1].ObjId = 153;
			StgData[44].mObj[1].Tex = CharaParam.mParams[153].GetRand();
			StgData[44].mObj[2] = new ObjParam();
			StgData[44].mObj[2].ObjId = 153;
			StgData[44].mObj[2].Tex = CharaParam.mParams[153].GetRand();
	
			StgData[45] = new StgParam();
			StgData[45].mObj = new ObjParam[3];
			StgData[45].mObj[0] = new ObjParam();
			StgData[45].mObj[0].ObjId = 153;
			StgData[45].mObj[0].Tex = CharaParam.mParams[153].GetRand();
			StgData[45].mObj[1] = new ObjParam();
			StgData[45].mObj[1].ObjId = 155;
			StgData[45].mObj[1].Tex = CharaParam.mParams[155].GetRand();
	
			StgData[46] = new StgParam();
			StgData[46].mObj = new ObjParam[3];
			StgData[46].mObj[0] = new ObjParam();
			StgData[46].mObj[0].ObjId = 155;
			StgData[46].mObj[0].Tex = CharaParam.mParams[155].GetRand();
	
			StgData[47] = new StgParam();
			StgData[47].mObj = new ObjParam[4];
			StgData[47].mObj[0] = new ObjParam();
			StgData[47].mObj[0].ObjId = 155;
			StgData[47].mObj[0].Tex = CharaParam.mParams[155].GetRand();
			StgData[47].mObj[1] = new ObjParam();
			StgData[47].mObj[1].ObjId = 155;
			StgData[47].mObj[1].Tex = CharaParam.mParams[155].GetRand();
			StgData[47].mObj[2] = new ObjParam();
			StgData[47].mObj[2].ObjId = 153;
			StgData[47].mObj[2].Tex = CharaParam.mParams[153].GetRand();
			StgData[47].mObj[3] = new ObjParam();
			StgData[47].mObj[3].ObjId = 160;
			StgData[47].mObj[3].Tex = CharaParam.mParams[160].GetRand();
	
			StgData[48] = new StgParam();
			StgData[48].mObj = new ObjParam[3];
			StgData[48].mObj[0] = new ObjParam();
			StgData[48].mObj[0].ObjId = 156;
			StgData[48].mObj[0].Tex = CharaParam.mParams[156].GetRand();
			StgData[48].mObj[1] = new ObjParam();
			StgData[48].mObj[1].ObjId = 156;
			StgData[48].mObj[1].Tex = CharaParam.mParams[156].GetRand();
	
			StgData[49] = new StgParam();
			StgData[49].mObj = new ObjParam[3];
			StgData[49].mObj[0] = new ObjParam();
			StgData[49].mObj[0].ObjId = 156;
			StgData[49].mObj[0].Tex = CharaParam.mParams[156].GetRand();
			StgData[49].mObj[1] = new ObjParam();
			StgData[49].mObj[1].ObjId = 156;
			StgData[49].mObj[1].Tex = CharaParam.mParams[156].GetRand();
	
			StgData[50] = new StgParam();
			StgData[50].mObj = new ObjParam[3];
			StgData[50].mObj[0] = new ObjParam();
			StgData[50].mObj[0].ObjId = 156;
			StgData[50].mObj[0].Tex = CharaParam.mParams[156].GetRand();
	
			StgData[51] = new StgParam();
			StgData[51].mObj = new ObjParam[3];
			StgData[51].mObj[0] = new ObjParam();
			StgData[51].mObj[0].ObjId = 157;
			StgData[51].mObj[0].Tex = CharaParam.mParams[157].GetRand();
			StgData[51].mObj[1] = new ObjParam();
			StgData[51].mObj[1].ObjId = 157;
			StgData[51].mObj[1].Tex = CharaParam.mParams[157].GetRand();
	
			StgData[52] = new StgParam();
			StgData[52].mObj = new ObjParam[3];
			StgData[52].mObj[0] = new ObjParam();
			StgData[52].mObj[0].ObjId = 157;
			StgData[52].mObj[0].Tex = CharaParam.mParams[157].GetRand();
			StgData[52].mObj[1] = new ObjParam();
			StgData[52].mObj[1].ObjId = 157;
			StgData[52].mObj[1].Tex = CharaParam.mParams[157].GetRand();
	
			StgData[53] = new StgParam();
			StgData[53].mObj = new ObjParam[3];
			StgData[53].mObj[0] = new ObjParam();
			StgData[53].mObj[0].ObjId = 157;
			StgData[53].mObj[0].Tex = CharaParam.mParams[157].GetRand();
			StgData[53].mObj[1] = new ObjParam();
			StgData[53].mObj[1].ObjId = 157;
			StgData[53].mObj[1].Tex = CharaParam.mParams[157].GetRand();
	
			StgData[54] = new StgParam();
			StgData[54].mObj = new ObjParam[3];
			StgData[54].mObj[0] = new ObjParam();
			StgData[54].mObj[0].ObjId = 146;
			StgData[54].mObj[0].Type = ObjectType.Hunsui;
			StgData[54].mObj[0].Tex.cr[0] = 0;
			StgData[54].mObj[0].Tex.cr[1] = 0;
	
			StgData[55] = new StgParam();
			StgData[55].mObj = new ObjParam[3];
			StgData[55].mObj[0] = new ObjParam();
			StgData[55].mObj[0].ObjId = 113;
			StgData[55].mObj[0].Tex = CharaParam.mParams[113].GetRand();
	
			StgData[56] = new StgParam();
			StgData[56].mObj = new ObjParam[3];
			StgData[56].mObj[0] = new ObjParam();
			StgData[56].mObj[0].ObjId = 131;
			StgData[56].mObj[0].Tex.cr[0] = 0;
			StgData[56].mObj[0].Tex.cr[1] = 0;
	
			StgData[57] = new StgParam();
			StgData[57].mObj = new ObjParam[3];
			StgData[57].mObj[0] = new ObjParam();
			StgData[57].mObj[0].ObjId = 157;
			StgData[57].mObj[0].Tex = CharaParam.mParams[157].GetRand();
			StgData[57].mObj[1] = new ObjParam();
			StgData[57].mObj[1].ObjId = 157;
			StgData[57].mObj[1].Tex = CharaParam.mParams[157].GetRand();
	
			StgData[58] = new StgParam();
			StgData[58].mObj = new ObjParam[3];
			StgData[58].mObj[0] = new ObjParam();
			StgData[58].mObj[0].ObjId = 157;
			StgData[58].mObj[0].Tex = CharaParam.mParams[157].GetRand();
	
			StgData[59] = new StgParam();
			StgData[59].mObj = new ObjParam[3];
			StgData[59].mObj[0] = new ObjParam();
			StgData[59].mObj[0].ObjId = 157;
			StgData[59].mObj[0].Tex = CharaParam.mParams[157].GetRand();
			StgData[59].mObj[1] = new ObjParam();
			StgData[59].mObj[1].ObjId = 157;
			StgData[59].mObj[1].Tex = CharaParam.mParams[157].GetRand();
			
			StgData[60] = new StgParam();
			StgData[60].mObj = new ObjParam[3];
			StgData[60].mObj[0] = new ObjParam();
			StgData[60].mObj[0].ObjId = 157;
			StgData[60].mObj[0].Tex = CharaParam.mParams[157].GetRand();
			StgData[60].mObj[1] = new ObjParam();
			StgData[60].mObj[1].ObjId = 157;
			StgData[60].mObj[1].Tex = CharaParam.mParams[157].GetRand();
			
			StgData[61] = new StgParam();
			StgData[61].mObj = new ObjParam[3];
			StgData[61].mObj[0] = new ObjParam();
			StgData[61].mObj[0].ObjId = 157;
			StgData[61].mObj[0].Tex = CharaParam.mParams[157].GetRand();
			StgData[61].mObj[1] = new ObjParam();
			StgData[61].mObj[1].ObjId = 157;
			StgData[61].mObj[1].Tex = CharaParam.mParams[157].GetRand();
			
			StgData[62] = new StgParam();
			StgData[62].mObj = new ObjParam[3];
			StgData[62].mObj[0] = new ObjParam();
			StgData[62].mObj[0].ObjId = 113;
			StgData[62].mObj[0].Tex = CharaParam.mParams[113].GetRand();
	
			StgData[63] = new StgParam();
			StgData[63].mObj = new ObjParam[3];
			StgData[63].mObj[0] = new ObjParam();
			StgData[63].mObj[0].ObjId = 132;
			StgData[63].mObj[0].Tex.cr[0] = 2;
			StgData[63].mObj[0].Tex.cr[1] = 1;
			StgData[63].mObj[1] = new ObjParam();
			StgData[63].mObj[1].ObjId = 131;
			StgData[63].mObj[1].Tex.cr[0] = 3;
			StgData[63].mObj[1].Tex.cr[1] = 4;
			
			// ObjNo values for all 64 stages, ranging from 0 to 13 here, grouped eight per grid
			// row.
			StgData[ 0 ].ObjNo = 4;
			StgData[ 1 ].ObjNo = 4;
			StgData[ 2 ].ObjNo = 12;
			StgData[ 3 ].ObjNo = 9;
			StgData[ 4 ].ObjNo = 5;
			StgData[ 5 ].ObjNo = 7;
			StgData[ 6 ].ObjNo = 4;
			StgData[ 7 ].ObjNo = 13;

			StgData[ 8 ].ObjNo = 4;
			StgData[ 9 ].ObjNo = 10;
			StgData[ 10].ObjNo = 12;
			StgData[ 11].ObjNo = 5;
			StgData[ 12].ObjNo = 8;
			StgData[ 13].ObjNo = 6;
			StgData[ 14].ObjNo = 3;
			StgData[ 15].ObjNo = 4;

			StgData[ 16].ObjNo = 10;
			StgData[ 17].ObjNo = 10;
			StgData[ 18].ObjNo = 12;
			StgData[ 19].ObjNo = 6;
			StgData[ 20].ObjNo = 11;
			StgData[ 21].ObjNo = 7;
			StgData[ 22].ObjNo = 3;
			StgData[ 23].ObjNo = 3;

			StgData[ 24].ObjNo = 10;
			StgData[ 25].ObjNo = 10;
			StgData[ 26].ObjNo = 12;
			StgData[ 27].ObjNo = 4;
			StgData[ 28].ObjNo = 8;
			StgData[ 29].ObjNo = 11;
			StgData[ 30].ObjNo = 3;
			StgData[ 31].ObjNo = 3;

			StgData[ 32].ObjNo = 10;
			StgData[ 33].ObjNo = 10;
			StgData[ 34].ObjNo = 12;
			StgData[ 35].ObjNo = 11;
			StgData[ 36].ObjNo = 1;
			StgData[ 37].ObjNo = 1;
			StgData[ 38].ObjNo = 1;
			StgData[ 39].ObjNo = 13;

			StgData[ 40].ObjNo = 0;
			StgData[ 41].ObjNo = 10;
			StgData[ 42].ObjNo = 12;
			StgData[ 43].ObjNo = 0;
			StgData[ 44].ObjNo = 1;
			StgData[ 45].ObjNo = 1;
			StgData[ 46].ObjNo = 11;
			StgData[ 47].ObjNo = 1;

			StgData[ 48].ObjNo = 0;
			StgData[ 49].ObjNo = 10;
			StgData[ 50].ObjNo = 12;
			StgData[ 51].ObjNo = 0;
			StgData[ 52].ObjNo = 0;
			StgData[ 53].ObjNo = 0;
			StgData[ 54].ObjNo = 13;
			StgData[ 55].ObjNo = 13;

			StgData[ 56].ObjNo = 13;
			StgData[ 57].ObjNo = 2;
			StgData[ 58].ObjNo = 12;
			StgData[ 59].ObjNo = 2;
			StgData[ 60].ObjNo = 2;
			StgData[ 61].ObjNo = 2;
			StgData[ 62].ObjNo = 13;
			StgData[ 63].ObjNo = 0;

			// PtnNo values for all 64 stages, ranging from 0 to 5 here.
			StgData[ 0 ].PtnNo = 4;
			StgData[ 1 ].PtnNo = 0;
			StgData[ 2 ].PtnNo = 5;
			StgData[ 3 ].PtnNo = 3;
			StgData[ 4 ].PtnNo = 1;
			StgData[ 5 ].PtnNo = 3;
			StgData[ 6 ].PtnNo = 1;
			StgData[ 7 ].PtnNo = 3;

			StgData[ 8 ].PtnNo = 3;
			StgData[ 9 ].PtnNo = 1;
			StgData[ 10].PtnNo = 5;
			StgData[ 11].PtnNo = 4;
			StgData[ 12].PtnNo = 0;
			StgData[ 13].PtnNo = 2;
			StgData[ 14].PtnNo = 0;
			StgData[ 15].PtnNo = 4;

			StgData[ 16].PtnNo = 1;
			StgData[ 17].PtnNo = 2;
			StgData[ 18].PtnNo = 5;
			StgData[ 19].PtnNo = 1;
			StgData[ 20].PtnNo = 2;
			StgData[ 21].PtnNo = 0;
			StgData[ 22].PtnNo = 4;
			StgData[ 23].PtnNo = 3;

			StgData[ 24].PtnNo = 4;
			StgData[ 25].PtnNo = 3;
			StgData[ 26].PtnNo = 5;
			StgData[ 27].PtnNo = 0;
			StgData[ 28].PtnNo = 3;
			StgData[ 29].PtnNo = 4;
			StgData[ 30].PtnNo = 0;
			StgData[ 31].PtnNo = 4;

			StgData[ 32].PtnNo = 3;
			StgData[ 33].PtnNo = 4;
			StgData[ 34].PtnNo = 5;
			StgData[ 35].PtnNo = 1;
			StgData[ 36].PtnNo = 0;
			StgData[ 37].PtnNo = 0;
			StgData[ 38].PtnNo = 3;
			StgData[ 39].PtnNo = 3;

			StgData[ 40].PtnNo = 4;
			StgData[ 41].PtnNo = 0;
			StgData[ 42].PtnNo = 5;
			StgData[ 43].PtnNo = 2;
			StgData[ 44].PtnNo = 1;
			StgData[ 45].PtnNo = 1;
			StgData[ 46].PtnNo = 2;
			StgData[ 47].PtnNo = 2;

			StgData[ 48].PtnNo = 3;
			StgData[ 49].PtnNo = 1;
			StgData[ 50].PtnNo = 5;
			StgData[ 51].PtnNo = 0;
			StgData[ 52].PtnNo = 3;
			StgData[ 53].PtnNo = 2;
			StgData[ 54].PtnNo = 1;
			StgData[ 55].PtnNo = 4;

			StgData[ 56].PtnNo = 4;
			StgData[ 57].PtnNo = 3;
			StgData[ 58].PtnNo = 5;
			StgData[ 59].PtnNo = 5;
			StgData[ 60].PtnNo = 4;
			StgData[ 61].PtnNo = 0;
			StgData[ 62].PtnNo = 2;
			StgData[ 63].PtnNo = 3;
			
			// Most stages get ItmNo -1. Only six have a value: 11 and 37 and 51 get 17, 29 gets
			// 14, 33 gets 15 and 44 gets 16.
			StgData[ 0 ].ItmNo = -1;
			StgData[ 1 ].ItmNo = -1;
			StgData[ 2 ].ItmNo = -1;
			StgData[ 3 ].ItmNo = -1;
			StgData[ 4 ].ItmNo = -1;
			StgData[ 5 ].ItmNo = -1;
			StgData[ 6 ].ItmNo = -1;
			StgData[ 7 ].ItmNo = -1;
			StgData[ 8 ].ItmNo = -1;
			StgData[ 9 ].ItmNo = -1;
			StgData[ 10].ItmNo = -1;
			StgData[ 11].ItmNo = 17;
			StgData[ 12].ItmNo = -1;
			StgData[ 13].ItmNo = -1;
			StgData[ 14].ItmNo = -1;
			StgData[ 15].ItmNo = -1;
			StgData[ 16].ItmNo = -1;
			StgData[ 17].ItmNo = -1;
			StgData[ 18].ItmNo = -1;
			StgData[ 19].ItmNo = -1;
			StgData[ 20].ItmNo = -1;
			StgData[ 21].ItmNo = -1;
			StgData[ 22].ItmNo = -1;
			StgData[ 23].ItmNo = -1;
			StgData[ 24].ItmNo = -1;
			StgData[ 25].ItmNo = -1;
			StgData[ 26].ItmNo = -1;
			StgData[ 27].ItmNo = -1;
			StgData[ 28].ItmNo = -1;
			StgData[ 29].ItmNo = 14;
			StgData[ 30].ItmNo = -1;
			StgData[ 31].ItmNo = -1;
			StgData[ 32].ItmNo = -1;
			StgData[ 33].ItmNo = 15;
			StgData[ 34].ItmNo = -1;
			StgData[ 35].ItmNo = -1;
			StgData[ 36].ItmNo = -1;
			StgData[ 37].ItmNo = 17;
			StgData[ 38].ItmNo = -1;
			StgData[ 39].ItmNo = -1;
			StgData[ 40].ItmNo = -1;
			StgData[ 41].ItmNo = -1;
			StgData[ 42].ItmNo = -1;
			StgData[ 43].ItmNo = -1;
			StgData[ 44].ItmNo = 16;
			StgData[ 45].ItmNo = -1;
			StgData[ 46].ItmNo = -1;
			StgData[ 47].ItmNo = -1;
			StgData[ 48].ItmNo = -1;
			StgData[ 49].ItmNo = -1;
			StgData[ 50].ItmNo = -1;
			StgData[ 51].ItmNo = 17;
			StgData[ 52].ItmNo = -1;
			StgData[ 53].ItmNo = -1;
			StgData[ 54].ItmNo = -1;
			StgData[ 55].ItmNo = -1;
			StgData[ 56].ItmNo = -1;
			StgData[ 57].ItmNo = -1;
			StgData[ 58].ItmNo = -1;
			StgData[ 59].ItmNo = -1;
			StgData[ 60].ItmNo = -1;
			StgData[ 61].ItmNo = -1;
			StgData[ 62].ItmNo = -1;
			StgData[ 63].ItmNo = -1;

		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		public void Update ()
		{
			// Moves all three widths by 30 per frame toward +grd_width or -grd_width and clamps
			// them there. For example, with grd_width 420 a full swing from 420 to -420 takes 840
			// / 30 = 28 frames, and the ground width first drops below 0 on frame 15, at -30.
			if (grd_state2 == 0)
			{
				mGrndSpr.mRange[0] += 30;
				if (mGrndSpr.mRange[0] >= grd_width) {
					mGrndSpr.mRange[0] = grd_width;
				}
				
				bg_width += 30;
				if (bg_width >= grd_width) {
					bg_width = grd_width;
				}
				
				mAirSpr.mRange[0] += 30;
				if (mAirSpr.mRange[0] >= grd_width) {
					mAirSpr.mRange[0] = grd_width;
				}
				
				// Switches back to the first ground texture once the width is positive again.
				// grd_tex_flg stops this from reassigning the texture on every frame.
				if (grd_tex_flg == 1 && mGrndSpr.mRange[0] > 0) {
					mGrndSpr.pSprite = mGrndTex[0];
					grd_tex_flg = 0;
				}
			}
			else
			{// 右側の座標へ.
				mGrndSpr.mRange[0] -= 30;
				if (mGrndSpr.mRange[0] <= -grd_width) {
					mGrndSpr.mRange[0] = -grd_width;
				}
				
				bg_width -= 30;
				if (bg_width <= -grd_width) {
					bg_width = -grd_width;
				}
				
				mAirSpr.mRange[0] -= 30;
				if (mAirSpr.mRange[0] <= -grd_width) {
					mAirSpr.mRange[0] = -grd_width;
				}
				
				// Switches to the second ground texture on the first frame the width goes
				// negative.
				if (grd_tex_flg == 0 && mGrndSpr.mRange[0] < 0) {
					mGrndSpr.pSprite = mGrndTex[1];
					grd_tex_flg = 1;
				}
			}
			
			
			// 画面振動の更新
			int quake_st = CheckQuake(mViewTargrt);
						
			// quake_st is 0 when an active sun sits on the viewed stage, 1..8 when one is next to
			// it, and -1 otherwise. From idle, any sun nearby starts state 1.
			if (mQuakeState == 0) {
				mQuakeOfsX = 0;
				
				if (quake_st != -1) {
					mQuakeState = 1;
				}
			} else {
					
				// With no sun in range the machine goes to state 3, which eases the offset back to
				// rest from any swing state.
				if (quake_st == -1) {
					mQuakeState = 3;
				}
						
				if (mQuakeState == 1) {
	
					// The swing speed is 2 per frame for a sun on the stage itself and 0.5 for a
					// neighbour. From rest, the first swing reaches 10 in 5 frames or 20 frames,
					// and after that the offset swings between +10 and -10 and back every 20
					// frames or 80 frames.
					if (quake_st == 0 ) {
						mQuakeOfsX += 2;
					} else {
						mQuakeOfsX += 0.5f;
					}
							
					if (mQuakeOfsX >= 10) {
						mQuakeOfsX = 10;
						mQuakeState++;
					}
				} else if (mQuakeState == 2) {
	
					if (quake_st == 0 ) { 
						mQuakeOfsX -= 2;
					} else {
						mQuakeOfsX -= 0.5f;
					}
					
					if (mQuakeOfsX <= -10) {
						mQuakeOfsX = -10;
						mQuakeState--;
					}
				} else if (mQuakeState == 3) {
					// Eases back by 1 per frame and snaps to 0 at or past zero. For example, 2.5
					// goes to 1.5, then 0.5, then -0.5, which snaps to 0 and returns to idle.
					if (mQuakeOfsX > 0) {
						mQuakeOfsX--;
						if (mQuakeOfsX <= 0) {
							mQuakeOfsX = 0;
							mQuakeState = 0;
						}
					}
					else if (mQuakeOfsX < 0) {
						mQuakeOfsX++;
						if (mQuakeOfsX >= 0) {
							mQuakeOfsX = 0;
							mQuakeState = 0;
						}
					}
					else {
						mQuakeState = 0;
					}
				}
			}
			
			// 地震の音
			mQuakeSongFrame --;
			// The counter floors at 0. While a quake is active it plays one of two sounds at
			// random and then waits 360 frames, so a new quake sounds on its first frame once the
			// counter has run out.
			if ( mQuakeSongFrame <= 0 )
			{
				mQuakeSongFrame = 0;
				if (quake_st != -1) {
					if (CUtil.Rand % 2 == 0) {
						Pyg_SoundManager.mpInstance.PlaySound (CSoundEffects.se1040_1, 1, true);
						mQuakeSongFrame = 360;
					}
					else {
						Pyg_SoundManager.mpInstance.PlaySound (CSoundEffects.se1040_3, 1, true);
						mQuakeSongFrame = 360;
					}
				}
			}
			
			// The sky follows the shake offset and picks its tile from the viewed stage's mEnv.
			// For example, mEnv 5 gives entry 2 + 5 = 7, which is (1, 1); mEnv 10 gives entry 2
			// and mEnv 0 gives entry 12.
			mAirSpr.OfsX = mQuakeOfsX;
			mAirSpr.Update ();
			mAirSpr.mCol = mAirPtn[2 + (10-mStage[mViewTargrt].mEnv)][0];
			mAirSpr.mRow = mAirPtn[2 + (10-mStage[mViewTargrt].mEnv)][1];

			// Only the viewed stage's background is shaken and updated. Its width is set from
			// bg_width after its Update call.
			mBgSpr[mViewTargrt].OfsX = mQuakeOfsX;
			mBgSpr[mViewTargrt].Update ();
			mBgSpr[mViewTargrt].mRange[0] = bg_width;

			mGrndSpr.OfsX = mQuakeOfsX;
			mGrndSpr.Update ();

			// All 64 stages are updated every frame, not only the one on screen.
			for (int i=0, c=64; i<c; i++) {
				mStage[i].Update ();
			}
			
			// The stage gets the offset truncated to an int, so 7.5 becomes 7 and -0.5 becomes 0.
			mStage[mViewTargrt].SetOfs((int)mQuakeOfsX);
			
			
			mEneFrame ++;
			// The check interval is 600 + (10 - mEnv) * 60 frames, so mEnv 5 gives 900 frames.
			// Each time the interval passes, a 1-in-10 roll (for a non-negative Rand) spawns an
			// element dog in the viewed stage.
			if ( mEneFrame >= 600 + (10 - mStage[mViewTargrt].mEnv) * 60 )
			{
				mEneFrame = 0;
				if ( CUtil.Rand % 10 == 0 )
				{
					SpriteManager.mpInstance.addElementDog( 1, mViewTargrt, 240, 200, 0 );
				}
			}
		
		}
	
		public void Render ()
		{
		}

		/// <summary>
		/// 汎用的なステージ移動判定.ステージの番号と、方向を入れてやると新しいステージ番号を返す。
		/// </summary>
		public int CollStage (int stg, bool vec, bool comps)
		{
			// Without comps the index moves one column, right for vec false and left for vec true,
			// and stays put at column 7 or column 0. With comps it moves one row down or up and
			// stays put past 63 or below 0. For example, 15 moving right stays 15, while 15 with
			// comps moving down becomes 23.
			if (comps == false) {
				if (vec == false) {
					if (stg % 8 < 7)
						stg += 1;
				} else {
					if (stg % 8 > 0)
						stg -= 1;
				}
			} else {
				if (vec == false) {
					if (stg + 8 < 64)
						stg += 8;
				} else {
					if (stg - 8 >= 0)
						stg -= 8;
				}
			}
			
			if (stg < 0)
				stg = 0;
			if (stg >= 63)
				stg = 63;
	
			return stg;
		}
		
		/// <summary>
		/// 太陽用のステージ移動判定。端に来たら反対側へループする。
		/// </summary>
		 
		public int CollStageSun (int stg, bool vec, bool comps)
		{
			// Unlike CollStage, this one wraps, and the wrap lands on a random row or column
			// rather than the opposite cell. (Rand % 8) << 3 is the start of a random row, for
			// example 5 gives 40, so moving right past column 7 lands in column 0 of a random row,
			// and moving left past column 0 lands in column 7 of a random row.
			if (comps == false) {
				if (vec == false) {
					if (stg % 8 < 7) {
						stg += 1;
					} else {
						// ループ。
						stg = CUtil.Rand % 8 << 3;
					}
				} else {
					if (stg % 8 > 0) {
						stg -= 1;
					} else {
						// ループ。
						stg = (CUtil.Rand % 8 << 3)+7;
					}
				}
			} else {
				// Moving down past row 7 lands on a random column in row 0 (0..7). Moving up past
				// row 0 lands on a random column in row 7 (56..63).
				if (vec == false) {
					if (stg + 8 < 64) {
						stg += 8;
					} else {
						stg = CUtil.Rand % 8;
					}
				} else {
					if (stg - 8 >= 0) {
						stg -= 8;
					} else {
						stg = (CUtil.Rand % 8)+56;
					}
				}
			}
			
			if (stg < 0)	{
				stg = 0;
			}
			
			if (stg >= 99)	{
				stg = 99;
			}
			
			return stg;
			
		}
		

		// ----------------------------------------------------------------------
		// 表示ステージの切り替え
		
		public int ChangeStage (bool move_vec)
		{
			// Moves mViewTargrt itself along the axis chosen by comps_flg, with the same edge
			// rules as CollStage. It returns the current index unchanged while UIManager's
			// mCompLockState is 1, and it calls SetStgName only when the index actually changes.
			if (comps_flg == false) {
				if (move_vec == false) {
					if ( UIManager.mpInstance.mCompLockState ==1 )
					{
						return mViewTargrt;
					}
					if (mViewTargrt % 8 < 7)
					{
						mViewTargrt+=1;
						UIManager.mpInstance.SetStgName();
					}
				} else {
					if ( UIManager.mpInstance.mCompLockState ==1 )
					{
						return mViewTargrt;
					}
					if (mViewTargrt % 8 > 0)
					{
						mViewTargrt-=1;
						UIManager.mpInstance.SetStgName();
					}
				}
			} else {
				if (move_vec == false) {
					if ( UIManager.mpInstance.mCompLockState ==1 )
					{
						return mViewTargrt;
					}
					if (mViewTargrt + 8 < 64)
					{
						mViewTargrt+=8;
						UIManager.mpInstance.SetStgName();
					}
				} else {
					if ( UIManager.mpInstance.mCompLockState ==1 )
					{
						return mViewTargrt;
					}
					if (mViewTargrt - 8 >= 0)
					{
						mViewTargrt-=8;
						UIManager.mpInstance.SetStgName();
					}
				}
			}
			
			// オーバーフロー処理.
			if (mViewTargrt < 0) {
				mViewTargrt = 0;
			}
	
			if (mViewTargrt >= 99) {
				mViewTargrt = 99;
			}
			
			return mViewTargrt;
		}

		/// <summary>
		/// Change stage to the neighbouring stage in the given direction.
		/// </summary>
		 
		public int ChangeStage (bool move_vec, int stg, bool comp = false, bool chk_flg = true)
		{
			// Computes a neighbour of stg without touching mViewTargrt. With chk_flg true it
			// refuses a move into a stage already holding 3 or more dogs; for example, stg 9
			// moving right to a stage 10 with 3 dogs returns 9.
			int ret_stg = stg;
	
			if (comp == false) {
				if (move_vec == false) {
					if (stg % 8 < 7) {
						stg += 1;
					}
				} else {
					if (stg % 8 > 0) {
						stg -= 1;
					}
				}
			} else {
				if (move_vec == false) {
					if (stg + 8 < 64) {
						stg += 8;
					}
				} else {
					if (stg - 8 >= 0) {
						stg -= 8;
					}
				}
			}
			
			if (stg < 0) {
				stg = 0;
			}
				
			if (stg >= 99) {
				stg = 99;
			}
			
			// ステージの上限.
			if (chk_flg == true) {
				if (mStage[stg].mpDog.Count >= 3) {
					stg = ret_stg;
				}
			}
			
			return stg;
			
		}

		/// <summary>
		/// Change the stage dog.
		/// </summary>
		
		public void ChageStgDog (int old_stg, int next_stg, BaseElravo dog)
		{
			// Moves a dog between stage lists, where -1 on either side skips that side, so -1 to n
			// adds it and n to -1 removes it. The viewed stage's depth order is re-sorted when the
			// dog lands there.
			int num = 0;
									
			if (old_stg != -1) {
				mStage[old_stg].RemoveDog (dog);
			}
			
			if (next_stg != -1) {
				mStage[next_stg].AddDog (dog); 
			}

			// 奥行きを再セットする.
			if (next_stg == mViewTargrt)
			{
				if (mViewTargrt != -1)
				{
					mStage[mViewTargrt].SetDepth ();
				}
			}
			// リドムで、新しいステージに移動した場合、マックスまで来ていたら、減らす。
			if ((dog.mType == SpriteType.TypeElravo) && (next_stg != -1)) {
				// For an Elravo dog, any load above 18 in the new stage is trimmed. For example, 8
				// dogs (16) + 3 objects + 1 animal = 20, so Reduce is called with 2.
				num = mpInstance.CheckStgElravo (next_stg);
				
				if (num > 0) {
					Reduce (next_stg, num);
				}
			}
		}

		/// <summary>
		/// Reduce the specified stg and num.
		/// </summary>
		 
		public void Reduce (int stg, int num)
		{
			// Forwards to the stage, which decides what to remove for the given count.
			mStage[stg].Reduce (num);
		}

		/// <summary>
		/// True while the stage load minus val stays below 18. For example, a load of 19 with val 2
		/// gives 17, so the result is true.
		/// </summary>
		public bool CheckStgDog (int stg, int val = 0)
		{
			if (StgObj (stg) - val >= 18) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns how far the load exceeds 18, or 0 when it does not. For example, a load of 21
		/// returns 3.
		/// </summary>
		public int CheckStgElravo (int stg)
		{
			int ret = StgObj (stg);
			if (ret >= 18) {
				return ret - 18;
			}
			return 0;
		}

		/// <summary>
		/// Same test as CheckStgDog with val 0: false once the load reaches 18.
		/// </summary>
		public bool CheckStgObj (int stg)
		{
			if (StgObj (stg) >= 18) {
				return false;
			}
			return true;
		}

		public int StgObj (int stg)
		{
			// Each dog counts twice, and objects and animals count once each. For example, 5 dogs,
			// 4 objects and 2 animals give 10 + 4 + 2 = 16.
			return (mStage[ stg ].mpDog.Count*2) + mStage[ stg ].mpObj.Count + mStage[ stg ].mpAnm.Count;
		}
		
		/// <summary>
		/// Change the stage sprite.
		/// </summary>
		 
		public void ChageStgSprite (int old_stg, int next_stg, ObjSprite spr)
		{
			// Moves the sprite between stage lists, with -1 skipping a side, then does the same
			// for the up to two objects it holds. This method sets mStg on the held objects but
			// not on spr itself.
			if (old_stg != -1) {
				mStage[old_stg].RemoveObj(spr);
			}
			
			if (next_stg != -1) {
				mStage[next_stg].AddObj(spr);
			}
			
			if (spr.mHoldObj1 != null) {
				ChageStgSprite(old_stg, next_stg, spr.mHoldObj1);
				spr.mHoldObj1.mStg = next_stg;
			}
			
			if (spr.mHoldObj2 != null) {
				ChageStgSprite(old_stg, next_stg, spr.mHoldObj2);
				spr.mHoldObj2.mStg = next_stg;
			}
		}

		/// <summary>
		/// Change the stg animal.
		/// </summary>
		
		public void ChageStgAnimal (int old_stg, int next_stg, AnimalSprite spr)
		{
			// Moves an animal between stage lists like ChageStgDog, but applies no load trimming.
			// It re-sorts depth when the animal lands in the viewed stage.
			if (old_stg != -1)
			mStage[ old_stg ].RemoveAnimal ( spr );
			
			if (next_stg != -1)
			mStage[ next_stg ].AddAnimal ( spr );
			
			if ( next_stg == mViewTargrt )
			{
				if (mViewTargrt != -1)
				mStage[ mViewTargrt ].SetDepth ();
			}
		}
	
		public void ChangeComp (int flg = 0)
		{
			// flg only matters when leaving state 0: 0 selects state 1 and any other value selects
			// 2.
			if (grd_state == 0)
	        {
				if (flg == 0) {
					grd_state = 1;
	            } else {
					grd_state = 2;
				}
	        } else {
	            grd_state = 0;
	        }
		}

		public void ChangeComp2 (int flg = 0)
		{
			// Flips the ChangeStage axis and tells the UI. It then starts or ends the ground slide
			// in Update through grd_state2, with flg picking 1 or 2 the same way as in ChangeComp.
			comps_flg = !comps_flg;
			UIManager.mpInstance.SetCompLock2 ();

	        // 上下スクロールの状態設定.
			if (grd_state2 == 0) {
				if (flg == 0) {
					grd_state2 = 1;
				} else {
					grd_state2 = 2;
				}
			} else {
				grd_state2 = 0;
			}
		}
				
		public void AddObj (ObjSprite obj)
		{
			// Adds to the viewed stage, so mViewTargrt must be a valid index here.
			mStage[mViewTargrt].AddObj (obj);
		}
	
		public void AddObj (ObjSprite obj, int stg)
		{
			// A stage cleared by Destroy makes this a no-op, but stg itself must still lie within
			// 0..63.
			if (mStage[stg] == null)
				return;
				
			mStage[stg].AddObj (obj);
		}
	
		public void RemoveObj (ObjSprite obj, int stg)
		{
			if (mStage[stg] == null)
				return;
				
			mStage[stg].RemoveObj (obj);
		}
		
		public void AddAnimal (AnimalSprite obj, int stg)
		{
			if (mStage[stg] == null)
				return;
				
			mStage[stg].AddAnimal (obj);
		}
	
		public void RemoveAnimal (AnimalSprite obj, int stg)
		{
			if (mStage[stg] == null)
				return;
				
			mStage[stg].RemoveAnimal (obj);
		}
			
		public int GetEnv ()
		{
			// Environment value of the viewed stage. It is also what Update uses to choose the sky
			// tile and the spawn interval.
			return mStage[mViewTargrt].mEnv;
		}
		
		public int GetEnv (int stg)
		{
			return mStage[stg].mEnv;
		}
		
		public bool CheckInAnimal (int stg)
		{
			// Returns the stage's own mInAnimal flag.
			return mStage[stg].mInAnimal;
		}
		
		/// <summary>
		/// Gets the parameter no.
		/// </summary>
		 
		public int GetParaNo ()
		{
			// Picks either parameter number with even odds. For example, stage 0 yields 6 or 14.
			if (CUtil.Rand % 2 == 0) {
				return mStage[mViewTargrt].mParaNo[0];
			} else {
				return mStage[mViewTargrt].mParaNo[1];
			}
		}
		
		/// <summary>
		/// stgが、太陽の影の中に入っいるかどうかの当たり判定取る。(戻り値= 北ならば 0 とか…)
		/// </summary>
		 
		public int CheckQuake (int stg)
		{

			// Checks the active sun slots in order, and the first match wins. It returns 0 for a
			// sun on stg itself; 1 and 5 for the previous and next row in the same column; 3 and 7
			// for the next and previous column; 2, 4, 6 and 8 for the diagonals. The % 8 guards
			// stop a match from wrapping across a row edge. For example, stg 10 with a sun on 3
			// returns 2, and with a sun on 17 returns 6.
			for (int i = 0; i < 4; i ++)
			{
				if ( mQuakeStgSt[ i ] == 2 )
				{
					if ( SunStg[ i ] == stg )
					{
						return 0;
					}
						
					if ( SunStg[ i ] == stg - 8 )
					{
						return 1;
					}
					
					if ( SunStg[ i ] == stg - 7 && (stg-7)%8 != 0 )
					{
						return 2;
					}
					
					if ( SunStg[ i ] == stg + 1 && (stg+1)%8 != 0 )
					{
						return 3;
					}
	
					if ( SunStg[ i ] == stg + 9 && (stg+9)%8 != 0 )
					{
						return 4;
					}
					
					if ( SunStg[ i ] == stg + 8 )
					{
						return 5;
					}
					
					if ( SunStg[ i ] == stg + 7 && stg%8 != 0)
					{
						return 6;
					}
					
					if ( SunStg[ i ] == stg - 1 && stg%8 != 0)
					{
						return 7;
					}
	
					if ( SunStg[ i ] == stg - 9 && stg%8 != 0)
					{
						return 8;
					}
				}
			}
			
			return -1;
		}

		/// <summary>
		/// stgが、太陽の影の中に入っいるかどうかの当たり判定取る。戻り値とxで、シルエットさせるかどうかをかえす。
		/// </summary>
		public bool CheckQuakeVec (int stg, float x)
		{
			// Only a sun on stg itself counts, and the first active match decides. It returns true
			// when x is at or right of the sun's X and false when the sun lies right of x or no
			// active sun is on the stage.
			for (int i = 0; i < 4; i ++)
			{
				if ( mQuakeStgSt[ i ] == 2 )
				{
					if ( SunStg[ i ] == stg )
					{
						if ( mSunPos[ i ].X - x > 0 )
						{
							return false;
						}
						else {
							return true;
						}
					}
				}
			}
			
			return false;
		}

		/// <summary>
		/// Loads the stage.
		/// </summary>
		 
		public void LoadStage ()
		{
			// Copies each StgData entry into its stage. It needs both InitStage and stage creation
			// done first, which Initialize does.
			for (int i=0, c=64; i<c; i++)
			{
				if (StgData[i] != null) {
					mStage[i].SetObj ( StgData[i] );
				}
			}
		}
			
		public void SetFriendPoint (int stg, int point)
		{
			// -1 means no stage and is ignored. Any other value must be a valid index.
			if (stg == -1)
				return;
				
			mStage[stg].FriendlySet(point);
		}
		
		public void SetCrystalHeal (int stg, int attr)
		{
			// -1 is ignored, as in SetFriendPoint. attr is passed straight to the stage's SetHeal.
			if (stg == -1)
				return;
				
			mStage[stg].SetHeal(attr);
		}
	}
}
