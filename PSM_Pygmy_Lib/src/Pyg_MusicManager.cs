using System;
using System.Collections.Generic;
using Sce.PlayStation.Core.Audio;
using System.IO;

namespace PSM_Pygmy_Lib
{
    ///-----------------------------------------------------------------------------
    /// <summary>
    /// Type: Pyg_MusicManager
    /// 
    /// Purpose: Manages the music streams
    /// </summary>
    ///-----------------------------------------------------------------------------
    ///-----------------------------------------------------------------------------
    public class Pyg_MusicManager
    {
        public static Pyg_MusicManager mpInstance = null;

#if DEBUG
        int miPlaylistCounter = 0;
#else
        int miPlaylistCounter = 0;
#endif

        Dictionary<int, string> mpFilenameLookup;
        Dictionary<string, int> mpKeyLookup;

        Bgm mpMusic;
        BgmPlayer mpPlayer;

        int miCurrentBGMIdx;
        float mfVolume = 1.0f;

        public long mulMemUse = 0;

        //-----------------------------------------------------------------------------
        public float Volume
        {
            get { return mfVolume; }
            set 
            { 
                if (value < 0f) 
                    mfVolume = 0f; 
                else if (value > 1f) 
                    mfVolume = 1.0f; 
                else 
                    mfVolume = value; 
            }
        }
        public void ChangeVolume()
        {
            if (mpPlayer != null)
            {
                mpPlayer.Volume = mfVolume;
            }
        }
        //-----------------------------------------------------------------------------
        #region INIT / CLEANUP
        /// <summary>
        /// Constructor
        /// </summary>
        public Pyg_MusicManager()
        {
            if (mpInstance != null)
            {
                throw new InvalidProgramException("Only one music manager may exist at a time!");
            }

            mpInstance = this;

            mpFilenameLookup = new Dictionary<int, string>();
            mpKeyLookup = new Dictionary<string, int>();

            mpMusic = null;

#if DEBUG
            if (Pyg_Debug.mbDebug_ShowSoundManagerText)
                Console.WriteLine("MusicManager: created");
#endif
        }

        /// <summary>
        /// Clean up everything
        /// </summary>
        //---------------------------------------------------------------------------
        public void Destroy()
        {
            if (mpPlayer != null)
            {
                mpPlayer.Stop();
                mpPlayer.Dispose();
                mpPlayer = null;
            }

            if (mpMusic != null)
            {
                mpMusic.Dispose();
                mpMusic = null;
            }

            mpFilenameLookup.Clear();
            mpKeyLookup.Clear();

            mpInstance = null;

#if DEBUG
            if (Pyg_Debug.mbDebug_ShowSoundManagerText)
                Console.WriteLine("MusicManager: Destroyed");
#endif
        }

        #endregion
        //---------------------------------------------------------------------------

        //---------------------------------------------------------------------------
        public int AddToPlaylist(string file)
        {
            int retInt = -1;

            mpFilenameLookup.Add(miPlaylistCounter, file);
            mpKeyLookup.Add(file, miPlaylistCounter);
#if DEBUG
            if (Pyg_Debug.mbDebug_ShowSoundManagerText)
                Console.WriteLine("MusicManager: Adding song " + file + " to playlist.");
#endif
            retInt = miPlaylistCounter;
            ++miPlaylistCounter;

            return retInt;
        }

        //-----------------------------------------------------------------------------
        public void StopMusic()
        {
            if (mpPlayer != null)
            {
                if (mpPlayer.Status == BgmStatus.Stop)
                {
#if DEBUG
                    if (Pyg_Debug.mbDebug_ShowSoundManagerText)
                        Console.WriteLine("MusicManager: Requested song " + mpFilenameLookup[miCurrentBGMIdx] + " already stopped");
#endif
                }
                else if (mpPlayer.Status == BgmStatus.Play)
                {
                    mpPlayer.Stop();
#if DEBUG
                    if (Pyg_Debug.mbDebug_ShowSoundManagerText)
                        Console.WriteLine("MusicManager: STOPPING requested song " + mpFilenameLookup[miCurrentBGMIdx]);
#endif
                }
                else if (mpPlayer.Status == BgmStatus.Pause)
                {
                    mpPlayer.Stop();
#if DEBUG
                    if (Pyg_Debug.mbDebug_ShowSoundManagerText)
                        Console.WriteLine("MusicManager: Was paused, now STOPPING requested song " + mpFilenameLookup[miCurrentBGMIdx]);
#endif
                }
            }
        }

        //-----------------------------------------------------------------------------
        public void PlayMusic(int songID)
        {
            string file = mpFilenameLookup[songID];

            if (songID == miCurrentBGMIdx)
            {
                if (mpPlayer != null)
                {
                    if (mpPlayer.Status == BgmStatus.Play)
                    {
#if DEBUG
                        if (Pyg_Debug.mbDebug_ShowSoundManagerText)
                            Console.WriteLine("MusicManager: Requested song " + file + " already playing");
#endif
                    }
                    else if (mpPlayer.Status == BgmStatus.Stop)
                    {
                        mpPlayer.Volume = mfVolume;
                        mpPlayer.Play();
#if DEBUG
                        if (Pyg_Debug.mbDebug_ShowSoundManagerText)
                            Console.WriteLine("MusicManager: RESTARTING requested song " + file);
#endif
                    }
                    else if (mpPlayer.Status == BgmStatus.Pause)
                    {
                        mpPlayer.Resume();
#if DEBUG
                        if (Pyg_Debug.mbDebug_ShowSoundManagerText)
                            Console.WriteLine("MusicManager: RESUMING requested song " + file);
#endif
                    }
                    return;
                }
            }

            FileInfo fi = new FileInfo(file.TrimStart('/'));
            mulMemUse += fi.Length;

            if (mpPlayer != null)
            {
                mpPlayer.Stop();
                mpPlayer.Dispose();
                mpPlayer = null;

                if (mpMusic != null)
                {
                    mpMusic.Dispose();
                    mpMusic = null;
                }
                miCurrentBGMIdx = -1;
            }
#if DEBUG
            if (Pyg_Debug.mbDebug_ShowSoundManagerText)
            {
                Console.WriteLine("MusicManager: Playing song " + file
                    + "(" + string.Format("{0:###,###,###}",fi.Length) + ")"
                    + " New MemUse: " + string.Format("{0:###,###,###}",mulMemUse));
            }
#endif

            mpMusic = new Bgm(file);

            mpPlayer = mpMusic.CreatePlayer();
            mpPlayer.Loop = true;
            mpPlayer.Volume = mfVolume;
            mpPlayer.Play();
            miCurrentBGMIdx = songID;
        }

        //-----------------------------------------------------------------------------
        public void PlayMusic(string filename)
        {
            int idx = mpKeyLookup[filename];
            PlayMusic(idx);
        }
    }
}
