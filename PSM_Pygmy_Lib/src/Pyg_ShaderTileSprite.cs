/*
 * Wraps a shader program for tile-sprite drawing with five per-vertex attributes, each four
 * floats: position, texcoord, color, model position and a data vector. Create binds the attributes
 * the caller names. SetBindings maps uniform slots 0 to 3 to the matrix, the region's top-left
 * corner, the tile width and the tile height. SetUniformValues fills those slots from a
 * Pyg_UniformFormat_M4F8F4F4. SetFlags turns blending off and depth testing on. Create must come
 * first, since the other calls use the program it loads.
 */
using System;
using Sce.PlayStation.Core;

using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace PSM_Pygmy_Lib
{
	public class Pyg_ShaderTileSprite : Pyg_ShaderBase
	{
	    private Pyg_VertexFormat_PTC_44444 	mpVertexFormat;
	
	    /// <summary>
	    /// All five indices stay -1 until Create binds the named attribute. Only the first three
	    /// have public getters.
	    /// </summary>
	    private int                        	miAttrIdxPos;
	    private int                        	miAttrIdxTex;
	    private int                        	miAttrIdxColor;
		private int							miAttrIdxModel;
		private int							miAttrIdxData;
		
		public int AttributeIndexPosition
		{
			get { return miAttrIdxPos; }
		}
	
		public int AttributeIndexTex
		{
			get { return miAttrIdxTex; }
		}
	
		public int AttributeIndexColor
		{
			get { return miAttrIdxColor; }
		}
		
		public Pyg_ShaderTileSprite ()
		{
			miAttrIdxPos = -1;
			miAttrIdxTex = -1;
			miAttrIdxColor = -1;
			miAttrIdxModel = -1;
			miAttrIdxData = -1;
		}
		

		/// <summary>
		/// rgstrAttributeList needs at least five names, in the order position, texcoord, color,
		/// model position, data. A null or empty name, or a format component of None, leaves that
		/// index at -1.
		/// </summary>
		public override void Create(string filePath, params string[] rgstrAttributeList)
		{
			// The attribute order matches the component order in Pyg_VertexFormat_PTC_44444.
			mpVertexFormat = Pyg_Graphics.Common_VertForm_PTC_44444;
			String aPosition = rgstrAttributeList[0];
			String aTexCoord = rgstrAttributeList[1];
			String aColor = rgstrAttributeList[2];
			String aModelPos = rgstrAttributeList[3];
			String aData = rgstrAttributeList[4];
			
			LoadShaderFile(filePath);
			
			if(aPosition == null) aPosition = "";
			if(aTexCoord == null) aTexCoord = "";
			if(aColor == null) aColor = "";
			if(aModelPos == null) aModelPos = "";
			if(aData == null) aData = "";

				if(aPosition.Length > 0 && mpVertexFormat.mePosFormat != VertexFormat.None)
				{
					miAttrIdxPos = mpShaderProgram.FindAttribute(aPosition);
					mpShaderProgram.SetAttributeBinding(miAttrIdxPos, aPosition);
				}
					
				if(aTexCoord.Length > 0 && mpVertexFormat.meTexFormat != VertexFormat.None)
				{
					miAttrIdxTex = mpShaderProgram.FindAttribute(aTexCoord);
					mpShaderProgram.SetAttributeBinding(miAttrIdxTex, aTexCoord);
				}
			
				if(aColor.Length > 0 && mpVertexFormat.meColorFormat != VertexFormat.None)
				{
					miAttrIdxColor = mpShaderProgram.FindAttribute(aColor);
					mpShaderProgram.SetAttributeBinding(miAttrIdxColor, aColor);
				}
				
				if(aModelPos.Length > 0 && mpVertexFormat.meModelPosFormat != VertexFormat.None)
				{
					miAttrIdxModel = mpShaderProgram.FindAttribute(aModelPos);
					mpShaderProgram.SetAttributeBinding(miAttrIdxModel, aModelPos);
				}
				
				if(aData.Length > 0 && mpVertexFormat.meDataFormat != VertexFormat.None)
				{
					miAttrIdxData = mpShaderProgram.FindAttribute(aData);
					mpShaderProgram.SetAttributeBinding(miAttrIdxData, aData);
				}
			
			SetBindings();
		}

		public override void SetFlags ()
		{
			GraphicsContext gfxContext = Pyg_Graphics.mpInstance.GContext;
			
			gfxContext.Disable(EnableMode.Blend);
			gfxContext.Enable(EnableMode.DepthTest);
			// The blend factors are stored while blending is off. They have no effect until
			// blending is enabled again.
			gfxContext.SetBlendFunc(BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.OneMinusSrcAlpha);
		}
		
		public new void Dispose ()
		{
			base.Dispose();
			
			mpVertexFormat = null;
		}
		
		/// <summary>
		/// These slot numbers are the indices SetUniformValues writes to, so the two methods must
		/// keep the same numbering.
		/// </summary>
		public override void SetBindings()
		{
			mpShaderProgram.SetUniformBinding(0, "WorldViewProj");
			mpShaderProgram.SetUniformBinding(1, "v2RegionTopLeft");
			mpShaderProgram.SetUniformBinding(2, "fRegionTileWidth");
			mpShaderProgram.SetUniformBinding(3, "fRegionTileHeight");
		}
		
		
		public override void SetUniformValues (Pyg_UniformFormat_Base pUFBase)
		{
			// Throws InvalidCastException unless pUFBase is a Pyg_UniformFormat_M4F8F4F4. Slot 0
			// takes the matrix by ref, slot 1 takes the region array, and slots 2 and 3 take the
			// tile sizes.
			Pyg_UniformFormat_M4F8F4F4 pUniformFormat = (Pyg_UniformFormat_M4F8F4F4)pUFBase;
			mpShaderProgram.SetUniformValue(0, ref pUniformFormat.mpm4WVP);
			mpShaderProgram.SetUniformValue(1, pUniformFormat.mrgfRegionTopLeft, 0, 0, 4);
			mpShaderProgram.SetUniformValue(2, pUniformFormat.mrgfRegionTileWidth);
			mpShaderProgram.SetUniformValue(3, pUniformFormat.mrgfRegionTileHeight);
		}
	}
}
