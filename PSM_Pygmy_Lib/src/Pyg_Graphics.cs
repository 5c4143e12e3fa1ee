/*
 * Creates and tears down the rendering core: a graphics context with texture, shader, batch and
 * sprite managers, plus the projection and view matrices and their cached product. The constructor
 * stores itself in the static mpInstance, which the static manager accessors read. Init must run
 * before those accessors return anything but null. Dispose releases the sprite manager first and
 * the graphics context last, nulling each field so a second call does nothing. Setting either
 * matrix recomputes mpm4PV.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;

namespace PSM_Pygmy_Lib
{
	public class Pyg_Graphics : IDisposable
	{
		public static Pyg_Graphics mpInstance = null;

		public static Pyg_VertexFormat_PTC_424 Common_VertForm_PTC_424;
		public static Pyg_VertexFormat_PTC_444 Common_VertForm_PTC_444;
		public static Pyg_VertexFormat_PTC_44444 Common_VertForm_PTC_44444;

		Sce.PlayStation.Core.Graphics.GraphicsContext	mpGraphicsContext;

		public Sce.PlayStation.Core.Matrix4	mpm4Projection;
		public Sce.PlayStation.Core.Matrix4	mpm4View;
		public Sce.PlayStation.Core.Matrix4	mpm4PV;

		float mfNearPlane;
		float mfFarPlane;

		public	Pyg_ShaderManager				mpShaderMgr;
		public  Pyg_TextureManager				mpTextureMgr;
		public	Pyg_BatchManager				mpBatchMgr;
		public Pyg_SpriteManager mpSpriteMgr;
		
		public Pyg_Graphics()
		{
			Common_VertForm_PTC_424 = new Pyg_VertexFormat_PTC_424();
			Common_VertForm_PTC_444 = new Pyg_VertexFormat_PTC_444();
			Common_VertForm_PTC_44444 = new Pyg_VertexFormat_PTC_44444();

			// Each new Pyg_Graphics replaces the previous one here, so the static accessors always
			// reach the most recently constructed instance.
			mpInstance = this;

			mpm4Projection = Matrix4.Identity;
			mpm4View = Matrix4.Identity;
			mpm4PV = Matrix4.Identity;

			mfNearPlane = 0.0f;
			mfFarPlane = 1.0f;
		}

		public void Init()
		{
			// The default is an Rgb565 color buffer with no depth buffer.
			this.Init(PixelFormat.Rgb565, PixelFormat.None);
		}

		public void Init(PixelFormat colorFormat, PixelFormat depthFormat)
        {
			mpGraphicsContext = new GraphicsContext();

			mpTextureMgr = new Pyg_TextureManager();
			mpTextureMgr.Init();

			mpShaderMgr = new Pyg_ShaderManager();
			mpShaderMgr.Init();

			mpBatchMgr = new Pyg_BatchManager();
			mpBatchMgr.Init();

			mpSpriteMgr = new Pyg_SpriteManager();
			mpSpriteMgr.Init();
		}


		public void Dispose()
		{
			if(mpSpriteMgr != null)
			{
				mpSpriteMgr.Term();
				mpSpriteMgr = null;
			}

			if(mpBatchMgr != null)
			{
				mpBatchMgr.Dispose();
				mpBatchMgr = null;
			}
			if(mpTextureMgr != null)
			{
				mpTextureMgr.Dispose();
				mpTextureMgr = null;
			}
			if(mpShaderMgr != null)
			{
				mpShaderMgr.Dispose();
				mpShaderMgr = null;
			}
			if(mpGraphicsContext != null)
			{
				mpGraphicsContext.Dispose();
				mpGraphicsContext = null;
			}
		}

		// Simple Accessors

		public GraphicsContext GContext { get { return mpGraphicsContext; } }

		public float NearPlane { get { return mfNearPlane; } }
		public float FarPlane { get { return mfFarPlane; } }

		/// <summary>
		/// These read mpInstance directly, so calling them before any Pyg_Graphics is constructed
		/// throws a NullReferenceException.
		/// </summary>
		static public Pyg_BatchManager BatchMgr { get { return mpInstance.mpBatchMgr; } }
		static public Pyg_TextureManager TextureMgr { get { return mpInstance.mpTextureMgr; } }
		static public Pyg_ShaderManager ShaderMgr { get { return mpInstance.mpShaderMgr; } }
		static public Pyg_SpriteManager SpriteMgr { get { return mpInstance.mpSpriteMgr; } }

		/// <summary>
		///  This is necessary to intialize the graphicsContext. Even if we are not using the graphcis context, it needs it's life cycles run.
		/// </summary>
		public void ForceDeferredProcessing()
		{
			// This needs Init to have run and the named shader to be loadable, because the result
			// is used without a null check.
			Pyg_ShaderBase baseShader = mpInstance.mpShaderMgr.GetShader("PygShaderBasic.cgx");
			baseShader.SetAsActiveShader();

			for(int i = 0; i < 10; ++i)
			{		
				mpGraphicsContext.Clear();
				mpGraphicsContext.SetTexture(0, null);
				mpGraphicsContext.SwapBuffers();
			}
		}

		public void SetProjectionMatrix(ref Matrix4 projMatrix)
		{
			mpm4Projection = projMatrix;
			// Projection is on the left, so the view transform is applied to a vertex first.
			mpm4PV = mpm4Projection * mpm4View;
		}

		public Matrix4 GetCurrentProjectionMatrix()
		{
			return mpm4Projection;
		}

		public void SetViewMatrix(ref Matrix4 viewMat)
		{
			mpm4View = viewMat;
			// This is recomputed in both setters, so mpm4PV matches the latest pair whichever one
			// was set last.
			mpm4PV = mpm4Projection * mpm4View;
		}
	}
}
