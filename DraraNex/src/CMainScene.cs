/*
 * Runs a whole game scene on the Pyg library, from loading through the title, play, result,
 * gallery and help screens. Initialize sets up the camera and the four shared unit lists, and
 * loads only what the loading sprite needs. UpdateScene then shows that sprite for two frames and
 * calls Loading once. Loading loads and slices every texture into tile sprites keyed by file name
 * and builds the managers, the six strip sprites, the gesture listener and the button callbacks.
 * Once CreateTexture sets mLoadComp, each UpdateScene processes gestures, updates the managers
 * according to the UI, gallery, result and help states, flushes the draw lists and re-registers
 * the listener, while Render draws the sprite batch and then the UI. Destroy detaches input, tears
 * down the managers and lists, and removes the textures by their keys.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;

using PSM_Pygmy_Lib;

namespace DraraNex{
	/// <summary>
	/// Scene that loads every texture and sprite, then drives the whole game each frame: the title,
	/// the main play state, the result and ending, the gallery and the help pages. Most state lives
	/// in the managers; this class decides which of them run in a given frame.
	/// </summary>
	public class CMainScene : CElravoSceneBase {
		#region member
		
		/// <summary>
		/// The only manager built in Initialize rather than in Loading(). UpdateScene calls its
		/// UpdateLoading on every frame before mLoadComp is set, and the loading sprite it adds is
		/// drawn during those frames. Gesture handlers also call its SetTarget and SetTargetHold,
		/// and UpdateScene calls its CheckElement.
		/// </summary>
		public SpriteManager mSpMane;
		/// <summary>
		/// Created in Loading(), so it is null on the first frames. Every use sits behind
		/// mLoadComp. Its Update runs only outside the title and the open gallery, and not in UI
		/// state 3.
		/// </summary>
		public StageManger mpStgMane;
		/// <summary>
		/// Updated in every loaded frame without a help page, except while the gallery is open or
		/// the result state is 5 or 6. In those states it holds the position FixPos gave it.
		/// </summary>
		public CurtainManager mpCurMane;
			
		/// <summary>
		/// Its mState steers most of UpdateScene. 0 is the title, 2 is the only state in which
		/// FrameCount and DayCount advance, and 3 runs UpdateResult and freezes the stage and the
		/// play UI. Handlers in this class also read the static UIManager.mpInstance for the result
		/// fields.
		/// </summary>
		public UIManager mpUiMane;
		/// <summary>
		/// Constructed in Loading() without Initialize. UpdateScene calls Initialize when mState
		/// becomes 1 and Destroy when it becomes 3. While mState is 2, Render draws it and most
		/// world updates are skipped.
		/// </summary>
		public GalleryManager mpGalleryMane;
		/// <summary>
		/// Created without an Initialize call. Its Update runs in every loaded frame with no help
		/// page and the gallery closed, title included.
		/// </summary>
		public AtkManager mpAtkMane;
		/// <summary>
		/// Its mStep is the help gate. Any non-zero value hides the regular UI in Render, pauses
		/// nearly all of UpdateScene, and sends every button press except BtnDemo to BtnHelp.
		/// BtnHelp rebuilds it if this field is null.
		/// </summary>
		public HelpManager mpHelpMane;
		/// <summary>
		/// Published as CUtil.mpDrawListRef in Initialize. Only its quads are queued here; it is
		/// never updated by this class.
		/// </summary>
		private CDUnitList mpDrawList;
		/// <summary>
		/// Published as CUtil.mpDogsListRef. Unlike the two draw lists, it is never cleared here.
		/// Its units update with mfInterp on every loaded frame with the gallery closed and no help
		/// page, title included.
		/// </summary>
		private CDUnitList mpDogs;
		/// <summary>
		/// Published as CUtil.mpDrawListBGRef. Its quads are queued right after mpDrawList's, and
		/// it is emptied the same way.
		/// </summary>
		private CUnitList mpDrawListBG;
		/// <summary>
		/// Published as CUtil.mpCharacterListRef. Its units update only outside the title and the
		/// open gallery, and then only while mpUiMane.isUiRender is true or the UI state is 3.
		/// </summary>
		private CUnitList mpCharacter;
		
		public Pyg_GestureListener mpListener;
		public bool mbFailedEntry;
		
		/// <summary>
		/// Six strip sprites. Indices 0 to 2 are grass tiles laid side by side, 3 is a band behind
		/// them, and 4 and 5 are bars at the bottom and top of the screen. They are filled in
		/// Loading(), so they are null until loading has run.
		/// </summary>
		public BaseSprite[] mpGrove = new BaseSprite[6];
		public bool mbTLFlag;
		public bool mbBLFlag;
		public bool mbBRFlag;
		public bool mbTRFlag;
		
		/// <summary>
		/// The one listener that every gesture handler is registered on. EnableTouchControls and
		/// DisableTouchControls attach and detach it as a whole, so they switch all of these
		/// gestures together.
		/// </summary>
		private Pyg_GestureListener mpScreenTapListener;
		private bool mbScreenTapped;
		/// <summary>
		/// The scaled start position of the current long press. LongPressMoveHandler hands it back
		/// to SetTargetHold, so a press that slides keeps pointing at where it began.
		/// </summary>
		private Vector2 mHoldTarget;
		/// <summary>
		/// Created and initialized in Loading(). Taps reach it through TouchElement. Its Update
		/// runs outside the title and the open gallery, and UpdateBodyState also stops in UI state
		/// 3.
		/// </summary>
		private BodyManager mpBodyMane;
		
		/// <summary>
		/// Frame counter. It runs the element check once every 20 frames.
		/// </summary>
		public int mEleCheckFrame;
		
		/// <summary>
		/// Set at the end of CreateTexture(). Rendering the UI, handling gestures and running the
		/// main update are all gated on it.
		/// </summary>
		public bool mLoadComp;
		/// <summary>
		/// Loading stage. 0 and 1 each use up one frame, 2 runs Loading(), and 3 is final and never
		/// changes again.
		/// </summary>
		public int mLoadStep;
		
		/// <summary>
		/// Frames counted in play state 2. Past 600 it forces a garbage collection and resets.
		/// </summary>
		public int mRefreshFrame;
		#endregion
		
		//--------------------------------------------------
		public override void
		Initialize(){
			// Initialize the camera
			InitCamera();
				
            // The view rect keeps a 960-wide logical screen. Its height follows the display aspect
            // ratio: at 960/544 it is 544. It is shifted down by the app's display Y offset.
            Pyg_RectF vpRect = new Pyg_RectF();
			vpRect.Left = 0.0f;
			vpRect.Top = 0.0f+ElravoApp.mpInstance.mDIspOfsY;
			vpRect.Width = 960.0f;	
			// For a 16:9 screen, 960 / 1.778 gives 540, so the view is slightly shorter than the
			// 544-high bounds set next.
			vpRect.Height = 960.0f / Pyg_Graphics.mpInstance.GContext.Screen.AspectRatio;	
			
			// The same rect object is reused for the bounds below. Only Width and Height are
			// reassigned, so Left 0 and Top at the display Y offset carry over to the bounds
			// window.
			mpCamera.SetViewRect (vpRect);
			
			// The camera bounds are fixed to the full 960x544 stage, whatever the aspect ratio is.
			vpRect.Width = 960.0f;
			vpRect.Height = 544.0f;
			mpCamera.SetViewBoundsWindow(vpRect);
		
			// Limits zoom-in to a 300-wide view. The height keeps the same aspect, e.g. 300 /
			// (960/544) = 170.
			mpCamera.SetMinWidthHeight(300.0f,
			                           300.0f/Pyg_Graphics.mpInstance.GContext.Screen.AspectRatio);

			// Initialize the matrices
            InitMatrices();
			
			// Set background color
			Pyg_Graphics.mpInstance.GContext.SetClearColor(0,0,0,128);
			
			 // Tell the sprite library the maximum number of sprites to expect in this scene
            Pyg_SpriteBatch.InitSpriteBatchClass(6000);
			

            // Each list is created only here, once per scene. mpDogs and mpCharacter are updated
            // with mfInterp in UpdateScene, while mpDrawList and mpDrawListBG only have their
            // quads queued and are then emptied.
            mpDrawList =  new CDUnitList();
            mpDrawListBG =  new CUnitList();
            mpDogs =  new CDUnitList();
            mpCharacter =  new CUnitList();
			
			// Other classes reach these lists through the CUtil statics. They must be set before
			// any sprite or unit that adds itself to a list is created.
			CUtil.mpDrawListRef = mpDrawList;
			CUtil.mpDrawListBGRef = mpDrawListBG;
			CUtil.mpCharacterListRef = mpCharacter;
			CUtil.mpDogsListRef = mpDogs;
			
			mSpMane = new SpriteManager();
			// It must be initialized before AddLoadingSprite below. UpdateScene also calls its
			// UpdateLoading on the first two frames.
			mSpMane.Initialize();
			
			// Only the loading-screen textures are loaded here, so the loading sprite can be drawn
			// during the frames before Loading() does the heavy work.
			LoadPreTexture();
			// This must follow LoadPreTexture. Each Create names a texture by the file-name key
			// under which that load registered it.
			CreatePreTexture();
			// This sprite is what the first two frames show. Sprites are drawn through Render's
			// DrawAll even before mLoadComp, and UpdateLoading drives this one until Loading() has
			// run.
			mSpMane.AddLoadingSprite();
				
			// White applies to everything Pyg_Text.RenderAll draws at the end of Render.
			Pyg_Text.SetTextColor(255,255,255);
			
			// Scene state code handed to the base class.
			miState = 100;
			

		}
		
		/// <summary>
		/// Heavy load step. UpdateScene() calls it exactly once, at mLoadStep 2, after two frames
		/// that showed the loading sprite. Everything runs synchronously within that one frame.
		/// </summary>
		public override void Loading () {
			
			// Gallery textures are loaded and turned into sprites before the main set. Both steps
			// skip anything already loaded or created, so repeated calls never add duplicates.
			LoadGalleryTexture();
			// This must follow LoadGalleryTexture, because it builds a sprite only for a texture
			// that IsTextureLoaded reports as present.
			CreateGalleryTexture();
			
			LoadTexture();
			// CreateTexture() sets mLoadComp at its end. The managers below are still created in
			// this same call, so they all exist before the next UpdateScene() reads them.
			CreateTexture();
	
			// Managers are built in a fixed order: stage, curtain, body, the strip sprites, the
			// listener, UI, gallery, attack and help. The strips look up sprites that
			// CreateTexture has just added.
			mpStgMane = new StageManger();
			mpStgMane.Initialize ();
			// -1 here means no view target has been chosen yet.
			mpStgMane.mViewTargrt = -1;
			// This is the starting target before any touch. It is given in the same coordinates
			// TapUpHandler passes after multiplying by mDifScale.
			mSpMane.SetTarget(new Vector2(300.0f,250.0f));

			mpCurMane = new CurtainManager ();
			mpCurMane.Initialize ();
			
			mpBodyMane = new BodyManager ();
			mpBodyMane.Init ();
		
			// Bottom bar. It sits 100 below the draw height and is 960x200, so half of it hangs
			// below the visible area.
			mpGrove[4] = new BaseSprite();
			// GetTileSprite finds this sprite by the key CreateTexture registered. CreateTexture
			// has already run above, so the lookup succeeds.
			mpGrove[4].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("menu_bg.png");
            mpGrove[4].mRange[0] =960;
			mpGrove[4].mRange[1] =200;
			// Every strip uses mStgWidth as its X. The bars and the band share one X, while the
			// grass tiles are offset from it by a tile width.
			mpGrove[4].mPos.X = (float)ElravoApp.mpInstance.mStgWidth;
			mpGrove[4].mPos.Y = (float)ElravoApp.mpInstance.mDrawHeight+100;
			// The bars get Zdepth 0.1, and the band and grass get 0.31. These are the only depths
			// set in this class.
			mpGrove[4].Zdepth = 0.1f;

			// Top bar. It is centred at Y -100, so only its lower half overlaps the screen.
			mpGrove[5] = new BaseSprite();
			mpGrove[5].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("menu_bg.png");
            mpGrove[5].mRange[0] =960;
			mpGrove[5].mRange[1] =200;
			mpGrove[5].mPos.X = (float)ElravoApp.mpInstance.mStgWidth;
			mpGrove[5].mPos.Y = (float)-100;
			mpGrove[5].Zdepth = 0.1f;
			
			// Band centred on its own height, e.g. draw height minus 110/2 = 55.
			mpGrove[3] = new BaseSprite();
			mpGrove[3].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("menu_bg.png");
            mpGrove[3].mRange[0] =760;
			mpGrove[3].mRange[1] =110;
			mpGrove[3].mPos.X = (float)ElravoApp.mpInstance.mStgWidth;
			mpGrove[3].mPos.Y = (float)ElravoApp.mpInstance.mDrawHeight-mpGrove[3].mRange[1]/2;
			mpGrove[3].Zdepth = 0.31f;
			
			// The three grass tiles share one texture. They are placed one tile width left of, at,
			// and one tile width right of the stage width, and each uses its own row (0, 1, 2).
			// All three sit 92 above the bottom edge.
			mpGrove[0] = new BaseSprite();
			mpGrove[0].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("kusa.png");
            // kusa.png is sliced in CreateTexture into 320x34 tiles. Tile 0 therefore gives each
            // grass strip a size of 320 by 34.
            mpGrove[0].mRange[0] = mpGrove[0].pSprite.GetTileWidth(0);
			mpGrove[0].mRange[1] = mpGrove[0].pSprite.GetTileHeight(0);
			// With 320-wide tiles, tile 0 sits at mStgWidth - 320, tile 1 at mStgWidth and tile 2
			// at mStgWidth + 320.
			mpGrove[0].mPos.X = (float)ElravoApp.mpInstance.mStgWidth - mpGrove[0].mRange[0];
			// With a 34-high tile, Y is mDrawHeight - 34 - 92, that is, mDrawHeight - 126.
			mpGrove[0].mPos.Y = (float)ElravoApp.mpInstance.mDrawHeight- mpGrove[0].mRange[1] - 92;
			mpGrove[0].Zdepth = 0.31f;
			
			mpGrove[1] = new BaseSprite();
			mpGrove[1].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("kusa.png");
            mpGrove[1].mRange[0] = mpGrove[1].pSprite.GetTileWidth(0);
			mpGrove[1].mRange[1] = mpGrove[1].pSprite.GetTileHeight(0);
			// mpGrove[0] never sets mRow, so it keeps the field's default. This strip and the next
			// set rows 1 and 2 explicitly.
			mpGrove[1].mRow = 1;
			mpGrove[1].mPos.X = (float)ElravoApp.mpInstance.mStgWidth;
			mpGrove[1].mPos.Y = (float)ElravoApp.mpInstance.mDrawHeight- mpGrove[1].mRange[1] - 92;
			mpGrove[1].Zdepth = 0.31f;
			
			mpGrove[2] = new BaseSprite();
			mpGrove[2].pSprite = Pyg_Graphics.SpriteMgr.GetTileSprite("kusa.png");
            mpGrove[2].mRange[0] = mpGrove[2].pSprite.GetTileWidth(0);
			mpGrove[2].mRange[1] = mpGrove[2].pSprite.GetTileHeight(0);
			mpGrove[2].mRow = 2;
			mpGrove[2].mPos.X = (float)ElravoApp.mpInstance.mStgWidth + mpGrove[2].mRange[0];
			mpGrove[2].mPos.Y = (float)ElravoApp.mpInstance.mDrawHeight- mpGrove[2].mRange[1] - 92;
			mpGrove[2].Zdepth = 0.31f;

			// gesture listener
			mpScreenTapListener = new Pyg_GestureListener();
			// The listener covers the full physical screen. Handlers scale the coordinates
			// themselves where they need to.
			mpScreenTapListener.Init(new Pyg_RectF(0, 0, Pyg_Graphics.mpInstance.GContext.Screen.Width-1, Pyg_Graphics.mpInstance.GContext.Screen.Height-1));
			
			// There is one delegate per gesture kind. DragStart, PinchStart, LongPEnd and
			// LongPCancel have empty handlers but are registered like the rest.
			GestureEvent_DragStart eventDragStart = new GestureEvent_DragStart(DragStartHandler);
			GestureEvent_DragMove eventDragMove   = new GestureEvent_DragMove(DragMoveHandler);
			GestureEvent_DragEnd  eventDragEnd    = new GestureEvent_DragEnd(DragEndHandler);
			
			GestureEvent_PinchStart eventPinchStart = new GestureEvent_PinchStart(PinchStartHandler);

			GestureEvent_TapUp eventTap = new GestureEvent_TapUp(TapUpHandler);
			
			GestureEvent_LongPStart eventLPStart = new GestureEvent_LongPStart(LongPressStartHandler);
			GestureEvent_LongPMove eventLPMove   = new GestureEvent_LongPMove(LongPressMoveHandler);
			GestureEvent_LongPEnd  eventLPEnd    = new GestureEvent_LongPEnd(LongPressEndHandler);
			GestureEvent_LongPCancel  eventLPCancel    = new GestureEvent_LongPCancel(LongPressCancelHandler);
			
			// The listener is only created here. It receives input only after
			// EnableTouchControls() registers it, which UpdateScene() does every frame once
			// loading is complete.
			mpScreenTapListener.RegisterDelegate(eventDragStart);
			mpScreenTapListener.RegisterDelegate(eventPinchStart);
			mpScreenTapListener.RegisterDelegate(eventDragMove);
			mpScreenTapListener.RegisterDelegate(eventDragEnd);
			mpScreenTapListener.RegisterDelegate(eventTap);
			
			mpScreenTapListener.RegisterDelegate(eventLPStart);	
			mpScreenTapListener.RegisterDelegate(eventLPMove);	
			mpScreenTapListener.RegisterDelegate(eventLPEnd);	
			mpScreenTapListener.RegisterDelegate(eventLPCancel);

			// Every detector the handlers below depend on must be enabled, or its events never
			// arrive. Pinch is enabled even though its handler is empty.
			mpScreenTapListener.EnableDetector(DetectorType.LongPressDetector);
			mpScreenTapListener.EnableDetector(DetectorType.TapDetector);
			mpScreenTapListener.EnableDetector(DetectorType.DragDetector);
			mpScreenTapListener.EnableDetector(DetectorType.PinchDetector);

			
			
			
			// UIManager.Initialize has to run before the SetCustomTouchUp calls below, because
			// they reach into its button fields.
			mpUiMane = new UIManager ();
			
			mpUiMane.Initialize();
			
			// These handlers take an index like every button handler, but they use it only to pass
			// it on to BtnHelp.
			mpUiMane.mBtnStart.SetCustomTouchUp (new ButtonEvent_TouchUp (ButtonEnd));
			mpUiMane.BtnFace.SetCustomTouchUp (new ButtonEvent_TouchUp (BtnFaceChange));
			mpUiMane.mBtnAuto.SetCustomTouchUp (new ButtonEvent_TouchUp (BtnAuto));
			
			// Both book buttons share one handler. The index passed here (0 or 1) tells them
			// apart.
			mpUiMane.mpBtnBook.SetCustomTouchUp (new ButtonEvent_TouchUp (ButtonBook),0);
			mpUiMane.mpBtnBook2.SetCustomTouchUp (new ButtonEvent_TouchUp (ButtonBook),1);
			mpUiMane.mBtnHelp.SetCustomTouchUp (new ButtonEvent_TouchUp (BtnHelp));
			
			// Twelve gallery item buttons. The index goes to BookSelect unchanged.
			for(int i=0;i<12;++i){
				// The loop indexes mItemBtn directly, so UIManager must have created at least 12
				// item buttons, or an IndexOutOfRangeException is thrown here.
				mpUiMane.mItemBtn[i].SetCustomTouchUp (new ButtonEvent_TouchUp (ButtonBookSelect),i);
			}
		
			mpUiMane.mDitailClose.SetCustomTouchUp (new ButtonEvent_TouchUp (ButtonDitailClose));
			
			// Four element buttons, indexed 0 to 3.
			for(int i=0;i<4;++i){
			// The same precondition applies with four entries in mpBtnEle. PushElement receives 0
			// to 3.
			mpUiMane.mpBtnEle[i].SetCustomTouchUp (new ButtonEvent_TouchUp (BtnElement),i);
			}
			// Five gallery page links. The index is the page number handed to SetPage.
			for(int i=0;i<5;++i){
				// BtnGalleryLink acts on these only while the gallery is open and not sliding.
				// Otherwise a press just plays the link sound.
				mpUiMane.mBtnLink[i].SetCustomTouchUp (new ButtonEvent_TouchUp (BtnGalleryLink),i);
			}
			
			mpUiMane.mBtnTuto.SetCustomTouchUp (new ButtonEvent_TouchUp (BtnTuto));
			
			mpUiMane.mBtnDemo.SetCustomTouchUp (new ButtonEvent_TouchUp (BtnDemo));
			
			mpUiMane.mBtnBoard.SetCustomTouchUp (new ButtonEvent_TouchUp (BtnBoard));
			
			// It is not initialized here. UpdateScene calls its Initialize when mState is set to
			// 1.
			mpGalleryMane = new GalleryManager();
			
			mpAtkMane = new AtkManager ();
			
			mpHelpMane = new HelpManager();
			// Help starts with whatever mStep Initialize leaves. Any non-zero step pauses the
			// regular update and render from the first loaded frame.
			mpHelpMane.Initialize();

			// This track starts when loading finishes. TapUpHandler later switches tracks on
			// reaching result state 5 and stops music when result state 6 is tapped.
			Pyg_MusicManager.mpInstance.PlayMusic (CGameMusic.yakennokoe);
			
		}


		/// <summary>
		/// Draws one frame. All sprites are drawn in one batch, then the UI on top, but only after
		/// loading and only while no help page is open. It always returns false.
		/// </summary>
		public override bool
		Render(){
			bool bReDraw=false;
		
			// This uses the clear colour set in Initialize.
			Pyg_Graphics.mpInstance.GContext.Clear();
	

			// DrawAll draws every registered sprite in one batch. This part runs even before
			// mLoadComp, which is how the loading sprite appears on the first frames.
			Pyg_SpriteBatch.StartSpriteDraw();
			Pyg_Graphics.mpInstance.mpSpriteMgr.DrawAll();
			Pyg_SpriteBatch.FinishSpriteDraw();
			
			
			
			// Before loading finishes, the managers used below do not exist yet.
			if(mLoadComp){
					
			
				// While a help page is open, help step is non-zero and the regular UI is not
				// drawn.
				if(mpHelpMane.mStep==0){
				// mState 0 uses RenderTitle, and every other state, including the result state 3,
				// uses the regular Render.
				if(mpUiMane.mState!=0){
					mpUiMane.Render ();
			
				}else{
					mpUiMane.RenderTitle ();
				}
				// Gallery state 2 is the open gallery, drawn over the current UI together with its
				// item buttons.
				if(mpGalleryMane.mState==2){
				 mpGalleryMane.Render();
					mpUiMane.RenderItemBtn();
				}
				}
			}
			
			// Queued text is drawn after the sprites and the UI, so it ends up on top. This runs
			// whether or not loading is done.
			Pyg_Text.RenderAll();
			
			Pyg_Graphics.mpInstance.GContext.SwapBuffers();
			return bReDraw;
		}
		
		/// <summary>
		/// Placeholder update thread. It only spins until a stop is requested, because all real
		/// work is done in UpdateScene().
		/// </summary>
		public override void
		UpdateLoop(){
			// Update loop
			do{
				
			} 
			while(!mbStopUpdate);	// Run the thread until it receives stop request
			
			// Update thread done
			if ( Pyg_Debug.mbDebug_ThreadText ){
				System.Console.WriteLine("Update() thread terminated.");
			}
		}
		/// <summary>
		/// Per-frame logic. The order matters: gestures are processed first, then the load stages,
		/// then the managers. The draw lists are flushed only after all of them have updated, and
		/// the second UI pass runs after the flush.
		/// </summary>
		public override void
		UpdateScene(){
			if(mLoadComp){
			// Gestures are only processed once the handlers' targets exist.
			Pyg_TouchInput.ProcessGestures();
			}
			// These two no-op stages give the loading sprite at least two rendered frames before
			// Loading() blocks.
			if(mLoadStep==0){
				// For example, the first call moves 0 to 1 and the second moves 1 to 2. The third
				// runs Loading() and moves 2 to 3. CreateTexture sets mLoadComp inside that call,
				// so the mLoadComp check below is already true in the same UpdateScene, and the
				// managers update on the same frame Loading() finishes.
				mLoadStep=1;
			}else if(mLoadStep==1){
				mLoadStep=2;
			}else if(mLoadStep==2){
				Loading();
				mLoadStep=3;
			}
			
			if(mLoadComp){
			// Everything down to mpHelpMane.Update is skipped while a help page is open. The day
			// counter, the curtain, the gallery, the world and the strip sprites all freeze during
			// help.
			if (mpHelpMane.mStep == 0) {
					
			
				// Play state 2 is the only state in which time passes. A day is 30000 frames of
				// it.
				if (mpUiMane.mState == 2) {
					// FrameCount counts only state-2 frames, not help or gallery frames. The frame
					// that brings it to 30000 adds one day and sets it back to 0.
					mpUiMane.FrameCount++;
					
					// mRefreshFrame also advances only in state 2, so the collection interval
					// below is measured in play frames.
					mRefreshFrame++;
					
					if(ElravoApp.mpInstance.isDebug){
						if (mpUiMane.FrameCount >= 30000) {
							mpUiMane.DayCount++;
							mpUiMane.FrameCount = 0;
						}
					}else{
					if (mpUiMane.FrameCount >= 30000) {
						mpUiMane.DayCount++;
						mpUiMane.FrameCount = 0;
					}
					}
					
					// A full collection runs every 601 play frames, instead of whenever the
					// collector decides to run.
					if(mRefreshFrame>600){
						
						mRefreshFrame=0;
						// With forceFullCollection set to true, GetTotalMemory runs a full
						// collection before it measures. The returned size is discarded, so the
						// call is made only for the collection. For example, frame 601 of play
						// passes the > 600 test and resets the counter to 0 first.
						GC.GetTotalMemory(true);
						
						
					}

					
				}
				// The day counter is capped at 9999, whatever state the game is in.
				if(mpUiMane.DayCount>9999){
					// The clamp sits outside the state-2 block, so it also pulls back a DayCount
					// raised above 9999 in any other state.
					mpUiMane.DayCount=9999;
				}
				
				// Gallery state machine. 1 means initialize (Initialize presumably moves it on), 2
				// means open, and 3 means tear down. After teardown it goes back to 0 and restores
				// the play buttons or the title buttons, depending on the UI state.
				if(mpGalleryMane.mState == 1){
					// This branch runs on every frame in which mState is still 1. Initialize runs
					// again each frame until mState moves on.
					mpGalleryMane.Initialize();
				}else if(mpGalleryMane.mState == 3){
					// Teardown happens within one frame: Destroy, then mState 0, then the button
					// set. UI state 2 restores the play buttons, and every other UI state, title
					// and result included, restores the title buttons.
					mpGalleryMane.Destroy();
					mpGalleryMane.mState =0;
					if(mpUiMane.mState==2){
						mpUiMane.SetMainBtn();
					}else{
						mpUiMane.SetTitleBtn();
					}
				}
				// While the gallery is open, the world, the curtain and the sprites are frozen.
				if(mpGalleryMane.mState!=2){
				// The attack manager pauses only for the open gallery and for help. It keeps
				// running on the title and during the result states.
				mpAtkMane.Update ();
				// Result states 5 and 6 leave the curtain where TapUpHandler pinned it with
				// FixPos.
				if(UIManager.mpInstance.mResultState != 5 &&
					UIManager.mpInstance.mResultState!= 6 ){
				mpCurMane.Update();
				}
				// UpdateSprite runs in every UI state, title included, while mSpMane.Update below
				// runs only outside the title.
				mSpMane.UpdateSprite ();
				}
						
				// World and body simulation run only outside the title and outside the gallery. In
				// state 3 the stage and the body state stop changing, but the body and the
				// characters keep animating for the result screen.
				if (mpUiMane.mState != 0 &&
					mpGalleryMane.mState!=2) {
					
					mSpMane.Update ();
						
						
					if(mpUiMane.mState!=3){
					mpStgMane.Update();
					}

					// The body animation keeps running in state 3, while the stage and the body
					// state above and below stop there.
					mpBodyMane.Update ();
					
					if(mpUiMane.mState!=3){
					mpBodyMane.UpdateBodyState ();
					}
					
					if(mpUiMane.isUiRender || mpUiMane.mState == 3){
					// mfInterp comes from the scene base class and is passed unchanged to both
					// unit lists that take it.
					mpCharacter.Update (mfInterp);
					}
					
					if(mpUiMane.mState == 3){
					// UpdateResult is the only result-screen update here. The play UI updates
					// below stop in state 3, so this is what advances the result.
					mpUiMane.UpdateResult ();
					}
				
				}
				
				// Result state 5 runs the ending roll.
				if(UIManager.mpInstance.mResultState ==5){
					
					// This runs in any UI or gallery state, as long as the result state is 5 and
					// no help page is open.
					SpriteManager.mpInstance.UpdatePreLog ();
				}
				
					
				if(mpGalleryMane.mState!=2){
				// Dogs update in every UI state, title and state 3 included, and pause only for
				// the open gallery and help.
				mpDogs.Update (mfInterp);
				}
				if (mpUiMane.mState == 0) {
					if(mpGalleryMane.mState!=2){
					// The title update runs only with the gallery closed. Its second pass,
					// UpdateTitle2, runs after the draw lists are flushed.
					mpUiMane.UpdateTitle ();
					}
				} else {
					if(mpGalleryMane.mState!=2){
					// The element check runs once every 20 frames.
					mEleCheckFrame++;
					if(mEleCheckFrame >=20){
						mSpMane.CheckElement ();
						mEleCheckFrame = 0;
					}
						// In state 3 the grass, the band and the play UI stop updating. The top
						// and bottom bars below keep running.
						if(mpUiMane.mState!=3){
					mpGrove[0].Update ();
					mpGrove[1].Update ();
					mpGrove[2].Update ();
					mpGrove[3].Update ();
					// mpUiMane.Update, UpdateBodyState and UpdateEnvState all stop in state 3,
					// which leaves the result screen to UpdateResult above.
					mpUiMane.Update ();

					mpUiMane.UpdateBodyState();
					mpUiMane.UpdateEnvState ();
						}
					}
				}
					if(mpGalleryMane.mState == 2){
				// The gallery content and the book update in this first pass. Their button
				// updates, UpdateBtn and UpdateItemBtn, come in the second pass after the draw
				// lists are flushed.
				mpGalleryMane.Update ();
				mpUiMane.UpdateBook ();
					
				}
				
					// The two bars update in every loaded frame without a help page, title, open
					// gallery and state 3 included.
					mpGrove[4].Update ();
					mpGrove[5].Update ();
					
					
				
				
				
				
			}
				// This call sits outside the mStep == 0 gate, so help keeps updating in every
				// loaded frame, including while a help page pauses everything else.
				mpHelpMane.Update();
				
			}else{
				// This is reached only on the first two UpdateScene calls. On the third, Loading()
				// has already set mLoadComp by the time the check above is made.
				mSpMane.UpdateLoading ();
			}
			
			// Registered every frame after load. This undoes any DisableTouchControls() made by a
			// handler during the previous frame, so a disable only suppresses input until the next
			// update.
			if(mLoadComp){
				// The listener is registered on every loaded frame. This method makes no check for
				// an existing registration.
				EnableTouchControls();
			}
			
			// Quad start indices must be recomputed before the lists add their quads.
			Pyg_Graphics.SpriteMgr.CalculateAllQuadStartIndices();
			
			// Each list is emptied right after its quads are queued. Units have to re-add
			// themselves every frame to stay visible.
			mpDrawList.AddQuads();
			// Only the unit collection is cleared. The list object itself stays, because CUtil
			// still holds a reference to it.
			mpDrawList.mpUnits.Clear();
			mpDrawListBG.AddQuads();
			mpDrawListBG.mpUnits.Clear();
			
			// The second UI pass runs after the draw lists have been flushed. It follows the same
			// title, play and gallery split as above, and state 3 gets no second pass.
			if(mLoadComp && mpHelpMane.mStep==0){
				if(mpGalleryMane.mState!=2){
					if(mpUiMane.mState==0){
						mpUiMane.UpdateTitle2();
					}else if(mpUiMane.mState!=3){
						mpUiMane.Update2();
					}
				}
				if(mpGalleryMane.mState==2){
					// The gallery's button updates run only in this pass after the flush. Render
					// draws the same pair, gallery plus item buttons, while mState is 2.
					mpGalleryMane.UpdateBtn();
					mpUiMane.UpdateItemBtn();
				}
			}
			
			// Per-frame cleanup of the batch, sprite and texture managers, done last so that
			// nothing released is still used this frame.
			Pyg_Graphics.mpInstance.mpBatchMgr.CleanUp();
			Pyg_Graphics.mpInstance.mpSpriteMgr.CleanUp();
			Pyg_Graphics.mpInstance.mpTextureMgr.CleanUp();
		}
		
		/// <summary>
		/// Input is detached first, so no gesture or button handler can run against managers that
		/// are being nulled below.
		/// </summary>
		public override void 
		Destroy(){
			Pyg_TouchInput.DisableEmptyTouchHandling ();
			Pyg_TouchInput.DeregisterAllEmptyTouchDelegates ();
			// The listener is deregistered before the field is nulled below, while the reference
			// is still available to pass in.
			Pyg_TouchInput.DeregisterGestureListener(mpScreenTapListener);
			mpScreenTapListener  = null;
			
			mpUiMane.Destroy();
			mpUiMane=null;
			
			
			
			// The sprite manager is destroyed before the unit lists and the draw lists, and the
			// library's sprite registry is emptied after all of them.
			mSpMane.Destroy();
			mSpMane=null;
			
			mpCharacter.Destroy ();
			mpCharacter = null;
			
			mpDogs.Destroy ();
			mpDogs = null;
			
			mpBodyMane.Destroy ();
			mpBodyMane = null;
			
			mpStgMane.Destroy ();
			mpStgMane = null;
			
			// The draw lists are destroyed after the managers and lists that feed them.
			mpDrawList.Destroy();
			mpDrawList=null;
			
            mpDrawListBG.Destroy();
			mpDrawListBG=null;
			
			// Shared batch data and every registered sprite are cleared before UnloadTextures
			// removes the textures those sprites were created from.
			Pyg_SpriteBatch.ClearSharedData();
			Pyg_Graphics.mpInstance.mpSpriteMgr.RemoveAll();
			
		
			// UnloadTextures removes the main set by key, and it also removes the three
			// loading-screen textures loaded in Initialize.
			UnloadTextures();
			
		}
		
		#region gesture
/// <summary>
/// Tap handler. Coordinates are scaled into game space. The tap moves the target, touches an
/// element, advances the tutorial, steps the result sequence, advances help, and closes any open
/// gallery detail.
/// </summary>
public void TapUpHandler(Vector2 v2StartPos, Vector2 v2EndPos) {
	
		
	// Both positions are multiplied by mDifScale, but only v2EndPos is used below. Drag and
	// long-press-move deltas are not scaled this way.
	v2StartPos = v2StartPos.Multiply(ElravoApp.mpInstance.mDifScale);
	v2EndPos = v2EndPos.Multiply(ElravoApp.mpInstance.mDifScale);
	
	// This flag is set here and never cleared in this class.
	mbScreenTapped = true;
		// The target and TouchElement are updated on every tap, whatever the UI state or help
		// step. A tap that also advances help or a result state still moves the target.
		mSpMane.SetTarget (v2EndPos);
		
		mpBodyMane.TouchElement (v2EndPos);
		
		Console.WriteLine ("TapUp");
		
		if(UIManager.mpInstance.isTutorial){
			// While isTutorial is set, any tap advances the tutorial in addition to the tutorial
			// button's own BtnTuto handler.
			mpUiMane.PushTuto ();
		}
		
		// Result state 6 is the last one. A tap there stops the music, returns to the title, and
		// drops input until the next frame.
		if(UIManager.mpInstance.mResultState == 6){
			UIManager.mpInstance.mResultState = 0;
			Pyg_MusicManager.mpInstance.StopMusic();
			UIManager.mpInstance.SetTitle();
			DisableTouchControls();
		}else if(UIManager.mpInstance.mResultState >1){
			if(UIManager.mpInstance.mResultState!=5){
			UIManager.mpInstance.mResultState ++;
			if(UIManager.mpInstance.mResultState ==5){
				Pyg_MusicManager.mpInstance.Volume = 1;
				CurtainManager.mpInstance.FixPos ();
				if(UIManager.mpInstance.mEndState == 2){
				// mEndState 2 selects this track, and any other value plays the other one.
				Pyg_MusicManager.mpInstance.PlayMusic (CGameMusic.yakennokoe_g);
				}else{
					Pyg_MusicManager.mpInstance.PlayMusic (CGameMusic.imanoending);
				}
			}
			}else{
				// While the ending runs (state 5), a tap jumps the scroll offset to the roll
				// position minus the logo offset.
				UIManager.mpInstance.mEndingOfsY = UIManager.mpInstance.mEndingRollY - UIManager.mpInstance.mEndingLogOfs;
			}
		}
		
		if(mpHelpMane.mStep>0){
			// Any tap advances help while a page is open. Button presses reach UpdateStep
			// separately through BtnHelp.
			mpHelpMane.UpdateStep ();
		}
		
		if(GalleryManager.mpInstance.IsDetail){
			// Any tap closes the gallery detail view. The target and element updates above have
			// already run for this same tap.
			GalleryManager.mpInstance.IsDetail = false;
		}
}
/// <summary>
/// The start position is stored so that later moves keep holding the same point.
/// </summary>
public void LongPressStartHandler(Vector2 v2start) {
	// The start position is scaled like tap positions, so mHoldTarget and SetTarget use the same
	// coordinates as TapUpHandler.
	v2start = v2start.Multiply(ElravoApp.mpInstance.mDifScale);
	mHoldTarget = v2start;
		mSpMane.SetTarget (v2start);
}
		
/// <summary>
/// The move delta is ignored. The hold stays on the point where the press started.
/// </summary>
public void LongPressMoveHandler(Vector2 v2delta) {
		mSpMane.SetTargetHold (mHoldTarget);
}
public void LongPressEndHandler(Vector2 v2FinalPos, Vector2 v2Delta) {
}
		
public void LongPressCancelHandler(Vector2 v2FinalPos, Vector2 v2Delta) {
}

public void DragStartHandler(Vector2 v2) {

}

/// <summary>
/// Downward drags of more than 50 set a mode. A drag of more than 50 to the left gives mode 1, more
/// than 50 to the right gives mode 2, anything else gives mode 3. With no player (id -1) the drag
/// does nothing.
/// </summary>
public void DragMoveHandler(Vector2 v2Delta) {
	// The delta is not scaled by mDifScale, so the 50 thresholds apply to raw touch units. For
	// example, a delta of (-60, 70) gives mode 1, (30, 70) gives mode 3, and (80, 40) does nothing
	// because Y is not above 50.
	if(v2Delta.Y > 50 && mSpMane.mPlayerId != -1){
	BaseElravo elravo = mSpMane.GetElravo ();
			
			if(v2Delta.X < -50){
			
				
				Console.WriteLine ("Marking");
				elravo.SetMode (1);
			}else if(v2Delta.X > 50){
			
				Console.WriteLine ("Marking");
				elravo.SetMode (2);
			}else{
				Console.WriteLine ("Sand");
				elravo.SetMode (3);
			}
	}
	
}

public void DragEndHandler(Vector2 v2StartPos, Vector2 v2EndPos) {
	Console.WriteLine ("DragEnd s_x:" + v2StartPos.X + "s_y:" + v2StartPos.Y + "e_x:" + v2EndPos.X + " e_y:" + v2EndPos.Y );
	
	// A drag that ends at or above the top edge (Y <= 0) sets mode 4. The elravo is null-checked
	// before use.
	if(v2EndPos.Y <=0    && mSpMane.mPlayerId != -1){
	BaseElravo elravo = mSpMane.GetElravo ();
		Console.WriteLine ("Sit");
		if(elravo != null){
		elravo.SetMode (4);
		}
	}
	
}

public void PinchStartHandler(Vector2 v2a, Vector2 v2b) {
	
}
		
		#endregion
		
		#region event
		
		/// <summary>
		/// Every button handler below except BtnDemo follows the same pattern: while a help page is
		/// open, the press only advances help.
		/// </summary>
		private void ButtonEnd(Vector2 v2Start, Vector2 v2Final,int index) {
		
			// While help is open, the press is passed to BtnHelp and this handler returns. A press
			// therefore never does both things.
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			mpUiMane.TitleEnd ();
			// Input drops until the next frame, so the title transition cannot be triggered twice
			// by the same touch.
			DisableTouchControls ();
		}
		
		private void BtnFaceChange(Vector2 v2Start, Vector2 v2Final,int index) {
		
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			SpriteManager.mpInstance.SetFace ();
			
			
		}
		
		
		private void BtnAuto(Vector2 v2Start, Vector2 v2Final,int index) {
		
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			mpUiMane.SetAuto();
			
			
		}
		
		
		private void ButtonLoad(Vector2 v2Start, Vector2 v2Final,int index) {
			
		}
		
		/// <summary>
		/// Shared by the two book buttons. index is 0 for mpBtnBook and 1 for mpBtnBook2, as set in
		/// Initialize.
		/// </summary>
		private void ButtonBook(Vector2 v2Start, Vector2 v2Final,int index) {
		
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			// PushBook receives that 0 or 1 unchanged.
			mpUiMane.PushBook(index);
			// Same single-frame input drop after opening the book.
			DisableTouchControls ();
		}
		
		private void ButtonComp(Vector2 v2Start, Vector2 v2Final,int index) {
			
		}
		public void ButtonBookSelect(Vector2 v2Start, Vector2 v2Final,int index) {
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			
			// index is the item button's position, 0 to 11, from the loop in Initialize.
			mpUiMane.BookSelect(index);
			
		}
		
		public void ButtonDitailClose(Vector2 v2Start, Vector2 v2Final,int index) {
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			mpUiMane.DitailClose ();
		}
		
		public void BtnElement(Vector2 v2Start, Vector2 v2Final,int index) {
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			// index is the element button's position, 0 to 3.
			mpUiMane.PushElement (index);
		}
		public void BtnTuto(Vector2 v2Start, Vector2 v2Final,int index) {
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			mpUiMane.PushTuto ();
		}
		/// <summary>
		/// This handler has no help check, so it acts even while a help page is open.
		/// </summary>
		public void BtnDemo(Vector2 v2Start, Vector2 v2Final,int index) {
			mpUiMane.PushDemo();
		}
		public void BtnBoard(Vector2 v2Start, Vector2 v2Final,int index) {
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			mpUiMane.PushBoard();
		}

		public void BtnGalleryLink(Vector2 v2Start, Vector2 v2Final,int index) {
			if(mpHelpMane.mStep!=0){
				BtnHelp(v2Start,v2Final,index);
				return;
			}
			
			Console.WriteLine ("Link");
			// A page change needs the gallery open (mState 2) and no slide in progress (mSlideStep
			// 0). Otherwise the press changes nothing, but the sound below still plays.
			if(mpGalleryMane.mState == 2 && mpGalleryMane.mSlideStep ==0){
				mpGalleryMane.SetPage(index);
			}
			Pyg_SoundManager.mpInstance.PlaySound (CSoundEffects.inu4_Wav, 1.0f, true);
		}
		
		/// <summary>
		/// Help only advances on the title (mStateTitle 0) or while the play UI is shown. If the
		/// manager was cleared it is rebuilt first, then advanced.
		/// </summary>
		public void BtnHelp(Vector2 v2Start, Vector2 v2Final,int index) {
			// If neither condition holds, nothing happens here. Every other button handler returns
			// right after calling BtnHelp, so while help is open such a press is dropped entirely.
			if(mpUiMane.mStateTitle == 0 || mpUiMane.isUiRender){
			if(mpHelpMane !=null){
				mpHelpMane.UpdateStep();
			}else{
				
			// The new manager is stored in mpHelpMane, so the next frames read it through the
			// field UpdateScene and Render use.
			mpHelpMane = new HelpManager();
			mpHelpMane.Initialize();
			mpHelpMane.UpdateStep();
			}
			}
		}
		
		#endregion
		
		
	
		/// <summary>
		/// Loading-screen textures, loaded during Initialize. Their sprites are created in
		/// CreatePreTexture under the same file names.
		/// </summary>
		private void LoadPreTexture() {
			//---------------------------------------------------
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/menu/nowloading.png", PixelFormat.Rgba);
			
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/object/haike03.png", PixelFormat.Rgba);
			
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/rodemutti1_01.png", PixelFormat.Rgba);
			
			
		
		}
		private void CreatePreTexture() {
			// Every tile sprite in this class uses this shader file. All of them pass 100 to
			// Create except status_tex.png in CreateTexture, which passes 10.
			string vs = "PygShaderTileSprite.cgx";
			
			Pyg_TileSprite pglbs;
		
			pglbs = new Pyg_TileSprite();
			
			// Sprites are keyed by texture file name. Lookups such as GetTileSprite use these
			// keys.
			pglbs.Create("nowloading.png",vs,100);
			// A single 343x94 tile covers the whole image.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,343.0f,94.0f), 343, 94, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("nowloading.png",pglbs);
			

			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("haike03.png",vs,100);
			// A 630x420 sheet of 210x210 tiles gives 3 columns by 2 rows.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,630.0f,420.0f), 210, 210, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("haike03.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodemutti1_01.png",vs,100);
			// A 660x480 sheet in 110x110 cells fits 6 columns and 4 full rows, which take 440 of
			// the 480 pixels of height.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,660.0f,480.0f), 110, 110, 16, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodemutti1_01.png",pglbs);
		
		}
		
		
		/// <summary>
		/// Main texture set. Textures are keyed by file name without the path, and UnloadTextures
		/// and IsTextureLoaded use that same key.
		/// </summary>
		private void LoadTexture() {
		//---------------------------------------------------
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/rodemutti2_01.png", PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/rodemutti3_01.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo06.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo07.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo08.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo09.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo10.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo11.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo12.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo13.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo14.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/elravo15.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodemutti5.png", PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody02.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody03.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody04.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody05.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody06.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody07.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody08.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody09.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody10.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody11.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/rodebody13.png", PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/nega_rodemutti5.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/head/nega_rodemutti1_01.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/dog/body/nega_rodebody13_w.png", PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/bg/elravo_bg.png", PixelFormat.Rgba);
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/bg/zimen01.png", PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/bg/zimen02.png", PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma02.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma03.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma04.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma08.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma09.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma10.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma11.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma12.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma13.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma14.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma15.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma16.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma17.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma18.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma19.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma20.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma21.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma22.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma23.png",PixelFormat.Rgba);
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/genso01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/genso_s.png",PixelFormat.Rgba);
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/haike01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/haike02.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/hantenari01.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/mitoryuboku01.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/rakuyoju01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/rakuyoju02.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/sabotenkinoko01.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/seityosyoku01.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/taiyou01.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/zyouryoku01.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/menu_bg.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/icon_ewsn.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/icon_ewsn_r_60.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/map.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/status.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/kankyogage01.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kutsu01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/obj01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/obj02.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/obj03.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/obj04.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/obj05.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kinoko.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kusa01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kusa02.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kusa03.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kusa04.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kusa05.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kinomi.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kinomi01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kinomi02.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kinomi03.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kinomi04.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kinomi05.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/mizu01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/hunsui01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/hunsui02.png",PixelFormat.Rgba);
	
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood02.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood03.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood04.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood05.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood06.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood07.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood08.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood09.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood10.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/wood11.png",PixelFormat.Rgba);

		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/gomibako.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/para_berry.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/rasho_item.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/unk.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/curtain.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/seed.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/menu_book.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/start_btn.png",PixelFormat.Rgba);
			
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/start_btn1.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/element.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/body_state.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/date.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/date_base.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/env_base.png",PixelFormat.Rgba);
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/status_tex.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/status_tex_un.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/wave.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/shadow/sh_base.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/shadow/sh_base_2.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/kusa.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/ha.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/choo.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/title_logo.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/chain.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/ed_bad.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/ed_good.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/angel1.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/angel2.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/stg_n_base.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/stg_name.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/map_icon.png",PixelFormat.Rgba);
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/shadow/sh_fire.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/shadow/sh_water.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/shadow/sh_wind.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/shadow/sh_wood.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/shadow/sh_tex.png",PixelFormat.Rgba);
		
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/gass_1.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/gass_2.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/comp_come.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/air_color.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/hitokoma24.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/all_para.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/yodare.png",PixelFormat.Rgba);
		
	
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/tutorial.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/btn_tuto.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/gallery/unlock.png",PixelFormat.Rgba);

		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/shadow/kage_title.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/result.png",PixelFormat.Rgba);
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/stamp_maru.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/date_black.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/coment01.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/light01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/light02.png",PixelFormat.Rgba);

		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/menu_head.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/facechange.png",PixelFormat.Rgba);
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/child01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/character/child02.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/kukki.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/ring.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/result_txt.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/ed_board.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/ed_ita.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/ed_pygmy.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/woodhouse01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/woodhouse02.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/woodhouse03.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/woodhouse04.png",PixelFormat.Rgba);
		
		// The g_item sheets survive scene changes in the texture manager, so they are only loaded
		// when missing.
		if(!Pyg_Graphics.TextureMgr.IsTextureLoaded("g_item1.png")){
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/gallery/g_item1.png", PixelFormat.Rgba);
		}
		if(!Pyg_Graphics.TextureMgr.IsTextureLoaded("g_item2.png")){
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/gallery/g_item2.png", PixelFormat.Rgba);
		}
		if(!Pyg_Graphics.TextureMgr.IsTextureLoaded("g_item3.png")){
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/gallery/g_item3.png", PixelFormat.Rgba);
		}
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/new.png",PixelFormat.Rgba);
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/help_1.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/help_2.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/help_3.png",PixelFormat.Rgba);
		
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/heart01.png",PixelFormat.Rgba);
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/heart02.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/menu/auto_water.png",PixelFormat.Rgba);
		
		Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture("Application/res/object/poison.png",PixelFormat.Rgba);
		
		}
		
		/// <summary>
		/// Load is guarded, so it can be called again after UnloadGalleryTexture, or when the
		/// textures are already present.
		/// </summary>
		public void LoadGalleryTexture() {
		
		// Each check uses the same key RemoveTexture uses in UnloadGalleryTexture. A load after an
		// unload therefore brings the texture back, and a second load without one does nothing.
		if(!Pyg_Graphics.TextureMgr.IsTextureLoaded("g_bg.png")){
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/menu/gallery/g_bg.png", PixelFormat.Rgba);
		}
		if(!Pyg_Graphics.TextureMgr.IsTextureLoaded("g_close.png")){
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/menu/gallery/g_close.png", PixelFormat.Rgba);
		}
		if(!Pyg_Graphics.TextureMgr.IsTextureLoaded("g_window.png")){
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/menu/gallery/g_window.png", PixelFormat.Rgba);
		}
		if(!Pyg_Graphics.TextureMgr.IsTextureLoaded("g_detail.png")){
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/menu/gallery/g_detail.png", PixelFormat.Rgba);
		}
		if(!Pyg_Graphics.TextureMgr.IsTextureLoaded("g_num.png")){
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/menu/gallery/g_num.png", PixelFormat.Rgba);
		}
		if(!Pyg_Graphics.TextureMgr.IsTextureLoaded("g_theme.png")){
			Pyg_Graphics.mpInstance.mpTextureMgr.LoadTexture ("Application/res/menu/gallery/g_theme.png", PixelFormat.Rgba);
		}
		}
		
		public void UnloadGalleryTexture () {
		
			// Removes the six textures LoadGalleryTexture loads, under the same keys. Sprite
			// entries are not touched here.
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture ("g_bg.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture ("g_close.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture ("g_window.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture ("g_detail.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture ("g_num.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture ("g_theme.png");
	}
	
		/// <summary>
		/// Each sprite is created only if its texture is loaded and it does not exist yet. This
		/// makes the call safe to repeat, and it skips sprites whose texture was unloaded.
		/// </summary>
		public void CreateGalleryTexture() {
		
		string vs = "PygShaderTileSprite.cgx";
			
			Pyg_TileSprite pglbs;
		
		if(Pyg_Graphics.TextureMgr.IsTextureLoaded("g_bg.png") && !Pyg_Graphics.SpriteMgr.IsSpriteCreated("g_bg.png")){
			pglbs = new Pyg_TileSprite();
			pglbs.Create("g_bg.png",vs,100);
			// A 1x1 region, so the sprite is stretched by its owner's mRange instead of being
			// drawn as a texture-sized tile.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1.0f,1.0f), 1, 1, 1, null, null);
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("g_bg.png",pglbs);
		}
		
		if(Pyg_Graphics.TextureMgr.IsTextureLoaded("g_close.png") && !Pyg_Graphics.SpriteMgr.IsSpriteCreated("g_close.png")){
			pglbs = new Pyg_TileSprite();
			pglbs.Create("g_close.png",vs,100);
			// A single 50x50 tile.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,50.0f,50.0f), 50, 50, 1, null, null);
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("g_close.png",pglbs);
		}
		
		if(Pyg_Graphics.TextureMgr.IsTextureLoaded("g_window.png") && !Pyg_Graphics.SpriteMgr.IsSpriteCreated("g_window.png")){
			pglbs = new Pyg_TileSprite();
			pglbs.Create("g_window.png",vs,100);
			// A single 114x112 tile. unlock.png in CreateTexture uses the same size.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,114.0f,112.0f), 114, 112, 1, null, null);
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("g_window.png",pglbs);
		}
		
		if(Pyg_Graphics.TextureMgr.IsTextureLoaded("g_num.png") && !Pyg_Graphics.SpriteMgr.IsSpriteCreated("g_num.png")){
			pglbs = new Pyg_TileSprite();
			pglbs.Create("g_num.png",vs,100);
			// A 220x100 sheet of 20x50 digit cells gives 11 columns by 2 rows.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,220.0f,100.0f), 20, 50, 1, null, null);
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("g_num.png",pglbs);
		}
		
		if(Pyg_Graphics.TextureMgr.IsTextureLoaded("g_detail.png") && !Pyg_Graphics.SpriteMgr.IsSpriteCreated("g_detail.png")){
			pglbs = new Pyg_TileSprite();
			pglbs.Create("g_detail.png",vs,100);
			// A single 666x414 tile covers the detail image.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,666.0f,414.0f), 666, 414, 1, null, null);
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("g_detail.png",pglbs);
		}
		
		if(Pyg_Graphics.TextureMgr.IsTextureLoaded("g_theme.png") && !Pyg_Graphics.SpriteMgr.IsSpriteCreated("g_theme.png")){
			pglbs = new Pyg_TileSprite();
			pglbs.Create("g_theme.png",vs,100);
			// A 462x300 sheet in 462x50 cells gives one column of 6 rows.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,462.0f,300.0f), 462, 50, 1, null, null);
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("g_theme.png",pglbs);
		}
		}

		/// <summary>
		/// Removes textures by file-name key.
		/// </summary>
		protected override void UnloadTextures () {
		
			// Keys here match the file names passed to LoadTexture, without the path. A key that
			// does not match exactly leaves its texture loaded.
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodemutti1_01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodemutti2_01.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodemutti3_01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodemutti5.png");
			
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo_bg.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("zimen01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("zimen02.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma02.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma03.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma04.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma08.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma09.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma10.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma11.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma12.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma13.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma14.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma19.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma20.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma21.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma22.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma23.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("genso01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("genso_s.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("haike01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("haike02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("haike03.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hantenari01.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("mitoryuboku01.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rakuyoju01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rakuyoju02.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("sabotenkinoko01.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("seityosyoku01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("taiyou01.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("zyouryoku01.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("menu_bg.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("icon_ewsn.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("icon_ewsn_r_60.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("map.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("status.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kankyogage01.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kutsu01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("obj01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("obj02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("obj03.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("obj04.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("obj05.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kinoko.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kusa01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kusa02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kusa03.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kusa04.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kusa05.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kinomi.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("mizu01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hunsui01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hunsui02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood03.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood04.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood05.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood06.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood07.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood08.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood09.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood10.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wood11.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("gomibako.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("para_berry.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rasho_item.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("unk.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("curtain.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("seed.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("menu_book.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("start_btn.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("start_btn1.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("element.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("body_state.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("date.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("date_base.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("env_base.png");
			
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("status_tex.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("status_tex_un.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("wave.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("sh_base.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody04.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo11.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo12.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody07.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody08.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kusa.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("ha.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("choo.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("title_logo.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("chain.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("ed_bad.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("ed_good.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("nega_rodemutti1_01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("nega_rodemutti5.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("nega_rodebody13_w.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("stg_n_base.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("stg_name.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("sh_fire.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("sh_water.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("sh_wind.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("sh_wood.png");
			
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("nowloading.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo06.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo07.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo08.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo09.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo10.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo13.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo14.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("elravo15.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody03.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody05.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody06.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody09.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody10.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody11.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("rodebody13.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma15.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma16.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma17.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma18.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("hitokoma24.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kinomi01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kinomi02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kinomi03.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kinomi04.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kinomi05.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("sh_base_2.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("sh_tex.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("angel1.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("angel2.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("map_icon.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("gass_1.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("gass_2.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("comp_come.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("air_color.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("all_para.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("yodare.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("tutorial.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("btn_tuto.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("unlock.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kage_title.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("result.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("stamp_maru.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("date_black.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("coment01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("light01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("light02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("menu_head.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("facechange.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("child01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("child02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("kukki.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("ring.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("result_txt.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("ed_board.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("ed_ita.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("ed_pygmy.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("woodhouse01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("woodhouse02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("woodhouse03.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("woodhouse04.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("new.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("help_1.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("help_2.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("help_3.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("heart01.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("heart02.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("auto_water.png");
			Pyg_Graphics.mpInstance.mpTextureMgr.RemoveTexture("poison.png");
		}
		
		/// <summary>
		/// Builds every main sprite from the loaded textures. It must run after LoadTexture(). Its
		/// last statement marks loading as complete.
		/// </summary>
		private void CreateTexture() {
		
			Pyg_TileSprite pglbs;
			
			// Every sprite below is created with this shader and added under the same key as its
			// texture, except the background variants, whose keys carry an extra suffix.
			string vs = "PygShaderTileSprite.cgx";
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodemutti2_01.png",vs,100);
			// Head sheets are cut into 110-pixel cells within a 512x512 region.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 110, 110, 16, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodemutti2_01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodemutti3_01.png",vs,100);
			// Same 512 region with 110x120 cells, which fits 4 columns and 4 rows (440 by 480).
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 110, 120, 16, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodemutti3_01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo06.png",vs,100);
			// elravo06 to elravo10, elravo14 and elravo15 use 110x110 cells, 4 by 4 within the 512
			// region.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo06.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo07.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo07.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo08.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo08.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo09.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo09.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo10.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo10.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo11.png",vs,100);
			// elravo11 to elravo13 use 120x120 cells instead, still 4 by 4 within 512 (480 by
			// 480).
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 120, 120, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo11.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo12.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 120, 120, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo12.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo13.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 120, 120, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo13.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo14.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo14.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo15.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo15.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodemutti5.png",vs,100);
			// A 1000x1000 body sheet of 200x200 cells gives 5 by 5.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1000.0f,1000.0f), 200, 200, 16, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodemutti5.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody02.png",vs,100);
			// An 800x600 body sheet in 200x200 cells gives 4 columns by 3 rows. Every rodebody
			// sheet below uses the same layout.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody02.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody03.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody03.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody04.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody04.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody05.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody05.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody06.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody06.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody07.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody07.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody08.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody08.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody09.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody09.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody10.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody10.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody11.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody11.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rodebody13.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rodebody13.png",pglbs);

			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("nega_rodemutti5.png",vs,100);
			// Same 5 by 5 layout as rodemutti5.png.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1000.0f,1000.0f), 200, 200, 16, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("nega_rodemutti5.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("nega_rodemutti1_01.png",vs,100);
			// Same 6 by 4 layout as rodemutti1_01.png in CreatePreTexture.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,660.0f,480.0f), 110, 110, 16, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("nega_rodemutti1_01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("nega_rodebody13_w.png",vs,100);
			// An 800x200 sheet gives one row of four 200x200 cells.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,200.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("nega_rodebody13_w.png",pglbs);


			//=================BG===================
			for(int i=0;i<8;++i){
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo_bg.png",vs,100);
			// Eight background variants, each shifted 10 pixels further right (i*10) on the same
			// texture. The sheet is read as two columns 502 apart and four 172-high rows starting
			// at Y 0, 172, 344 and 516. For example, i=2 in the left column covers x 20 to 452.
			pglbs.CreateRegion(new Pyg_RectF(0.0f+(i*10.0f),0.0f,432.0f+(i*10.0f) ,172.0f), 432, 172, 1, null, null);
			
			// The keys append the variant number after ".png", e.g. "elravo_bg01.png3" for i=2.
			// Callers must build the same string.
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo_bg01.png"+(i+1),pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo_bg.png",vs,100);
			// The right column uses the same offsets plus 502. For example, i=0 covers x 502 to
			// 934.
			pglbs.CreateRegion(new Pyg_RectF(0.0f+(i*10.0f)+502.0f,0.0f,432.0f+(i*10.0f)+502.0f ,172.0f), 432, 172, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo_bg02.png"+(i+1),pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo_bg.png",vs,100);
			// The second row, Y 172 to 344, left column.
			pglbs.CreateRegion(new Pyg_RectF(0.0f+(i*10.0f),172.0f,432.0f+(i*10.0f) ,344.0f), 432, 172, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo_bg03.png"+(i+1),pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo_bg.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f+(i*10.0f)+502.0f,172.0f,432.0f+(i*10.0f)+502.0f ,344.0f), 432, 172, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo_bg04.png"+(i+1),pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo_bg.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f+(i*10.0f),344.0f,432.0f+(i*10.0f) ,516.0f), 432, 172, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo_bg05.png"+(i+1),pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo_bg.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f+(i*10.0f)+502.0f,344.0f,432.0f+(i*10.0f)+502.0f ,516.0f), 432, 172, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo_bg06.png"+(i+1),pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo_bg.png",vs,100);
			// The fourth row, Y 516 to 688. This is the last row the loop reads.
			pglbs.CreateRegion(new Pyg_RectF(0.0f+(i*10.0f),516.0f,432.0f+(i*10.0f) ,688.0f), 432, 172, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo_bg07.png"+(i+1),pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("elravo_bg.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f+(i*10.0f)+502.0f,516.0f,432.0f+(i*10.0f)+502.0f ,688.0f), 432, 172, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("elravo_bg08.png"+(i+1),pglbs);
			
			
			}
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("zimen01.png",vs,100);
			// A single 1030x310 tile. zimen02 below has the same size.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1030.0f,310.0f), 1030, 310, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("zimen01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("zimen02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1030.0f,310.0f), 1030, 310, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("zimen02.png",pglbs);
			
			//=====================================
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma01.png",vs,100);
			// Most hitokoma sheets are three cells wide and two high, for example 570x380 in
			// 190-pixel cells. hitokoma19, 20 and 21 are 2 by 2, and 22, 23 and 24 are 2 by 1.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,570.0f,380.0f), 190, 190, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma01.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,630.0f,420.0f), 210, 210, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma02.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma03.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,210.0f,140.0f), 70, 70, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma03.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma04.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,270.0f,180.0f), 90, 90, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma04.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma08.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,270.0f,180.0f), 90, 90, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma08.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma09.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,210.0f,140.0f), 70, 70, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma09.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma10.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,270.0f,180.0f), 90, 90, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma10.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma11.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,240.0f,160.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma11.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma12.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,180.0f,120.0f), 60, 60, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma12.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma13.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,150.0f,100.0f), 50, 50, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma13.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma14.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,210.0f,140.0f), 70, 70, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma14.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma15.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,360.0f,240.0f), 120, 120, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma15.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma16.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,330.0f,220.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma16.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma17.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,330.0f,220.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma17.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma18.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,330.0f,220.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma18.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma20.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,200.0f,200.0f), 100, 100, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma20.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma21.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,300.0f,300.0f), 150, 150, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma21.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma22.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,420.0f,210.0f), 210, 210, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma22.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma23.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,300.0f,150.0f), 150, 150, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma23.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("genso01.png",vs,100);
			// An 8 by 4 grid of 80-pixel cells. genso_s below keeps the same 8 by 4 layout at 160
			// pixels.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,640.0f,320.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("genso01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();

			pglbs.Create("genso_s.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1280.0f,640.0f), 160, 160, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("genso_s.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();

			pglbs.Create("haike01.png",vs,100);
			// A 640x400 sheet in 160x200 cells gives 4 by 2.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,640.0f,400.0f), 160, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("haike01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();

			pglbs.Create("haike02.png",vs,100);
			// A 480x320 sheet in 120x260 cells fits 4 columns and one full row.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,480.0f,320.0f), 120, 260, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("haike02.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hantenari01.png",vs,100);
			// A 400x300 sheet in 80x100 cells gives 5 by 3.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,400.0f,300.0f), 80, 100, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hantenari01.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("mitoryuboku01.png",vs,100);
			// A 600x550 sheet in 100x110 cells gives 6 by 5.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,600.0f,550.0f), 100, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("mitoryuboku01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rakuyoju01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,480.0f,240.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rakuyoju01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rakuyoju02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,480.0f,240.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rakuyoju02.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("sabotenkinoko01.png",vs,100);
			// A 480x240 sheet in 60x80 cells gives 8 by 3.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,480.0f,240.0f), 60, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("sabotenkinoko01.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("seityosyoku01.png",vs,100);
			// A 160x360 sheet in 60x90 cells fits 2 full columns (120 of 160) and 4 rows.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,160.0f,360.0f), 60, 90, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("seityosyoku01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("taiyou01.png",vs,100);
			// A 680x420 sheet in 170x210 cells gives 4 by 2.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,680.0f,420.0f), 170, 210, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("taiyou01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("zyouryoku01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,400.0f,240.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("zyouryoku01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("menu_bg.png",vs,100);
			// A 1x1 region. BaseSprite.mRange sets the drawn size, as the strips in Loading() do.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1.0f,1.0f), 1, 1, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("menu_bg.png",pglbs);
			
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("icon_ewsn.png",vs,100);
			// A 400x240 sheet in 100x120 cells gives 4 by 2.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,400.0f,240.0f), 100, 120, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("icon_ewsn.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("icon_ewsn_r_60.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,168.0f,60.0f), 42, 60, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("icon_ewsn_r_60.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("map.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,132.0f,120.0f), 132, 120, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("map.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("status.png",vs,100);
			// A 112x198 sheet in 56x66 cells gives 2 columns by 3 rows.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,112.0f,198.0f), 56, 66, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("status.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kutsu01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,240.0f,160.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kutsu01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("obj01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,100.0f,50.0f), 50, 50, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("obj01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("obj02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,160.0f,80.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("obj02.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("obj03.png",vs,100);
			// A 320x400 sheet in 80-pixel cells gives 4 by 5.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,320.0f,400.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("obj03.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("obj04.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,680.0f,340.0f), 170, 170, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("obj04.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("obj05.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,450.0f,180.0f), 90, 90, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("obj05.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kinoko.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,180.0f,180.0f), 90, 90, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kinoko.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kusa01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,200.0f,200.0f), 100, 100, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kusa01.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kusa02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,180.0f,180.0f), 90, 90, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kusa02.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kusa03.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,220.0f,220.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kusa03.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kusa04.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,200.0f,200.0f), 100, 100, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kusa04.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kusa05.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,220.0f,220.0f), 110, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kusa05.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kinomi.png",vs,100);
			// A 124x114 sheet in 31x38 cells gives 4 by 3.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,124.0f,114.0f), 31, 38, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kinomi.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kinomi01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,100.0f,100.0f), 50, 50, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kinomi01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kinomi02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,100.0f,50.0f), 50, 50, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kinomi02.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kinomi03.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,80.0f,40.0f), 40, 40, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kinomi03.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kinomi04.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,80.0f,40.0f), 40, 40, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kinomi04.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kinomi05.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,80.0f,40.0f), 40, 40, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kinomi05.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("mizu01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,100.0f,50.0f), 50, 50, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("mizu01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hunsui01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,360.0f,360.0f), 180, 180, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hunsui01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hunsui02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,320.0f,320.0f), 160, 160, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hunsui02.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood01.png",vs,100);
			// A 600x800 sheet in 200-pixel cells gives 3 columns by 4 rows.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,600.0f,800.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,400.0f,400.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood02.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood03.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,160.0f,160.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood03.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood04.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,340.0f,340.0f), 170, 170, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood04.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood05.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,160.0f,160.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood05.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood06.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,200.0f,200.0f), 100, 100, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood06.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood07.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,480.0f,320.0f), 160, 160, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood07.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood08.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,600.0f,400.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood08.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood09.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,300.0f,300.0f), 150, 150, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood09.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood10.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,600.0f,600.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood10.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wood11.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,340.0f,340.0f), 170, 170, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wood11.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("gomibako.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,80.0f,80.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("gomibako.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("para_berry.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,216.0f,370.0f), 108, 74, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("para_berry.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("rasho_item.png",vs,100);
			// 48-pixel cells in a 512 region fit 10 full columns and rows (480 by 480).
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,512.0f,512.0f), 48, 48, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("rasho_item.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kankyogage01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,753.0f,251.0f), 753, 251, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kankyogage01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("unk.png",vs,100);
			// 32-pixel cells in a 256 region give 8 by 8.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,256.0f,256.0f), 32, 32, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("unk.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("curtain.png",vs,100);
			// A 768x1024 sheet of 256x512 curtain panels gives 3 by 2.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,768.0f,1024.0f), 256, 512, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("curtain.png",pglbs);


			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("seed.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,200.0f,100.0f), 100, 100, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("seed.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("menu_book.png",vs,100);
			// A 126x170 sheet in 126x85 cells gives one column of 2.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,126.0f,170.0f), 126, 85, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("menu_book.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("start_btn.png",vs,100);
			// A 500x400 sheet in 250x400 cells gives 2 side by side.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,500.0f,400.0f), 250, 400, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("start_btn.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("start_btn1.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,230.0f,400.0f), 230, 400, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("start_btn1.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("element.png",vs,100);
			// A 480x960 sheet in 120-pixel cells gives 4 columns by 8 rows.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,480.0f,960.0f), 120, 120, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("element.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("body_state.png",vs,100);
			// An 864x70 strip in 216x70 cells gives 4 in a row.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,864.0f,70.0f), 216, 70, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("body_state.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("date.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,120.0f,120.0f), 30, 30, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("date.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("date_base.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,290.0f,80.0f), 290, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("date_base.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("env_base.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,472.0f,348.0f), 236, 174, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("env_base.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("status_tex.png",vs,10);
			// Created with 10 in Create above, where the other sprites pass 100. The 152x96 sheet
			// in 76x24 cells gives 2 by 4.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,152.0f,96.0f), 76, 24, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("status_tex.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("status_tex_un.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,28.0f,16.0f), 28, 16, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("status_tex_un.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("wave.png",vs,100);
			// A 680x192 sheet in 170x96 cells gives 4 by 2.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,680.0f,192.0f), 170, 96, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("wave.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("sh_base.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,188.0f,108.0f), 188, 108, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("sh_base.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("sh_base_2.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,113.0f,130.0f), 113, 65, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("sh_base_2.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kusa.png",vs,100);
			// A 320x102 sheet of 320x34 strips gives 3 rows. These are the rows 0 to 2 used by the
			// grass tiles.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,320.0f,102.0f), 320, 34, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kusa.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("ha.png",vs,100);
			// A 348 sheet in 116-pixel cells gives 3 by 3.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,348.0f,348.0f), 116, 116, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("ha.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("choo.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,120.0f,52.0f), 60, 26, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("choo.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("title_logo.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,460.0f,400.0f), 460, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("title_logo.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("chain.png",vs,100);
			// A 1024 region in 285x140 cells fits 3 full columns (855) and 7 full rows (980).
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1024.0f,1024.0f), 285, 140, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("chain.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("ed_bad.png",vs,100);
			// A 600x584 sheet in 200x292 cells gives 3 by 2.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,600.0f,584.0f), 200, 292, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("ed_bad.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("ed_good.png",vs,100);
			// A 382x996 sheet in 382x332 cells gives one column of 3.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,382.0f,996.0f), 382, 332, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("ed_good.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("angel1.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,354.0f,380.0f), 354, 190, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("angel1.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("angel2.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,194.0f,368.0f), 194, 184, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("angel2.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("stg_n_base.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,366.0f,196.0f), 366, 196, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("stg_n_base.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("stg_name.png",vs,100);
			// An 800x1024 sheet in 200x64 cells gives 4 columns by 16 rows.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,800.0f,1024.0f), 200, 64, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("stg_name.png",pglbs);
			
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("map_icon.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,48.0f,24.0f), 16, 12, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("map_icon.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("sh_fire.png",vs,100);
			// A 660x552 sheet in 220x138 cells gives 3 by 4. sh_water matches, sh_wind is 2 by 3,
			// and sh_wood is 2 by 1.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,660.0f,552.0f), 220, 138, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("sh_fire.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("sh_water.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,660.0f,552.0f), 220, 138, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("sh_water.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("sh_wind.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,440.0f,414.0f), 220, 138, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("sh_wind.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("sh_wood.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,440.0f,138.0f), 220, 138, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("sh_wood.png",pglbs);
			
			
			//--------------------------------------
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("gass_1.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,234.0f,118.0f), 117, 118, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("gass_1.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("gass_2.png",vs,100);
			// A 635x268 sheet in 127x134 cells gives 5 by 2.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,635.0f,268.0f), 127, 134, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("gass_2.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("comp_come.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,230.0f,105.0f), 230, 105, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("comp_come.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("air_color.png",vs,100);
			// A 1014x78 strip in 78-pixel cells gives 13 in a row.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1014.0f,78.0f), 78, 78, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("air_color.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma19.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,400.0f,400.0f), 200, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma19.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("hitokoma24.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,340.0f,170.0f), 170, 170, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("hitokoma24.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("all_para.png",vs,100);
			// A 1024x1018 sheet in 128x170 cells fits 8 columns and 5 full rows (850 of 1018).
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1024.0f,1018.0f), 128, 170, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("all_para.png",pglbs);
			
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("yodare.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,250.0f,100.0f), 50, 50, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("yodare.png",pglbs);
			
			//--------------tuto--
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("tutorial.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,700.0f,540.0f), 700, 540, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("tutorial.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("btn_tuto.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,250.0f,140.0f), 250, 140, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("btn_tuto.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("unlock.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,114.0f,112.0f), 114, 112, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("unlock.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kage_title.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,396.0f,244.0f), 198, 122, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kage_title.png",pglbs);
			
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("result.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,450.0f,490.0f), 450, 490, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("result.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("stamp_maru.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,130.0f,130.0f), 130, 130, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("stamp_maru.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("date_black.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,216.0f,216.0f), 54, 54, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("date_black.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("coment01.png",vs,100);
			// A 640x660 sheet in 320x110 cells gives 2 by 6.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,640.0f,660.0f), 320, 110, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("coment01.png",pglbs);
			
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("light01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,510.0f,920.0f), 510, 460, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("light01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("light02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,440.0f,400.0f), 220, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("light02.png",pglbs);
			

			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("facechange.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,58.0f,66.0f), 58, 33, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("facechange.png",pglbs);
			

			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("menu_head.png",vs,100);
			// A 207x180 sheet in 69x60 cells gives 3 by 3.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,207.0f,180.0f), 69, 60, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("menu_head.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("child01.png",vs,100);
			// A 600x850 sheet in 150x170 cells gives 4 by 5.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,600.0f,850.0f), 150, 170, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("child01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("child02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,600.0f,400.0f), 150, 200, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("child02.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("kukki.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,178.0f,120.0f), 178, 120, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("kukki.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("ring.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,52.0f,42.0f), 52, 42, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("ring.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("result_txt.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,256.0f,224.0f), 256, 56, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("result_txt.png",pglbs);
			

			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("ed_board.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,460.0f,204.0f), 460, 204, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("ed_board.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("ed_ita.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,300.0f,460.0f), 300, 460, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("ed_ita.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("ed_pygmy.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,510.0f,350.0f), 510, 350, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("ed_pygmy.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("woodhouse01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,128.0f,128.0f), 128, 128, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("woodhouse01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("woodhouse02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,128.0f,128.0f), 128, 128, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("woodhouse02.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("woodhouse03.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,128.0f,128.0f), 128, 128, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("woodhouse03.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("woodhouse04.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,128.0f,128.0f), 128, 128, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("woodhouse04.png",pglbs);
			
			// The gallery item sprites use the same guard as CreateGalleryTexture, so they are not
			// added twice when that sprite already exists.
			if(Pyg_Graphics.TextureMgr.IsTextureLoaded("g_item1.png") && !Pyg_Graphics.SpriteMgr.IsSpriteCreated("g_item1.png")){
				pglbs = new Pyg_TileSprite();
				pglbs.Create("g_item1.png",vs,100);
				// Each g_item sheet is 1000x1000 in 200-pixel cells, so 5 by 5, giving 25 cells
				// per sheet.
				pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1000.0f,1000.0f), 200, 200, 1, null, null);
				Pyg_Graphics.mpInstance.mpSpriteMgr.Add("g_item1.png",pglbs);
			}
			
			if(Pyg_Graphics.TextureMgr.IsTextureLoaded("g_item2.png") && !Pyg_Graphics.SpriteMgr.IsSpriteCreated("g_item2.png")){
				pglbs = new Pyg_TileSprite();
				pglbs.Create("g_item2.png",vs,100);
				pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1000.0f,1000.0f), 200, 200, 1, null, null);
				Pyg_Graphics.mpInstance.mpSpriteMgr.Add("g_item2.png",pglbs);
			}
			
			if(Pyg_Graphics.TextureMgr.IsTextureLoaded("g_item3.png") && !Pyg_Graphics.SpriteMgr.IsSpriteCreated("g_item3.png")){
				pglbs = new Pyg_TileSprite();
				pglbs.Create("g_item3.png",vs,100);
				pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,1000.0f,1000.0f), 200, 200, 1, null, null);
				Pyg_Graphics.mpInstance.mpSpriteMgr.Add("g_item3.png",pglbs);
			}
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("new.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,133.0f,50.0f), 133, 50, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("new.png",pglbs);
			
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("help_1.png",vs,100);
			// One full-screen tile, 960x544, the same size as the camera bounds window set in
			// Initialize. help_2 and help_3 match it.
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,960.0f,544.0f), 960, 544, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("help_1.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("help_2.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,960.0f,544.0f), 960, 544, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("help_2.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("help_3.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,960.0f,544.0f), 960, 544, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("help_3.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("heart01.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,80.0f,80.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("heart01.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("heart02.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,80.0f,80.0f), 80, 80, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("heart02.png",pglbs);
			
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("auto_water.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,40.0f,40.0f), 40, 40, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("auto_water.png",pglbs);
			
			pglbs = new Pyg_TileSprite();
			
			pglbs.Create("poison.png",vs,100);
			pglbs.CreateRegion(new Pyg_RectF(0.0f,0.0f,47.0f,17.0f), 47, 17, 1, null, null);
			
			Pyg_Graphics.mpInstance.mpSpriteMgr.Add("poison.png",pglbs);

			
			
			// From here on, UpdateScene and Render treat every manager as present. Anything that
			// has to be ready before the first gameplay frame must be created before this flag is
			// read, which is the next frame.
			mLoadComp = true;
		}
		
		#region
        /// <summary>
        /// The listener is registered every frame from UpdateScene once loading is done.
        /// </summary>
        public void 
        EnableTouchControls( )
        {
	        // This is called again on every loaded frame while the listener may already be
	        // registered. It does not check for an existing registration.
	        Pyg_TouchInput.RegisterGestureListener(mpScreenTapListener);
        }
        
        /// <summary>
        /// Takes effect only until the next UpdateScene re-registers the listener. Handlers use it
        /// to swallow input for the rest of the frame.
        /// </summary>
        public void 
        DisableTouchControls( )
        {
	        Pyg_TouchInput.DeregisterGestureListener(mpScreenTapListener);
        }
        #endregion
	}
}
