/*
 * Keeps loaded Texture2D objects in two dictionaries, one keyed by name and one by integer ID,
 * with both pointing at the same record. LoadTexture and CreateTextureFromImage register a texture
 * under the next value of a running counter. GetTexture raises the record's reference count and
 * Release lowers it. RemoveTexture only queues a record; CleanUp later disposes queued records
 * whose count is zero and leaves the rest queued. Dispose frees each texture still held in the
 * name dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;

namespace PSM_Pygmy_Lib
{
	public class Pyg_TextureManager : IDisposable
	{
		/// <summary>
		/// Both dictionaries hold the same instance, so a count change made through a name lookup
		/// is seen through the ID lookup too.
		/// </summary>
		private class CTexData //Texture not to be modified outside of TextureManager
		{
			public Texture2D mpTex; 		//Texture2D Object
			/// <summary>
			/// GetTexture adds one and Release subtracts one; CleanUp disposes the texture only
			/// when this is exactly zero.
			/// </summary>
			public int     miRefCount;		//Reference Count for disposal of the texture
			public int     miTexID;			//Unique Tex ID for easy caching
			public string mstrTexName;		//Name of thre tex in memory
		}
		
		/// <summary>
		/// Next ID to hand out; it is incremented after each registration, so IDs start at 0 and
		/// are not reused after removal.
		/// </summary>
		int miIDCounter = 0;
		
		object mpoMutex_MainLists;
		object mpoMutex_DestroyLists;
		
		Dictionary<string, CTexData> 	mpDictTextures_Names; 	//Texture Dictionary for quick lookup from names
		Dictionary<int, CTexData> 		mpDictTextures_IDs;		//Texture Dictionary for quick lookup from ints
		List<CTexData> 					mpDestroyList;			//List that stores all textures queued for destruction
	
		public Pyg_TextureManager ()
		{
			mpDictTextures_Names = new Dictionary<string, CTexData>();
			mpDictTextures_IDs = new Dictionary<int, CTexData>();
			mpDestroyList = new List<CTexData>();
			mpoMutex_MainLists = new object();
			mpoMutex_DestroyLists = new object();
		}

		/// <summary>
		/// Estimate in bytes: each side is rounded up to a power of two, then multiplied by four
		/// bytes per pixel for Rgba and two for any other format. Example: a 100x60 Rgba texture
		/// rounds to 128x64, giving 128*(64&lt;&lt;2) = 32768.
		/// </summary>
		public long MemUsage { 
			get 
			{
				long mTotal = 0;
				foreach(KeyValuePair<int, CTexData> pair in mpDictTextures_IDs)
				{
					int iX = FindNextHighestPowerOfTwo(pair.Value.mpTex.Width);
					int iY = FindNextHighestPowerOfTwo(pair.Value.mpTex.Height);	
					
					if(pair.Value.mpTex.Format == Sce.PlayStation.Core.Graphics.PixelFormat.Rgba)
					{
						mTotal += iX * (iY << 2);
					}
					else if(pair.Value.mpTex.Format == Sce.PlayStation.Core.Graphics.PixelFormat.Rgb565)
					{
						mTotal += iX * (iY << 1);
					}
					else	//use rgb565 as a default
					{
						mTotal += iX * (iY << 1);
					}
				}
					
				return mTotal;
			} 
		}
		
		public int TextureCount
		{
			get
			{
				return mpDictTextures_IDs.Count;
			}
		}

		/// <summary>
		/// Returns true only when the name is registered and its stored record is not null.
		/// </summary>
		public bool IsTextureLoaded (string texName)
		{
			bool bResult = mpDictTextures_Names.ContainsKey(texName);
			
			if(bResult)
			{
				if(mpDictTextures_Names[texName] != null)
					return true;
			}
			
			return false;
		}

		/// <summary>
		/// Returns the smallest power of two that is at least iNum, with a floor of 2. Example: 100
		/// fails at 4 through 64 and returns 128 at ii=7. Inputs below 2, including zero and
		/// negatives, return 2, and 0 comes back when no loop step matches.
		/// </summary>
		public int FindNextHighestPowerOfTwo (int iNum)
		{
			int i32Result;
			
			if(iNum < 2)
				return 2;
			
			for(int ii = 2; ii <= 31 ;ii++) //int overflow happens at just above 2.1b
			{
				if(iNum <= (int)System.Math.Pow(2,ii))
				{
					i32Result = (int)System.Math.Pow(2,ii);
					return i32Result;
				}
			}
			
			return 0;
		}

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for an unknown ID. Each call needs a
		/// matching Release, or CleanUp will never dispose the texture.
		/// </summary>
		public Texture2D GetTexture (int texID)
		{
			CTexData pData = mpDictTextures_IDs[texID];
			pData.miRefCount++;
			
			if(pData.miRefCount > 1)
			{
			}
			
			return pData.mpTex;
		}

		public Texture2D GetTexture (string texName)
		{
			CTexData pData = mpDictTextures_Names[texName];
			pData.miRefCount++;
			
			if(pData.miRefCount > 1)
			{
			}
			
			return pData.mpTex;
		}
		
		/// <summary>
		/// -1 means not registered, since real IDs start at 0.
		/// </summary>
		public int GetTextureID (string texName)
		{
			if(mpDictTextures_Names.ContainsKey(texName))
			{
				return mpDictTextures_Names[texName].miTexID;
			}
			return -1;
		}
		
		/// <summary>
		/// Only queues the texture for CleanUp; it stays registered and usable until then. Unknown
		/// IDs are ignored, and a repeat request just prints a warning.
		/// </summary>
		public void RemoveTexture (int texID)
		{
			if(mpDictTextures_IDs.ContainsKey(texID) == false)
				return;
			
			CTexData pData = mpDictTextures_IDs[texID];
			
			if(mpDestroyList.Contains(pData) == false)
				mpDestroyList.Add(pData);
			else
				System.Console.WriteLine("Warning: Double request for texture removal. TexName: " + pData.mstrTexName);
			
		}
		
		public void RemoveTexture (string texName)
		{
			if(mpDictTextures_Names.ContainsKey(texName) == false)
				return;
			
			CTexData pData = mpDictTextures_Names[texName];
			
			if(mpDestroyList.Contains(pData) == false)
				mpDestroyList.Add(pData);
			else
				System.Console.WriteLine("Warning: Double request for texture removal. TexName: " + pData.mstrTexName);
			
		}

		/// <summary>
		/// Runs in three passes: pick the queued records with zero references, drop them from the
		/// queue, then unregister and dispose them. The separate pick list is needed because
		/// removing from mpDestroyList while enumerating it would throw. Records still referenced
		/// stay queued and are retried on the next call.
		/// </summary>
		public void CleanUp ()
		{
			List<CTexData> rgSafeToDispose = new List<CTexData>();
			//determine what can be safely disposed
			foreach(CTexData pData in mpDestroyList)
			{
				if(pData.miRefCount == 0)
				{
					rgSafeToDispose.Add(pData);
				}
				else
				{
					System.Console.WriteLine("WARNING: Failed to destroy texture: Name: " + pData.mstrTexName + " RefCount: " + pData.miRefCount);
				}
			}
			
			//remove the textures from mpDestroyList, since we can safely destroy them
			foreach(CTexData pData in rgSafeToDispose)
			{
				mpDestroyList.Remove(pData);
			}
			
			//unhook the actual textures
			foreach(CTexData pData in rgSafeToDispose)
			{
				mpDictTextures_IDs.Remove(pData.miTexID);
				mpDictTextures_Names.Remove(pData.mstrTexName);
				
				if(pData.mpTex != null)
				{
					pData.mpTex.Dispose();
					pData.mpTex = null;
				}
				
				// The reported total is taken after this texture has left the dictionaries, so it
				// no longer counts it.
				if(Pyg_Debug.mbDebug_TextureMemUsage)
				{
					System.Console.WriteLine("DISPOSING TEX: " + pData.mstrTexName + " Total Mem Usage: " + string.Format("{0:###,###,###}", Pyg_Graphics.TextureMgr.MemUsage) + 
					                         " over " + Pyg_Graphics.TextureMgr.TextureCount + " textures.");
				}
			}
			
			rgSafeToDispose.Clear();
		}
		
		/// <summary>
		/// The key is the path segment after the last '/', so "data/tex/ship.png" becomes
		/// "ship.png". Dictionary.Add throws ArgumentException when that name is already
		/// registered. The reference count starts at zero.
		/// </summary>
		public void LoadTexture (string filePath, PixelFormat pFormat = PixelFormat.Rgba)
		{
			CTexData pTexInfo = new CTexData();
			Texture2D pNewTex;
			
			pNewTex = new Texture2D(filePath, false,pFormat);
			
			pTexInfo.mpTex = pNewTex;
			pTexInfo.miTexID = miIDCounter;
			
			String texName;
			String[] splitString = filePath.Split('/');
			texName = splitString[splitString.Length - 1];
			pTexInfo.mstrTexName = texName;
			mpDictTextures_Names.Add(texName, pTexInfo);
			
			mpDictTextures_IDs.Add(miIDCounter++, pTexInfo);
			
			if(Pyg_Debug.mbDebug_TextureMemUsage)
			{
				System.Console.WriteLine("LOADING TEX: " + pTexInfo.mstrTexName + " Total Mem Usage: " + string.Format("{0:###,###,###}", Pyg_Graphics.TextureMgr.MemUsage) + " over " + 
				                         Pyg_Graphics.TextureMgr.TextureCount + " textures.");
			}
			
		}
		
		/// <summary>
		/// Bytes per pixel come from the format: 4 for Rgba and 2 otherwise. The buffer holds
		/// height*width of them, so a 64x32 Rgba image needs 8192 bytes. The name is
		/// "GeneratedTexture" plus the ID, and the ID is returned through iTexID.
		/// </summary>
		public void CreateTextureFromImage(Sce.PlayStation.Core.Imaging.Image pImage, PixelFormat pf, out int iTexID)
		{
			int iColorChannels = 0;
			switch (pf)
			{
				case PixelFormat.Rgba:
				{
					iColorChannels = 4;
					break;
				}
				case PixelFormat.Rgb565:
				{
					iColorChannels = 2;
					break;
				}
				default:
				{
					iColorChannels = 2;
					break;
				}
				
			}
			
			// Passing true makes the call wait for a garbage collection before the pixel buffer is
			// allocated.
			System.GC.GetTotalMemory(true);
			byte[] rgucPixels = new byte[pImage.Size.Height * pImage.Size.Width * iColorChannels];
			pImage.ReadBuffer(rgucPixels);
			Texture2D pNewTexture = new Texture2D(pImage.Size.Width, pImage.Size.Height, false, pf);
			pNewTexture.SetPixels(0, rgucPixels, pf);
			
			String texName = "GeneratedTexture" + miIDCounter;
			
			CTexData pNewCTex = new CTexData();
			
			iTexID = miIDCounter;
			pNewCTex.miTexID = miIDCounter;
			pNewCTex.mstrTexName = texName;
			pNewCTex.mpTex = pNewTexture;
			mpDictTextures_IDs.Add(miIDCounter++, pNewCTex);
			mpDictTextures_Names.Add(texName, pNewCTex);
			
		}

		public void Release (int texID)
		{
			if(mpDictTextures_IDs.ContainsKey(texID))
			{
				mpDictTextures_IDs[texID].miRefCount--;
			}
		}
		
		public void Release (string strTexName)
		{
			if(mpDictTextures_Names.ContainsKey(strTexName))
				mpDictTextures_Names[strTexName].miRefCount--;
		}
		
		public void Init()
		{
		}

		/// <summary>
		/// Textures are disposed through the name dictionary only; each registration adds the
		/// record to both dictionaries, so the ID dictionary just needs clearing.
		/// </summary>
		public void Dispose ()
		{
			if(mpDictTextures_Names != null)
			{
				foreach(KeyValuePair<String, CTexData> pair in mpDictTextures_Names)
				{
					pair.Value.mpTex.Dispose();
				}
				mpDictTextures_Names.Clear();
				mpDictTextures_Names = null;
			}
			
			if(mpDictTextures_IDs != null)
			{
				mpDictTextures_IDs.Clear();
				mpDictTextures_IDs = null;
			}
		}
		
	}
}
