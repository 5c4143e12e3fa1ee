/*
 * Provides the game's sprite pools, touch buttons, unit lists and spritesheet description records.
 * SpriteDog pairs a head and a body tile sprite: SetSprite picks textures by type code, UpdateHead
 * and UpdateBody store per-frame placement, Update reserves batch quads and queues the sprite on a
 * draw list, and Render emits the two quads. DogManager and CharacterManager each keep a fixed
 * pool of 100 objects, reuse slots by their active flag, and publish themselves through a static
 * mpInstance. CGUI_Button draws one scalable quad into its own or a shared batch and drives a
 * press/release state machine from touch gestures. SpriteParams describes a spritesheet grid with
 * optional per-cell tables.
 */
namespace DraraNex
{
	using System;
	using System.Collections.Generic;
	using Sce.PlayStation.Core;
	using Sce.PlayStation.Core.Graphics;
	using Sce.PlayStation.Core.Input;

	using PSM_Pygmy_Lib;

    /// <summary>
    /// Head and body filenames paired by index, nine entries each; SetSprite and SetBody read only
    /// entry 0, for type 11.
    /// </summary>
    public static class DogList
    {
        public static string[] mHead = new string[9] { "rodemutti3_01.png", "rodemutti3_01.png", "elravo11.png", "elravo07.png", "elravo12.png", "elravo09.png", "elravo10.png", "elravo14.png", "elravo13.png" };
        public static string[] mBody = new string[9] { "rodebody02.png", "rodebody04.png", "rodebody07.png", "rodebody03.png", "rodebody08.png", "rodebody05.png", "rodebody03.png", "rodebody10.png", "rodebody03.png" };
    }
	
	/// <summary>
	/// One character drawn from two tile sprites, a head and a body, each with its own position,
	/// size, scale, angle, tile cell and flip. A slot is live while mActive is set and is only
	/// drawn once UpdateHead has set mRender.
	/// </summary>
	public class SpriteDog
	{
		Pyg_TileSprite pSpriteHead;
		Pyg_TileSprite pSpriteBody;

        public bool mActive, mRender;

		float head_Scale, head_Angle;
		/// <summary>
		/// Body quad depth, recomputed in UpdateBody as Zdepth plus 0.0001 so head and body never
		/// share one depth value.
		/// </summary>
		public float ZdepthBody;
		Vector2 head_Pos = new Vector2(0f, 0f);
		int[] head_Range = new int[2];

		float body_Scale, body_Angle;
		Vector2 body_Pos = new Vector2(0f, 0f);
		int[] body_Range = new int[2];

		/// <summary>
		/// Tile column and row inside each sprite sheet, passed straight to AddQuad.
		/// </summary>
		int head_col, head_row;
		int body_col, body_row;

		bool head_Flip, body_Flip;

        public int mType;

        public float Zdepth;

        /// <summary>
        /// Stage this sprite belongs to; Update skips it unless it equals
        /// StageManger.mpInstance.mViewTargrt, so the default -1 matches only a target of -1.
        /// </summary>
        public int mStg = -1;
		public SpriteDog()
		{
		}

		/// <summary>
		/// Frees the slot for DogManager.AddSpriteDog and drops both sprite references; mRender and
		/// the stored placement are left as they were, so a reused slot keeps them until new
		/// UpdateHead and UpdateBody calls.
		/// </summary>
		public void Destroy()
		{
			mActive = false;

			pSpriteHead = null;
			pSpriteBody = null;
		}

		/// <summary>
		/// Picks the head and body tile sprites and the head depth for a type code. Codes 0 to 11,
		/// 25, 50 and 100 have their own pair; type 0 gets depth 0.4, type 100 gets 0.6 and every
		/// other code 0.5, with unlisted codes taking the default pair. It sets mActive and records
		/// the code in mType but leaves mRender untouched.
		/// </summary>
		public void SetSprite(int type = 0)
		{
			switch(type)
			{
				case 0:
					pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti1_01.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
					Zdepth = 0.4f;
					break;
                case 1:
					pSpriteHead  = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti2_01.png");
                    pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
                    Zdepth = 0.5f;
                    break;
                case 2:
                    pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo08.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody04.png");
                    Zdepth = 0.5f;
                    break;
                case 3:
                    pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti3_01.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody02.png");
                    Zdepth = 0.5f;
                    break;
                case 4:
                    pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo11.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody07.png");
                    Zdepth = 0.5f;
                    break;
                case 5:
                    pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo12.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody08.png");
                    Zdepth = 0.5f;
                    break;
                case 6:
                    pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo07.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody09.png");
                    Zdepth = 0.5f;
                    break;
                case 7:
                    pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo09.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody05.png");
                    Zdepth = 0.5f;
                    break;
                case 8:
                    pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo10.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody06.png");
                    Zdepth = 0.5f;
                    break;
                case 9:
                    pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo14.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody10.png");
                    Zdepth = 0.5f;
                    break;
                case 10:
                    pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo13.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody03.png");
                    Zdepth = 0.5f;
                    break;
				case 11:
					// Entry 0 of DogList is rodemutti3_01.png with rodebody02.png, so type 11 ends
					// up with the same pair as type 3.
					pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite(DogList.mHead[0]);
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite(DogList.mBody[0]);
					Zdepth = 0.5f;
					break;
				case 50:
					pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo06.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
					Zdepth = 0.5f;
					break;
				case 25:
					pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("elravo15.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
					Zdepth = 0.5f;
					break;
				case 100:
					pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("nega_rodemutti1_01.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("nega_rodemutti5.png");
					Zdepth = 0.6f;
					break;
				default:
					pSpriteHead = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti3_01.png");
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
					Zdepth = 0.5f;
					break;
			}

            mActive = true;
            mType = type;
		}
		
		/// <summary>
		/// Swaps only the body sprite, leaving head, Zdepth and mType as they were. Besides the
		/// SetSprite codes it accepts 111, 222 and 333; any unlisted code gets rodemutti5.png.
		/// </summary>
		public void SetBody(int type)
		{
			switch(type)
			{
				case 0:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
					break;
                case 1:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
                    break;
                case 2:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody04.png");
                    break;
                case 3:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody02.png");
                    break;
                case 4:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody07.png");
                    break;
                case 5:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody08.png");
                    break;
                case 6:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody09.png");
                    break;
                case 7:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody05.png");
                    break;
                case 8:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody06.png");
                    break;
                case 9:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody10.png");
                    break;
                case 10:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody03.png");
                    break;
				case 11:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite(DogList.mBody[0]);
					break;
				case 50:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
					break;
				case 25:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
					break;
				case 100:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("nega_rodemutti5.png");
					break;
				case 111:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody11.png");
					break;
				case 222:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodebody13.png");
					break;
				case 333:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("haike01.png");
					break;
				default:
					pSpriteBody = Pyg_Graphics.SpriteMgr.GetTileSprite("rodemutti5.png");
					break;
			}
		}
		
		/// <summary>
		/// Stores the head placement for the next Render and sets mRender, which both this class's
		/// Update and DogManager.Update require before the sprite is queued.
		/// </summary>
		public void UpdateHead(float posx, float posy, int width, int height, float scale, float angle, int col, int row, bool flip)
		{
			head_Pos.X = posx;
			head_Pos.Y = posy;

			head_Range[0] = width;
			head_Range[1] = height;

			head_Scale = scale;
			head_Angle = angle;

			head_col = col;
			head_row = row;

			head_Flip = flip;

            mRender = true;
		}

		/// <summary>
		/// Stores the body placement; it does not set mRender, so a sprite whose head was never
		/// placed stays hidden. ZdepthBody comes from the current Zdepth (0.5 gives 0.5001), so
		/// call this after SetSprite.
		/// </summary>
		public void UpdateBody(float posx, float posy, int width, int height, float scale, float angle, int col, int row, bool flip)
		{
			body_Pos.X = posx;
			body_Pos.Y = posy;
			
			body_Range[0] = width;
			body_Range[1] = height;

			body_Scale = scale;
			body_Angle = angle;
			
			body_col = col;
			body_row = row;

            body_Flip = flip;

            ZdepthBody = Zdepth + 0.0001f;
		}

		/// <summary>
		/// Each frame the sprite is active, placed and on the viewed stage, reserves one quad in
		/// the head's batch and one in the body's batch. Only the head batch's result decides
		/// whether the sprite goes on CUtil.mpDrawListRef; the body quad is counted either way.
		/// </summary>
		public void Update()
		{
			if(!mActive) return;
            if (!mRender) return;

            if (mStg != StageManger.mpInstance.mViewTargrt) return;

            bool result = pSpriteHead.mpBatch.IncreaseQuadCount();

            pSpriteBody.mpBatch.IncreaseQuadCount();

            if (result)
            {
                CUtil.mpDrawListRef.Add(this);
            }
		}
		
		/// <summary>
		/// Emits the head quad at Zdepth and the body quad at ZdepthBody around CUtil.mpv2Center,
		/// using values stored by UpdateHead and UpdateBody. The stage test lives only in Update,
		/// not here.
		/// </summary>
		public void Render()
		{
            if (!mActive) return;
            if (!mRender) return;

            pSpriteHead.AddQuad(head_Pos.X, head_Pos.Y, head_Range[0], head_Range[1], head_Scale, head_Angle, head_col, head_row, 0, head_Flip, CUtil.mpv2Center, Zdepth, 0.5f);
            pSpriteBody.AddQuad(body_Pos.X, body_Pos.Y, body_Range[0], body_Range[1], body_Scale, body_Angle, body_col, body_row, 0, body_Flip, CUtil.mpv2Center, ZdepthBody, 0.5f);
		}

		/// <summary>
		/// Returns the sprite chosen by SetSprite, or null before any SetSprite and after Destroy.
		/// </summary>
		public Pyg_TileSprite GetHead()
		{
			return pSpriteHead;
		}
		
		public Pyg_TileSprite GetBody()
		{
			return pSpriteBody;
		}
	}

	// テクスチャType
	public enum SpriteTexType
	{
		SPRITE_TEX_TEST = 0,
		/// <summary>
		/// Equals the number of entries before it (1), so it can serve as a count.
		/// </summary>
		SPRITE_TEX_MAX
	}

    #region DogManager
	/// <summary>
	/// Fixed pool of 100 SpriteDog slots, created once in the constructor and reused through their
	/// mActive flag instead of being reallocated. The most recently constructed manager becomes the
	/// static mpInstance.
	/// </summary>
	public class DogManager
	{
        const int SPRITE_MAX = 100;

        public static DogManager mpInstance;

        private SpriteDog[] pSpriteDog = new SpriteDog[SPRITE_MAX];

        public DogManager()
        {
            mpInstance = this;

			for(int i=0; i<SPRITE_MAX; i++)
			{
				pSpriteDog[i] = new SpriteDog();
			}
		}
		
		/// <summary>
		/// Destroys every dog and nulls its slot; afterwards AddSpriteDog returns -1 and
		/// GetSpriteDog returns null for every index, because both skip null slots.
		/// </summary>
		public void Destroy()
		{
            for (int i = 0; i < SPRITE_MAX; i++)
			{
				pSpriteDog[i].Destroy();
				pSpriteDog[i] = null;
			}
		}

		// 移動更新
		public void Update()
        {
			// Walks the pool from the top slot down and updates only dogs that are active and
			// already placed.
			for(int i=SPRITE_MAX-1; i>=0; i--)
			{
				if(pSpriteDog[i] != null)
                    if(pSpriteDog[i].mActive && pSpriteDog[i].mRender) pSpriteDog[i].Update();
			}
		}

		// 描画
		public void Render()
		{
		}

		// スプライトの追加
		public int AddSpriteDog(int type)
		{
			// Hands out the lowest-numbered free slot, so indices freed by SpriteDog.Destroy come
			// back first. Example: with slots 0 and 2 in use and 1 freed, the next call returns 1.
			for(int i=0; i<SPRITE_MAX; i++)
			{
				if(pSpriteDog[i] != null)
					if(!pSpriteDog[i].mActive)
				{
						pSpriteDog[i].SetSprite(type);
					
					return i;
				}
			}

			// Every slot is active or null, so all 100 are taken.
			return -1;
		}

		/// <summary>
		/// Returns the dog only while it is active; i must lie in 0 to 99, otherwise the array
		/// access throws IndexOutOfRangeException, including for the -1 returned when the pool is
		/// full.
		/// </summary>
		public SpriteDog GetSpriteDog(int i)
		{
			if(pSpriteDog[i] == null) return null;
			if(!pSpriteDog[i].mActive) return null;
			return pSpriteDog[i];
		}
    }
    #endregion

    #region Buttons
	// Registration point for buttons.
	#region Button
	public class CGUI_Button
	{
		// Data Members
		Pyg_RectF mpTexRect; // UV SubTexture Cutting Rect. 
		Pyg_RectF mpPosRect; // Position Rectangle.
		
		Pyg_QuadBatch_PTC_424 mpBatch; // Description of this sprite.
		bool mbSharedBatch; // The sprite ptr does not need to be deleted in Destroy.
		
		// View Members.
		int miState;
		/// <summary>
		/// Hidden buttons skip Update and ignore touches but keep their listener registered.
		/// </summary>
		bool mbShowing = true;
		bool mbEnabled = true;
		
		/// <summary>
		/// Grows toward mfMaxScale while pressed and shrinks back to 1.0 after release.
		/// </summary>
		float mfScale = 1.0f; // Scale in Update method.
		float mfMaxScale = 1.6f;
		int miScaleTime = 5; // how many frames to scale up.
		/// <summary>
		/// True once the current press or release scaling has reached its end; only Update writes
		/// it.
		/// </summary>
		bool mbAnimDone = true;
		float mfZDepth = 0.5f;
		float mfAlphaFade = 1.0f;
		
		int miThisButtonIndex = -1; // Button index when multiple in one scene.
		
		// Event State Members.
		Pyg_GestureListener mpListener;
		GestureEvent_TouchDown mpdelTD;
		GestureEvent_TouchUp mpdelTU;
		GestureEvent_TapUp mpdelTapUp; // For fast touches, Touch down/up does not register.
		ButtonEvent_TouchUp mpCustomTouchUp; // This gets called after lifting your finger.
		
		// Properties
		// 0 for inactive, 1 for pressed, 2 for released, 3 for idle.
		public int State
		{
			get
			{
				return miState;
			}
		}
		
		public Pyg_RectF ListenRect
		{
			get
			{
				return mpListener.ListenRect;
			}
		}
		
		public bool IsShown
		{
			set
			{
				mbShowing = value;
			}
			get
			{
				return mbShowing;
			}
		}
		/// <summary>
		/// The listener is registered or deregistered only when the value actually changes, so
		/// setting the same value twice leaves Pyg_TouchInput alone. mpListener only exists after
		/// Create.
		/// </summary>
		public bool IsEnabled
		{
			set
			{
				if(mbEnabled == false && value == true)
				{
					// Register this listener now
					Pyg_TouchInput.RegisterGestureListener(mpListener);
				}
				else if(mbEnabled == true && value == true)
				{
					return; // Already Enabled.
				}
				else if(mbEnabled == true && value == false)
				{
					// Deregister this listener now.
					Pyg_TouchInput.DeregisterGestureListener(mpListener);
				}
				else if(mbEnabled == false && value == false)
				{
					return; // Already disabled.
				}
				
				mbEnabled = value;
			}
			
			get
			{
				return mbEnabled;
			}
		}
		
		// Constructor
		public CGUI_Button()
		{
			// Gestures NULL
			mpCustomTouchUp = null;
		}
		
		/// <summary>
		/// Marks the button pressed (state 1) so Update starts scaling it up; ignored while hidden
		/// or disabled.
		/// </summary>
		void TouchDown(Vector2 v2StartPos)
		{
			if(!mbShowing) return;
			if(!mbEnabled) return;
			
			
			miState = 1;
		}
		
		// Event Delegate
		void TouchUp(Vector2 v2StartPos, Vector2 v2FinalPos)
		{
			if(!mbShowing) return;
			if(!mbEnabled) return;
			
			
			// Release sets state 2 so Update shrinks the scale back; the custom callback receives
			// the start and end positions plus the index given to SetCustomTouchUp, or -1 if none
			// was given.
			miState = 2;
			if(mpCustomTouchUp!=null)
			{
				mpCustomTouchUp(v2StartPos, v2FinalPos, miThisButtonIndex);
			}
		}
		
		/// <summary>
		/// Builds the listener over touchRect, or over the draw rectangle when none is given, wires
		/// the three delegates and registers it; each Create overload calls this once.
		/// </summary>
		void InitGestures(Pyg_RectF touchRect = null)
		{
			if(touchRect == null) // Default to standard rect.
				touchRect = mpPosRect;
			
			// Register Listener for thi button.
			mpListener = new Pyg_GestureListener();
			mpListener.Init(touchRect);
			
			mpdelTD = new GestureEvent_TouchDown(TouchDown);
			mpdelTU = new GestureEvent_TouchUp(TouchUp);
			// Also for fast reaction times, tap up calls standard touch up:
			mpdelTapUp = new GestureEvent_TapUp(TouchUp);
			
			mpListener.RegisterDelegate(mpdelTD);
			mpListener.RegisterDelegate(mpdelTU);
			mpListener.RegisterDelegate(mpdelTapUp);
			
			// Only the touch-up and tap detectors are enabled here.
			mpListener.EnableDetector(DetectorType.TouchUpDetector);
			mpListener.EnableDetector(DetectorType.TapDetector);
			
			Pyg_TouchInput.RegisterGestureListener(mpListener);
		}
		
		// Shared Batch version.
		public void Create(Pyg_QuadBatch_PTC_424 pSharedBatch,
		                   Pyg_RectF texRectInPixels,
		                   Pyg_RectF posRect,
		                   Pyg_RectF touchRect = null)
		{
			// With a shared batch, this button neither renders nor removes the batch; whoever owns
			// the batch must render it.
			mbSharedBatch = true;
			mpBatch = pSharedBatch;
			
			// Calc this sprites Position Rect with pos rect xywh and width/height.
			mpPosRect = new Pyg_RectF(posRect);
			
			// Pixel to uv rect conversion.
			float d = mpBatch.TextureWidth;
			// This overload passes the full texture size to ConvertPixelToRelative, while the
			// own-batch overload passes size minus one.
			float t1 = mpBatch.TextureHeight;
			
			mpTexRect = new Pyg_RectF(texRectInPixels);
			mpTexRect.ConvertPixelToRelative(d, t1);
			
			// Initialize Listener, receptor, delegates.
			InitGestures(touchRect);
			
			// State 3 is idle: Update draws the button at its current scale.
			miState = 3;
		}
		
		/// <summary>
		/// The growth rate in Update derives from this, (max - 1) / miScaleTime per unit of time.
		/// </summary>
		public void SetMaxScale(float fMaxScale)
		{
			mfMaxScale = fMaxScale;
		}
		
		/// <summary>
		/// Builds a batch owned by this button with the basic shader and the named texture,
		/// registers it with the batch manager, and listens on the draw rectangle itself. Render
		/// and Destroy then manage that batch.
		/// </summary>
		public void Create(string texName, Pyg_RectF texRectInPixels, Pyg_RectF posRect)
		{
			// Create a new batch just for this button.
			
			// Calc this sprites Position Rect with pos rect xywh and width/height.
			mpPosRect = new Pyg_RectF(posRect);
			
			mpBatch = new Pyg_QuadBatch_PTC_424();
			
			// Get The shader and texture.
			Pyg_ShaderBase pShader = Pyg_Graphics.ShaderMgr.GetShader("PygShaderBasic.cgx");
			
			Texture2D pTex = Pyg_Graphics.TextureMgr.GetTexture(texName);
			int texId = Pyg_Graphics.TextureMgr.GetTextureID(texName);
			
			mpBatch.Init(4, true);
			mpBatch.Create(pShader, pTex, texId);
			
			// Stays registered until Destroy removes it.
			Pyg_Graphics.BatchMgr.Add(mpBatch);
			
			// Pixel to uv rect conversion.
			float d = mpBatch.TextureWidth;
			float t1 = mpBatch.TextureHeight;
			
			mpTexRect = new Pyg_RectF(texRectInPixels);
			mpTexRect.ConvertPixelToRelative(d-1, t1-1);
			
			// Init Touch collision member and delegates.
			InitGestures(null);
			
			miState = 3;
		}
		
		/// <summary>
		/// iBtnIndex lets one callback serve several buttons; it is passed back on every release.
		/// </summary>
		public void SetCustomTouchUp(ButtonEvent_TouchUp pDelegate, int iBtnIndex = -1)
		{
			mpCustomTouchUp = pDelegate;
			miThisButtonIndex = iBtnIndex;
		}

		public void SetZDepth(float fZ)
		{
			mfZDepth = fZ;
		}
		
		public void SetAlphaFade(float fAlpha)
		{
			mfAlphaFade = fAlpha;
		}

		/// <summary>
		/// Queues one quad: the position rectangle is scaled by mfScale about its midpoint, then
		/// all four edges are multiplied by ElravoApp.mpInstance.mDifScale. Example: midpoint x
		/// 200, width 100 and mfScale 1.6 give left 120 and right 280 before that multiply.
		/// </summary>
		private void AddQuad()
		{
			float l = mpPosRect.MidPointX - mpPosRect.Width * mfScale/2.0f;
			float t = mpPosRect.MidPointY - mpPosRect.Height * mfScale/2.0f;
			
			float r = mpPosRect.MidPointX + mpPosRect.Width * mfScale/2.0f;
			float b = mpPosRect.MidPointY + mpPosRect.Height * mfScale/2.0f;
			
			// Scale is only different between HD and SD on device, not pc.
			l *= ElravoApp.mpInstance.mDifScale;
			t *= ElravoApp.mpInstance.mDifScale;
			r *= ElravoApp.mpInstance.mDifScale;
			b *= ElravoApp.mpInstance.mDifScale;

			float u1 = mpTexRect.Left;
			float v1 = mpTexRect.Top;
			float u2 = mpTexRect.Right;
			float v2 = mpTexRect.Bottom;

			// Corners run top-left, top-right, bottom-right, bottom-left; uvs and clr follow the
			// same order, with white color and mfAlphaFade as alpha.
			float[] pos =
			{
				l, t, mfZDepth, 1.0f,
				r, t, mfZDepth, 1.0f,
				r, b, mfZDepth, 1.0f,

				l, b, mfZDepth, 1.0f
			};
			
			float[] uvs =
			{
				u1, v1,
				u2, v1,
				u2, v2,
				u1, v2
			};
			
			float[] clr =
			{
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade
			};
			
			
			// Position, texture coordinate and color arrays go in as one jagged array, in that
			// order.
			mpBatch.AddQuad(new float[][]{ pos, uvs, clr });
		}
		
		/// <summary>
		/// Advances the press/release animation and queues the quad on every frame the button is
		/// shown.
		/// </summary>
		public void Update(float fTimeInterp)
		{
			if(!mbShowing) return;
			
			switch(State)
			{
			case 3:
				
				mbAnimDone = true;
				AddQuad();
				break;
				
			case 1:
				// Up scaling.
				// Max scale in ~5 frames.
				mfScale += ((mfMaxScale-1.0f)/(float)miScaleTime) * fTimeInterp;
				
				if(mfScale > mfMaxScale)
				{
					mfScale = mfMaxScale;
					mbAnimDone = true;
				}
				else
				{
					mbAnimDone = false;
				}
				
				AddQuad();
				break;
			case 2:
				// Down scaling.
				mfScale -= ((mfMaxScale-1.0f)/(float)miScaleTime) * fTimeInterp;
				if(mfScale < 1.0f)
				{
					mfScale = 1.0f;
					mbAnimDone = true;
					miState = 3;
				}
				else
				{
					mbAnimDone = false;
				}
				AddQuad();
				break;
				
			}
		}
		
		/// <summary>
		/// Draws an owned batch with the projection-view matrix as its whole transform, because
		/// AddQuad already writes world-space corners; with a shared batch it only prints a
		/// warning.
		/// </summary>
		public void Render()
		{
			if(!mbSharedBatch)
			{
				// Make tmp uniform: not using world matrix so the quad is constructed
				// in world space.
				Pyg_UniformFormat_M4 pUni = new Pyg_UniformFormat_M4();
				
				// Load the projection view matrix into the world view matrix. (Already transposed.)
				pUni.mpm4WVP = Pyg_Graphics.mpInstance.mpm4PV;
				
				mpBatch.SetUniformData(pUni);
				mpBatch.RenderQuads();
			}
			else
			{
				Console.WriteLine("WARNING: Render call on button with shared batch instance. Call batch render manually!");
			}
		}
		
		/// <summary>
		/// The listener is always removed; the batch is removed from the batch manager only if this
		/// button created it.
		/// </summary>
		public void Destroy()
		{
			// Delete the listener.
			Pyg_TouchInput.DeregisterGestureListener(mpListener);
			
			if(!mbSharedBatch)
			{
				// Deregister batch from batch manager.
				Pyg_Graphics.BatchMgr.RemoveBatch(mpBatch);
			}
		}
	}
	#endregion
	
	#region ChallengeButtons
	public class CGUI_ChallengeButtons : CGUI_Button
	{
		/// <summary>
		/// Stays -1 until the owner assigns a challenge number.
		/// </summary>
		public int miChallengeNumber = -1;
		
		public CGUI_ChallengeButtons()
		{
		}
	}
	#endregion
    #endregion

    #region CDUnitList
	// Manages lists of units put in here.
	public class CDUnitList
	{
		/// <summary>
		/// Destroy destroys every unit and then sets this to null, so the list cannot be used
		/// afterwards; Add and the loops would throw NullReferenceException.
		/// </summary>
		public List<SpriteDog> mpUnits;
		
		public CDUnitList()
		{
			mpUnits = new List<SpriteDog>();
		}
		
		public void Destroy()
		{
			if(mpUnits != null)
			{
				int count = mpUnits.Count;
				for(int i=0; i<count; i++)
				{
					mpUnits[i].Destroy();
				}
				
				mpUnits.Clear();
				
				mpUnits = null;
			}
		}
		
		public void Add(SpriteDog pUnit)
		{
			mpUnits.Add(pUnit);
		}
		
		public void Remove(SpriteDog pUnit)
		{
			// Removes only the first matching reference.
			mpUnits.Remove(pUnit);
		}
		
		/// <summary>
		/// Calls Render on each dog from last to first; walking backwards means a dog that removes
		/// itself during its call does not make the loop skip the next one.
		/// </summary>
		public void AddQuads()
		{
			for(int i=mpUnits.Count-1; i>=0; --i)
			{
				
				mpUnits[i].Render();
			}
		}
		
		public void UpdateAnimations(float fTimeInterp)
		{
			for(int i=mpUnits.Count-1; i>=0; --i)
			{
				
			}
		}
		
		/// <summary>
		/// Makes the same call as Update: each dog reserves batch quads and queues itself if it is
		/// active, placed and on the viewed stage.
		/// </summary>
		public void CullSpriteQuads()
		{
			for(int i=mpUnits.Count-1; i>=0; --i)
			{
				mpUnits[i].Update();
			}
		}
		
		// Calls update method on batches.
		public void Update(float fTimeInterp)
		{
			int i = 0;
			for(i=mpUnits.Count-1; i>=0; --i)
			{
				mpUnits[i].Update();
			}
		}
	}
	#endregion
	
	#region UnitList
	/// <summary>
	/// Same list pattern as CDUnitList, for BaseSprite units.
	/// </summary>
	public class CUnitList
	{
		public List<BaseSprite> mpUnits;
		
		public CUnitList()
		{
			mpUnits = new List<BaseSprite>();
		}
		
		public void Destroy()
		{
			if(mpUnits != null)
			{
				int count = mpUnits.Count;
				for(int i=0; i<count; i++)
				{
					mpUnits[i].Destroy();
				}
				
				mpUnits.Clear();
				
				mpUnits = null;
			}
		}
		
		public void Add(BaseSprite pUnit)
		{
			mpUnits.Add(pUnit);
		}
		
		public void Remove(BaseSprite pUnit)
		{
			mpUnits.Remove(pUnit);
		}
		
		public void AddQuads()
		{
			for(int i=mpUnits.Count-1; i>=0; --i)
			{
				mpUnits[i].Render();
			}
		}
		
		public void UpdateAnimations(float fTimeInterp)
		{
			for(int i=mpUnits.Count-1; i>=0; --i)
			{
				
			}
		}
		
		public void CullSpriteQuads()
		{
			for(int i=mpUnits.Count-1; i>=0; --i)
			{
				mpUnits[i].Update();
			}
		}
		
		// Calls update method on batches.
		public void Update(float fTimeInterp)
		{
			// The shared static friends list is emptied before any unit updates, so it starts each
			// pass empty.
			BaseSprite.mpListFriendsList.Clear();
			
			int ii = 0;
			for(ii=mpUnits.Count-1; ii>=0; --ii)
			{
				mpUnits[ii].Update();
			}
		}
		
	}
	#endregion
    
	
	/// <summary>
	/// Pool of 100 BaseSprite slots reused through their mActive flag and reached through the
	/// static mpInstance, like DogManager.
	/// </summary>
	public class CharacterManager
	{
        const int SPRITE_MAX = 100;
        public static CharacterManager mpInstance;

        private BaseSprite[] pSprite = new BaseSprite[SPRITE_MAX];

        public CharacterManager()
        {
            mpInstance = this;

			for(int i=0; i<SPRITE_MAX; i++)
			{
				pSprite[i] = new BaseSprite();
			}
		}

		// 移動更新
		public void Update()
        {
			for(int i=SPRITE_MAX-1; i>=0; i--)
			{
                // Unlike DogManager, this updates active sprites whose mRender flag is false.
                if (pSprite[i] != null)
                    if (pSprite[i].mActive && !pSprite[i].mRender) pSprite[i].Update();
			}
		}

		// 描画
		public void Render()
		{

		}

		// スプライトの追加
		public int AddSpriteDog(SpriteType type)
		{
			// Sets up the lowest free slot and returns its index, or -1 when all 100 are in use.
			// SpriteType is cast to ObjectType by numeric value, so the two enums must keep
			// matching values.
			for(int i=0; i<SPRITE_MAX; i++)
			{
                if (pSprite[i] != null)
                    if (!pSprite[i].mActive)
				{
					pSprite[i].SetSprite((ObjectType)type);
					
					return i;
				}
			}

			return -1;
		}


        /// <summary>
        /// Returns null for an inactive slot; an index outside 0 to 99 throws.
        /// </summary>
        public BaseSprite GetSpriteDog(int i)
		{
            if (pSprite[i] == null) return null;
            if (!pSprite[i].mActive) return null;
			return pSprite[i];
		}
    }

	#region Parameters
	/// <summary>
	/// A sheet cell: cr holds column and row, and no is a number defaulting to 1;
	/// SpriteParams.GetRand fills no with the cell index col + cols * row.
	/// </summary>
	public class ObjTex
	{
        public int no = new int();

        public int[] cr = new int[2];

        public ObjTex(int x, int y, int n = 1)
		{
            cr[0] = x;
            cr[1] = y;
            no = n;
		}
	}


    public class ObjParam
    {
        public ObjTex Tex = new ObjTex(0, 0, 1);
        public int ObjId = new int();
        public int Tex_r = new int();
        public int Tex_c = new int();
        public int posX = new int();
        public int posY = new int();
        public int depth = new int();

        public ObjectType Type;
    }

    public class StgParam
    {
        public ObjParam[] mObj;
        public int ObjNo = new int();
        public int PtnNo = new int();
        /// <summary>
        /// Defaults to -1, while the other counters start at 0.
        /// </summary>
        public int ItmNo = -1;
    }

	/// <summary>
	/// Describes one spritesheet grid plus optional per-cell tables sized max: offsets, two-point
	/// nuts entries, collision boxes and x/y scales. SetParam must run first, because it allocates
	/// every table.
	/// </summary>
	public class SpriteParams
	{
		public string mFilename; // Texture file.
		public int cols, rows; // Number of columns and rows in spritesheet.
		public int max; // Number of total sprites to get a list of. Could equal (col * row) for full or... whatever.
		public int create; // DrawType.

		// params
		public int[][] ofs; // 表示位置オフセット
		public int[][][] nuts; 
		public int[][] cd; // 当たり判定
		public float[][] scales;

		public bool isOfs;
		public bool isNuts;

        // rand
        public ObjTex GetRand()
		{
            // Picks a random column and row; any cell whose index is max - 1 or more falls back to
            // (0,0). Example: cols 4, rows 3, max 10: col 3, row 2 gives index 11, and 12 >= 10
            // resets to cell 0, while col 1, row 1 gives index 5 and is kept. With no grid it
            // returns (0,0) with number 1.
            if (cols > 0 && rows > 0)
            {
                int col, row;

                col = CUtil.Rand % cols;
                row = CUtil.Rand % rows;

                if (GetIndex(col, row) + 1 >= max)
				{
                    col = 0;
                    row = 0;
				}

				return new ObjTex(col, row, col + cols * row);
            }
            else
            {
                return new ObjTex(0, 0, 1);
            }            
        }

        /// <summary>
        /// Row-major index: (1,2) with 4 columns gives 1 + 4 * 2 = 9.
        /// </summary>
        public int GetIndex(int x, int y)
        {
            return (x + cols * y);
        }

        /// <summary>
        /// Replaces the grid description; a table from an earlier call is replaced when its flag is
        /// 1 and otherwise left as it was, and sun_flg is stored as create.
        /// </summary>
        public void SetParam(string file, int col, int row, int t_max, int sun_flg = 0, int ofs_flg = 0, int nut_flg = 0, int cd_flg = 0)
        {
            mFilename = file;
            create = sun_flg;

            cols = col;
            rows = row;
            max = t_max;

			// オフセット
			if(ofs_flg == 1)
			{
				isOfs = true;
				
				ofs = new int[max][];
				
				for(int i=0; i<max; i++) 
                    ofs[i] = new int[2];
			}
			else
			{
				isOfs = false;
			}
			
			if(ofs_flg == 1)
			{
				isNuts = true;
				
				nuts = new int[max][][];
				
				for(int i=0; i<max; i++)
                {
                    nuts[i] = new int[2][]; // y1, y2
                    nuts[i][0] = new int[2]; // x, y
                    nuts[i][1] = new int[2];
                }
			}
			
			if(cd_flg == 1)
			{
				cd = new int[max][];
				for(int i=0; i<max; i++)
                    cd[i] = new int[4];
			}
			
			// Always allocated and reset to 1.0 for x and y, whatever the flags.
			scales = new float[max][];
			for(int i=0; i<max; i++)
			{
				scales[i] = new float[2];
				scales[i][0] = 1.0f;
				scales[i][1] = 1.0f;
			}
		}

		/// <summary>
		/// Ignored when offsets are off or n is -1; otherwise n must be below max.
		/// </summary>
		public void SetOfs(int n, int x, int y)
		{
			if(!isOfs) return;
			if(n == -1) return;
			if(ofs[n] == null) return;
			ofs[n][0] = x; 
			ofs[n][1] = y;
		}

		/// <summary>
		/// Unlike SetOfs, these setters check no flag: the table must have been allocated by
		/// SetParam and n must lie in 0 to max - 1, or the access throws.
		/// </summary>
		public void SetNuts(int n, int x1, int y1, int x2, int y2)
		{
			nuts[n][0][0] = x1;
			nuts[n][0][1] = y1;
			nuts[n][1][0] = x2;
			nuts[n][1][1] = y2;
		}

		public void SetCD(int n, int x, int y, int w, int h)
		{
			cd[n][0] = x;
			cd[n][1] = y;
			cd[n][2] = w;
			cd[n][3] = h;
		}

		public void SetScale(int n, float scale1, float scale2)
		{
			scales[n][0] = scale1;
			scales[n][1] = scale2;
		}
		
		/// <summary>
		/// Applies one x/y scale pair to every cell.
		/// </summary>
		public void SetScale(float scale1, float scale2)
		{
			for(int i=0; i<max; i++)
			{
				scales[i][0] = scale1;
				scales[i][1] = scale2;
			}
		}
	}
	#endregion
}
