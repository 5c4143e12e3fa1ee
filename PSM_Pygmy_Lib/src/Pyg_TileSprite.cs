using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using System.Collections.Generic;


namespace PSM_Pygmy_Lib
{
	/// <summary>
	/// One region of the sheet. The region rect and tile size are stored as texture-relative UVs,
	/// the trim rect is relative to a single tile, and the trim sizes are in pixels.
	/// </summary>
	public class Pyg_TileRegion
	{
		public Pyg_RectF	mpRegionRect;

		public int miColWidthPx;
		public int miRowHeightPx;
		public int miTileCount;

		public float mfTileTexWidth;
		public float mfTileTexHeight;

		public Pyg_RectF mpTileTrimming;

		public float mfTrimWidthPx;
		public float mfTrimHeightPx;

		public Pyg_RectF mpEggTileTrimming;
		public float mfEggTrimWidthPx;
		public float mfEggTrimHeightPx;

		/// <summary>
		/// These act as a 0/1 selector in AddQuad. A trimmed region uses the trim size and an
		/// untrimmed one uses the caller's destination size.
		/// </summary>
		public int miNegateDestValues = 0;
		public float mfNegateTrimValues = 1.0f;

		public Pyg_TileRegion()
		{
			mpRegionRect = null;
			miColWidthPx = 0;
			miRowHeightPx = 0;
			miTileCount = 0;
			mfTileTexWidth = 0;
			mfTileTexHeight = 0;
			mpTileTrimming = new Pyg_RectF(0, 0, 1, 1);
			mpEggTileTrimming = new Pyg_RectF(0, 0, 1, 1);
			mfTrimWidthPx = 0;
			mfTrimHeightPx = 0;
		}
	}

    /// <summary>
    /// Builds tiled quads in one sprite batch over one texture. Up to MAX_SPRITE_REGIONS regions
    /// are passed to the shader when drawing.
    /// </summary>
    public class Pyg_TileSprite
    {
		/// <summary>
		/// Shared scratch buffers reused by the OPT and EGG paths to avoid allocating per quad.
		/// Because they are shared, they are not reentrant.
		/// </summary>
		static float[] OPT_rgfPos = new float[16];
		static float[] OPT_rgfTex = new float[16];
		static float[] OPT_rgfCol = new float[16];
		static float[] OPT_rgfModel = new float[16];
		static float[] OPT_rgfXform = new float[16];

		public const int MAX_SPRITE_REGIONS = 4;

		Texture2D mpTex;
		int miTexID;

		List<Pyg_TileRegion> mpListTileRegions;
		public Pyg_SpriteBatch mpBatch;
		int miMaxQuads;

        public Pyg_TileSprite()
        {
			mpListTileRegions = new List<Pyg_TileRegion>();
        }

        public bool HasQuadsToDraw
        {
            // Checks only the batch's count at the current draw index.
            get { return mpBatch.miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] != 0; }
        }

		public void Create(string texturefileName, string shaderfileName, int maxQuads)
        {
			miMaxQuads = maxQuads;

			// Quads are capped at 2000, which is 8000 vertices at four per quad.
			if(miMaxQuads > 2000)
			{
				miMaxQuads = 2000;
			}

			mpTex = Pyg_Graphics.mpInstance.mpTextureMgr.GetTexture(texturefileName);
			miTexID = Pyg_Graphics.mpInstance.mpTextureMgr.GetTextureID(texturefileName);

			Pyg_ShaderTileSprite pShader = (Pyg_ShaderTileSprite)Pyg_Graphics.mpInstance.mpShaderMgr.GetShader(shaderfileName);

			mpBatch = new Pyg_SpriteBatch();
			mpBatch.Init(miMaxQuads * 4, true);
			mpBatch.Create(pShader, mpTex, miTexID);

			// The batch is registered with the manager, and Term removes it again.
			Pyg_Graphics.mpInstance.mpBatchMgr.Add(mpBatch);
        }

		public void Term()
		{
			mpTex = null;

			Pyg_Graphics.mpInstance.mpBatchMgr.RemoveBatch(mpBatch);
			mpBatch = null;

			if(mpListTileRegions != null)
			{
				mpListTileRegions.Clear();
				mpListTileRegions = null;
			}
		}

		public int GetTileWidth(int iRegionNum)
		{
			return mpListTileRegions[iRegionNum].miColWidthPx;
		}

		public int GetTileHeight(int iRegionNum)
		{
			return mpListTileRegions[iRegionNum].miRowHeightPx;
		}

		//! @param regionRect in pixels, keeps track of the pixels in the sprite sheet
		//! @param tileWidthPixels in pixels, size of each tile in the Region
		//! @param tileHeightPixels in pixels, size of each tile in the Region
		//! @param tileCount which helps us find the "wrap around" positions when we hit the end of a row
		//! @param trimmingRectPixels, in pixels, we can provide an optional trimming Rect for our UVs if we don't want to use the whole tile
		public void CreateRegion(Pyg_RectF regionRectPixels, int tileWidthPixels, int tileHeightPixels, int tileCount, Pyg_RectF trimmingRectPixels = null, Pyg_RectF trimmingRectPixels_Egg = null)
		{
			// Requires Create first, because mpTex supplies the texture size. Region indices
			// follow call order.
			Pyg_TileRegion pRegion = new Pyg_TileRegion();

			pRegion.miColWidthPx = tileWidthPixels;
			pRegion.miRowHeightPx = tileHeightPixels;
			pRegion.miTileCount = tileCount;

			// sets the world coords for the batch draw with, when we add tile quads it's a tiny tile version
			pRegion.mpRegionRect = new Pyg_RectF(
				regionRectPixels.Left / mpTex.Width,
				(regionRectPixels.Top) / mpTex.Height,
				(regionRectPixels.Right) / mpTex.Width,
				(regionRectPixels.Bottom) / mpTex.Height);

			// A 32-pixel tile on a 256-pixel texture gives 0.125.
			pRegion.mfTileTexWidth = (float)tileWidthPixels / mpTex.Width;
			pRegion.mfTileTexHeight = (float)tileHeightPixels / mpTex.Height;

			if(trimmingRectPixels != null)
			{
				pRegion.mfTrimWidthPx = trimmingRectPixels.Width;
				pRegion.mfTrimHeightPx = trimmingRectPixels.Height;

				pRegion.mpTileTrimming = new Pyg_RectF(trimmingRectPixels);
				pRegion.mpTileTrimming.ConvertPixelToRelative(tileWidthPixels, tileHeightPixels);

				// When a trimming rect is given, the egg trim rect must also be given, otherwise
				// this throws.
				pRegion.mfEggTrimWidthPx = trimmingRectPixels_Egg.Width;
				pRegion.mfEggTrimHeightPx = trimmingRectPixels_Egg.Height;

				pRegion.mpEggTileTrimming = new Pyg_RectF(trimmingRectPixels_Egg);
				pRegion.mpEggTileTrimming.ConvertPixelToRelative(tileWidthPixels, tileHeightPixels);

				pRegion.miNegateDestValues = 0;
				pRegion.mfNegateTrimValues = 1.0f;
			}
			else
			{
				// With no trim, the pixel sizes are still filled in, but the zero selector below
				// means AddQuad uses iDestW and iDestH instead.
				pRegion.mfTrimWidthPx = (float)tileWidthPixels;
				pRegion.mfTrimHeightPx = (float)tileHeightPixels;
				pRegion.miNegateDestValues = 1;
				pRegion.mfNegateTrimValues = 0;
			}

			mpListTileRegions.Add(pRegion);
		}

		/// <summary>
		/// regionNum must be an existing region. Horizontal flip swaps the left and right UVs. Each
		/// attribute is repeated for all four vertices so the shader can place the tile.
		/// </summary>
		public void AddQuad(float fPosX, float fPosY, int iDestW, int iDestH, float fScale, float fAngleRad, int tileCol, int tileRow, int regionNum, bool bHorzFlip, Sce.PlayStation.Core.Vector2 v2CenterOffSet, float zDepthOverride, float fColorMod = 0.5f)
		{
			Pyg_RectF trimRect = mpListTileRegions[regionNum].mpTileTrimming;

			float top = trimRect.Top;
			float left = bHorzFlip ? trimRect.Right : trimRect.Left;
			float right = bHorzFlip ? trimRect.Left : trimRect.Right;
			float bottom = trimRect.Bottom;

			// if we have a trimRect then we don't want to use the iDestW and iDestH sizes, we want to use the trim sizes
			float trimWpx = (mpListTileRegions[regionNum].mfTrimWidthPx * mpListTileRegions[regionNum].mfNegateTrimValues) + (iDestW * mpListTileRegions[regionNum].miNegateDestValues);
			float trimHpx = (mpListTileRegions[regionNum].mfTrimHeightPx * mpListTileRegions[regionNum].mfNegateTrimValues) + (iDestH * mpListTileRegions[regionNum].miNegateDestValues);

			float fColumn = tileCol;
			float fRow = tileRow;
			float fRegionNum = regionNum;
			float fZDepth = zDepthOverride;

			// the case we are going to use right now in this demo, tileCount is known, it's stored in the "TileRegion". All the
			// frames are the same size, so we don't need to pass in any negative numbers to affect what we consider the region
			// rect. When you have less tiles in a region than the column width existing in the texture. We are just culling the
			// row. We can still use 1 row if the texture was large enough

			// the position
			float[] rgfPos =
			{
				fPosX, fPosY, fZDepth, fRegionNum,
				fPosX, fPosY, fZDepth, fRegionNum,
				fPosX, fPosY, fZDepth, fRegionNum,
				fPosX, fPosY, fZDepth, fRegionNum
			};

			// The Tex has a special third component. The last two represent the column and row of the tile in the texture for this quad, plus negatives to show directions
			float[] rgfTex =
			{
				left, top, fColumn, fRow,
				right, top, fColumn, fRow,
				right, bottom, fColumn, fRow,
				left, bottom, fColumn, fRow
			};

			// the color
			float[] rgfCol =
			{
				fColorMod, fColorMod, fColorMod, 1.0f,
				fColorMod, fColorMod, fColorMod, 1.0f,
				fColorMod, fColorMod, fColorMod, 1.0f,
				fColorMod, fColorMod, fColorMod, 1.0f
			};

			// the origin around the quad
			float[] modelOrigin =
			{
				-0.5f + v2CenterOffSet.X, -0.5f + v2CenterOffSet.Y, 0.0f, 1.0f,
				0.5f + v2CenterOffSet.X, -0.5f + v2CenterOffSet.Y, 0.0f, 1.0f,
				0.5f + v2CenterOffSet.X,  0.5f + v2CenterOffSet.Y, 0.0f, 1.0f,
				-0.5f + v2CenterOffSet.X,  0.5f + v2CenterOffSet.Y, 0.0f, 1.0f
			};

			// the pixel width and height is special xform value 3rd compo and 4th comp is "angleInRadians"
			float[] transform =
			{
				trimWpx, trimHpx, fScale, fAngleRad,
				trimWpx, trimHpx, fScale, fAngleRad,
				trimWpx, trimHpx, fScale, fAngleRad,
				trimWpx, trimHpx, fScale, fAngleRad
			};

			mpBatch.AddQuad(rgfPos, rgfTex, rgfCol, modelOrigin, transform);
		}

		/// <summary>
		/// Uses the egg trim rect and the egg pixel size, and ignores iDestW and iDestH.
		/// rgf16CenterOffSet must hold four origins of four floats each.
		/// </summary>
		public void AddQuad_EGG(float fPosX, float fPosY, int iDestW, int iDestH, float fScale, float fAngleRad, int tileCol, int tileRow, int regionNum, bool bHorzFlip, float[] rgf16CenterOffSet, float zDepthOverride, float fColorMod = 0.5f)
		{
			Pyg_RectF trimRect = mpListTileRegions[regionNum].mpEggTileTrimming;

			float top = trimRect.Top;
			float left = bHorzFlip ? trimRect.Right : trimRect.Left;
			float right = bHorzFlip ? trimRect.Left : trimRect.Right;
			float bottom = trimRect.Bottom;

			// if we have a trimRect then we don't want to use the iDestW and iDestH sizes, we want to use the trim sizes
			float trimWpx = mpListTileRegions[regionNum].mfEggTrimWidthPx;
			float trimHpx = mpListTileRegions[regionNum].mfEggTrimHeightPx;

			float fColumn = tileCol;
			float fRow = tileRow;
			float fRegionNum = regionNum;
			float fZDepth = zDepthOverride;

			// the case we are going to use right now in this demo, tileCount is known, it's stored in the "TileRegion". All the
			// frames are the same size, so we don't need to pass in any negative numbers to affect what we consider the region
			// rect. When you have less tiles in a region than the column width existing in the texture. We are just culling the
			// row. We can still use 1 row if the texture was large enough

			// the position
			OPT_rgfPos[0] = fPosX; OPT_rgfPos[4] = fPosX; OPT_rgfPos[8] = fPosX; OPT_rgfPos[12] = fPosX;
			OPT_rgfPos[1] = fPosY; OPT_rgfPos[5] = fPosY; OPT_rgfPos[9] = fPosY; OPT_rgfPos[13] = fPosY;
			OPT_rgfPos[2] = fZDepth; OPT_rgfPos[6] = fZDepth; OPT_rgfPos[10] = fZDepth; OPT_rgfPos[14] = fZDepth;
			OPT_rgfPos[3] = fRegionNum; OPT_rgfPos[7] = fRegionNum; OPT_rgfPos[11] = fRegionNum; OPT_rgfPos[15] = fRegionNum;

			// The Tex has a special third component. The last two represent the column and row of the tile in the texture for this quad, plus negatives to show directions
			OPT_rgfTex[0] = left; OPT_rgfTex[1] = top; OPT_rgfTex[2] = fColumn; OPT_rgfTex[3] = fRow;
			OPT_rgfTex[4] = right; OPT_rgfTex[5] = top; OPT_rgfTex[6] = fColumn; OPT_rgfTex[7] = fRow;
			OPT_rgfTex[8] = right; OPT_rgfTex[9] = bottom; OPT_rgfTex[10] = fColumn; OPT_rgfTex[11] = fRow;
			OPT_rgfTex[12] = left; OPT_rgfTex[13] = bottom; OPT_rgfTex[14] = fColumn; OPT_rgfTex[15] = fRow;

			// the color
			OPT_rgfCol[0] = fColorMod; OPT_rgfCol[1] = fColorMod; OPT_rgfCol[2] = fColorMod; OPT_rgfCol[3] = 1.0f;
			OPT_rgfCol[4] = fColorMod; OPT_rgfCol[5] = fColorMod; OPT_rgfCol[6] = fColorMod; OPT_rgfCol[7] = 1.0f;
			OPT_rgfCol[8] = fColorMod; OPT_rgfCol[9] = fColorMod; OPT_rgfCol[10] = fColorMod; OPT_rgfCol[11] = 1.0f;
			OPT_rgfCol[12] = fColorMod; OPT_rgfCol[13] = fColorMod; OPT_rgfCol[14] = fColorMod; OPT_rgfCol[15] = 1.0f;

			// the origin around the quad
			OPT_rgfModel = rgf16CenterOffSet;

			// the pixel width and height is special xform value 3rd compo and 4th comp is "angleInRadians"
			OPT_rgfXform[0] = trimWpx; OPT_rgfXform[1] = trimHpx; OPT_rgfXform[2] = fScale; OPT_rgfXform[3] = fAngleRad;
			OPT_rgfXform[4] = trimWpx; OPT_rgfXform[5] = trimHpx; OPT_rgfXform[6] = fScale; OPT_rgfXform[7] = fAngleRad;
			OPT_rgfXform[8] = trimWpx; OPT_rgfXform[9] = trimHpx; OPT_rgfXform[10] = fScale; OPT_rgfXform[11] = fAngleRad;
			OPT_rgfXform[12] = trimWpx; OPT_rgfXform[13] = trimHpx; OPT_rgfXform[14] = fScale; OPT_rgfXform[15] = fAngleRad;

			mpBatch.AddQuad(OPT_rgfPos, OPT_rgfTex, OPT_rgfCol, OPT_rgfModel, OPT_rgfXform);
		}

		/// <summary>
		/// Same output as AddQuad, but it fills the shared static arrays instead of allocating new
		/// ones, and takes the four corner origins ready-made.
		/// </summary>
		public void OPT_AddQuad(float fPosX, float fPosY, int iDestW, int iDestH, float fScale, float fAngleRad,
			int tileCol, int tileRow, int regionNum, bool bHorzFlip,
			float[] rgf16CenterOffSet, float zDepthOverride, float fColorMod = 0.5f)
		{
			Pyg_RectF trimRect = mpListTileRegions[regionNum].mpTileTrimming;

			float top = trimRect.Top;
			float left = bHorzFlip ? trimRect.Right : trimRect.Left;
			float right = bHorzFlip ? trimRect.Left : trimRect.Right;
			float bottom = trimRect.Bottom;

			// if we have a trimRect then we don't want to use the iDestW and iDestH sizes, we want to use the trim sizes
			float trimWpx = (mpListTileRegions[regionNum].mfTrimWidthPx * mpListTileRegions[regionNum].mfNegateTrimValues) + (iDestW * mpListTileRegions[regionNum].miNegateDestValues);
			float trimHpx = (mpListTileRegions[regionNum].mfTrimHeightPx * mpListTileRegions[regionNum].mfNegateTrimValues) + (iDestH * mpListTileRegions[regionNum].miNegateDestValues);

			float fColumn = tileCol;
			float fRow = tileRow;
			float fRegionNum = regionNum;
			float fZDepth = zDepthOverride;
			// the case we are going to use right now in this demo, tileCount is known, it's stored in the "TileRegion". All the
			// frames are the same size, so we don't need to pass in any negative numbers to affect what we consider the region
			// rect. When you have less tiles in a region than the column width existing in the texture. We are just culling the
			// row. We can still use 1 row if the texture was large enough

			// the position
			OPT_rgfPos[0] = fPosX; OPT_rgfPos[4] = fPosX; OPT_rgfPos[8] = fPosX; OPT_rgfPos[12] = fPosX;
			OPT_rgfPos[1] = fPosY; OPT_rgfPos[5] = fPosY; OPT_rgfPos[9] = fPosY; OPT_rgfPos[13] = fPosY;
			OPT_rgfPos[2] = fZDepth; OPT_rgfPos[6] = fZDepth; OPT_rgfPos[10] = fZDepth; OPT_rgfPos[14] = fZDepth;
			OPT_rgfPos[3] = fRegionNum; OPT_rgfPos[7] = fRegionNum; OPT_rgfPos[11] = fRegionNum; OPT_rgfPos[15] = fRegionNum;

			// The Tex has a special third component. The last two represent the column and row of the tile in the texture for this quad, plus negatives to show directions
			OPT_rgfTex[0] = left; OPT_rgfTex[1] = top; OPT_rgfTex[2] = fColumn; OPT_rgfTex[3] = fRow;
			OPT_rgfTex[4] = right; OPT_rgfTex[5] = top; OPT_rgfTex[6] = fColumn; OPT_rgfTex[7] = fRow;
			OPT_rgfTex[8] = right; OPT_rgfTex[9] = bottom; OPT_rgfTex[10] = fColumn; OPT_rgfTex[11] = fRow;
			OPT_rgfTex[12] = left; OPT_rgfTex[13] = bottom; OPT_rgfTex[14] = fColumn; OPT_rgfTex[15] = fRow;

			// the color
			OPT_rgfCol[0] = fColorMod; OPT_rgfCol[1] = fColorMod; OPT_rgfCol[2] = fColorMod; OPT_rgfCol[3] = 1.0f;
			OPT_rgfCol[4] = fColorMod; OPT_rgfCol[5] = fColorMod; OPT_rgfCol[6] = fColorMod; OPT_rgfCol[7] = 1.0f;
			OPT_rgfCol[8] = fColorMod; OPT_rgfCol[9] = fColorMod; OPT_rgfCol[10] = fColorMod; OPT_rgfCol[11] = 1.0f;
			OPT_rgfCol[12] = fColorMod; OPT_rgfCol[13] = fColorMod; OPT_rgfCol[14] = fColorMod; OPT_rgfCol[15] = 1.0f;

			// the origin around the quad
			OPT_rgfModel = rgf16CenterOffSet;

			// the pixel width and height is special xform value 3rd compo and 4th comp is "angleInRadians"
			OPT_rgfXform[0] = trimWpx; OPT_rgfXform[1] = trimHpx; OPT_rgfXform[2] = fScale; OPT_rgfXform[3] = fAngleRad;
			OPT_rgfXform[4] = trimWpx; OPT_rgfXform[5] = trimHpx; OPT_rgfXform[6] = fScale; OPT_rgfXform[7] = fAngleRad;
			OPT_rgfXform[8] = trimWpx; OPT_rgfXform[9] = trimHpx; OPT_rgfXform[10] = fScale; OPT_rgfXform[11] = fAngleRad;
			OPT_rgfXform[12] = trimWpx; OPT_rgfXform[13] = trimHpx; OPT_rgfXform[14] = fScale; OPT_rgfXform[15] = fAngleRad;

			mpBatch.AddQuad(OPT_rgfPos, OPT_rgfTex, OPT_rgfCol, OPT_rgfModel, OPT_rgfXform);
		}

		public void Draw()
		{
			Pyg_UniformFormat_M4F8F4F4 utUniformSet = new Pyg_UniformFormat_M4F8F4F4();

			utUniformSet.mpm4WVP = Pyg_Graphics.mpInstance.mpm4PV;

			// More than MAX_SPRITE_REGIONS regions may exceed the uniform arrays.
			for(int iLoop = mpListTileRegions.Count, iIndex = 0; iIndex != iLoop; ++iIndex)
            {
				utUniformSet.mrgfRegionTopLeft[iIndex] = new Vector2(mpListTileRegions[iIndex].mpRegionRect.Left, mpListTileRegions[iIndex].mpRegionRect.Top);
				utUniformSet.mrgfRegionTileWidth[iIndex] = mpListTileRegions[iIndex].mfTileTexWidth;
				utUniformSet.mrgfRegionTileHeight[iIndex] = mpListTileRegions[iIndex].mfTileTexHeight;
			}

			mpBatch.SetUniformData(utUniformSet);

			mpBatch.RenderQuads();
        }

        /// <summary>
        /// The same uniform upload as Draw. Only the batch render call differs.
        /// </summary>
        public void Draw_PiP()
        {
			Pyg_UniformFormat_M4F8F4F4 utUniformSet = new Pyg_UniformFormat_M4F8F4F4();

			utUniformSet.mpm4WVP = Pyg_Graphics.mpInstance.mpm4PV;

			for(int iLoop = mpListTileRegions.Count, iIndex = 0; iIndex != iLoop; ++iIndex)
			{
				utUniformSet.mrgfRegionTopLeft[iIndex] = new Vector2(mpListTileRegions[iIndex].mpRegionRect.Left, mpListTileRegions[iIndex].mpRegionRect.Top);
				utUniformSet.mrgfRegionTileWidth[iIndex] = mpListTileRegions[iIndex].mfTileTexWidth;
				utUniformSet.mrgfRegionTileHeight[iIndex] = mpListTileRegions[iIndex].mfTileTexHeight;
			}

			mpBatch.SetUniformData(utUniformSet);

			mpBatch.RenderQuads_PiP();
		}
	}
}
