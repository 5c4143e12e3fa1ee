/*
 * Batches textured quads for many sprite batches into static vertex arrays and buffers, one per
 * slot, that all instances share, then draws each batch's range with one indexed call.
 * InitSpriteBatchClass must run first to size the shared arrays and fill an index buffer of two
 * triangles per quad; Init and Create throw otherwise. Writes from AddQuad, IncreaseQuadCount and
 * the start-index setters go to the slot chosen by Pyg_BatchManager.miQueueIdx, while
 * StartSpriteDraw, the render methods and SetUniformData work on miDrawIdx. Each slot holds a main
 * region of miSharedMaxVertCount vertices followed by a PiP region, and each batch records its own
 * start quad and quad count in both.
 */
using Sce.PlayStation.Core.Graphics;

using System;
using System.Linq;

namespace PSM_Pygmy_Lib
{
	public class Pyg_SpriteBatch : Pyg_QuadBatch
	{
		/// <summary>
		/// Guards InitSpriteBatchClass against running twice; ClearSharedData resets it so the
		/// shared data can be rebuilt.
		/// </summary>
		static bool mbSpriteClassInitialized = false;
		
		static VertexBuffer[] mpSharedVertBuff;
		/// <summary>
		/// Vertex capacity of the PiP region in each slot; it is read only inside
		/// InitSpriteBatchClass, so any change must come before that call.
		/// </summary>
		public static int miSharedMaxVertCount_PiP = 800;
		
		static int miSharedMaxVertCount;
		static int miSharedIdxCount;
		/// <summary>
		/// Quads reserved in each slot's main region by all batches together; IncreaseQuadCount
		/// caps it and FinishSpriteDraw zeroes it.
		/// </summary>
		static int [] mirgSharedCurrentPrimCount;
		public static Pyg_VertexFormat_PTC_44444.VertexStruct[][] mpSharedVertexData;	//size is max # verts
		static Pyg_VertexFormat_PTC_44444 mpSharedVertexFormat;
		
		/// <summary>
		/// Static, so the shader and its modes are set once per StartSpriteDraw for all batches
		/// rather than once per batch.
		/// </summary>
		public static bool mbDoneOnce_SetShader = false;
		public static bool mbDoneOnce_SetModes = false;
		
		Pyg_UniformFormat_M4F8F4F4 [] mpUniformFormat;
		
		/// <summary>
		/// This batch's first quad within the shared main region, one entry per slot; -1 means
		/// there is nothing to draw.
		/// </summary>
		int[] miStartQuadIdx;
		/// <summary>
		/// Quads reserved by IncreaseQuadCount, one entry per slot; this count, not
		/// miCurrentPrimativeCount, sets the draw length.
		/// </summary>
		int[] miQuadCount;
		
		int[] miStartQuadIdx_PiP;
		int[] miQuadCount_PiP;
		public int[] miCurrentPrimativeCount_PiP;
		static int[] mirgSharedCurrentPrimCount_PiP;
		
		public static void InitSpriteBatchClass(int maxCommonVertices)
		{
			//If already initialized, do not proceed.
			if(mbSpriteClassInitialized)
				return;
			
			//Set the common max # vertices!
			//Make sure it can not go higher than 65535 (limit on the max # of indices!)
			miSharedMaxVertCount = Math.Min(maxCommonVertices, MAX_VERTICES);
			
			//Set the common vertex format!
			mpSharedVertexFormat = Pyg_Graphics.Common_VertForm_PTC_44444;
			
			//Create the common index buffer!
			//Must be quads! 6 vertices where 4 indices are given = degenerate triangle. 
			int iQuadCount = (miSharedMaxVertCount + miSharedMaxVertCount_PiP)/4;
			int iIdxPerQuad = 4;			//4 vertices
			int iTriIdxCntPerQuad = 6;		//2 tris per quad
			// Example: 4000 main and 800 PiP vertices give 4800/4 = 1200 quads and 7200 indices; a
			// vertex total that is not a multiple of 4 drops the remainder.
			miSharedIdxCount = iQuadCount * iTriIdxCntPerQuad;
	        ushort[] rgidxIndices = new ushort [ miSharedIdxCount ];
	        for( int i=0; i<iQuadCount; i++ )
	        {
	        	// Quad i uses vertices 4i to 4i+3 as triangles (4i, 4i+1, 4i+3) and (4i+1, 4i+2,
	        	// 4i+3). For i = 2 that is 8, 9, 11 and 9, 10, 11, so vertices 9 and 11 form the
	        	// shared diagonal.
	        	rgidxIndices[iTriIdxCntPerQuad*i+0] = (ushort)(iIdxPerQuad*i);
				rgidxIndices[iTriIdxCntPerQuad*i+1] = (ushort)(iIdxPerQuad*i+1);
				rgidxIndices[iTriIdxCntPerQuad*i+2] = (ushort)(iIdxPerQuad*i+3);
				rgidxIndices[iTriIdxCntPerQuad*i+3] = (ushort)(iIdxPerQuad*i+1);
				rgidxIndices[iTriIdxCntPerQuad*i+4] = (ushort)(iIdxPerQuad*i+2);
				rgidxIndices[iTriIdxCntPerQuad*i+5] = (ushort)(iIdxPerQuad*i+3);
	        }
			
			//Create the common vertex buffers!
			mpSharedVertBuff = new VertexBuffer [ Pyg_BatchManager.miThreadDataCount ];
			for( int i=0; i<Pyg_BatchManager.miThreadDataCount; i++ )
	        {
	        	// One buffer per thread-data slot, each sized for both regions and given the same
	        	// index list; attribute types come from the shared vertex format.
	        	mpSharedVertBuff[ i ] = new VertexBuffer( miSharedMaxVertCount+miSharedMaxVertCount_PiP, miSharedIdxCount, 
	                   mpSharedVertexFormat.mrgAttributeTypes.ToArray( typeof( VertexFormat ) ) as VertexFormat[] );
	        	
	        	mpSharedVertBuff[ i ].SetIndices( rgidxIndices );
	        }
			
			//INIT SHARED VERTEX DATA:
			mpSharedVertexData = new Pyg_VertexFormat_PTC_44444.VertexStruct[Pyg_BatchManager.miThreadDataCount][];
			for( int i=0; i<Pyg_BatchManager.miThreadDataCount; i++ )
	        {
				// CPU-side copy for each slot; AddQuad writes here and StartSpriteDraw uploads it.
				mpSharedVertexData[ i ] = new Pyg_VertexFormat_PTC_44444.VertexStruct[miSharedMaxVertCount+miSharedMaxVertCount_PiP];
	        }
			
			//Finally, set the current primitive count to 0:
			mirgSharedCurrentPrimCount = new int[Pyg_BatchManager.miThreadDataCount];
			
			mirgSharedCurrentPrimCount_PiP = new int[Pyg_BatchManager.miThreadDataCount];
			
			//Finish initialization:
			mbSpriteClassInitialized = true;
		}
		
		public static void ClearSharedData()
		{
			if( mpSharedVertBuff != null )
			{
				for( int i=0; i<Pyg_BatchManager.miThreadDataCount; i++ )
	        	{
					// Every batch's mpVertexBuffer still refers to these disposed buffers, so
					// batches must be created again after InitSpriteBatchClass runs again.
					mpSharedVertBuff[ i ].Dispose();	mpSharedVertBuff[ i ] = null;
	        	}
			}
			miSharedMaxVertCount = 0;
			miSharedIdxCount = 0;
			mirgSharedCurrentPrimCount = null;
			mpSharedVertexData = null;
			mpSharedVertexFormat = null;
			
			mirgSharedCurrentPrimCount_PiP = null;
			
			mbSpriteClassInitialized = false;
		}
		
		/// <summary>
		/// Must follow all AddQuad calls for the draw slot, since it uploads that slot's whole
		/// array, main and PiP regions, into the slot's buffer and binds it at index 0. Clearing
		/// the static flags lets the next RenderQuads set the shader and modes again.
		/// </summary>
		public static void StartSpriteDraw()
		{
			//Assign the SharedVertexData to the buffer:
			mpSharedVertBuff[ Pyg_BatchManager.miDrawIdx ].SetVertices( mpSharedVertexData[ Pyg_BatchManager.miDrawIdx ] );
			
			//Set the current vertex buffer to this:
			Pyg_Graphics.mpInstance.GContext.SetVertexBuffer( 0, mpSharedVertBuff[ Pyg_BatchManager.miDrawIdx ] );
			
			mbDoneOnce_SetShader = false;
			mbDoneOnce_SetModes = false;
		}
		
		public override void FlushUpdateAndRender()
		{
			// Resets every slot, not only the draw slot, so all quads this batch has reserved or
			// added are discarded.
			for( int i=0; i<Pyg_BatchManager.miThreadDataCount; i++ )
			{
				miCurrentPrimativeCount[i] = 0;
				miCurrentPrimativeCount_PiP[i] = 0;
				miStartQuadIdx[i] = -1;
				miQuadCount[i] = 0;
				miCurrentPrimativeCount[i] = 0;
				miStartQuadIdx_PiP[i] = -1;
				miQuadCount_PiP[i] = 0;
				miCurrentPrimativeCount_PiP[i] = 0;
			}
		}
		
		public static void FinishSpriteDraw()
		{
			// Only the shared main count is cleared here; each batch's own counts are cleared by
			// RenderVerts.
			mirgSharedCurrentPrimCount[ Pyg_BatchManager.miDrawIdx ] = 0;
		}
		
		public static void FinishSpriteDraw_PiP()
		{
			mirgSharedCurrentPrimCount_PiP[ Pyg_BatchManager.miDrawIdx ] = 0;
		}

//---------------------------------------------------------
		
		public override void Init( int maxVertices, bool bMultiThreaded ) 
		{
			// Init and Create depend on the shared data sized by miThreadDataCount, hence the
			// check.
			if(!mbSpriteClassInitialized)
				throw new BatchException("You must call Pyg_SpriteBatch.InitSpriteBatchClass() BEFORE creating any sprite batches!");
			
			base.Init( maxVertices, bMultiThreaded );
			
			mpUniformFormat = new Pyg_UniformFormat_M4F8F4F4 [Pyg_BatchManager.miThreadDataCount];
			for( int i=0; i<Pyg_BatchManager.miThreadDataCount; i++ )
	        {
				mpUniformFormat[ i ] = new Pyg_UniformFormat_M4F8F4F4();
			}
			
			mbInitFinished = true;
		}
		
		public override void Create( Pyg_ShaderBase pShader, Sce.PlayStation.Core.Graphics.Texture2D pTex, int texID )
		{
			if(!mbSpriteClassInitialized)
				throw new BatchException("You must call Pyg_SpriteBatch.InitSpriteBatchClass() BEFORE creating any sprite batches!");
			
			base.Create( pShader, pTex, texID );
			
			// No buffer is allocated per batch; every entry refers to the shared buffer of the
			// same slot.
			mpVertexBuffer = new VertexBuffer [Pyg_BatchManager.miThreadDataCount];

			miStartQuadIdx = new int [Pyg_BatchManager.miThreadDataCount];
			miQuadCount = new int [Pyg_BatchManager.miThreadDataCount];
			miCurrentPrimativeCount = new int [Pyg_BatchManager.miThreadDataCount];
			
			miStartQuadIdx_PiP = new int [Pyg_BatchManager.miThreadDataCount];
			miQuadCount_PiP = new int [Pyg_BatchManager.miThreadDataCount];
			miCurrentPrimativeCount_PiP = new int [Pyg_BatchManager.miThreadDataCount];
			for( int i=0; i<Pyg_BatchManager.miThreadDataCount; i++ )
			{
				miStartQuadIdx_PiP[i] = -1;
				miQuadCount_PiP[i] = 0;
				miCurrentPrimativeCount_PiP[i] = 0;
			}
			
			for( int i=0; i<Pyg_BatchManager.miThreadDataCount; i++ )
			{
				mpVertexBuffer[i] = mpSharedVertBuff[i];
				
				miStartQuadIdx[i] = -1;
				miQuadCount[i] = 0;
				miCurrentPrimativeCount[i] = 0;
			}
		}

//---------------------------------------------------------
		void CopyPositionData(float[] rgData)
		{
			int iIdxPerQuad = 4;			//4 vertices
			// Quad k of the batch lands at vertex (start + k) * 4, so with start 10 and two quads
			// already added, the next quad fills vertices 48 to 51. A start still at -1 with no
			// quads gives -4 and the write throws, so the start index must be set before AddQuad.
			int iStartIdx = (miStartQuadIdx[Pyg_BatchManager.miQueueIdx]+miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx])*iIdxPerQuad;
			int iPosSize = mpSharedVertexFormat.muiPosSize;
			for( int i=0; i<iIdxPerQuad; i++ )
			{
				// rgData holds four vertices back to back, with a stride equal to the format's
				// position size, and the first four floats of each vertex are copied.
				int iRgDataStartIdx = i*iPosSize;
				int included_buf_idx = iStartIdx + i;
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Pos.X = rgData[ iRgDataStartIdx + 0 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Pos.Y = rgData[ iRgDataStartIdx + 1 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Pos.Z = rgData[ iRgDataStartIdx + 2 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Pos.W = rgData[ iRgDataStartIdx + 3 ];
			}
		}
	
		void CopyTexCoordData(float[] rgData)
		{
			int iIdxPerQuad = 4;			//4 vertices
			// Same placement and stride rule as CopyPositionData, using the texture-coordinate
			// size.
			int iStartIdx = (miStartQuadIdx[Pyg_BatchManager.miQueueIdx]+miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx])*iIdxPerQuad;
			int iTexSize = mpSharedVertexFormat.muiTexSize;
			for( int i=0; i<iIdxPerQuad; i++ )
			{
				int iRgDataStartIdx = i*iTexSize;
				int included_buf_idx = iStartIdx + i;
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Tex.X = rgData[ iRgDataStartIdx + 0 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Tex.Y = rgData[ iRgDataStartIdx + 1 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Tex.Z = rgData[ iRgDataStartIdx + 2 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Tex.W = rgData[ iRgDataStartIdx + 3 ];
			}
		}
	
		void CopyColorData(float[] rgData)
		{
			int iIdxPerQuad = 4;			//4 vertices
			int iStartIdx = (miStartQuadIdx[Pyg_BatchManager.miQueueIdx]+miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx])*iIdxPerQuad;
			int iColSize = mpSharedVertexFormat.muiColorSize;
			for( int i=0; i<iIdxPerQuad; i++ )
			{
				int iRgDataStartIdx = i*iColSize;
				int included_buf_idx = iStartIdx + i;
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Col.X = rgData[ iRgDataStartIdx + 0 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Col.Y = rgData[ iRgDataStartIdx + 1 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Col.Z = rgData[ iRgDataStartIdx + 2 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Col.W = rgData[ iRgDataStartIdx + 3 ];
			}
		}
	
		void CopyModelData(float[] rgData)
		{
			int iIdxPerQuad = 4;			//4 vertices
			// Same rule using the model position size; its data is the fourth array passed to
			// AddQuad.
			int iStartIdx = (miStartQuadIdx[Pyg_BatchManager.miQueueIdx]+miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx])*iIdxPerQuad;
			int iModelSize = mpSharedVertexFormat.muiModelPosSize;
			for( int i=0; i<iIdxPerQuad; i++ )
			{
				int iRgDataStartIdx = i*iModelSize;
				int included_buf_idx = iStartIdx + i;
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Model.X = rgData[ iRgDataStartIdx + 0 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Model.Y = rgData[ iRgDataStartIdx + 1 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Model.Z = rgData[ iRgDataStartIdx + 2 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Model.W = rgData[ iRgDataStartIdx + 3 ];
			}
		}
	
		void CopyXFormData(float[] rgData)
		{
			int iIdxPerQuad = 4;			//4 vertices
			// Same rule using the data size; its data is the fifth array passed to AddQuad.
			int iStartIdx = (miStartQuadIdx[Pyg_BatchManager.miQueueIdx]+miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx])*iIdxPerQuad;
			int iDataSize = mpSharedVertexFormat.muiDataSize;
			for( int i=0; i<iIdxPerQuad; i++ )
			{
				int iRgDataStartIdx = i*iDataSize;
				int included_buf_idx = iStartIdx + i;
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Data.X = rgData[ iRgDataStartIdx + 0 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Data.Y = rgData[ iRgDataStartIdx + 1 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Data.Z = rgData[ iRgDataStartIdx + 2 ];
				mpSharedVertexData[Pyg_BatchManager.miQueueIdx][included_buf_idx].v4Data.W = rgData[ iRgDataStartIdx + 3 ];
			}
		}
		
		/// <summary>
		/// Reserves one quad for this batch in the main region. Example with 4000 main vertices:
		/// calls up to the 1000th return true. The 1001st sees 4004 &gt; 4000, undoes its own
		/// increment, pins the shared count at 1000 and returns false, so the caller must not add
		/// that quad.
		/// </summary>
		public bool IncreaseQuadCount()
		{
			miQuadCount[Pyg_BatchManager.miQueueIdx]++;
			
			mirgSharedCurrentPrimCount[ Pyg_BatchManager.miQueueIdx ]++;
			if(mirgSharedCurrentPrimCount[ Pyg_BatchManager.miQueueIdx ]*4 > miSharedMaxVertCount)
			{
				miQuadCount[Pyg_BatchManager.miQueueIdx]--;
				mirgSharedCurrentPrimCount[ Pyg_BatchManager.miQueueIdx ] = miSharedMaxVertCount/4;
				return false;
			}
			else
				return true;
		}
		
		/// <summary>
		/// Same reservation against the PiP capacity; with the default of 800 vertices it allows
		/// 200 quads before returning false.
		/// </summary>
		public bool IncreaseQuadCount_PiP()
		{
			miQuadCount_PiP[Pyg_BatchManager.miQueueIdx]++;
			
			mirgSharedCurrentPrimCount_PiP[ Pyg_BatchManager.miQueueIdx ]++;
			if(mirgSharedCurrentPrimCount_PiP[ Pyg_BatchManager.miQueueIdx ]*4 > miSharedMaxVertCount_PiP)
			{
				miQuadCount_PiP[Pyg_BatchManager.miQueueIdx]--;
				mirgSharedCurrentPrimCount_PiP[ Pyg_BatchManager.miQueueIdx ] = miSharedMaxVertCount_PiP/4;
				return false;
			}
			else
				return true;
		}
		
		/// <summary>
		/// Draws this batch's PiP range from the draw slot. When the sprite manager lays out start
		/// indices, this range is placed after every main quad, so it falls in the PiP region.
		/// </summary>
		protected void RenderVerts_PiP()
		{
			//interval check to make sure there are verts to draw!
			if(miStartQuadIdx_PiP[Pyg_BatchManager.miDrawIdx] == -1)
				return;
			
			//Set the current uniform values!
			mpRefShaderProgram.SetUniformValues( mpUniformFormat[Pyg_BatchManager.miDrawIdx] );
			
			//Draw all the prims up to the current vertex being drawn!
			Pyg_Graphics.mpInstance.GContext.DrawArrays(mePrimativeType, miStartQuadIdx_PiP[Pyg_BatchManager.miDrawIdx]*6, miQuadCount_PiP[Pyg_BatchManager.miDrawIdx]*6);	//each quad needs 6 verts
			
			//Reset so that the next Draw call will start at the current vertex (untouched / not drawn).
			miStartQuadIdx_PiP[Pyg_BatchManager.miDrawIdx] = -1;
			miQuadCount_PiP[Pyg_BatchManager.miDrawIdx] = 0;
			miCurrentPrimativeCount_PiP[Pyg_BatchManager.miDrawIdx] = 0;
		}
		
		/// <summary>
		/// Skips batches that have no added quads in the draw slot. The texture is set for every
		/// batch, while the shader and modes come from the first batch rendered after
		/// StartSpriteDraw.
		/// </summary>
		public override void RenderQuads()
		{
			//Do not draw it
			if( miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] <= 0 )
				return;
			
			//--------------------
			//Start MGC:
			//--------------------
			//Set the vertex buffer to this sprite batch's vertex buffer:
			SetupVertBuffForRender();
		
			//Set the current shader:
			if(!mbDoneOnce_SetShader)
			{
				SetShaderForRender();
				mbDoneOnce_SetShader = true;
			}
		
			//set the current shader modes!
			if(!mbDoneOnce_SetModes)
			{
				SetShaderModes();
				mbDoneOnce_SetModes = true;
			}
		
			//set the current texture:
			SetTextureForRender();
	
			//Finally, render all the verts:
			RenderVerts();
			
			//--------------------
			//End MGC:
			//--------------------
		}
		
		/// <summary>
		/// Unlike RenderQuads, it sets the shader and modes on every call and does not check the
		/// added-quad count; an empty range is skipped only through the -1 start index in
		/// RenderVerts_PiP.
		/// </summary>
		public void RenderQuads_PiP()
		{
			//--------------------
			//Start MGC:
			//--------------------
			//Set the vertex buffer to this sprite batch's vertex buffer:
			SetupVertBuffForRender();
		
			//Set the current shader:
			
			//Make sure to change these Static vars each call!
			SetShaderForRender();
		
			//set the current shader modes!
			SetShaderModes();
		
			//set the current texture:
			SetTextureForRender();
	
			//Finally, render all the verts:
			RenderVerts_PiP();
			
			//--------------------
			//End MGC:
			//--------------------
		}
		
		/// <summary>
		/// These accessors use the queue slot, so they reflect the frame being built, not the one
		/// being drawn.
		/// </summary>
		public int GetQuadCount_PiP()
		{
			return miQuadCount_PiP[ Pyg_BatchManager.miQueueIdx ];
		}
		
		public int GetPrimativeStartIndex_PiP()
		{
			return miStartQuadIdx_PiP[ Pyg_BatchManager.miQueueIdx ];
		}
		
		public void SetPrimativeStartIndex_PiP(int iStartIdx)
		{
			miStartQuadIdx_PiP[ Pyg_BatchManager.miQueueIdx ] = iStartIdx;
		}
		
		public int GetQuadCount()
		{
			return miQuadCount[ Pyg_BatchManager.miQueueIdx ];
		}
		
		public int GetPrimativeStartIndex()
		{
			return miStartQuadIdx[ Pyg_BatchManager.miQueueIdx ];
		}
		
		public void SetPrimativeStartIndex(int iStartIdx)
		{
			miStartQuadIdx[ Pyg_BatchManager.miQueueIdx ] = iStartIdx;
		}
		
		/// <summary>
		/// Expects five arrays in order: position, texture coordinate, color, model position and
		/// data, each holding four vertices. It only writes the CPU array; nothing reaches the GPU
		/// until StartSpriteDraw.
		/// </summary>
		public override void AddQuad(params float[][] rgrgVertexData)
		{
			CopyPositionData( rgrgVertexData[0] );
			CopyTexCoordData(rgrgVertexData[1]);
			CopyColorData(rgrgVertexData[2]);
			CopyModelData(rgrgVertexData[3]);
			CopyXFormData(rgrgVertexData[4]);
			//Wait for render to load it! Why? Because we could be adding 100's of triangles
			//to this buffer!
			
			//Increase the primative count!
			miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx]++;
		}
		
		protected override void SetupVertBuffForRender()
		{
			
		}
		
		public override void SetUniformData(Pyg_UniformFormat_Base pUF)
		{
			// Throws InvalidCastException for any other uniform format type.
			Pyg_UniformFormat_M4F8F4F4 pUniform = (Pyg_UniformFormat_M4F8F4F4) pUF;
			
			// Writes to the draw slot, so it must be called for the slot about to be rendered;
			// only four entries of each region array are copied.
			mpUniformFormat[ Pyg_BatchManager.miDrawIdx ].mpm4WVP = pUniform.mpm4WVP;
		    for( int i=0; i<4; i++ )
		    {
		    	mpUniformFormat[ Pyg_BatchManager.miDrawIdx ].mrgfRegionTopLeft[i] = pUniform.mrgfRegionTopLeft[i];
				mpUniformFormat[ Pyg_BatchManager.miDrawIdx ].mrgfRegionTileWidth[i] = pUniform.mrgfRegionTileWidth[i];
				mpUniformFormat[ Pyg_BatchManager.miDrawIdx ].mrgfRegionTileHeight[i] = pUniform.mrgfRegionTileHeight[i];
		    }
		}
		
		/// <summary>
		/// With the index buffer set, the offsets count indices, six per quad: start 10 and 3 quads
		/// draw indices 60 to 77, which cover vertices 40 to 51.
		/// </summary>
		protected override void RenderVerts()
		{
			//interval check to make sure there are verts to draw!
			if(miStartQuadIdx[Pyg_BatchManager.miDrawIdx] == -1)
				return;
			
			//Set the current uniform values!
			mpRefShaderProgram.SetUniformValues( mpUniformFormat[Pyg_BatchManager.miDrawIdx] );
			
			//Draw all the prims up to the current vertex being drawn!
			Pyg_Graphics.mpInstance.GContext.DrawArrays(mePrimativeType, miStartQuadIdx[Pyg_BatchManager.miDrawIdx]*6, miQuadCount[Pyg_BatchManager.miDrawIdx]*6);	//each quad needs 6 verts
			
			//Reset so that the next Draw call will start at the current vertex (untouched / not drawn).
			miStartQuadIdx[Pyg_BatchManager.miDrawIdx] = -1;
			// Clearing the counts after drawing means the next frame in this slot starts empty.
			miQuadCount[Pyg_BatchManager.miDrawIdx] = 0;
			miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] = 0;
		}
		
		/// <summary>
		/// Also nulls the static shared vertex data and format, which every batch and
		/// StartSpriteDraw use.
		/// </summary>
		void Dispose()
		{
			base.Dispose();
			mpSharedVertexData = null;
			mpSharedVertexFormat = null;
			mpUniformFormat = null;
		}
	}
}
