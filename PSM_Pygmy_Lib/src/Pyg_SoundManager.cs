using System;
using System.IO;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;

namespace PSM_Pygmy_Lib
{
	/// <summary>
	/// Only one instance may exist. The constructor throws when mpInstance is already set, and
	/// Destroy clears it.
	/// </summary>
	public class Pyg_SoundManager
	{
		public float Volume 
		{
			get 
			{ 
				return mfVolume; 
			}
			
			set 
			{ 
				// Clamped to 0 through 1. The volume is applied only to players created after it
				// changes.
				if(value < 0.0f)	mfVolume = 0.0f;
				else if(value > 1.0f) mfVolume = 1.0f;
				else		  mfVolume = value; 
			}	
		}
		
		private int	miMaxChannels = 64;
		private float mfVolume = 1.0f;
		
		public int MaxChannels {get { return miMaxChannels; }}
		
		private Dictionary<int, string> 	mpFilenameLookup;
		private Dictionary<string, int> 	mpKeyLookup;
		private Dictionary<int, Sound>  	mpSoundDict;
		private int							miSoundCounter;
		
		private CSoundChannel[]				mprgChannels;
		private int							miCurIdx; 
	
		public long mulMemUse=0;
		
		// ENGINE ONLY
		public static Pyg_SoundManager mpInstance=null;
		
		public Pyg_SoundManager(int iMaxChannels)
		{
			if(mpInstance != null) 
			{
				throw new InvalidProgramException("Only one sound manager may exist at a time!");
			}
			
			mpInstance = this;
			
			mpFilenameLookup 		= new Dictionary<int, string>();
			mpKeyLookup				= new Dictionary<string, int>();
			mpSoundDict 			= new Dictionary<int, Sound>();
			miSoundCounter 			= 0;
			
			// The channel count is clamped to 4 through 128.
			if( iMaxChannels > 128 ) miMaxChannels = 128; else if( iMaxChannels < 4 ) miMaxChannels = 4; else miMaxChannels = iMaxChannels;
			
			CreateChannels();
			
			if( Pyg_Debug.mbDebug_ShowSoundManagerText )
				Console.WriteLine("SoundManager: " + miMaxChannels + " max channels created");
		}
		
		private class CSoundChannel
		{
			public SoundPlayer	mpPlayer;
			public int			miSoundDictKey;
			public bool			mbInterruptable;	// When false and playing, another sound may not 
													// Use this channel to play in until it is done. Good for important sounds.
			
			public CSoundChannel()
			{
				mpPlayer 		= null;
				miSoundDictKey 	= -1;
				mbInterruptable	= true;
			}
			
			public void Destroy()
			{
				if( mpPlayer != null )
				{
					mpPlayer.Stop();
					mpPlayer.Dispose();
					mpPlayer = null;
					miSoundDictKey 	= -1;
				}
			}
		}
		
		private void CreateChannels()
		{
			mprgChannels = new CSoundChannel[miMaxChannels];
			
			for( int index = 0; index < miMaxChannels; ++index )
			{
				mprgChannels[index] = new CSoundChannel();
			}
		}
		
		// NOTE: User does not choose where the SE is loaded!! 
		// Random access to the SE dict shouldn't happen because
		// they may -think- another SE is loaded...because he didnt clear
		//
		public int LoadSound(string file)
		{
			// Sound IDs are handed out in load order. Loading the same file twice throws, because
			// mpKeyLookup.Add rejects a duplicate key.
			int retVal = -1;
			
			// store filename for later retrieval
			mpFilenameLookup.Add(miSoundCounter, file);
			mpKeyLookup.Add(file, miSoundCounter);
			
			Sound sound = new Sound(file);
			
			// store the sound index for later playback
			mpSoundDict.Add(miSoundCounter, sound);
			
			FileInfo fi = new FileInfo(file.TrimStart('/'));
			// This totals file sizes on disk, not decoded memory.
			mulMemUse+=fi.Length;
			
			if( Pyg_Debug.mbDebug_ShowSoundManagerText )
				Console.WriteLine("SoundManager: Loading " + file + " (" + string.Format("{0:###,###,###}", fi.Length) + ") New MemUse: " + string.Format("{0:###,###,###}", mulMemUse));
			
			retVal = miSoundCounter;
			miSoundCounter++;
			return retVal;
		}
		
		/// <summary>
		/// Always moves at least one channel forward from the last one used. It takes that channel
		/// if it is empty or interruptable, and otherwise skips to the next. If every channel is
		/// non-interruptable and still playing, it takes the channel it started from after one full pass.
		/// </summary>
		public void FindValidChannel()
		{
			miCurIdx++;
			if( miCurIdx > (miMaxChannels-1) ) miCurIdx = 0;
			
			bool validChannel = false;
			int iChecked = 0;
			while( validChannel==false )
			{
				if( mprgChannels[miCurIdx].mpPlayer == null ) 
				{
					validChannel = true;
				}
				else
				{
					if( mprgChannels[miCurIdx].mbInterruptable )
					{
						validChannel = true;
					}
					else
					{
						if( mprgChannels[miCurIdx].mpPlayer.Status == SoundStatus.Stopped ) 
							validChannel = true;
						else
						{
							miCurIdx++;
							if( miCurIdx > (miMaxChannels-1)) miCurIdx = 0;
							validChannel = false;
							if( ++iChecked >= miMaxChannels ) validChannel = true;
						}
					}
				}
			}				
		}
		
		public void PlaySound(int iSoundIndex, float fPitch = 1.0f, bool bInterruptable = true )
		{			
			FindValidChannel();
			
			// replace any existing sounds on this channel
			if( mprgChannels[miCurIdx].mpPlayer != null )
			{
				mprgChannels[miCurIdx].mpPlayer.Stop();	
				mprgChannels[miCurIdx].mpPlayer.Dispose();
				mprgChannels[miCurIdx].mpPlayer = null;
				mprgChannels[miCurIdx].miSoundDictKey = -1;
			}
			
			mprgChannels[miCurIdx].mpPlayer = mpSoundDict[iSoundIndex].CreatePlayer();
			mprgChannels[miCurIdx].miSoundDictKey = iSoundIndex;
			mprgChannels[miCurIdx].mbInterruptable = bInterruptable;

			mprgChannels[miCurIdx].mpPlayer.Volume = mfVolume;
			
			if( Pyg_Debug.mbDebug_ShowSoundPlayText )
				Console.WriteLine("SoundManager: Playing SE#" + mprgChannels[miCurIdx].miSoundDictKey + " on CH#" + miCurIdx + ": " + mpFilenameLookup[mprgChannels[miCurIdx].miSoundDictKey] );
			
			// The pitch is set as the playback rate, so 2.0 plays at double speed.
			mprgChannels[miCurIdx].mpPlayer.PlaybackRate = fPitch;
			mprgChannels[miCurIdx].mpPlayer.Play(); // One shot
		}
		
		public void PlaySound(string strFilename)
		{
			PlaySound( mpKeyLookup[strFilename] );
		}
		
		public void Destroy()
		{
			// Sounds are disposed before the channels' players, which are then stopped and
			// disposed too.
			foreach(System.Collections.Generic.KeyValuePair<int, Sound> p in mpSoundDict)
			{
				p.Value.Dispose();
			}
			
			for( int i=0; i<miMaxChannels; ++i )
			{
				mprgChannels[i].Destroy();
				mprgChannels[i] = null;
			}
			
			mpSoundDict.Clear();
			mpFilenameLookup.Clear();
			mpKeyLookup.Clear();
			
			mpInstance = null;
			
			if( Pyg_Debug.mbDebug_ShowSoundManagerText )
				Console.WriteLine("SoundManager: Destroyed");
		}
	}
}
