/*
 * Draws one textured rectangle as a quad and pairs it with a touch gesture listener, so it can act
 * as a button. One Create overload must run first: it copies the position rectangle, converts the
 * pixel texture rectangle to relative coordinates, and registers the listener. Draw builds the
 * quad from scale, depth and alpha; with its own batch it renders at once, with a shared batch it
 * only queues the quad. Destroy deregisters the listener and removes an owned batch.
 */
using System.Linq;
using PSM_Pygmy_Lib;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace DraraNex
{
	/// <summary>
	/// 2D sprite with touch input for button functionality.
	/// </summary>
	public class CSprite
	{
		// drawing stuff
		private PSM_Pygmy_Lib.Pyg_RectF mpTexRect;
		/// <summary>
		/// Copied in Create, so later changes to the caller's rectangle do not move the sprite;
		/// AddQuad scales around its midpoint.
		/// </summary>
		private PSM_Pygmy_Lib.Pyg_RectF mpPosRect;
		private PSM_Pygmy_Lib.Pyg_QuadBatch_PTC_424 mpBatch;
		/// <summary>
		/// True only after the shared-batch Create; it decides whether Draw renders and whether
		/// Destroy removes the batch.
		/// </summary>
		private bool mbSharedBatch;

		// input stuff
		private int miState;
		/// <summary>
		/// Both Create overloads set this to 3, and nothing else in this class changes it.
		/// </summary>
		public int State
		{
			get
			{
				return miState;
			}
		}
		private PSM_Pygmy_Lib.Pyg_GestureListener mpListener;
		/// <summary>
		/// Reads through to the listener, so it throws if no Create has run; after the shared
		/// overload it is the optional touch rectangle, not the draw rectangle.
		/// </summary>
		public PSM_Pygmy_Lib.Pyg_RectF ListenRect
		{
			get
			{
				return mpListener.ListenRect;
			}
		}
		public bool IsShown
		{
			get
			{
				return mbShowing;
			}
			set
			{
				mbShowing = value;
			}
		}

		private bool mbShowing = true;

		private bool mbEnabled = true;
		public bool IsEnabled
		{
			get
			{
				return mbEnabled;
			}
			set
			{
				// Registration changes only on a real transition, so setting the same value twice
				// neither registers the listener twice nor deregisters one that is not registered.
				if (!mbEnabled && value == true)
				{
					// Enable gesture listener
					PSM_Pygmy_Lib.Pyg_TouchInput.RegisterGestureListener(mpListener);
				}
				else if (mbEnabled && !value)
				{
					// Disable listener
					PSM_Pygmy_Lib.Pyg_TouchInput.DeregisterGestureListener(mpListener);
				}

				mbEnabled = value;
			}
		}

		private float mfScale = 1.0f;
		private float mfMaxScale = 1.6f;

		// animation stuff
		private int miScaleTime = 5;
		private bool mbAnimDone = true;

		private float mfZDepth = 0.5f;

		private float mfAlphaFade = 1.0f;

		// special stuff
		private int miThisButtonIndex = -1;

		public CSprite()
		{

		}


		// Used when shared batch provided. Just create quad data.
		public void Create(PSM_Pygmy_Lib.Pyg_QuadBatch_PTC_424 pSharedBatch, PSM_Pygmy_Lib.Pyg_RectF texRectInPixels, PSM_Pygmy_Lib.Pyg_RectF posRect, PSM_Pygmy_Lib.Pyg_RectF touchRect = null)
		{
			// simply apply these
			mbSharedBatch = true;
			mpBatch = pSharedBatch;
			mpPosRect = new Pyg_RectF(posRect);
			// Here the texture rectangle is made relative against the full texture size, while the
			// owning overload uses each dimension minus one.
			float texWidth = mpBatch.TextureWidth;
			float texHeight = mpBatch.TextureHeight;
			mpTexRect = new Pyg_RectF(texRectInPixels);
			mpTexRect.ConvertPixelToRelative(texWidth, texHeight);
			mpListener = new PSM_Pygmy_Lib.Pyg_GestureListener();
			// With no touch rectangle, the listener uses the copied draw rectangle, so the touch
			// area matches the quad at scale 1.
			mpListener.Init(touchRect == null ? mpPosRect : touchRect);
			PSM_Pygmy_Lib.Pyg_TouchInput.RegisterGestureListener(mpListener);
			miState = 3;
		}

		public void SetMaxScale(float fMaxScale)
		{
			mfMaxScale = fMaxScale;
		}

		// Used when no shared batch provided. Init batch and create geo.
		public void Create(string texName, PSM_Pygmy_Lib.Pyg_RectF texRectInPixels, PSM_Pygmy_Lib.Pyg_RectF posRect)
		{
			mpPosRect = new Pyg_RectF(posRect);

			// Create a new batch from scratch
			mpBatch = new Pyg_QuadBatch_PTC_424();
			PSM_Pygmy_Lib.Pyg_ShaderBase shader = PSM_Pygmy_Lib.Pyg_Graphics.ShaderMgr.GetShader("PygShaderBasic.cgx");
			Texture2D tex = PSM_Pygmy_Lib.Pyg_Graphics.TextureMgr.GetTexture(texName);
			int texID = PSM_Pygmy_Lib.Pyg_Graphics.TextureMgr.GetTextureID(texName);
			mpBatch.Init(4, true);
			mpBatch.Create(shader, tex, texID);
			PSM_Pygmy_Lib.Pyg_Graphics.BatchMgr.Add(mpBatch);

			float texWidth = mpBatch.TextureWidth;
			float texHeight = mpBatch.TextureHeight;

			mpTexRect = new Pyg_RectF(texRectInPixels);
			mpTexRect.ConvertPixelToRelative(texWidth - 1, texHeight - 1);	//테두리버그수정

			mpListener = new PSM_Pygmy_Lib.Pyg_GestureListener();
			mpListener.Init(mpPosRect);
			PSM_Pygmy_Lib.Pyg_TouchInput.RegisterGestureListener(mpListener);

			miState = 3;
		}

		public void SetZDepth(float fZ)
		{
			mfZDepth = fZ;
		}

		public void SetAlphaFade(float fAlpha)
		{
			mfAlphaFade = fAlpha;
		}


		// Add only our quad to the batch, don't draw it
		private void AddQuad()
		{
			// 스프라이트 정점 : 중심점 기준 좌상(0), 우상(1), 우하(2), 좌하(3)
			float fVert0_X = mpPosRect.MidPointX - (mpPosRect.Width * mfScale) / 2.0f;
			// Each corner is the midpoint plus or minus half the scaled size: a rectangle 100 wide
			// centred at x 200 gives x 150 to 250 at scale 1, and 120 to 280 at scale 1.6.
			float fVert0_Y = mpPosRect.MidPointY - (mpPosRect.Height * mfScale) / 2.0f;
			float fVert1_X = mpPosRect.MidPointX + (mpPosRect.Width * mfScale) / 2.0f;
			float fVert1_Y = mpPosRect.MidPointY - (mpPosRect.Height * mfScale) / 2.0f;
			float fVert2_X = mpPosRect.MidPointX + (mpPosRect.Width * mfScale) / 2.0f;
			float fVert2_Y = mpPosRect.MidPointY + (mpPosRect.Height * mfScale) / 2.0f;
			float fVert3_X = mpPosRect.MidPointX - (mpPosRect.Width * mfScale) / 2.0f;
			float fVert3_Y = mpPosRect.MidPointY + (mpPosRect.Height * mfScale) / 2.0f;

			// 버텍스 데이터 생성
			float[] spritePointDataVert = new float[] { 
				fVert0_X, fVert0_Y, mfZDepth, 1.0f,
				fVert1_X, fVert1_Y, mfZDepth, 1.0f,
				fVert2_X, fVert2_Y, mfZDepth, 1.0f,
				fVert3_X, fVert3_Y, mfZDepth, 1.0f 
			};

			// 텍스처 데이터 생성
			float left = mpTexRect.Left;
			float right = mpTexRect.Right;
			float top = mpTexRect.Top;
			float bottom = mpTexRect.Bottom;
			float[] spritePointDataTexel = new float[] {
				left, top,
				right, top,
				right, bottom,
				left, bottom
			};

			// 버텍스 컬러 생성 (투명) 알파값만 변경
			float[] spritePointDataColor = new float[] {
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade,
				1.0f, 1.0f, 1.0f, mfAlphaFade
			};

			// The batch takes three parallel arrays for the four corners: xyzw positions with w
			// fixed at 1, texture coordinates in the same corner order, and white RGBA whose alpha
			// carries the fade.
			mpBatch.AddQuad(new float[][] { spritePointDataVert, spritePointDataTexel, spritePointDataColor });
		}


		public void Draw()
		{
			// An owned batch needs the graphics instance's mpm4PV matrix as its uniform before
			// rendering, and each Draw adds and renders one quad.
			if (!mbSharedBatch)
			{
				// need to update uniform data
				PSM_Pygmy_Lib.Pyg_UniformFormat_M4 fUD = new PSM_Pygmy_Lib.Pyg_UniformFormat_M4();
				fUD.mpm4WVP = PSM_Pygmy_Lib.Pyg_Graphics.mpInstance.mpm4PV;
				mpBatch.SetUniformData(fUD);
				AddQuad();
				mpBatch.RenderQuads();
			}
			else
			{
				// With a shared batch the quad is only queued; the batch's owner must call its
				// render for it to show.
				AddQuad();
				System.Console.WriteLine("WARNING: Render call on button with shared batch instance. Call batch render manually!");
			}
		}


		public void Destroy()
		{
			// A shared batch is left in place because this sprite does not own it.
			PSM_Pygmy_Lib.Pyg_TouchInput.DeregisterGestureListener(mpListener);

			if (!mbSharedBatch)
			{
				PSM_Pygmy_Lib.Pyg_Graphics.BatchMgr.RemoveBatch(mpBatch);
			}
		}

	}
}
