/*
 * Builds a fixed set of five shader programs and owns them, handing each out by its short file
 * name. Each one is created from a full resource name and a list of vertex attribute names. Init
 * must run once before GetShader. Dispose releases every shader and leaves the manager unusable.
 */
using System;
using System.Collections.Generic;

using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	public class Pyg_ShaderManager : IDisposable
	{
		/// <summary>
		/// Keyed by the bare .cgx file name, not by the full name passed to Create.
		/// </summary>
		Dictionary< string, Pyg_ShaderBase > mpShaderList;
		
		//----------------------------
		//Constructor(s):
		//----------------------------
		public Pyg_ShaderManager()
		{
			mpShaderList = new Dictionary< string, Pyg_ShaderBase >();
		}
		
		public void Init()
		{
			Pyg_ShaderBase pSB;
			
			//Load basic:
			pSB = new Pyg_ShaderBasic();
			pSB.Create( "PSM_Pygmy_Lib.shaders.PygShaderBasic.cgx",
			new string[] {
				"a_Position",
				"a_TexCoord",
				"a_Color"
			} );
			// Dictionary.Add throws on an existing key, so a second call to Init fails here.
			mpShaderList.Add( "PygShaderBasic.cgx", pSB );
			
			//Load alpha stencil:
			pSB = new Pyg_ShaderAlphaStencil();
			pSB.Create( "PSM_Pygmy_Lib.shaders.PygShaderAlphaStencil.cgx",
			new string[] {
				"a_Position",
				"a_TexCoord",
				"a_Color"
			} );
			mpShaderList.Add( "PygShaderAlphaStencil.cgx", pSB );
			
			//Load tile sprite:
			pSB = new Pyg_ShaderTileSprite();
			pSB.Create( "PSM_Pygmy_Lib.shaders.PygShaderTileSprite.cgx",
			new string[] {
				"a_Position",
				"a_TexCoord",
				"a_Color",
				"a_ModelPos",
				"a_Data"
			} );
			mpShaderList.Add( "PygShaderTileSprite.cgx", pSB );
			
			//Load tile sprite (type 2, masked):
			pSB = new Pyg_ShaderMask();
			pSB.Create( "PSM_Pygmy_Lib.shaders.PygShaderMask.cgx",
			new string[] {
				"a_Position",
				"a_TexCoord",
				"a_Color"
			} );
			mpShaderList.Add( "PygShaderMask.cgx", pSB );
			
			//Load tile sprite (type 3, negative color):
			pSB = new Pyg_ShaderTileSprite();
			pSB.Create( "PSM_Pygmy_Lib.shaders.PygShaderTileSpriteNega.cgx",
			new string[] {
				"a_Position",
				"a_TexCoord",
				"a_Color",
				"a_ModelPos",
				"a_Data"
			} );
			mpShaderList.Add( "PygShaderTileSpriteNega.cgx", pSB );
		}
		
		/// <summary>
		/// Throws KeyNotFoundException for a name Init did not register, and NullReferenceException
		/// after Dispose.
		/// </summary>
		public Pyg_ShaderBase GetShader( string fileName )
		{
			return mpShaderList[ fileName ];
		}
		
		//----------------------------
		//Destructor:
		//----------------------------
		public void Dispose()
		{
			if ( mpShaderList != null )
			{
				foreach ( KeyValuePair<string, Pyg_ShaderBase> pair in mpShaderList )
				{
					pair.Value.Dispose();
				}
				mpShaderList.Clear();
				// Nulling the map makes a repeat Dispose a no-op.
				mpShaderList = null;
			}
		}
	}
}
