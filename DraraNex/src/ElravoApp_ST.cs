/*
 * Runs the game on a single thread. Run calls Initialize once to set up music, sound effects,
 * graphics, display scaling, the first title scene, save data, performance measurement and font
 * icons, then loops until mbHalt is set. Each pass advances the current scene's interpolation and
 * acts on its miState: a loading step, a normal input–update–render frame, or a final render
 * followed by a switch to the scene named in miNextScene. A scene switch cleans the graphics
 * managers around the old scene's Destroy before the next scene is built. After the loop ends,
 * Term releases the scene, text, graphics and sound resources.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core.Environment;
using PSM_Pygmy_Lib;

namespace DraraNex
{
	/// <summary>
	/// Input, update, render and scene switching all happen in one loop on one thread. The
	/// inherited fields (mpCurrentScene, mbHalt, mDispMag, mDifScale and the managers) are the
	/// state that every method here reads or writes.
	/// </summary>
	public class ElravoApp_ST : ElravoApp
	{
		private static long frameCount;

		/// <summary>
		/// Does no setup; every resource is created in Initialize, which Run calls first.
		/// </summary>
		public ElravoApp_ST ()
		{
		}


		/// <summary>
		/// Order matters where a step reads what an earlier step made: LoadSounds uses mpSoundMgr,
		/// and the scaling block reads the screen through mpPygGraphics.GContext. The title scene
		/// is only assigned after graphics and sound exist.
		/// </summary>
		public void Initialize ()
		{
			// 音楽管理クラス作成
			mpMusicMgr = new Pyg_MusicManager ();
			// Each AddToPlaylist result is stored in a static CGameMusic field rather than on this
			// object.
			CGameMusic.yakennokoe = mpMusicMgr.AddToPlaylist("/Application/res/yakennokoeni.mp3"); // 音楽登録
			CGameMusic.imanoending = mpMusicMgr.AddToPlaylist("/Application/res/imanoending.mp3"); // 音楽登録
			CGameMusic.yakennokoe_g = mpMusicMgr.AddToPlaylist("/Application/res/yakennokoeni_g.mp3"); // 音楽登録

			// SE管理クラス作成
			mpSoundMgr = new Pyg_SoundManager( 67 );
			// LoadSounds reads mpSoundMgr, so it has to stay after the manager is created on the
			// line above.
			LoadSounds();

			// キャラクター設定ファイル取得
			CharaParam.LoadFilename();

			// グラフィック管理クラス作成
			mpPygGraphics = new Pyg_Graphics ();
			mpPygGraphics.Init( Sce.PlayStation.Core.Graphics.PixelFormat.Rgba, Sce.PlayStation.Core.Graphics.PixelFormat.Depth24Stencil8 );
			mpPygGraphics.GContext.SetClearColor( 0.0f, 0.0f, 0.0f, 0.0f );
			{
				// m0 and m1 are the screen's width and height relative to a 960x544 layout. In
				// each test both branches assign the smaller ratio, so mDispMag ends as min(m0,
				// m1) whatever its earlier value. For example, 854x480 gives m0 ≈ 0.890 and m1 ≈
				// 0.882, so mDispMag ≈ 0.882, and 960x544 scaled by that is about 847x480.
				float m0 = (float)(mpPygGraphics.GContext.Screen.Width) / 960.0f;
				float m1 = (float)(mpPygGraphics.GContext.Screen.Height) / 544.0f;

				if( m0 < mDispMag || m1 < mDispMag ) {
					if( m0 < m1 ) {
						mDispMag = m0;
					}
					else {
						mDispMag = m1;
					}
				}
				else {
					if( m0 < m1 ) {
						mDispMag = m0;
					}
					else {
						mDispMag = m1;
					}
				}

				// The inverse ratios are compared the same way, and both branches pick the larger
				// one, so mDifScale = max(960/width, 544/height). For 854x480 that is max(1.124,
				// 1.133) ≈ 1.133, which is 1/mDispMag.
				m0 = 960.0f / (float)(mpPygGraphics.GContext.Screen.Width);
				m1 = 544.0f / (float)(mpPygGraphics.GContext.Screen.Height);

				if( m0 > mDispMag || m1 > mDispMag ) {
					if( m0 > m1 ) {
						mDifScale = m0;
					}
					else {
						mDifScale = m1;
					}
				}
				else {
					if( m0 > m1 ) {
						mDifScale = m0;
					}
					else {
						mDifScale = m1;
					}
				}
			}
			// The (int) cast truncates 544 minus the layout height at the screen's aspect ratio
			// before the integer halving. A 16:9 ratio gives 960/1.778 = 540, so 544 - 540 = 4 and
			// the offset is 2; a 960x544 screen gives 0.
			mDIspOfsY = (int)(544.0f - 960.0f / Pyg_Graphics.mpInstance.GContext.Screen.AspectRatio) / 2;

			// シーンレーベル変更
			CTitleScene scene = new CTitleScene();
			// Only the first scene is initialized here; every later scene is built and initialized
			// in CreateNextScene.
			scene.Initialize();
			mpCurrentScene = scene;

			// セーブデータ初期化
			CSaveData.Initialize();

			// パフォーマ測定管理初期化
			mPerf = new MeasurePerformance.CPerformance();
			mPerf.Init( Pyg_Graphics.mpInstance.GContext );

			// font_icons情報
			Dictionary<int, Pyg_RectF> flist = new Dictionary<int, Pyg_RectF>();
			// Each key maps to a Pyg_RectF region of the icon image. The keys mix plain integers
			// with a character code ('"' is 34). Dictionary.Add throws on a repeated key, so a new
			// icon needs an unused key.
			flist.Add( 0, new Pyg_RectF( 8.0f, 3.0f, new Sce.PlayStation.Core.Vector2( 14.0f, 26.0f ) ) );
			flist.Add( (int)'"', new Pyg_RectF( 37.0f, 7.0f, new Sce.PlayStation.Core.Vector2( 22.0f, 17.0f ) ) );
			flist.Add( 2020, new Pyg_RectF( 12.0f, 40.0f, new Sce.PlayStation.Core.Vector2( 12.0f, 17.0f ) ) );
			flist.Add( 20, new Pyg_RectF( 36.0f, 38.0f, new Sce.PlayStation.Core.Vector2( 25.0f, 19.0f ) ) );

			Pyg_Text.SetFontIcons( "Application/res/font_icons.png", flist );
		}

		/// <summary>
		/// Hands input to the current scene and skips it when no scene is set.
		/// </summary>
		public void InputSingle ()
		{
			if( mpCurrentScene != null ) {
				mpCurrentScene.InputScene();
			}
		}

		/// <summary>
		/// Unlike InputSingle, this processes system events even when no scene is set.
		/// </summary>
		public void UpdateSingle ()
		{
			// 仮想的にイベントを生成するにはここで行う必要がある(CTestで生成した場合によっては受け取れない場合発生)
			SystemEvents.CheckEvents ();

			if( mpCurrentScene != null ) {
				mpCurrentScene.UpdateScene();
			}
		}

		/// <summary>
		/// Builds a fresh projection matrix on every call from the current scene's camera and
		/// passes it to the graphics instance before drawing. There is no null check, so a current
		/// scene must exist; Run only calls this inside its null test.
		/// </summary>
		public void RenderScene ()
		{
			Sce.PlayStation.Core.Matrix4	mProjMtx = new Sce.PlayStation.Core.Matrix4 ();
			
			mpCurrentScene.mpCamera.CalcOrthoPerspective( ref mProjMtx );
			Pyg_Graphics.mpInstance.SetProjectionMatrix( ref mProjMtx );
			// Render's return value overwrites mbHalt, so a scene ends the main loop by returning
			// true. Run reads the flag only at the top of its next pass.
			mbHalt = mpCurrentScene.Render ();
		}

		/// <summary>
		/// Tears down the finished scene and builds the one named in its miNextScene. The sprite,
		/// batch and texture managers are cleaned both before and after Destroy. The batch queue
		/// and draw data are then reset before any new scene object exists.
		/// </summary>
		public void CreateNextScene ()
		{
			Pyg_Graphics.mpInstance.mpBatchMgr.CleanUp();
			Pyg_Graphics.mpInstance.mpSpriteMgr.CleanUp();
			Pyg_Graphics.mpInstance.mpTextureMgr.CleanUp();

			mpCurrentScene.Destroy ();

			Pyg_Graphics.mpInstance.mpSpriteMgr.CleanUp();
			Pyg_Graphics.mpInstance.mpBatchMgr.CleanUp();
			Pyg_Graphics.mpInstance.mpTextureMgr.CleanUp();

			Pyg_Graphics.BatchMgr.ResetBatchQueueAndDrawData();

			// miNextScene is read from the old scene object, which is still referenced after
			// Destroy. TITLE, MAIN and GAME_OVER each get a new object. LOGO leaves mpCurrentScene
			// pointing at the scene that was just destroyed, so that same object is initialized
			// again below.
			switch( mpCurrentScene.miNextScene ) {
			case (int)CScene.SCENE.TITLE:
				mpCurrentScene = new CTitleScene();
				break;
			case (int)CScene.SCENE.MAIN:
				mpCurrentScene = new CMainScene();
				break;
			case (int)CScene.SCENE.GAME_OVER:
				mpCurrentScene = new CGameOverScene();
				break;
			case (int)CScene.SCENE.LOGO:
				break;
			// Any other scene value clears the reference and ends the loop, so no scene is initialized.
			default:
				mpCurrentScene = null;
				mbHalt = true;
				break;
			}

			// Deferred graphics work is forced through before the new scene's Initialize runs.
			// When the scene is null, only this step happens, and mbHalt is already true.
			Pyg_Graphics.mpInstance.ForceDeferredProcessing();
			if( mpCurrentScene != null ) {
				mpCurrentScene.Initialize ();
			}
		}

		/// <summary>
		/// Run calls this instead of CreateNextScene whenever mpPrevScene is set. Its body is
		/// empty, so in that case the current scene and its state stay as they are.
		/// </summary>
		public void RestoreStandByScene ()
		{
		}

		/// <summary>
		/// Calls Initialize once, then makes one pass per iteration until mbHalt is true. A pass
		/// with a null scene does nothing. The only place here that nulls the scene also sets
		/// mbHalt, so the loop then ends.
		/// </summary>
		public override void Run ()
		{
			Initialize ();

			while( !mbHalt ) {
				if (mpCurrentScene != null) {
					// Interpolation is computed on every pass, before the state switch, whatever
					// the state is.
					mpCurrentScene.CalcInterpolation_SingleThread ();

					switch (mpCurrentScene.miState) {
					// STOP and PAUSE_AND_RENDERING do no work here; the pass ends with only the
					// interpolation step done.
					case (int)CScene.SCENE_STATE.STOP:
						break;

					case (int)CScene.SCENE_STATE.PAUSE_AND_RENDERING:
						break;

					case (int)CScene.SCENE_STATE.LOADING: // ロード内容をデバイスへ転送
						mpCurrentScene.Loading ();
						break;

					case (int)CScene.SCENE_STATE.RENDERING: // メッシュのレンダリング
						// RENDERING draws one more frame and then changes scene: with no
						// mpPrevScene a new scene is created, otherwise RestoreStandByScene runs.
						// This still happens if Render has just set mbHalt, because the flag is
						// read only at the loop head.
						RenderScene ();

						if( mpPrevScene == null ) { // 次シーンの初期化処理
							CreateNextScene ();
						}
						else { // 前シーン状態復帰
							RestoreStandByScene();
						}
						break;

					// Any other state is a normal frame, run in the fixed order frame counter,
					// input, update, render.
					default:
						FrameStart ();
						InputSingle ();
						UpdateSingle ();
						RenderScene ();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Runs after Run returns. It releases the remaining scene, then text resources, graphics
		/// and the sound manager, and finally clears the static ElravoApp.mpInstance. mpSoundMgr is
		/// used without a null test, so Initialize must have run first.
		/// </summary>
		public override void Term ()
		{
			if (mpCurrentScene != null) {
				mpCurrentScene.Destroy ();
				mpCurrentScene = null;
			}
	
			Pyg_Text.Destroy ();

			if (mpPygGraphics != null) {
				mpPygGraphics.Dispose ();
				mpPygGraphics = null;
			}

			mpSoundMgr.Destroy ();
			mpSoundMgr = null;

			ElravoApp.mpInstance = null;
		}

		/// <summary>
		/// TotalFrame is only advanced on the normal frame path in Run. Loading, stopped, paused
		/// and scene-switch passes leave it unchanged.
		/// </summary>
		public void FrameStart ()
		{
			TotalFrame++;
		}

		/// <summary>
		/// Loads each effect file through mpSoundMgr and stores the returned value in a static
		/// CSoundEffects field, so mpSoundMgr must already exist. Field names do not always match
		/// file names: fc_a1_Wav loads a1.wav, taiyou1_Wav loads 1taiyo.wav, and auto1 to auto4
		/// load semiauto0 to semiauto3. Check the path, not the field, when replacing a sound.
		/// </summary>
		public void LoadSounds()
		{
			CSoundEffects.anahori_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/anahori.wav");
			CSoundEffects.face1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face1.wav");
			CSoundEffects.face2_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face2.wav");
			CSoundEffects.face3_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face3.wav");
			CSoundEffects.face4_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face4.wav");
			CSoundEffects.face5_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face5.wav");
			CSoundEffects.face6_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face6.wav");
			CSoundEffects.face7_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face7.wav");
			CSoundEffects.face8_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face8.wav");
			CSoundEffects.guitar1_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/guitar1.wav");
			CSoundEffects.guitar2_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/guitar2.wav");
			CSoundEffects.guitar3_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/guitar3.wav");
			CSoundEffects.inu1_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/inu1.wav");
			CSoundEffects.inu2_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/inu2.wav");
			CSoundEffects.inu3_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/inu3.wav");
			CSoundEffects.inu4_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/inu4.wav");
			CSoundEffects.inu5_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/inu5.wav");
			CSoundEffects.inu6_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/inu6.wav");
			CSoundEffects.jump_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/jump.wav");
			CSoundEffects.ken1_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/ken1.wav");
			CSoundEffects.ken2_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/ken2.wav");
			CSoundEffects.ken3_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/ken3.wav");
			CSoundEffects.ken4_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/ken4.wav");
			CSoundEffects.ken5_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/ken5.wav");
			CSoundEffects.ken6_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/ken6.wav");
			CSoundEffects.kodo1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/kodo1.wav");
			CSoundEffects.kodo2_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/kodo2.wav");
			CSoundEffects.kodo3_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/kodo3.wav");
			CSoundEffects.kodo4_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/kodo4.wav");
			CSoundEffects.kodo5_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/kodo5.wav");
			CSoundEffects.kodo6_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/kodo6.wav");
			CSoundEffects.kodo7_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/kodo7.wav");
			CSoundEffects.kodo8_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/kodo8.wav");
			CSoundEffects.kodo9_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/kodo9.wav");
			CSoundEffects.kodo10_Wav     = mpSoundMgr.LoadSound("/Application/res/sound/kodo10.wav");
			CSoundEffects.kodo11_Wav     = mpSoundMgr.LoadSound("/Application/res/sound/kodo11.wav");
			CSoundEffects.kodo12_Wav     = mpSoundMgr.LoadSound("/Application/res/sound/kodo12.wav");
			CSoundEffects.kuwae1_Wav     = mpSoundMgr.LoadSound("/Application/res/sound/kuwae1.wav");
			CSoundEffects.nanige1_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/nanige1.wav");
			CSoundEffects.nanige2_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/nanige2.wav");
			CSoundEffects.nanige3_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/nanige3.wav");
			CSoundEffects.nanige4_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/nanige4.wav");
			CSoundEffects.nanige5_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/nanige5.wav");
			CSoundEffects.nanige6_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/nanige6.wav");
			CSoundEffects.nanige7_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/nanige7.wav");
			CSoundEffects.nanige8_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/nanige8.wav");
			CSoundEffects.nanige9_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/nanige9.wav");
			CSoundEffects.nanige10_Wav   = mpSoundMgr.LoadSound("/Application/res/sound/nanige10.wav");
			CSoundEffects.nyou_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/nyou.wav");
			CSoundEffects.sento1_Wav     = mpSoundMgr.LoadSound("/Application/res/sound/sento1.wav");
			CSoundEffects.sento2_Wav     = mpSoundMgr.LoadSound("/Application/res/sound/sento2.wav");
			CSoundEffects.sento3_Wav     = mpSoundMgr.LoadSound("/Application/res/sound/sento3.wav");
			CSoundEffects.sika1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/sika1.wav");
			CSoundEffects.taberu1_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/taberu1.wav");
			CSoundEffects.taberu2_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/taberu2.wav");
			CSoundEffects.taberu3_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/taberu3.wav");
			CSoundEffects.un1_Wav        = mpSoundMgr.LoadSound("/Application/res/sound/un1.wav");
			CSoundEffects.un2_Wav        = mpSoundMgr.LoadSound("/Application/res/sound/un2.wav");
			CSoundEffects.uta1_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/uta1.wav");
			CSoundEffects.uta2_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/uta2.wav");
			CSoundEffects.uta3_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/uta3.wav");
			CSoundEffects.uta4_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/uta4.wav");
			CSoundEffects.uta5_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/uta5.wav");
			CSoundEffects.uta6_Wav       = mpSoundMgr.LoadSound("/Application/res/sound/uta6.wav");
			CSoundEffects.waru1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/waru1.wav");
			CSoundEffects.waru2_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/waru2.wav");
			CSoundEffects.waru3_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/waru3.wav");
			// The fc_ fields load files whose names differ from the field names; only the i pair
			// uses the face_i_ prefix.
			CSoundEffects.fc_a1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/a1.wav");
			CSoundEffects.fc_a2_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/a2.wav");
			CSoundEffects.fc_i1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face_i_1.wav");
			CSoundEffects.fc_i2_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/face_i_2.wav");
			CSoundEffects.fc_u1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/u1.wav");
			CSoundEffects.fc_u2_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/u2.wav");
			CSoundEffects.fc_e1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/e1.wav");
			CSoundEffects.fc_e2_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/e2.wav");
			CSoundEffects.fc_o1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/o1.wav");
			CSoundEffects.fc_o2_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/o2.wav");
			// yowa1_Wav and yowa2_Wav load the yowattekita01 and yowattekita02 files.
			CSoundEffects.yowa1_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/yowattekita01.wav");
			CSoundEffects.yowa2_Wav      = mpSoundMgr.LoadSound("/Application/res/sound/yowattekita02.wav");
			CSoundEffects.inuwarai1_Wav  = mpSoundMgr.LoadSound("/Application/res/sound/inuwarai1.wav");
			CSoundEffects.inuwarai2_Wav  = mpSoundMgr.LoadSound("/Application/res/sound/inuwarai2.wav");
			CSoundEffects.inuwarai3_Wav  = mpSoundMgr.LoadSound("/Application/res/sound/inuwarai3.wav");
			CSoundEffects.e_ikena1_Wav   = mpSoundMgr.LoadSound("/Application/res/sound/e_ikena1.wav");  
			CSoundEffects.e_ikena2_Wav   = mpSoundMgr.LoadSound("/Application/res/sound/e_ikena2.wav");  
			CSoundEffects.s_ikena1_Wav   = mpSoundMgr.LoadSound("/Application/res/sound/s_ikena1.wav");  
			CSoundEffects.s_ikena2_Wav   = mpSoundMgr.LoadSound("/Application/res/sound/s_ikena2.wav");  
			CSoundEffects.taiyou1_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/1taiyo.wav");  
			CSoundEffects.taiyou2_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/2taiyo.wav");  
			CSoundEffects.taiyou3_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/3taiyo.wav");  
			CSoundEffects.taiyou4_Wav    = mpSoundMgr.LoadSound("/Application/res/sound/4taiyo.wav");  
			// From here on, several field names drop the _Wav suffix used above, though each one
			// still holds a LoadSound result.
			CSoundEffects.elravo_haku1    = mpSoundMgr.LoadSound("/Application/res/sound/elravo_haku1.wav");  
			CSoundEffects.elravo_haku2    = mpSoundMgr.LoadSound("/Application/res/sound/elravo_haku2.wav");  
			CSoundEffects.sakana1        = mpSoundMgr.LoadSound("/Application/res/sound/sakana1.wav");  
			CSoundEffects.sakana2        = mpSoundMgr.LoadSound("/Application/res/sound/sakana2.wav");  
			CSoundEffects.tori1          = mpSoundMgr.LoadSound("/Application/res/sound/tori1.wav");  
			CSoundEffects.tori2          = mpSoundMgr.LoadSound("/Application/res/sound/tori2.wav");  
			CSoundEffects.risu1          = mpSoundMgr.LoadSound("/Application/res/sound/risu1.wav");  
			CSoundEffects.risu2          = mpSoundMgr.LoadSound("/Application/res/sound/risu2.wav");  
			CSoundEffects.nezumi1        = mpSoundMgr.LoadSound("/Application/res/sound/nezumi1.wav");  
			CSoundEffects.nezumi2        = mpSoundMgr.LoadSound("/Application/res/sound/nezumi2.wav");  
			CSoundEffects.zakoinu1       = mpSoundMgr.LoadSound("/Application/res/sound/zakoinu1.wav");  
			CSoundEffects.zakoinu2       = mpSoundMgr.LoadSound("/Application/res/sound/zakoinu2.wav");  
			CSoundEffects.ritoko1        = mpSoundMgr.LoadSound("/Application/res/sound/ritoko1.wav");  
			CSoundEffects.ritoko2        = mpSoundMgr.LoadSound("/Application/res/sound/ritoko2.wav");  
			CSoundEffects.rodecyumusou1  = mpSoundMgr.LoadSound("/Application/res/sound/rodecyumusou1.wav");  
			CSoundEffects.rodecyumusou2  = mpSoundMgr.LoadSound("/Application/res/sound/rodecyumusou2.wav");  
			CSoundEffects.sika2          = mpSoundMgr.LoadSound("/Application/res/sound/sika2.wav");  
			CSoundEffects.neko1          = mpSoundMgr.LoadSound("/Application/res/sound/neko1.wav");  
			CSoundEffects.neko2          = mpSoundMgr.LoadSound("/Application/res/sound/neko2.wav");  
			CSoundEffects.nyou2          = mpSoundMgr.LoadSound("/Application/res/sound/nyou2.wav");  
			CSoundEffects.lalala1        = mpSoundMgr.LoadSound("/Application/res/sound/lalala1.wav");  
			CSoundEffects.lalala2        = mpSoundMgr.LoadSound("/Application/res/sound/lalala2.wav");  
			CSoundEffects.lalala3        = mpSoundMgr.LoadSound("/Application/res/sound/lalala3.wav");  
			CSoundEffects.leo1           = mpSoundMgr.LoadSound("/Application/res/sound/leo1.wav");  
			CSoundEffects.leo2           = mpSoundMgr.LoadSound("/Application/res/sound/leo2.wav");  
			CSoundEffects.kani1          = mpSoundMgr.LoadSound("/Application/res/sound/kani1.wav");  
			CSoundEffects.kani2          = mpSoundMgr.LoadSound("/Application/res/sound/kani2.wav");  
			CSoundEffects.itati1         = mpSoundMgr.LoadSound("/Application/res/sound/itati1.wav");  
			CSoundEffects.itati2         = mpSoundMgr.LoadSound("/Application/res/sound/itati2.wav");  
			CSoundEffects.kainusi1       = mpSoundMgr.LoadSound("/Application/res/sound/kainusi1.wav");  
			CSoundEffects.kainusi2       = mpSoundMgr.LoadSound("/Application/res/sound/kainusi2.wav");  
			CSoundEffects.hammer1        = mpSoundMgr.LoadSound("/Application/res/sound/hammer1.wav");  
			CSoundEffects.hammer2        = mpSoundMgr.LoadSound("/Application/res/sound/hammer2.wav");
			CSoundEffects.imomusi1       = mpSoundMgr.LoadSound("/Application/res/sound/imomusi1.wav");
			CSoundEffects.imomusi2       = mpSoundMgr.LoadSound("/Application/res/sound/imomusi2.wav");
			CSoundEffects.enzi1          = mpSoundMgr.LoadSound("/Application/res/sound/enzi1.wav");
			CSoundEffects.enzi2          = mpSoundMgr.LoadSound("/Application/res/sound/enzi2.wav");
			CSoundEffects.enzi3          = mpSoundMgr.LoadSound("/Application/res/sound/enzi3.wav");
			CSoundEffects.enzi4          = mpSoundMgr.LoadSound("/Application/res/sound/enzi4.wav");
			// se1040_1 and se1040_3 load 1040.wav and 1040-3.wav; no se1040_2 is loaded here.
			CSoundEffects.se1040_1       = mpSoundMgr.LoadSound("/Application/res/sound/1040.wav");
			CSoundEffects.se1040_3       = mpSoundMgr.LoadSound("/Application/res/sound/1040-3.wav");
			// bgm1 and bgm4 load through the sound-effect manager, not through the music playlist
			// that Initialize fills.
			CSoundEffects.bgm1           = mpSoundMgr.LoadSound("/Application/res/sound/bgm1.wav");
			CSoundEffects.bgm4           = mpSoundMgr.LoadSound("/Application/res/sound/bgm4.wav");
			CSoundEffects.auto1          = mpSoundMgr.LoadSound("/Application/res/sound/semiauto0.wav");
			CSoundEffects.auto2          = mpSoundMgr.LoadSound("/Application/res/sound/semiauto1.wav");
			CSoundEffects.auto3          = mpSoundMgr.LoadSound("/Application/res/sound/semiauto2.wav");
			CSoundEffects.auto4          = mpSoundMgr.LoadSound("/Application/res/sound/semiauto3.wav");
			CSoundEffects.ten1           = mpSoundMgr.LoadSound("/Application/res/sound/ten1.wav");
			CSoundEffects.ten2           = mpSoundMgr.LoadSound("/Application/res/sound/ten2.wav");
			CSoundEffects.kaze1          = mpSoundMgr.LoadSound("/Application/res/sound/kaze1.wav");
			CSoundEffects.kaze2          = mpSoundMgr.LoadSound("/Application/res/sound/kaze2.wav");
			CSoundEffects.taken1         = mpSoundMgr.LoadSound("/Application/res/sound/taken1.wav");
			CSoundEffects.taken2         = mpSoundMgr.LoadSound("/Application/res/sound/taken2.wav");
			CSoundEffects.taken3         = mpSoundMgr.LoadSound("/Application/res/sound/taken3.wav");
			CSoundEffects.taken4         = mpSoundMgr.LoadSound("/Application/res/sound/taken4.wav");
			CSoundEffects.taken5         = mpSoundMgr.LoadSound("/Application/res/sound/taken5.wav");
		}
}
}
