/*
 * Wraps a shader program for textured, colored drawing with standard alpha blending. Create loads
 * the program and binds the position, texcoord and color attributes the caller names against the
 * shared four, two and four-float vertex format. It then binds uniform slot 0 to WorldViewProj.
 * SetUniformValues fills that slot from a Pyg_UniformFormat_M4, and SetFlags enables blending.
 * Create must precede the other calls, because they use the program it loads.
 */
using System;
using Sce.PlayStation.Core;

using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace PSM_Pygmy_Lib
{
	public class Pyg_ShaderBasic : Pyg_ShaderBase
	{
	    private Pyg_VertexFormat_PTC_424 	mpVertexFormat;
	
	    private int                        	miAttrIdxPos;
	    private int                        	miAttrIdxTex;
	    private int                        	miAttrIdxColor;
		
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
		
		public Pyg_ShaderBasic ()
			: base()
		{
			miAttrIdxPos = -1;
			miAttrIdxTex = -1;
			miAttrIdxColor = -1;
		}
		

		/// <summary>
		/// rgstrAttributeList needs at least three names. A null or empty name leaves that index at
		/// -1.
		/// </summary>
		public override void Create(string filePath, params string[] rgstrAttributeList)
		{
			mpVertexFormat = Pyg_Graphics.Common_VertForm_PTC_424;
			String aPosition = rgstrAttributeList[0];
			String aTexCoord = rgstrAttributeList[1];
			String aColor = rgstrAttributeList[2];
			
			LoadShaderFile(filePath);
			
			if(aPosition == null) aPosition = "";
			if(aTexCoord == null) aTexCoord = "";
			if(aColor == null) aColor = "";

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
			
			SetBindings();
		}

		public override void SetBindings()
		{
			mpShaderProgram.SetUniformBinding(0, "WorldViewProj");
		}
		
		
		public override void SetUniformValues (Pyg_UniformFormat_Base pUFBase)
		{
			// Throws InvalidCastException unless pUFBase is a Pyg_UniformFormat_M4.
			Pyg_UniformFormat_M4 pUniformFormat = (Pyg_UniformFormat_M4)pUFBase;
			mpShaderProgram.SetUniformValue(0, ref pUniformFormat.mpm4WVP);
		}
	
		public override void SetFlags ()
		{
			GraphicsContext gfxContext = Pyg_Graphics.mpInstance.GContext;
			
			gfxContext.Enable(EnableMode.Blend);
			// The result is src*srcAlpha + dst*(1-srcAlpha). For example, red (1,0,0) at alpha
			// 0.25 over a white pixel gives R = 0.25+0.75 = 1 and G = B = 0.75.
			gfxContext.SetBlendFunc(BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.OneMinusSrcAlpha);
		}
		
		/// <summary>
		/// Declared with new, so a call through Pyg_ShaderBase or IDisposable runs only the base
		/// Dispose and leaves mpVertexFormat set.
		/// </summary>
		public new void Dispose ()
		{
			base.Dispose();
			
			mpVertexFormat = null;
		}
	}
}
