/*
 * Plays the opening logo sequence: two full-screen logos, each fading in, holding, fading out and
 * pausing, before the scene asks to move on. Initialize fits both logo rectangles to the screen.
 * Loading registers a tap listener, loads the two textures and builds one quad batch per logo.
 * Update_Running walks miStep through the eight steps and appends one quad to a batch each update,
 * its alpha set from mfAlphaFade. Render draws both batches. mfAlphaFade and mfFrameCount are
 * shared by all the steps and are reset when a step changes.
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
	public class CTitleScene : CElravoSceneBase
	{
		/// <summary>
		/// The step values run in play order, and Update_Running always moves from one step to the
		/// next one.
		/// </summary>
		private const int STEP_LOGO_BRARANIX_FADEIN = 1;
		private const int STEP_LOGO_BRARANIX_SHOW = 2;
		private const int STEP_LOGO_BRARANIX_FADEOUT = 3;
		private const int STEP_LOGO_BRARANIX_WAIT = 4;
		private const int STEP_LOGO_PYGMY_FADEIN = 5;
		private const int STEP_LOGO_PYGMY_SHOW = 6;
		private const int STEP_LOGO_PYGMY_FADEOUT = 7;
		private const int STEP_LOGO_PYGMY_WAIT = 8;
		
		/// <summary>
		/// Durations are counted in accumulated mfInterp units, so at an mfInterp of 1.0 they equal
		/// update calls.
		/// </summary>
		private int miShowTime = 120;
		private int miFadeTime = 20;
		private int miWaitTime = 20;
		
		private Pyg_GestureListener mpScreenTapListener = null;
		public Pyg_QuadBatch_PTC_424 mpQuadLogoPygmy = null;
		public Pyg_QuadBatch_PTC_424 mpQuadLogoBraranix = null;
		public Pyg_RectF mpRectLogoPygmy = null;
		public Pyg_RectF mpRectLogoBraranix = null;
		/// <summary>
		/// This counter is reset to 0 when a show or wait step ends, then bumped once more in that
		/// same call.
		/// </summary>
		private float mfFrameCount = 0.0f;
		/// <summary>
		/// Holds the logo opacity, which stays between 0 and 1.
		/// </summary>
		public float mfAlphaFade = 0.0f;

		// コンストラクタ
		public CTitleScene()
		{

		}

		//メソッド
		// 初期化メソッド
		public override void Initialize()
		{
			InitCamera();
			InitMatrices();
			Pyg_Graphics.mpInstance.GContext.SetClearColor(0, 0, 0, 0);
			Pyg_RectF tmpRect = new Pyg_RectF(0.0f, 0.0f, new Vector2(960.0f, 544.0f));
			mpRectLogoPygmy = CUtil.FitRectToScreen(tmpRect);
			tmpRect = new Pyg_RectF(0.0f, 0.0f, new Vector2(960.0f, 544.0f));
			// Both rectangles are fitted from the same 960x544 size, so the two logos cover the
			// same area.
			mpRectLogoBraranix = CUtil.FitRectToScreen(tmpRect);
			miState = 3;
		}
		public override void Loading()
		{
			//ウラで持ってくるネタ系
			//入力モード変更
			mpScreenTapListener = new Pyg_GestureListener();
			mpScreenTapListener.Init(new Pyg_RectF(0, 0, Pyg_Graphics.mpInstance.GContext.Screen.Width - 1, Pyg_Graphics.mpInstance.GContext.Screen.Height - 1));
			GestureEvent_TapUp tapDelegate = new GestureEvent_TapUp(TapUpHandler);
			mpScreenTapListener.EnableDetector(DetectorType.TapDetector);
			mpScreenTapListener.RegisterDelegate(tapDelegate);
			// Unlike the game-over scene, this registers the listener once, here.
			Pyg_TouchInput.RegisterGestureListener(mpScreenTapListener);
			
			LoadTexture();
			
			
			Texture2D pTexture = null;
			Pyg_ShaderBase pShader = null;
			int iTexId = -1;

			mpQuadLogoPygmy = new Pyg_QuadBatch_PTC_424();
			mpQuadLogoPygmy.Init(4, true);	// 板ポリの合計最大数分のバッファを生成
			
			// The same shader is used for both logo batches.
			pShader = Pyg_Graphics.mpInstance.mpShaderMgr.GetShader("PygShaderBasic.cgx");
			iTexId = Pyg_Graphics.mpInstance.mpTextureMgr.GetTextureID("Logo_Pygmy.png");
			pTexture = Pyg_Graphics.mpInstance.mpTextureMgr.GetTexture(iTexId);
			mpQuadLogoPygmy.Create(pShader, pTexture, iTexId);
			// Adding the batch to BatchMgr is paired with RemoveBatch in Destroy.
			Pyg_Graphics.BatchMgr.Add(mpQuadLogoPygmy);
			
			mpQuadLogoBraranix = new Pyg_QuadBatch_PTC_424();
			mpQuadLogoBraranix.Init(4, true);	// 板ポリの合計最大数分のバッファを生成
			iTexId = Pyg_Graphics.mpInstance.mpTextureMgr.GetTextureID("braranix_logo.png");
			pTexture = Pyg_Graphics.mpInstance.mpTextureMgr.GetTexture(iTexId);
			mpQuadLogoBraranix.Create(pShader, pTexture, iTexId);
			Pyg_Graphics.BatchMgr.Add(mpQuadLogoBraranix);
			
			miState = STEP_RUNNING;
			// The sequence starts at its first step, with mfAlphaFade and mfFrameCount still at 0.
			miStep = STEP_LOGO_BRARANIX_FADEIN;
		}

		public override bool Render()
		{
			bool bRet = false;
			Pyg_UniformFormat_M4 Uniforms_WV;
			
			// Only the running state draws; in any other state nothing is cleared or presented.
			switch (miState)
			{
				case STEP_RUNNING:
					//描画クリア
					Pyg_Graphics.mpInstance.GContext.Clear(ClearMask.All);
					Uniforms_WV = new Pyg_UniformFormat_M4();
					// The shared projection-view matrix is passed as the WVP matrix, so the quads
					// use their rectangle coordinates with no extra world transform.
					Uniforms_WV.mpm4WVP = Pyg_Graphics.mpInstance.mpm4PV;
					
					// Braranix is drawn first, so the Pygmy batch lands on top wherever the two
					// overlap.
					mpQuadLogoBraranix.SetUniformData(Uniforms_WV);
					mpQuadLogoBraranix.RenderQuads();
					mpQuadLogoPygmy.SetUniformData(Uniforms_WV);
					mpQuadLogoPygmy.RenderQuads();
					
					//画面更新
					Pyg_Graphics.mpInstance.GContext.SwapBuffers();
					break;
			}
			return bRet;
		}

		public override void UpdateLoop()
		{
			// Do nothing.
		}

		public override void UpdateScene()
		{
			switch (miState)
			{
				case STEP_RUNNING:
					Update_Running();
					break;
				case 1:
					break;
			}
		}
		public void Update_Running()
		{
			//タッチ入力をdelegateに処理させる
			Pyg_TouchInput.ProcessGestures();

			switch(miStep)
			{
				case STEP_LOGO_BRARANIX_FADEIN:
					// The step is mfInterp / miFadeTime; at 20 frames and an mfInterp of 1.0,
					// alpha rises by 0.05 per update and reaches its clamp after about 20 updates.
					mfAlphaFade += (255.0f / miFadeTime) /255.0f * mfInterp;
					if(mfAlphaFade > 1.0f){
						mfAlphaFade = 1.0f;
						miStep = STEP_LOGO_BRARANIX_SHOW;
					}
					AddPygmyQuad();
					break;
				case STEP_LOGO_BRARANIX_SHOW:
					AddPygmyQuad();
					// The check comes before the increment. In the first show step the count
					// starts at 0, so at an mfInterp of 1.0 the step ends on its 122nd call.
					if(mfFrameCount > miShowTime)
					{
						mfFrameCount = 0.0f;
						miStep = STEP_LOGO_BRARANIX_FADEOUT;
					}
					mfFrameCount += mfInterp;
					break;
				case STEP_LOGO_BRARANIX_FADEOUT:
					mfAlphaFade -= (255.0f / miFadeTime) /255.0f * mfInterp;
					if(mfAlphaFade < 0.0f){
						mfAlphaFade = 0.0f;
						miStep = STEP_LOGO_BRARANIX_WAIT;
					}
					AddPygmyQuad();
					break;
				case STEP_LOGO_BRARANIX_WAIT:
					// The count comes in as mfInterp, left from the reset when the show step
					// ended, so a 20-unit wait ends on its 21st call. The quad it adds here has an
					// alpha of 0.
					if(mfFrameCount > miWaitTime)
					{
						mfFrameCount = 0.0f;
						miStep = STEP_LOGO_PYGMY_FADEIN;
					}
					else
					{
						AddPygmyQuad();
					}
					mfFrameCount += mfInterp;
					break;
				case STEP_LOGO_PYGMY_FADEIN:
					mfAlphaFade += (255.0f / miFadeTime) /255.0f * mfInterp;
					if(mfAlphaFade > 1.0f){
						mfAlphaFade = 1.0f;
						miStep = STEP_LOGO_PYGMY_SHOW;
					}
					// The last four steps use AddBraranixQuad, which targets the other batch and
					// rectangle.
					AddBraranixQuad();
					break;
				case STEP_LOGO_PYGMY_SHOW:
					AddBraranixQuad();
					if(mfFrameCount > miShowTime)
					{
						mfFrameCount = 0.0f;
						miStep = STEP_LOGO_PYGMY_FADEOUT;
					}
					mfFrameCount += mfInterp;
					break;
				case STEP_LOGO_PYGMY_FADEOUT:
					mfAlphaFade -= (255.0f / miFadeTime) /255.0f * mfInterp;
					if(mfAlphaFade < 0.0f){
						mfAlphaFade = 0.0f;
						miStep = STEP_LOGO_PYGMY_WAIT;
					}
					AddBraranixQuad();
					break;
				case STEP_LOGO_PYGMY_WAIT:
					if(mfFrameCount > miWaitTime)
					{
						mfFrameCount = 0.0f;
						miStep = 0;
						miNextScene = 3;
						// After this, miStep 0 falls to the default branch and no more quads are
						// added.
						miState = 2;
					}
					else
					{
						AddBraranixQuad();
					}
					mfFrameCount += mfInterp;
					break;
				default:
					break;
			}
			Pyg_Graphics.mpInstance.mpBatchMgr.CleanUp();
			Pyg_Graphics.mpInstance.mpSpriteMgr.CleanUp();
			Pyg_Graphics.mpInstance.mpTextureMgr.CleanUp();
		}

		/// <summary>
		/// The null checks let Destroy run even when Loading never created the batches.
		/// </summary>
		public override void Destroy()
		{
			//入力モード破棄
			Pyg_TouchInput.DisableEmptyTouchHandling();
			Pyg_TouchInput.DeregisterAllEmptyTouchDelegates();
			//登録しているGestureListenerを解除
			Pyg_TouchInput.DeregisterGestureListener(mpScreenTapListener);
			mpScreenTapListener = null;
			
			if(mpQuadLogoPygmy != null){
				Pyg_Graphics.BatchMgr.RemoveBatch(mpQuadLogoPygmy);
				mpQuadLogoPygmy = null;
			}
			if(mpQuadLogoBraranix != null){
				Pyg_Graphics.BatchMgr.RemoveBatch(mpQuadLogoBraranix);
				mpQuadLogoBraranix = null;
			}
			
			//スプライトバッチの共有データを解放
			Pyg_SpriteBatch.ClearSharedData();
			//スプライト削除
			Pyg_Graphics.mpInstance.mpSpriteMgr.RemoveAll();
			//ウラで読み込んだテクスチャを削除
			UnloadTextures();

		}

		public void TapUpHandler (Vector2 v2StartPos, Vector2 v2EndPos)
		{
			// The tap is only logged; it does not change the step.
			Console.WriteLine( "TapUp" );
		}
		
		/// <summary>
		/// Builds one quad over the fitted rectangle, with its corners running top-left, top-right,
		/// bottom-right, bottom-left. The UVs span the full texture, and each vertex is white with
		/// alpha mfAlphaFade, so only opacity changes.
		/// </summary>
		private void AddBraranixQuad()
		{
			float l = mpRectLogoBraranix.Left;
			float t = mpRectLogoBraranix.Top;
			float r = mpRectLogoBraranix.Right;
			float b = mpRectLogoBraranix.Bottom;
			float u = 0.0f;
			float v = 0.0f;
			float us = 1.0f;
			float vs = 1.0f;
			
			float[] v3x4Buff = {
								l, t, 0, 1,
								r, t, 0, 1,
								r, b, 0, 1,
								l, b, 0, 1
								};
			
			float[] v2x4Buff = { u, v, us, v, us, vs, u, vs};
			
			float[] color4x4Buff = { 1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				};
			mpQuadLogoBraranix.AddQuad(v3x4Buff, v2x4Buff, color4x4Buff);
		}

		private void AddPygmyQuad()
		{
			float l = mpRectLogoPygmy.Left;
			float t = mpRectLogoPygmy.Top;
			float r = mpRectLogoPygmy.Right;
			float b = mpRectLogoPygmy.Bottom;
			float u = 0.0f;
			float v = 0.0f;
			float us = 1.0f;
			float vs = 1.0f;
			
			float[] v3x4Buff = {
				l, t, 0, 1,
				r, t, 0, 1,
				r, b, 0, 1,
				l, b, 0, 1
			};
			
			float[] v2x4Buff = { u, v, us, v, us, vs, u, vs};
			
			float[] color4x4Buff = { 1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
			};
			mpQuadLogoPygmy.AddQuad(v3x4Buff, v2x4Buff, color4x4Buff);
		}
		
		//---------------------------------- テクスチャ取得＆解放 ----------------------------------
		/** テクスチャをロードする
		 * @brief   テクスチャをロードする
		 * @param   なし
		 * @return	なし
		 */
		private void LoadTexture()
		{
			//ロゴ
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/Logo_Pygmy.png", PixelFormat.Rgba4444);
			// Both logos load as Rgba4444, which uses 16 bits per pixel.
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/braranix_logo.png", PixelFormat.Rgba4444);
		}
		
		/** テクスチャをアンロードする
		 * @brief   テクスチャをアンロードする
		 * @param   なし
		 * @return	なし
		 */
		protected override void UnloadTextures()
		{
			// These names must match the file names loaded in LoadTexture.
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("Logo_Pygmy.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("braranix_logo.png");
		}

	}

}//namespace DraraNex
