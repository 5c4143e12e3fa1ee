/*
 * Base for the shader wrappers. Each instance holds one ShaderProgram, loaded either from a
 * resource embedded in this assembly or from a file path. Two static fields record the last
 * program and texture handed to the shared graphics context, so a repeated bind is skipped.
 * Because these caches are static, every shader instance shares them. Subclasses implement Create,
 * SetBindings, SetFlags and SetUniformValues. A caller makes the program current with
 * SetAsActiveShader, then sets textures through the SetTexture overloads, each of which binds
 * texture unit 0.
 */
using System;
using Sce.PlayStation.Core;
using System.Reflection;
using System.IO;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace PSM_Pygmy_Lib
{
	public abstract class Pyg_ShaderBase : IDisposable
	{
		protected ShaderProgram mpShaderProgram;
		/// To skip redundant texture bindings
		protected static Texture2D mpPrevTexture;
		/// To skip redundant shader bindings
		protected static ShaderProgram mpPrevShader;
		
		public Pyg_ShaderBase ()
		{
			mpShaderProgram = null;
		}

		public ShaderProgram Shader {
		  get { return mpShaderProgram; }
		}

		/// <summary>
		/// Returns null if the name is not a manifest resource of the executing assembly. Otherwise
		/// it reads the stream into a buffer sized to its length and builds the program from those
		/// bytes.
		/// </summary>
		private ShaderProgram
		CreateLibraryShader(string ResourceName)
		{
		    Assembly asm = Assembly.GetExecutingAssembly();
		    if (asm.GetManifestResourceInfo(ResourceName) == null)
		    {
		        // Resource not found
		        return null;
		    }
		    Stream dataStream = asm.GetManifestResourceStream(ResourceName);
		    byte[] shaderData = new byte[dataStream.Length];
		    dataStream.Read(shaderData, 0, shaderData.Length);
		
		    ShaderProgram newShader = new ShaderProgram(shaderData);
		
		    return newShader;
		}
		
		protected void LoadShaderFile(string filePath)
		{
			// A path that contains the library's resource prefix loads from embedded resources, so
			// a missing resource leaves mpShaderProgram null. Any other string is treated as a
			// file path.
			if(filePath.Contains("PSM_Pygmy_Lib.shaders"))
			{
				mpShaderProgram= CreateLibraryShader(filePath);
			}
			else
			{
				mpShaderProgram = new ShaderProgram(filePath);
			}
		}
		
		
		public void SetAsActiveShader ()
		{
			// Compares against the cache shared by all shaders. Alternating between two programs
			// rebinds on every call, while repeated calls on one program bind once.
			if(mpShaderProgram != mpPrevShader)
			{
				Pyg_Graphics.mpInstance.GContext.SetShaderProgram(mpShaderProgram);
				mpPrevShader = mpShaderProgram;
			}
		}
		
		/// <summary>
		/// A second call does nothing, because the program reference is nulled after disposal.
		/// </summary>
		public void Dispose ()
		{
			if(mpShaderProgram != null)
			{
				mpShaderProgram.Dispose();
				mpShaderProgram = null;
			}
		}
		
		
		public abstract void Create (string filePath, params string[] rgstrAttributeList);
		public abstract void SetBindings();

		public abstract void SetFlags();
		public abstract void SetUniformValues(Pyg_UniformFormat_Base pUFBase);
		
		public virtual void SetTexture(int texID)
		{
			// Looks the texture up by id and binds it only if it differs from the cached one. It
			// then calls Release on the manager with the same id, while the cache keeps the
			// reference.
			Texture2D pTexture = Pyg_Graphics.mpInstance.mpTextureMgr.GetTexture(texID);
			if(pTexture != mpPrevTexture)
				Pyg_Graphics.mpInstance.GContext.SetTexture(0, pTexture);
			mpPrevTexture = pTexture;
			Pyg_Graphics.mpInstance.mpTextureMgr.Release(texID);
			
		}
		public virtual void SetTexture(string texName)
		{
			Texture2D pTexture = Pyg_Graphics.mpInstance.mpTextureMgr.GetTexture(texName);
			if(pTexture != mpPrevTexture)
				Pyg_Graphics.mpInstance.GContext.SetTexture(0, pTexture);
			mpPrevTexture = pTexture;
			Pyg_Graphics.mpInstance.mpTextureMgr.Release(texName);
		}
		
		/// <summary>
		/// Unlike the lookup overloads, this one calls no manager Release.
		/// </summary>
		public virtual void SetTexture(Texture2D pTex)
		{
			if(pTex != mpPrevTexture)
			{
				Pyg_Graphics.mpInstance.GContext.SetTexture(0, pTex);
				mpPrevTexture = pTex;
			}
		}
	}
}
