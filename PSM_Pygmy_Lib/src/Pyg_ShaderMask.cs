/*
 * Shader wrapper for position, texture and color vertices. It binds up to three named attributes
 * and one matrix uniform, and its flags method turns on standard alpha blending.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

#pragma warning disable 108

namespace PSM_Pygmy_Lib
{
	public class Pyg_ShaderMask : Pyg_ShaderBase
	{
		private Pyg_VertexFormat_PTC_424	mpVertexFormat;

		private int	miAttrIdxPos;
		private int	miAttrIdxTex;
		private int miAttrIdxColor;
		public int AttributeIndexPosition { get { return miAttrIdxPos; } }
		public int AttributeIndexTex { get { return miAttrIdxTex; } }
		public int AttributeIndexColor { get { return miAttrIdxColor; } }

		public Pyg_ShaderMask()
		{
			miAttrIdxPos = -1;
			miAttrIdxTex = -1;
			miAttrIdxColor = -1;
		}

		/// <summary>
		/// Expects at least three names, in the order position, texture, color; fewer throws
		/// IndexOutOfRangeException.
		/// </summary>
		public override void Create( string filePath, params string[] rgstrAttributeList )
		{
			mpVertexFormat = Pyg_Graphics.Common_VertForm_PTC_424;

			string strAttribPos		= rgstrAttributeList[0];
			string strAttribTex		= rgstrAttributeList[1];
			string strAttribColor	= rgstrAttributeList[2];

			// Loaded before the attribute lookups below, which query mpShaderProgram.
			LoadShaderFile( filePath );

			// A null name becomes empty, which skips that attribute and leaves its index at -1.
			if ( strAttribPos == null )	strAttribPos	= "";
			if ( strAttribTex == null )	strAttribTex	= "";
			if ( strAttribColor == null )strAttribColor	= "";

			// An attribute is bound only if it is named and the shared vertex format has that
			// component.
			if ( strAttribPos.Length > 0 && mpVertexFormat.mePosFormat != VertexFormat.None )
			{
				miAttrIdxPos = mpShaderProgram.FindAttribute( strAttribPos );
				mpShaderProgram.SetAttributeBinding( miAttrIdxPos, strAttribPos );
			}
			if ( strAttribTex.Length > 0 && mpVertexFormat.meTexFormat != VertexFormat.None )
			{
				miAttrIdxTex	= mpShaderProgram.FindAttribute( strAttribTex );
				mpShaderProgram.SetAttributeBinding( miAttrIdxTex, strAttribTex );
			}
			if ( strAttribColor.Length > 0 && mpVertexFormat.meColorFormat != VertexFormat.None )
			{
				miAttrIdxColor	= mpShaderProgram.FindAttribute( strAttribColor );
				mpShaderProgram.SetAttributeBinding( miAttrIdxColor, strAttribColor );
			}

			SetBindings();
		}

		public override void SetBindings()
		{
			// Uniform slot 0 is the world-view-projection matrix that SetUniformValues fills.
			mpShaderProgram.SetUniformBinding( 0, "WorldViewProj" );
		}

		public override void SetUniformValues( Pyg_UniformFormat_Base pUFBase )
		{
			// Only a Pyg_UniformFormat_M4 works here; any other format throws
			// InvalidCastException.
			Pyg_UniformFormat_M4	pUF = (Pyg_UniformFormat_M4)pUFBase;
			mpShaderProgram.SetUniformValue( 0, ref pUF.mpm4WVP );
		}

		public override void SetFlags()
		{
			GraphicsContext pGC = Pyg_Graphics.mpInstance.GContext;

			pGC.Enable( EnableMode.Blend );
			pGC.SetBlendFunc( BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.OneMinusSrcAlpha );
		}

		public void Dispose() // From Disposable pattern
		{
			base.Dispose();	// From PSM_Pygmy_Lib.Pyg_ShaderBase

			mpVertexFormat	= null;
		}
	}
}
