/*
 * Abstract application base that stores itself in the static mpInstance when constructed, so a
 * later instance replaces an earlier one. Subclasses supply Run and Term and use the scene,
 * graphics, audio and display sizing fields.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;

namespace DraraNex
{
	public abstract class ElravoApp
	{
		// singleton
		public static ElravoApp mpInstance;
		public Pyg_Scene mpCurrentScene;
		public Pyg_Scene mpPrevScene;
		protected Pyg_Graphics mpPygGraphics;
		protected Pyg_MusicManager mpMusicMgr;
		protected Pyg_SoundManager mpSoundMgr;
		public bool mbHalt;
		public int miNumSleeps;
		public MeasurePerformance.CPerformance mPerf;
		public long TickCount;
		public int TotalFrame;
		public int mDIspOfsY;
		public bool isDebug;
		
		public abstract void Run();
		public abstract void Term();
		
		/// <summary>
		/// The default draw area is 960x544, the stage is half the draw width, and every scale
		/// factor starts at 1.
		/// </summary>
		public int mDrawWidth = 960;
		public int mDrawHeight = 544;
		public int mStgWidth = 480;
		public float mDrawSize = 1.0f;
		public float mDispMag = 1.0f;
		public float mDifScale = 1.0f;
		public int mStgColWidthH = 302;
		
		public ElravoApp()
		{
			mbHalt = false;
			mpInstance = this;
		}
		
	}

	
}
