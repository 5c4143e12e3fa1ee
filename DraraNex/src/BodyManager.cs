/*
 * Runs the body panel beside the stage. Objects handed in through AddFood or AddFood2 become food
 * sprites that walk a fixed chain of ten body points. On the way they may release element sprites,
 * and at the end they either leave an Unk sprite or, if poisoned, vanish. Arriving elements raise
 * or lower one of four gauges in mElementValue, which runs from 0 to 21, and set that gauge's
 * frame column to value / 3; Para elements instead report to SpriteManager. Init must run once
 * after ElravoApp has its sizes and before Update, UpdateBodyState or any Add call, because every
 * pool slot is created there and later reused by toggling mActive.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using PSM_Pygmy_Lib;
using static PSM_Pygmy_Lib.Pyg_Graphics;

namespace DraraNex
{
	public class BodyManager
	{
		/// <summary>
		/// Pool sizes. FOOD_MAX is also the number of body points, and Update ends a food's walk
		/// when step + 1 reaches it.
		/// </summary>
		public const int FOOD_MAX = 10;
		/// <summary>
		/// Besides sizing the element pool, ELEMENT_MAX is used as the plain offset 20 in several
		/// screen positions in Init and UpdateBodyState.
		/// </summary>
		public const int ELEMENT_MAX = 20;
		public const int UNK_MAX = 10;
		
		public FoodSprite[] mFood							= new FoodSprite[FOOD_MAX];
		public ElementSprite[] mElement						= new ElementSprite[ELEMENT_MAX];
		/// <summary>
		/// The four gauge sprites; mCol selects the fill frame and is always written as
		/// mElementValue[i] / 3, or 1 by the reset paths.
		/// </summary>
		public BaseSprite[] mElementState					= new BaseSprite[4];
		public BaseSprite[] mElementFrame					= new BaseSprite[4];
		/// <summary>
		/// Icons 0 to 3 frame the gauges; icon 4 uses a separate texture and is updated only in the
		/// upper half of the mUnkFlash cycle.
		/// </summary>
		public BaseSprite[] mElementIcon					= new BaseSprite[5];
		/// <summary>
		/// Unk slots; Update activates one whenever a non-poisoned food finishes its walk.
		/// </summary>
		public UnkSprite[] mUnk								= new UnkSprite[UNK_MAX];
		public BaseSprite mCookie							= null;
		/// <summary>
		/// The ten points a food walks through in order; point 9 is also where Unk sprites start.
		/// </summary>
		public Vector2[] mBodyPoints						= new Vector2[FOOD_MAX];
		/// <summary>
		/// Points 0 to 3 are gauge targets for elements; point 4 is where AddParaElement sends Para
		/// elements.
		/// </summary>
		public Vector2[] mElementPoints						= new Vector2[5];
		/// <summary>
		/// Gauge values, clamped to 0..21 by Update; Init, Reset and RemoveBody set each to 6.
		/// </summary>
		public int[] mElementValue							= new int[4];
		private int mSeed_Point								= 0;
		private int mPara_Point								= 0;
		/// <summary>
		/// Eight rows so every frame column from 0 (value 0) to 7 (value 21 / 3) has one; the inner
		/// index is the gauge.
		/// </summary>
		private float[][] mElementScale						= new float[8][];
		public bool mSeedFlg								= false;
		private bool mParaFlg								= false;
		public bool isGass									= false;
		/// <summary>
		/// Raised by 2 per active Unk and lowered by 1 on every Update; passing 120 makes isGass
		/// true for that one call.
		/// </summary>
		private int mUnkFrame								= 0;
		/// <summary>
		/// Raised by 1 per active Unk on each Update and wrapped to 0 past 120.
		/// </summary>
		private int mUnkFlash								= 0;
		
		// シングルトン
		public static BodyManager mpInstance				= null;
		
		/// <summary>
		/// Creates no sprites; Init builds every pool.
		/// </summary>
		public BodyManager ()
		{
			mpInstance = this;
		}
		
		public void Destroy()
		{	
			// Bodyを解放
			for( int i=0; i < FOOD_MAX; i++)
			{
				// Destroys and nulls every food, element, Unk and gauge sprite, so Init must run
				// again before Update, Reset or any Add call touches the pools.
				mFood[i].Destroy();
				mFood[i]		= null;
			}
			
			// Elementの解放
			for( int i=0; i < ELEMENT_MAX; i++)
			{
				mElement[i].Destroy();
				mElement[i]		= null;
			}
			
			// Unkを解放
			for( int i=0; i < UNK_MAX; i++)
			{
				mUnk[i].Destroy();
				mUnk[i]			= null;
			}
			
			// Elementのゲージ解放
			for( int i=0; i < 4; i++)
			{
				mElementState[i].Destroy();
				mElementState[i]= null;
			}
			
			mSeed_Point			= 0;
			mPara_Point			= 0;
			mSeedFlg			= false;
			mParaFlg			= false;
			isGass				= false;
			mUnkFrame			= 0;
			mUnkFlash			= 0;
		}
		
		public void Reset()
		{
			// Bodyを消す
			for( int i=0; i < FOOD_MAX; i++)
			{
				// Hides pooled sprites by clearing mActive only, so the objects from Init must
				// still exist. Unk mRender is left as it was, unlike RemoveBody.
				mFood[i].mActive	= false;
			}
			
			// Elementを消す
			for( int i=0; i < ELEMENT_MAX; i++)
			{
				mElement[i].mActive	= false;
			}
			
			// Unkを消す
			for( int i=0; i < UNK_MAX; i++)
			{
				mUnk[i].mActive		= false;
			}
			
			// Elementの値を戻す
			mElementValue[0]	= 6;
			mElementValue[1]	= 6;
			mElementValue[2]	= 6;
			mElementValue[3]	= 6;
			
			// Elementのゲージを戻す
			mElementState[0].mCol	= 1;
			mElementState[1].mCol	= 1;
			mElementState[2].mCol	= 1;
			mElementState[3].mCol	= 1;
			
			mSeed_Point			= 0;
			mPara_Point			= 0;
			mSeedFlg			= false;
			mParaFlg			= false;
			isGass				= false;
			mUnkFrame			= 0;
			mUnkFlash			= 0;
		}

		/// <summary>
		/// Positions are offsets from the stage width and draw height, so Init has to run after
		/// ElravoApp sets those values.
		/// </summary>
		public void Init()
		{
			// 表示座標をセット
			mBodyPoints[0].X	= ElravoApp.mpInstance.mStgWidth + 80;
			mBodyPoints[0].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 160 + 3;
			
			mBodyPoints[1].X	= ElravoApp.mpInstance.mStgWidth + 114;
			mBodyPoints[1].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 160 + 3;

			mBodyPoints[2].X	= ElravoApp.mpInstance.mStgWidth + 144;
			mBodyPoints[2].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 140 + 3;
			
			mBodyPoints[3].X	= ElravoApp.mpInstance.mStgWidth + 204;
			mBodyPoints[3].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 140 + 3;
			
			mBodyPoints[4].X	= ElravoApp.mpInstance.mStgWidth + 204;
			mBodyPoints[4].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 120 + 3;
			
			mBodyPoints[5].X	= ElravoApp.mpInstance.mStgWidth + 144;
			mBodyPoints[5].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 120 + 3;

			mBodyPoints[6].X	= ElravoApp.mpInstance.mStgWidth + 144;
			mBodyPoints[6].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 140 + 3;
			
			mBodyPoints[7].X	= ElravoApp.mpInstance.mStgWidth + 164;
			mBodyPoints[7].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 164 + 3;
			
			mBodyPoints[8].X	= ElravoApp.mpInstance.mStgWidth + 230;
			mBodyPoints[8].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 164 + 3;
			
			mBodyPoints[9].X	= ElravoApp.mpInstance.mStgWidth + 260;
			mBodyPoints[9].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 150 + 3;
			
			// Element target points use the same scheme; point 4 is at mStgWidth - 30.
			mElementPoints[0].X	= ElravoApp.mpInstance.mStgWidth + 253;
			mElementPoints[0].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 60
									+ ELEMENT_MAX;

			mElementPoints[1].X	= ElravoApp.mpInstance.mStgWidth + 44;
			mElementPoints[1].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 60
									+ 45;
			
			mElementPoints[2].X	= ElravoApp.mpInstance.mStgWidth + 114;
			mElementPoints[2].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 60
									+ 40;

			mElementPoints[3].X	= ElravoApp.mpInstance.mStgWidth + 188;
			mElementPoints[3].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 60
									+ ELEMENT_MAX;

			mElementPoints[4].X	= ElravoApp.mpInstance.mStgWidth - 30;
			mElementPoints[4].Y	= ElravoApp.mpInstance.mDrawHeight - 200 + 60
									+ 70;
			
			// Body の超初期化
			for( int i=0; i < FOOD_MAX; i++)
			{
				// Each food slot starts with texture 133's tile sprite from CharaParam; AddFood
				// later replaces pSprite, scales and position.
				mFood[i]				= new FoodSprite();
				mFood[i].pSprite		= SpriteMgr.GetTileSprite(CharaParam.mParams[133].mFilename);
				mFood[i].mTex_Id		= 133;
				mFood[i].mRange[0]		= mFood[i].pSprite.GetTileWidth(0);
				mFood[i].mRange[1]		= mFood[i].pSprite.GetTileHeight(0);
				mFood[i].mScale			= 1.00f;
				mFood[i].mCol			= 0;
				mFood[i].mRow			= 0;
				mFood[i].Zdepth			= 0.18f;
			}
			
			// Element の超初期化
			for( int i=0; i < ELEMENT_MAX; i++)
			{
				mElement[i]				= new ElementSprite();
				mElement[i].pSprite		= SpriteMgr.GetTileSprite(CharaParam.mParams[110].mFilename);
				mElement[i].mTex_Id		= 110;
				mElement[i].mRange[0]	= mElement[i].pSprite.GetTileWidth(0);
				mElement[i].mRange[1]	= mElement[i].pSprite.GetTileHeight(0);
				mElement[i].mScale		= 1.3f;
				mElement[i].mCol		= 0;
				mElement[i].Zdepth		= 0.13f;
				
				// Each element slot owns its heart and poison sprites, created once here and
				// reused across activations.
				mElement[i].mHeart		= new BaseSprite();
				mElement[i].mHeart.pSprite		= SpriteMgr.GetTileSprite("heart01.png");
				mElement[i].mHeart.mRange[0]	= mElement[i].mHeart.pSprite.GetTileWidth(0);
				mElement[i].mHeart.mRange[1]	= mElement[i].mHeart.pSprite.GetTileHeight(0);
				mElement[i].mHeart.mScale		= 0.5f;
				mElement[i].mHeart.mCol			= 0;
				mElement[i].mHeart.Zdepth		= 0.13f;
				
				mElement[i].mPoison		= new BaseSprite();
				mElement[i].mPoison.pSprite		= SpriteMgr.GetTileSprite("poison.png");
				mElement[i].mPoison.mRange[0]	= mElement[i].mPoison.pSprite.GetTileWidth(0);
				mElement[i].mPoison.mRange[1]	= mElement[i].mPoison.pSprite.GetTileHeight(0);
				mElement[i].mPoison.mScale		= 1.3f;
				mElement[i].mPoison.mCol			= 0;
				mElement[i].mPoison.Zdepth		= 0.13f;
			}
			
			// ゲージのスケールを作る
			mElementScale[0]		= new float[4];
			mElementScale[1]		= new float[4];
			mElementScale[2]		= new float[4];
			mElementScale[3]		= new float[4];
			mElementScale[4]		= new float[4];
			mElementScale[5]		= new float[4];
			mElementScale[6]		= new float[4];
			mElementScale[7]		= new float[4];
			
			// All 32 entries are 1.0, so UpdateBodyState keeps every gauge at scale 1.0 with this
			// table.
			mElementScale[0][0]		= 1.0f;
			mElementScale[0][1]		= 1.0f;
			mElementScale[0][2]		= 1.0f;
			mElementScale[0][3]		= 1.0f;
			
			mElementScale[1][0]		= 1.0f;
			mElementScale[1][1]		= 1.0f;
			mElementScale[1][2]		= 1.0f;
			mElementScale[1][3]		= 1.0f;
			
			mElementScale[2][0]		= 1.0f;
			mElementScale[2][1]		= 1.0f;
			mElementScale[2][2]		= 1.0f;
			mElementScale[2][3]		= 1.0f;
			
			mElementScale[3][0]		= 1.0f;
			mElementScale[3][1]		= 1.0f;
			mElementScale[3][2]		= 1.0f;
			mElementScale[3][3]		= 1.0f;
			
			mElementScale[4][0]		= 1.0f;
			mElementScale[4][1]		= 1.0f;
			mElementScale[4][2]		= 1.0f;
			mElementScale[4][3]		= 1.0f;
			
			mElementScale[5][0]		= 1.0f;
			mElementScale[5][1]		= 1.0f;
			mElementScale[5][2]		= 1.0f;
			mElementScale[5][3]		= 1.0f;
			
			mElementScale[6][0]		= 1.0f;
			mElementScale[6][1]		= 1.0f;
			mElementScale[6][2]		= 1.0f;
			mElementScale[6][3]		= 1.0f;
			
			mElementScale[7][0]		= 1.0f;
			mElementScale[7][1]		= 1.0f;
			mElementScale[7][2]		= 1.0f;
			mElementScale[7][3]		= 1.0f;
			
			// ゲージの超初期化
			mElementState[0]					= new BaseSprite();
			mElementState[0].pSprite			= SpriteMgr.GetTileSprite("genso_s.png");
			mElementState[0].mRange[0]			= mElementState[0].pSprite.GetTileWidth(0);
			mElementState[0].mRange[1]			= mElementState[0].pSprite.GetTileHeight(0);
			mElementState[0].mRangeCol[0]		= mElementState[0].mRange[0];
			mElementState[0].mRangeCol[1]		= mElementState[0].mRange[1];
			mElementState[0].mScale				= mElementScale[0][0];
			mElementState[0].mCol				= 0;
			mElementState[0].mPos.X				= ElravoApp.mpInstance.mStgWidth + 254;
			mElementState[0].mPos.Y				= ElravoApp.mpInstance.mDrawHeight
													- mElementState[0].mRange[1] * 4 * mElementState[0].mScale
													- 125f;
			mElementState[0].Zdepth				= 0.17f;
			
			mElementState[1]					= new BaseSprite();
			mElementState[1].pSprite			= SpriteMgr.GetTileSprite("genso_s.png");
			mElementState[1].mRange[0]			= mElementState[1].pSprite.GetTileWidth(0);
			mElementState[1].mRange[1]			= mElementState[1].pSprite.GetTileHeight(0);
			mElementState[1].mRangeCol[0]		= mElementState[1].mRange[0];
			mElementState[1].mRangeCol[1]		= mElementState[1].mRange[1];
			mElementState[1].mScale				= mElementScale[0][1];
			mElementState[1].mCol				= 0;
			// Gauges 1 to 3 set mRow to their own index in genso_s.png.
			mElementState[1].mRow				= 1;
			mElementState[1].mPos.X				= ElravoApp.mpInstance.mStgWidth + 44;
			mElementState[1].mPos.Y				= ElravoApp.mpInstance.mDrawHeight
													- mElementState[1].mRange[1] * 4 * mElementState[1].mScale
													- 100f;
			mElementState[1].Zdepth				= 0.17f;

			mElementState[2]					= new BaseSprite();
			mElementState[2].pSprite			= SpriteMgr.GetTileSprite("genso_s.png");
			mElementState[2].mRange[0]			= mElementState[2].pSprite.GetTileWidth(0);
			mElementState[2].mRange[1]			= mElementState[2].pSprite.GetTileHeight(0);
			mElementState[2].mRangeCol[0]		= mElementState[2].mRange[0];
			mElementState[2].mRangeCol[1]		= mElementState[2].mRange[1];
			mElementState[2].mScale				= mElementScale[0][2];
			mElementState[2].mCol				= 0;
			mElementState[2].mRow				= 2;
			mElementState[2].mPos.X				= ElravoApp.mpInstance.mStgWidth + 114;
			mElementState[2].mPos.Y				= ElravoApp.mpInstance.mDrawHeight
													- mElementState[2].mRange[1] * 4 * mElementState[2].mScale
													- 100f;
			mElementState[2].Zdepth				= 0.17f;

			mElementState[3]					= new BaseSprite();
			mElementState[3].pSprite			= SpriteMgr.GetTileSprite("genso_s.png");
			mElementState[3].mRange[0]			= mElementState[3].pSprite.GetTileWidth(0);
			mElementState[3].mRange[1]			= mElementState[3].pSprite.GetTileHeight(0);
			mElementState[3].mRangeCol[0]		= mElementState[3].mRange[0];
			mElementState[3].mRangeCol[1]		= mElementState[3].mRange[1];
			mElementState[3].mScale				= mElementScale[0][3];
			mElementState[3].mCol				= 0;
			mElementState[3].mRow				= 3;
			mElementState[3].mPos.X				= ElravoApp.mpInstance.mStgWidth + 188;
			mElementState[3].mPos.Y				= ElravoApp.mpInstance.mDrawHeight
													- mElementState[3].mRange[1] * 4 * mElementState[3].mScale
													- 127f;
			mElementState[3].Zdepth				= 0.17f;

			// ゲージ枠
			mElementIcon[0]						= new BaseSprite();
			mElementIcon[0].pSprite				= SpriteMgr.GetTileSprite("status_tex.png");
			mElementIcon[0].mRange[0]			= mElementIcon[0].pSprite.GetTileWidth(0);
			mElementIcon[0].mRange[1]			= mElementIcon[0].pSprite.GetTileHeight(0);
			mElementIcon[0].mCol				= 0;
			mElementIcon[0].mRow				= 0;
			mElementIcon[0].mScale				= 1.00f;
			mElementIcon[0].mPos.X				= ElravoApp.mpInstance.mStgWidth + 40;
			mElementIcon[0].mPos.Y				= ElravoApp.mpInstance.mDrawHeight
													- mElementIcon[0].mRange[1]
													- 50;
			mElementIcon[0].Zdepth				= 0.16f;

			mElementIcon[1]						= new BaseSprite();
			mElementIcon[1].pSprite				= SpriteMgr.GetTileSprite("status_tex.png");
			mElementIcon[1].mRange[0]			= mElementIcon[1].pSprite.GetTileWidth(0);
			mElementIcon[1].mRange[1]			= mElementIcon[1].pSprite.GetTileHeight(0);
			mElementIcon[1].mCol				= 1;
			mElementIcon[1].mRow				= 0;
			mElementIcon[1].mScale				= 1.00f;
			mElementIcon[1].mPos.X				= ElravoApp.mpInstance.mStgWidth + 106;
			mElementIcon[1].mPos.Y				= ElravoApp.mpInstance.mDrawHeight
													- mElementIcon[1].mRange[1]
													- 45;
			mElementIcon[1].Zdepth				= 0.16f;

			mElementIcon[2]						= new BaseSprite();
			mElementIcon[2].pSprite				= SpriteMgr.GetTileSprite("status_tex.png");
			mElementIcon[2].mRange[0]			= mElementIcon[2].pSprite.GetTileWidth(0);
			mElementIcon[2].mRange[1]			= mElementIcon[2].pSprite.GetTileHeight(0);
			mElementIcon[2].mCol				= 0;
			mElementIcon[2].mRow				= 1;
			mElementIcon[2].mScale				= 1.00f;
			mElementIcon[2].mPos.X				= ElravoApp.mpInstance.mStgWidth + 187;
			mElementIcon[2].mPos.Y				= ElravoApp.mpInstance.mDrawHeight
													- mElementIcon[2].mRange[1]
													- 68;
			mElementIcon[2].Zdepth				= 0.16f;

			mElementIcon[3]						= new BaseSprite();
			mElementIcon[3].pSprite				= SpriteMgr.GetTileSprite("status_tex.png");
			mElementIcon[3].mRange[0]			= mElementIcon[3].pSprite.GetTileWidth(0);
			mElementIcon[3].mRange[1]			= mElementIcon[3].pSprite.GetTileHeight(0);
			mElementIcon[3].mCol				= 1;
			mElementIcon[3].mRow				= 1;
			mElementIcon[3].mScale				= 1.00f;
			mElementIcon[3].mPos.X				= ElravoApp.mpInstance.mStgWidth + 253;
			mElementIcon[3].mPos.Y				= ElravoApp.mpInstance.mDrawHeight
													- mElementIcon[3].mRange[1]
													- 60;
			mElementIcon[3].Zdepth				= 0.16f;

			mElementIcon[4]						= new BaseSprite();
			mElementIcon[4].pSprite				= SpriteMgr.GetTileSprite("status_tex_un.png");
			mElementIcon[4].mRange[0]			= mElementIcon[4].pSprite.GetTileWidth(0);
			mElementIcon[4].mRange[1]			= mElementIcon[4].pSprite.GetTileHeight(0);
			mElementIcon[4].mCol				= 0;
			mElementIcon[4].mRow				= 0;
			mElementIcon[4].mScale				= 1.00f;
			mElementIcon[4].mPos.X				= ElravoApp.mpInstance.mStgWidth + 288;
			mElementIcon[4].mPos.Y				= ElravoApp.mpInstance.mDrawHeight
													- mElementIcon[4].mRange[1]
													- ELEMENT_MAX;
			mElementIcon[4].Zdepth				= 0.16f;
			
			// Unk の超初期化
			for( int i=0; i < UNK_MAX; i++)
			{
				// Unk slots start inactive and hidden at the last body point with tile column 6.
				mUnk[i]				= new UnkSprite();
				mUnk[i].pSprite		= SpriteMgr.GetTileSprite("unk.png");
				mUnk[i].mRange[0]	= mUnk[i].pSprite.GetTileWidth(0);
				mUnk[i].mRange[1]	= mUnk[i].pSprite.GetTileHeight(0);
				mUnk[i].mScale		= 1.00f;
				mUnk[i].mUniScale	= 1.0f;
				mUnk[i].mCol		= 6;
				mUnk[i].mRow		= 0;
				mUnk[i].Zdepth		= 0.14f;
				mUnk[i].mActive		= false;
				mUnk[i].mRender		= false;
				
				mUnk[i].mPos.X		= mBodyPoints[9].X;
				mUnk[i].mPos.Y		= mBodyPoints[9].Y;
			}
			
			// クッキーの超初期化
			mCookie				= new BaseSprite();
			mCookie.pSprite		= SpriteMgr.GetTileSprite("kukki.png");
			mCookie.mRange[0]	= mCookie.pSprite.GetTileWidth(0);
			mCookie.mRange[1]	= mCookie.pSprite.GetTileHeight(0);
			mCookie.mScale		= 0.3f;
			mCookie.mUniScale	= 0.3f;
			mCookie.mFoodScale	= 0.2f;
			mCookie.Zdepth		= 0.14f;
			mCookie.mTex_Id		= 112;
			
			// Elementの値を戻す
			mElementValue[0]	= 6;
			mElementValue[1]	= 6;
			mElementValue[2]	= 6;
			mElementValue[3]	= 6;
			
			mElementState[0].mCol	= 1;
			mElementState[1].mCol	= 1;
			mElementState[2].mCol	= 1;
			mElementState[3].mCol	= 1;
		}

		public void Update()
		{
			// Runs three passes: foods advance and may release elements or end, elements change
			// gauges on arrival, and active Unk sprites feed the counters. The counters count
			// calls, so their thresholds of 120 are frames only at one call per frame.
			for( int i=0; i < FOOD_MAX; i++)
			{
				if( mFood[i].mActive)
				{
					mFood[i].Update();
					// A food has reached its target once mDist falls below 1; its next target is
					// mBodyPoints[mStep + 1].
					if( mFood[i].mDist < 1.0f)
					{
						int step			= mFood[i].mStep;
						
						// At step 9 no further point exists and the food ends. From step 2 on,
						// mBread[step - 2] == 1 releases mElement[step - 2]; for example, step 4
						// checks index 2.
						if( step + 1 < FOOD_MAX)
						{
							if( step >= 2)
							{
								// エレメント
								if( mFood[i].mBread[step-2] == 1)
								{
									// 毒の物でなければ
									if( !mFood[i].isPoison)
									{
										AddElement( mFood[i].mElement[step-2], mFood[i].mPos);
									}
									// 毒だった場合
									else
									{
										AddPoison( mFood[i].mElement[step-2], mFood[i].mPos);
									}
									
									// A food built from an Element or BeamElement object stops
									// once it releases an element and never reaches the end
									// branch.
									if( mFood[i].isElement)
									{
										mFood[i].mActive	= false;
									}
								}
							}

							mFood[i].SetTarget( mBodyPoints[step+1]);
						}
						else
						{
							// The food is snapped to its target so it ends exactly on the final
							// point.
							mFood[i].mActive	= false;
							mFood[i].mPos		= mFood[i].mTarget;
							
							// 毒でなければ
							if( !mFood[i].isPoison)
							{
								// If no Unk slot is free, the loop leaves u at i, so the active
								// Unk at i is reused.
								int u = i;
								if( mUnk[i].mActive)
								{
									for( int k=0; k < UNK_MAX; k++)
									{
										if( !mUnk[k].mActive)
										{
											u = k;
											break;
										}
									}
								}
								
								// オブジェクトの場合
								if( mFood[i].mInfo[5] >= 50)
								{
									mUnk[u].mTypeUnk	= 0;
								}
								else if( mFood[i].mInfo[5] >= 30)
								{
									mUnk[u].mTypeUnk	= 1;
								}
								else if( mFood[i].mInfo[5] >= 15)
								{
									mUnk[u].mTypeUnk	= 2;
								}
								else
								{
									mUnk[u].mTypeUnk	= 3;
								}
								
								// If mFoodType is nonzero, the dog sprite is hidden and its state
								// set to -1; if it is 0, the object sprite given to AddFood, if
								// any, is destroyed.
								if( mFood[i].mFoodType != 0)
								{
									mFood[i].mDogSpr.mActive	= false;
									mFood[i].mDogSpr.mRender	= false;
									mFood[i].mDogSpr.mState		= -1;
								}
								else if( mFood[i].mObjSpr != null )
								{
									mFood[i].mObjSpr.Destroy();
								}
								
								// The waste slot shares index i with the food slot when that slot
								// is free; otherwise the first free waste slot is used.
								mUnk[u].SetUnk();
								mUnk[u].mActive		= true;
								mUnk[u].mRender		= true;
							}
							// 毒だった
							else
							{
								// Poisoned food leaves no Unk, and its flag is cleared before the
								// slot is reused.
								mFood[i].isPoison	= false;
								
								if( mFood[i].mFoodType != 0)
								{
									mFood[i].mDogSpr.mActive	= false;
									mFood[i].mDogSpr.mRender	= false;
									mFood[i].mDogSpr.mState		= -1;
								}
								else if( mFood[i].mObjSpr != null )
								{
									mFood[i].mObjSpr.Destroy();
								}
							}
						}
					}
				}
			}
			
			for( int i=0; i < ELEMENT_MAX; i++)
			{
				if( mElement[i].mActive)
				{
					mElement[i].Update();
					if( mElement[i].mDist < 1.0f)
					{
						// Arrival ends the element. Gauge elements (mAttr 0) adjust gauge mRow;
						// Para elements report to SpriteManager only while mParaFlg is set.
						mElement[i].mActive	= false;
						
						if( mElement[i].mAttr == 0)
						{
							if( mElement[i].isPoison)
							{
								mElementValue[mElement[i].mRow]--;
								SpriteManager.mpInstance.SetFace2();
							}
							else {
								mElementValue[mElement[i].mRow]++;
							}
							
							// Clamped to 0..21 before the frame column is derived. Poison at 0
							// gives -1, clamped to 0 and column 0; a normal element at 20 gives 21
							// and column 7.
							if( mElementValue[mElement[i].mRow] > 21)
							{
								mElementValue[mElement[i].mRow]	= 21;
							}
							
							if ( mElementValue[mElement[i].mRow] < 0)
							{
								mElementValue[mElement[i].mRow]	= 0;
							}
							
							mElementState[mElement[i].mRow].mCol	= mElementValue[mElement[i].mRow] / 3;
						}
						else
						{
							if( mParaFlg)
							{
								SpriteManager.mpInstance.ParaUpdate( -1);
							}
						}
					}
				}
			}
			
			// Each active Unk adds 2 and one is taken off below, so one Unk nets +1 per frame and
			// two net +3.
			for( int i=0; i < UNK_MAX; i++)
			{
				if( mUnk[i].mActive)
				{
					mUnk[i].Update();
					mUnkFrame += 2;
					mUnkFlash++;
				}
			}
			
			// With no Unk active, the counter drops below zero and both counters reset. With two
			// Unk it reaches 123 after 41 frames, so isGass turns true and the count restarts.
			mUnkFrame--;
			if( mUnkFrame < 0)
			{
				mUnkFrame			= 0;
				mUnkFlash			= 0;
			}
			
			// isGass is true only on the call where 120 is passed, because mUnkFrame is zeroed at
			// the same time.
			if( mUnkFrame > 120)
			{
				mUnkFrame			= 0;
				isGass				= true;
			}
			else
			{
				isGass				= false;
			}
			
			if( mUnkFlash > 120)
			{
				mUnkFlash			= 0;
			}
		}
		
		// Elementのステータス表示
		public void UpdateBodyState()
		{
			// Icons 0 to 3 update on every call, while icon 4 updates only while mUnkFlash is
			// above 60, the upper half of its 0 to 120 cycle.
			mElementIcon[0].Update();
			mElementIcon[1].Update();
			mElementIcon[2].Update();
			mElementIcon[3].Update();
			
			if( mUnkFlash > 60)
			{
				mElementIcon[4].Update();
			}
			
			for( int i=0; i < 4; i++)
			{
				// mCol stays 0 to 7 while gauges stay within 0..21, matching the eight rows of
				// mElementScale.
				mElementState[i].mScale	= mElementScale[mElementState[i].mCol][i];
			}
			
			// Gauge Y follows mDrawHeight on every call. With 544, gauges 0 to 3 sit at Y 429,
			// 434, 424 and 427.
			mElementState[0].mPos.Y				= ElravoApp.mpInstance.mDrawHeight - 40 - 125 + 50;
			mElementState[1].mPos.Y				= ElravoApp.mpInstance.mDrawHeight - 40 - 100 + 30;
			mElementState[2].mPos.Y				= ElravoApp.mpInstance.mDrawHeight - 40 - 100 + ELEMENT_MAX;
			mElementState[3].mPos.Y				= ElravoApp.mpInstance.mDrawHeight - 40 - 87 + 10;

			mElementState[0].Update();
			mElementState[1].Update();
			mElementState[2].Update();
			mElementState[3].Update();
		}

		public void Render()
		{
		}
		
		// 食べ物に変換
		public void AddFood( BaseSprite spr)
		{
			// Null input is ignored. The first inactive food slot is taken; if every slot is
			// active, AddPre is not called and nothing changes.
			if( spr == null)
			{
				return;
			}
			
			for( int i=0; i < FOOD_MAX; i++)
			{
				if( !mFood[i].mActive)
				{
					mFood[i].mObjSpr		= spr;
					
					// クッキーの場合
					if( spr.mType == ObjectType.Unique)
					{
						// 魚とウミウシとイソギンチャクと砂山
						if( mFood[i].mObjSpr.mTex_Id == 173 || mFood[i].mObjSpr.mTex_Id == 14
							|| mFood[i].mObjSpr.mTex_Id == 15 || mFood[i].mObjSpr.mTex_Id == 16
							|| mFood[i].mObjSpr.mTex_Id == 17)
						{
							SpriteManager.mpInstance.AddPre( spr);
							
							mFood[i].pSprite			= spr.pSprite;
							mFood[i].mCol				= spr.mCol;
							mFood[i].mRow				= spr.mRow;
							mFood[i].mScale				= 0.7f;
							mFood[i].mUniScale			= spr.mUniScale;	
							mFood[i].mFoodScale			= spr.mFoodScale;
						}
						else
						{
							SpriteManager.mpInstance.AddPre( mCookie);
							
							mFood[i].pSprite			= mCookie.pSprite;
							mFood[i].mCol				= 0;
							mFood[i].mRow				= 0;
							mFood[i].mScale				= 0.3f;
							mFood[i].mUniScale			= 0.3f;
							mFood[i].mFoodScale			= 0.2f;
						}
					}
					else
					{	
						SpriteManager.mpInstance.AddPre( spr);
						
						mFood[i].pSprite			= spr.pSprite;
						mFood[i].mCol				= spr.mCol;
						mFood[i].mRow				= spr.mRow;
						mFood[i].mScale				= 0.7f;
						mFood[i].mUniScale			= spr.mUniScale;	
						mFood[i].mFoodScale			= spr.mFoodScale;
					}
					
					// 毒フラグの設定
					if( spr.mInfo[8] > 0)
					{
						mFood[i].isPoison			= true;
						mFood[i].isVomit			= false;
					}
					else if( spr.mInfo[8] == 0)
					{
						mFood[i].isPoison			= false;
						mFood[i].isVomit			= false;
					}
					else if( spr.mInfo[8] < 0)
					{
						mFood[i].isPoison			= false;
						mFood[i].isVomit			= true;
					}
					
					// isElement makes Update retire the food as soon as it releases an element.
					if( spr.mType == ObjectType.Element || spr.mType == ObjectType.BeamElement)
					{
						mFood[i].isElement			= true;
					}
					else
					{
						mFood[i].isElement			= false;
					}
					
					// mScale is overwritten here by mFoodScale, so the 0.7 and 0.3 set above do
					// not last; a cookie food ends at 0.2.
					mFood[i].mScale				= mFood[i].mFoodScale;
					mFood[i].mRange				= spr.mRange;
					// Every food starts on point 0 at step 0 with point 1 as its target. mInfo[5]
					// is copied for the Unk type choice at the end of the walk.
					mFood[i].mPos				= mBodyPoints[0];
					mFood[i].mAttr				= spr.mAttr;
					mFood[i].mStep				= 0;
					mFood[i].SetTarget( mBodyPoints[1]);
					mFood[i].mActive			= true;
					mFood[i].mRender			= true;
					mFood[i].mInfo[5]			= spr.mInfo[5];
					mFood[i].SetFoodInfo( spr.mInfo[5], spr.mInfo[0], spr.mInfo[1], spr.mInfo[2], spr.mInfo[3]);
					break;
				}
			}
		}
			
		// こっちは犬のままスポーンさせる
		public void AddFood2( BaseElravo spr)
		{
			if( spr == null)
			{
				return;
			}
			
			// AddPre2 runs before the slot search, so it happens even when every slot is busy.
			SpriteManager.mpInstance.AddPre2( spr);
			
			for( int i=0; i < FOOD_MAX; i++)
			{
				if( !mFood[i].mActive)
				{
					// The slot borrows the dog only for SetZdepth and LoadSprite; afterwards the
					// reference is cleared and the dog destroyed. mScale is set twice, and the
					// value kept is spr.mUniScale.
					mFood[i].mDogSpr		= spr;
									
					// スプライトを更新
					mFood[i].mDogSpr.SetZdepth( mFood[i].Zdepth);
					mFood[i].mDogSpr.mScale	= 0.7f;
					mFood[i].mScale			= 0.7f;
					mFood[i].mUniScale		= spr.mUniScale;
					mFood[i].mScale			= mFood[i].mUniScale;
					mFood[i].mDogType		= spr.mDogType;
					mFood[i].LoadSprite();
					
					mFood[i].mPos			= mBodyPoints[0];
					mFood[i].mAttr			= spr.mAttr;
					mFood[i].mStep			= 0;
					mFood[i].SetTarget( mBodyPoints[1]);
					mFood[i].mActive		= true;
					mFood[i].mRender		= true;
					mFood[i].SetFoodInfo( spr.mInfo[5], spr.mInfo[0], spr.mInfo[1], spr.mInfo[2], spr.mInfo[3]);
					
					mFood[i].mDogSpr		= null;
					spr.Destroy();
					// Clears only the local parameter; the caller's reference is unchanged.
					spr						= null;
					break;
				}
			}
		}
		
		public void AddElement( int num, Vector2 pos)
		{
			// Ids -1, -2 and -3 release nothing; any other num indexes mElementPoints and becomes
			// the element's row.
			if( num == -1)
			{
				return;
			}
			
			if( num == -2)
			{
				return;
			}
			
			if( num == -3)
			{
				return;
			}
			
			for( int i=0; i < ELEMENT_MAX; i++)
			{
				// pos is a Vector2 value, so raising it by 25 changes only this copy. The element
				// flies to 10 above its gauge point; gauge 0 elements use tile column 1 and the
				// others column 0.
				if( !mElement[i].mActive)
				{
					// 位置を合わせる
					pos.Y				= pos.Y - 25;
					
					mElement[i].mPos	= pos;
					mElement[i].mRow	= num;
					if( num == 0)
					{
						mElement[i].mCol	= 1;
					}
					else
					{
						mElement[i].mCol	= 0;
					}
					
					mElement[i].mAttr	= 0;
					mElement[i].mStep	= 0;
					
					mElement[i].SetTarget( new Vector2( mElementPoints[num].X, mElementPoints[num].Y - 10));
					mElement[i].mActive	= true;
					
					mElement[i].isPara	= false;
					
					mElement[i].isPoison	= false;
					
					break;
				}
			}
		}
		
		public void AddPoison( int num, Vector2 pos)
		{
			// Like AddElement, but with isPoison set and row 0. On arrival, Update lowers
			// mElementValue[0] whichever gauge point it flew to, and calls SetFace2.
			if( num == -1)
			{
				return;
			}
			
			if( num == -2)
			{
				return;
			}
			
			if( num == -3)
			{
				return;
			}
			
			for( int i=0; i < ELEMENT_MAX; i++)
			{
				if( !mElement[i].mActive)
				{
					// 位置を合わせる
					pos.Y				= pos.Y - 25;
					
					mElement[i].mPos	= pos;
					// 適当でいい
					mElement[i].mRow	= 0;

					// mAttr is set to 0 so the poison is handled as a gauge element.
					mElement[i].mAttr	= 0;
					mElement[i].mStep	= 0;
					
					mElement[i].SetTarget( new Vector2( mElementPoints[num].X, mElementPoints[num].Y - 10));
					mElement[i].mActive	= true;
					
					mElement[i].isPara	= false;
					
					mElement[i].isPoison	= true;
					
					break;
				}
			}
		}

		
		/*
		// 麻痺エレメントを追加(最初からある分のみ使用可能)
		*/
		public void AddParaElement()
		{
			// Picks a gauge from CUtil.Rand % 4 and takes one point from it; an empty gauge makes
			// ReduceElement fail and nothing spawns. The point is taken before the slot search,
			// whether or not a slot is free.
			int rand	= CUtil.Rand % 4;
			
			bool ret	= ReduceElement( rand);
			if( !ret)
			{
				return;
			}
			
			for( int i=0; i < ELEMENT_MAX; i++)
			{
				if( !mElement[i].mActive)
				{
					mElement[i].mPos	= mElementPoints[rand];
					mElement[i].mRow	= rand;
					mElement[i].mStep	= 0;
					
					// The element flies from its gauge point to point 4 with mAttr 1, which Update
					// routes to ParaUpdate.
					mElement[i].SetTarget( mElementPoints[4]);
					mElement[i].mActive	= true;
					mElement[i].mAttr	= 1;
					mElement[i].isPara	= true;
					
					break;
				}
			}
		}
		
		/*
		// 謎現象を一つとってくる
		*/
		public bool CheckUnk()
		{
			// True as soon as any Unk slot is active.
			for( int i=0; i < UNK_MAX; i++)
			{
				if( mUnk[i].mActive)
				{
					return true;
				}
			}
			
			return false;
		}
		
		// ひとつだけ返す
		public int ClearUnk()
		{
			// Deactivates the first active Unk and returns its type, 0 to 3. With none active it
			// returns 0, the same as type 0, so CheckUnk tells the two apart.
			for( int i=0; i < UNK_MAX; i++)
			{
				if( mUnk[i].mActive)
				{
					int unk				= mUnk[i].mTypeUnk;
					mUnk[i].mActive		= false;
					mUnk[i].mRender		= false;
					return unk;
				}
			}
			
			return 0;
		}
		
		/*
		// 謎現象を全てとってくる
		*/
		public void ClearAllUnk( int stg, Vector2 pos)
		{
			// Every active Unk is hidden here and passed to addUnkSprite with stage stg, its type,
			// and pos shifted in X by CUtil.Rand % 100 - 50 (Rand 130 gives -20). mUnkFrame
			// restarts at 0, but mUnkFlash is not reset.
			for( int i=0; i < UNK_MAX; i++)
			{
				if( mUnk[i].mActive)
				{
					int unk				= mUnk[i].mTypeUnk;
					
					// 謎現象の位置を取ってくる
					Vector2 unk_pos		= pos;
					
					mUnk[i].mActive		= false;
					mUnk[i].mRender		= false;
					
					unk_pos.X			+= CUtil.Rand % 100 - 50;
					SpriteManager.mpInstance.addUnkSprite(stg, unk_pos, 6, 0, unk);
				}
			}
			
			mUnkFrame				= 0;
		}
		
		/*
		// 謎現象を全部消す
		*/
		public void ResetUnk()
		{
			// Leaves mUnkFrame and mUnkFlash alone; Update resets them once no Unk is active and
			// the frame counter falls below zero.
			for( int i=0; i < UNK_MAX; i++)
			{
				if( mUnk[i].mActive)
				{
					mUnk[i].mActive		= false;
					mUnk[i].mRender		= false;
				}
			}
		}
		
		/*
		// 麻痺フラグを作る
		*/
		public void ParaActive( bool flg)
		{
			// Update checks this flag when a Para element arrives.
			mParaFlg		= flg;
		}
		
		/*
		// 食べ物を全部消す
		*/
		public void RemoveBody()
		{
			// Same clearing as Reset, plus hiding Unk sprites; mUnkFlash is not reset here.
			for( int i=0; i < FOOD_MAX; i++)
			{
				mFood[i].mActive	= false;
			}
			
			// Elementを消す
			for( int i=0; i < ELEMENT_MAX; i++)
			{
				mElement[i].mActive	= false;
			}
			
			for( int i=0; i < UNK_MAX; i++)
			{
				mUnk[i].mActive		= false;
				mUnk[i].mRender		= false;
			}
			
			// Elementの値を戻す
			mElementValue[0]	= 6;
			mElementValue[1]	= 6;
			mElementValue[2]	= 6;
			mElementValue[3]	= 6;
			
			// Elementのゲージを戻す
			mElementState[0].mCol	= 1;
			mElementState[1].mCol	= 1;
			mElementState[2].mCol	= 1;
			mElementState[3].mCol	= 1;
			
			mSeed_Point			= 0;
			mPara_Point			= 0;
			mSeedFlg			= false;
			mParaFlg			= false;
			isGass				= false;
			mUnkFrame			= 0;
		}
		
		// 他のクラスから加算する
		public void AddElementValue( int attr, int num)
		{
			// attr indexes the four gauges. Only the top is clamped: 19 + 5 gives 24, stored as
			// 21, frame column 7.
			mElementValue[attr]		+= num;
			
			if( mElementValue[attr] >= 21)
			{
				mElementValue[attr]	= 21;
			}
			
			mElementState[attr].mCol	= mElementValue[attr] / 3;
		}
		
		public bool ReduceElement( int attr)
		{
			// Returns false and changes nothing at 0. Otherwise one point is taken, so 6 becomes 5
			// with frame column 1, and true is returned.
			if( mElementValue[attr] <= 0)
			{
				return false;
			}
			
			mElementValue[attr]--;
			
			if( mElementValue[attr] <= 0)
			{
				mElementValue[attr]	= 0;
			}

			mElementState[attr].mCol	= mElementValue[attr] / 3;
			
			return true;
		}
		
		public void ResetElement( int attr)
		{
			// attr is 1-based here, so attr 1 resets gauge 0. The value returns to 6 and the
			// column becomes 6 / 3 = 2.
			attr--;
			mElementValue[attr]			= 6;
			mElementState[attr].mCol	= mElementValue[attr] / 3;
		}
		
		// エレメントゲージのタッチ判定
		public void TouchElement( Vector2 pos)
		{

			// Acts only in mode 0. Gauges are tested in order 0 to 3 with Contain3 and 40, and
			// only the first hit counts. Only a full gauge (21) sets the mode to its index plus 1
			// and plays bgm4; the value is not spent here.
			if( SpriteManager.mpInstance.GetElravoMode() == 0)
			{
				if( mElementState[0].Contain3( pos.X, pos.Y, 40))
				{
					if( mElementValue[0] >= 21)
					{
						// 栄光の手の踊り場であることにする
						SpriteManager.mpInstance.SetElravoMode(  1);
						// BGM
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.bgm4, 1.0f, true);
					}
				}
				else if( mElementState[1].Contain3( pos.X, pos.Y, 40))
				{
					if( mElementValue[1] >= 21)
					{
						// 栄光の手の踊り場であることにする
						SpriteManager.mpInstance.SetElravoMode(  2);
						// BGM
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.bgm4, 1.0f, true);
					}
				}
				else if( mElementState[2].Contain3( pos.X, pos.Y, 40))
				{
					if( mElementValue[2] >= 21)
					{
						// 栄光の手の踊り場であることにする
						SpriteManager.mpInstance.SetElravoMode(  3);
						// BGM
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.bgm4, 1.0f, true);
					}
				}
				else if( mElementState[3].Contain3( pos.X, pos.Y, 40))
				{
					if( mElementValue[3] >= 21)
					{
						// 栄光の手の踊り場であることにする
						SpriteManager.mpInstance.SetElravoMode(  4);
						// BGM
						Pyg_SoundManager.mpInstance.PlaySound(CSoundEffects.bgm4, 1.0f, true);
					}
				}
			}
		}
		
		// ロデムの毒を治す
		public void ResetPoison()
		{
			// Retires every food carrying poison or vomit without leaving an Unk, then calls
			// SetElravoVomit.
			for( int i=0; i < FOOD_MAX; i++)
			{
				if( mFood[i].isPoison || mFood[i].isVomit)
				{
					mFood[i].mActive	= false;
				}
			}
			
			SpriteManager.mpInstance.SetElravoVomit();
		}
	}
}
