/*
 * Runs the game-over screen: a fixed camera view, a tiled sprite background, two character sprites
 * and a "GameOver" caption, ended by a tap. Initialize loads six textures and wraps them as tile
 * sprites. It creates four unit lists and publishes them through CUtil's static references, adds
 * the sprites and sets up a full-screen tap listener. Each UpdateScene processes input, moves the
 * sprites and turns the draw lists into quads. Render clears the screen, draws every registered
 * sprite and all text, then presents the frame. Destroy undoes this in reverse, freeing textures
 * last.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	//クラス
	// 本体クラスからインスタンスを生成して使う
	public class CGameOverScene : CElravoSceneBase
	{
		//データメンバ
		public SpriteManager mSpMane;

		private Pyg_GestureListener mpScreenTapListener = null;
		private CDUnitList mpDogs;
		private CDUnitList mpDrawList;
		private CUnitList mpDrawListBG;
		private CUnitList mpCharacter;
		
		// コンストラクタ
		public CGameOverScene()
		{
			
		}
		
		//メソッド
		// 初期化メソッド
		public override void Initialize()
		{
			// InitCamera has to come first, because every following mpCamera call works on the
			// camera it prepares.
			InitCamera();
			
			//----------------------- Pyg_Camera ----------------------
			// カメラ初期位置設定
			Pyg_RectF rect = new Pyg_RectF ();
			rect.Left = 0.0f;
			rect.Top = 0.0f;
			rect.Width = 960.0f;
			// The height follows the screen's aspect ratio so the view keeps the screen's shape; a
			// 960x544 screen (ratio about 1.765) gives a height of about 544.
			rect.Height = 960.0f / Pyg_Graphics.mpInstance.GContext.Screen.AspectRatio;
			mpCamera.SetViewRect( rect );
			
			// 視界範囲枠を設定する.
			rect.Width = 960.0f;	// とりあえずESMのサイズ
			rect.Height = 544.0f;	// とりあえずESMのサイズ
			mpCamera.SetViewBoundsWindow( rect );
			
			// カメラのズーム限界設定
			mpCamera.SetMinWidthHeight(300.0f, 300.0f / Pyg_Graphics.mpInstance.GContext.Screen.AspectRatio);
			
			//背景クリア色	
			InitMatrices();
			Pyg_Graphics.mpInstance.GContext.SetClearColor(0,0,0,128);
			
			//スプライトバッチ
			Pyg_SpriteBatch.InitSpriteBatchClass(6000);
	
			mpDrawList = new CDUnitList();
			mpDrawListBG = new CUnitList();
			mpDogs = new CDUnitList();
			mpCharacter = new CUnitList();
			// These assignments replace whatever lists CUtil referenced before, so code that
			// reaches the lists through CUtil now works on this scene's lists.
			CUtil.mpDrawListRef = mpDrawList;
			CUtil.mpDrawListBGRef = mpDrawListBG;
			CUtil.mpDogsListRef = mpDogs;
			CUtil.mpCharacterListRef = mpCharacter;
			
			//画面タップリスナー
			mpScreenTapListener = new Pyg_GestureListener();
			// Subtracting 1 makes the rectangle end on the last pixel column and row, so the
			// listener covers the whole screen.
			mpScreenTapListener.Init(new Pyg_RectF(0, 0, Pyg_Graphics.mpInstance.GContext.Screen.Width - 1, Pyg_Graphics.mpInstance.GContext.Screen.Height - 1));
			GestureEvent_TapUp tapDelegate = new GestureEvent_TapUp(TapUpHandler);
			mpScreenTapListener.EnableDetector(DetectorType.TapDetector);
			// The listener is not handed to Pyg_TouchInput here; UpdateScene registers it.
			mpScreenTapListener.RegisterDelegate(tapDelegate);

			//スプライト
			mSpMane = new SpriteManager();
			mSpMane.Initialize();			
						
			// テクスチャ、犬
			LoadTexture();
			// CreateTexture refers to each texture by file name, so LoadTexture must run before
			// it.
			CreateTexture();
			
			mSpMane.addSprite( 1000, 0, SpriteType.TypeHeaven, ElravoApp.mpInstance.mStgWidth + 50, 300, 0); 
			mSpMane.SetTarget(new Vector2(300.0f, 250.0f)); 
			
			// Both HeavenSprite characters use the tile sprite named by CharaParam entry 10. This
			// one sits at (100,100) and is flipped; the second sits at (900,100), unflipped, with
			// mAnmPtn2 set to 1. Each one's mRange takes the width and height of tile 0.
			HeavenSprite pSprite = new HeavenSprite(); 
			pSprite.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite( CharaParam.mParams[ 10 ].mFilename ); 
			pSprite.mPos.X = 100.0f; 
			pSprite.mPos.Y = 100.0f; 
			pSprite.mScale = 1.4f;
			pSprite.mFlip = true;
			pSprite.mRange[ 0 ] = pSprite.pSprite.GetTileWidth( 0 ); 
			pSprite.mRange[ 1 ] = pSprite.pSprite.GetTileHeight( 0 ); 
			mpCharacter.Add( pSprite );
			
			pSprite = new HeavenSprite(); 
			pSprite.pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite( CharaParam.mParams[ 10 ].mFilename ); 
			pSprite.mPos.X = 900.0f; 
			pSprite.mPos.Y = 100.0f; 
			pSprite.mScale = 1.4f;
			pSprite.mAnmPtn2 = 1;
			pSprite.mRange[ 0 ] = pSprite.pSprite.GetTileWidth( 0 ); 
			pSprite.mRange[ 1 ] = pSprite.pSprite.GetTileHeight( 0 ); 
			mpCharacter.Add( pSprite ); 
			
			miState = STEP_RUNNING;
		}
		public override void Loading()
		{
		}
		
		
		//---------------------------------- テクスチャ取得＆解放 ----------------------------------
		/** テクスチャをロードする
		 * @brief   テクスチャをロードする
		 * @param   なし
		 * @return	なし
		 */
		private void LoadTexture()
		{
			// The textures load from full paths, but the other methods refer to each one by its
			// bare file name.
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/dog/head/rodemutti1_01.png", PixelFormat.Rgba);	//犬１
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/dog/head/rodemutti2_01.png", PixelFormat.Rgba);	//犬２
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/dog/head/rodemutti3_01.png", PixelFormat.Rgba);	//犬３
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/dog/body/rodemutti5.png", PixelFormat.Rgba);	//おしり
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma11.png", PixelFormat.Rgba);	//タロウ
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/dog/body/rodebody13_w.png", PixelFormat.Rgba);	//白胴体
		}
		
		/** テクスチャをアンロードする
		 * @brief   テクスチャをアンロードする
		 * @param   なし
		 * @return	なし
		 */
		protected override void UnloadTextures()
		{
			// Each name must match a file name loaded in LoadTexture.
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodemutti1_01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodemutti2_01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodemutti3_01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodemutti5.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma11.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody13_w.png");
		}
		
		/// <summary>
		/// Wraps each loaded texture in a tile sprite that uses the Nega tile shader. CreateRegion
		/// cuts a region of the texture into equal tiles; for example, a 1000x1000 region in
		/// 200x200 tiles gives a 5x5 grid. Each sprite is added to the sprite manager under its
		/// texture's name, which is how DrawAll and RemoveAll reach it.
		/// </summary>
		private void CreateTexture()
		{
			Pyg_TileSprite pSprite = new Pyg_TileSprite();
			pSprite.Create("rodemutti1_01.png", "PygShaderTileSpriteNega.cgx", 100);
			pSprite.CreateRegion(new Pyg_RectF(0, 0, (float)660, (float)480), 110, 110, 16, null, null); //犬１
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodemutti1_01.png",pSprite);
			
			pSprite = new Pyg_TileSprite();
			pSprite.Create("rodemutti2_01.png", "PygShaderTileSpriteNega.cgx", 100);
			pSprite.CreateRegion(new Pyg_RectF(0, 0, (float)640, (float)480), 110, 110, 16, null, null); //犬２
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodemutti2_01.png",pSprite);
			
			pSprite = new Pyg_TileSprite();
			pSprite.Create("rodemutti3_01.png", "PygShaderTileSpriteNega.cgx", 100);
			pSprite.CreateRegion(new Pyg_RectF(0, 0, (float)240, (float)240), 80, 80, 16, null, null); //犬３
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodemutti3_01.png",pSprite);
			
			pSprite = new Pyg_TileSprite();
			pSprite.Create("rodemutti5.png", "PygShaderTileSpriteNega.cgx", 100);
			pSprite.CreateRegion(new Pyg_RectF(0, 0, 1000, 1000), 200, 200, 16, null, null); //おしり
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodemutti5.png",pSprite);
						
			pSprite = new Pyg_TileSprite();
			pSprite.Create("hitokoma11.png", "PygShaderTileSpriteNega.cgx", 100);
			pSprite.CreateRegion(new Pyg_RectF(0, 0, 240, 160), 80, 80, 1, null, null); //タロウ
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma11.png",pSprite);
						
			pSprite = new Pyg_TileSprite();
			pSprite.Create("rodebody13_w.png", "PygShaderTileSpriteNega.cgx", 100);
			pSprite.CreateRegion(new Pyg_RectF(0, 0, 800, 200), 200, 200, 1, null, null); //白胴体
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody13_w.png",pSprite);
		}
		
		public override bool Render()
		{	
			// bRet is never changed, so Render returns false.
			bool bRet = false;
			//初期化
			Pyg_Graphics.mpInstance.GContext.Clear();
			
			//ゲーム用描画
			Pyg_SpriteBatch.StartSpriteDraw();
			Pyg_Graphics.mpInstance.mpSpriteMgr.DrawAll();		
			Pyg_SpriteBatch.FinishSpriteDraw();
			Pyg_Text.RenderAll();

			//フレームバッファ更新
			Pyg_Graphics.mpInstance.GContext.SwapBuffers();
						
			return bRet;
		}
		public override void UpdateLoop()
		{
		    // The loop body is empty, so this call returns only after mbStopUpdate becomes true.
		    do
		    {
		    }while(mbStopUpdate == false);
		    if(Pyg_Debug.mbDebug_ThreadText == true)
			    Console.WriteLine("Update() thread terminated.");
		}		
		public override void UpdateScene()
		{
			//タッチ入力をdelegateに処理させる
			Pyg_TouchInput.ProcessGestures();
			// Registration happens on every update, after this frame's gestures have already been
			// processed.
			Pyg_TouchInput.RegisterGestureListener(mpScreenTapListener);

			mSpMane.Update();
			mpDogs.Update(0.0f);
			mpCharacter.Update(0.0f);
			
			// Start indices are worked out after all sprites have moved and before any quads are
			// added for this frame.
			Pyg_Graphics.SpriteMgr.CalculateAllQuadStartIndices();
			mSpMane.Render();

			mpDrawList.AddQuads();
			// The list is emptied right after its quads are built, so the next frame holds only
			// units added since.
			mpDrawList.mpUnits.Clear();
			
			mpDrawListBG.AddQuads();
			mpDrawListBG.mpUnits.Clear();

			Pyg_Text.DrawStaticText(150.0f,20.0f,32,"GameOver",1.0f);

			Pyg_Graphics.mpInstance.mpBatchMgr.CleanUp();
			Pyg_Graphics.mpInstance.mpSpriteMgr.CleanUp();
			
			Pyg_Graphics.mpInstance.mpTextureMgr.CleanUp();
		}
		
		/// <summary>
		/// Input is released first, then sprite batch data and sprites, and textures last, because
		/// the sprites were built on those textures.
		/// </summary>
		public override void Destroy()
		{
			//入力モード破棄
			Pyg_TouchInput.DisableEmptyTouchHandling();
			Pyg_TouchInput.DeregisterAllEmptyTouchDelegates();
			//登録しているGestureListenerを解除
			Pyg_TouchInput.DeregisterGestureListener(mpScreenTapListener);
			mpScreenTapListener = null;
			
			//スプライトバッチの共有データを解放
			Pyg_SpriteBatch.ClearSharedData();
			//スプライト削除
			Pyg_Graphics.mpInstance.mpSpriteMgr.RemoveAll();
			//ウラで読み込んだテクスチャを削除
			UnloadTextures();
		}

		// 画面タップ検出コールバック
		public void TapUpHandler (Vector2 v2StartPos, Vector2 v2EndPos)
		{
			// Both tap positions are ignored; any tap sets miState and miNextScene to 2.
			miState = 2;
			miNextScene = 2;
		}
	}
} //namespace DraraNex
