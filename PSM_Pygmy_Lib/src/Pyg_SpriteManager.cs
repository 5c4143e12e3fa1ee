using System.Collections.Generic;
using System.Linq;

using Sce.PlayStation.Core.Graphics;

namespace PSM_Pygmy_Lib
{
	/// <summary>
	/// Keeps named tile sprites. Removal is deferred: sprites are queued into a destroy dictionary
	/// and only released in CleanUp, between frames.
	/// </summary>
	public class Pyg_SpriteManager
	{
		object mpoSpriteMgrMutex_MainList;
		object mpoSpriteMgrMutex_DestroyList;
		
		Dictionary< string, Pyg_TileSprite > mpMainDict;
		Dictionary< string, Pyg_TileSprite > mpDestroyDict;
		
		//When attempting to add to Dict, make sure it's created:
		public void Add( string spriteName, Pyg_TileSprite pSprite )
		{
			// Throws if the name is already in use.
			mpMainDict.Add( spriteName, pSprite );
		}
		
		public bool IsSpriteCreated( string spriteName )
		{
			bool bFound = mpMainDict.ContainsKey( spriteName );
			if(bFound)
			{
				if( mpMainDict[ spriteName ] != null )
					return true;
			}
			return false;
		}
		
		//When attempting to get from Dict, make sure it's created:
		public Pyg_TileSprite GetTileSprite( string spriteName )
		{
			if( mpMainDict.ContainsKey( spriteName ) )
				return mpMainDict[ spriteName ];
			else
				return null;
		}
		
		public Pyg_SpriteManager()
		{
			mpoSpriteMgrMutex_MainList = new object();
			mpoSpriteMgrMutex_DestroyList = new object();
			mpMainDict = new Dictionary< string, Pyg_TileSprite >();
			mpDestroyDict = new Dictionary< string, Pyg_TileSprite >();
		}
		
		public void Init()
		{
		}
		
		/// <summary>
		/// Lays out each sprite's quads back to back in the shared buffer, in dictionary order. PiP
		/// starts follow all normal quads: with normal counts 3 and 5, the first PiP sprite starts
		/// at quad 8.
		/// </summary>
		public void CalculateAllQuadStartIndices()
		{
			int iBaseQuadCount = 0;
			//Iterate through each sprite:
			foreach( KeyValuePair<string, Pyg_TileSprite> pair in mpMainDict )
			{
				//Get the tile sprite's quad count!
				int iSpriteQuadCount = pair.Value.mpBatch.GetQuadCount();
				
				//Only need to modify the start index if it is not equal to 0! Why? Because if 0, it means this tile
				//sprite has no quads to be added to the shared sprite buffer!
				if(iSpriteQuadCount != 0)
					pair.Value.mpBatch.SetPrimativeStartIndex( iBaseQuadCount );
				
				//Update base quad count!
				iBaseQuadCount += iSpriteQuadCount;
			}
			
			int iBaseQuadCount_PiP = 0;
			//Iterate through each sprite:
			foreach( KeyValuePair<string, Pyg_TileSprite> pair in mpMainDict )
			{
				//Get the tile sprite's quad count!
				int iSpriteQuadCount = pair.Value.mpBatch.GetQuadCount_PiP();
				
				//Only need to modify the start index if it is not equal to 0! Why? Because if 0, it means this tile
				//sprite has no quads to be added to the shared sprite buffer!
				if(iSpriteQuadCount != 0)
					pair.Value.mpBatch.SetPrimativeStartIndex_PiP( iBaseQuadCount + iBaseQuadCount_PiP );
				
				//Update base quad count!
				iBaseQuadCount_PiP += iSpriteQuadCount;
			}
		}
		
		public void DrawAll()
		{
			foreach ( KeyValuePair<string, Pyg_TileSprite> pair in mpMainDict )
			{
				pair.Value.Draw();
			}
		}
		
		public void DrawPiPSprites()
		{
			foreach ( KeyValuePair<string, Pyg_TileSprite> pair in mpMainDict )
			{
				pair.Value.Draw_PiP();
			}
		}
		
		//Properly delete all sprites, batchlists, tilemanagers, and sprites:
		public void Term()
		{
			// mpDestroyDict is only released when mpMainDict is non-null. A second Term call does
			// nothing.
			if ( mpMainDict != null )
			{
				foreach ( KeyValuePair<string, Pyg_TileSprite> pair in mpMainDict )
				{
					pair.Value.Term();
				}
				mpMainDict.Clear();
				mpMainDict = null;
				
				// Sprites that are still queued may also be in the main dictionary, so Term can
				// reach them twice.
				foreach ( KeyValuePair<string, Pyg_TileSprite> pair in mpDestroyDict )
				{
					pair.Value.Term();
				}
				mpDestroyDict.Clear();
				mpDestroyDict = null;
			}
		}
		
		//Adds a tile sprite to the list of sprites to be destroyed.
		public void RemoveSprite( Pyg_TileSprite pSprite )
		{
			bool bFound = false;
			string strSpriteName = "";
			Pyg_TileSprite pSpriteToAdd = null;
			foreach ( KeyValuePair<string, Pyg_TileSprite> pair in mpMainDict )
			{
				if( pair.Value == pSprite )
				{
					strSpriteName = pair.Key;
					pSpriteToAdd = pair.Value;
					bFound = true;
					break;
				}
			}
			if( bFound )
			{
				mpDestroyDict[ strSpriteName ] = pSpriteToAdd;
			}
		}
		
		//Adds a tile sprite to the list of sprites to be destroyed.
		public void RemoveSprite( string strSpriteName )
		{
			bool bFound = false;
			string pParamSpriteKeyName = "";
			Pyg_TileSprite pSpriteToAdd = null;
			if( mpMainDict.ContainsKey( strSpriteName ) )
			{
				pParamSpriteKeyName = strSpriteName;
				pSpriteToAdd = mpMainDict[ strSpriteName ];
				bFound = true;
			}
			if( bFound )
			{
				mpDestroyDict[ pParamSpriteKeyName ] = pSpriteToAdd;
			}
		}
		
		//Adds all sprites to the list of sprites to be destroyed.
		public void RemoveAll()
		{
			//Iterates through list of sprites and adds the sprite! Move it to destroy dict
			Dictionary< string, Pyg_TileSprite > pSpritesToMove = new Dictionary<string, Pyg_TileSprite>();
			foreach( KeyValuePair<string, Pyg_TileSprite> pair in mpMainDict )
			{
				pSpritesToMove.Add( pair.Key, pair.Value );
			}
			foreach( KeyValuePair<string, Pyg_TileSprite> pair in pSpritesToMove )
			{
				mpDestroyDict[ pair.Key ] = pair.Value;
			}
		}
		
		//Iterates through list of sprites to be destroyed for batcher usage.
		public void CleanUp()
		{
			// Snapshots the queue before removing anything, so sprites queued during Term are not
			// lost in this pass.
			Dictionary< string, Pyg_TileSprite > pRemoveThis = new Dictionary<string, Pyg_TileSprite>();
			
			foreach( KeyValuePair<string, Pyg_TileSprite> pair in mpDestroyDict )
			{
				pRemoveThis.Add( pair.Key, pair.Value );
			}
			foreach( KeyValuePair<string, Pyg_TileSprite> pair in pRemoveThis )
			{
				mpDestroyDict.Remove(pair.Key);
			}
			
			foreach( KeyValuePair<string, Pyg_TileSprite> pair in pRemoveThis )
			{
				mpMainDict.Remove( pair.Key );
				// Term is called only after the sprite has left the main dictionary, so a later
				// DrawAll never reaches it.
				pair.Value.Term();
			}
			
			pRemoveThis.Clear();
		}
	}
}
