using System;
using System.Threading;
using System.Diagnostics;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;

namespace PSM_Pygmy_Lib
{
	public abstract class Pyg_Scene
	{
		///////////////////////////////////////////////////////////////////////////////////
		// [+] Members

		public const int STATE_START		= 1;
		public const int STATE_FINISH 		= 2;
		public const int STATE_LOADING 		= 3;
		public const int STATE_STANDBY 		= 4;
		public const int STATE_RUNNING 		= 100;
		public const int STATE_ERROR 		= 999;
	
		public const float	TARGET_FPS 			= 60.0f;
		public const float	TARGET_MS_PER_FRAME	= 16.666666f; // 1000 ms / 60 frames = 16.67ms per frame
		public const float	MIN_INTERP 			= 1.0f;
		public const float	MAX_INTERP 			= 100.0f; // allow game a minimum speed of 0.6 fps
	
		public volatile object 		mpoSceneMutex 		= new object();
		public volatile object 		mpoInputMutex 		= new object();	
		
		// scene vars
		public int miPrevScene;
		public int miNextScene;
		
		// scene states
		public int miState;
		public int miNextState;
		public int miPrevState;
				
		// loading
		public int miStep;
		public int miLoadPercent;
		
		// the exit condition to the update thread
		protected volatile bool mbStopInput = false;
		[Obsolete("Part of old thread system. No longer used")]
		protected volatile bool mbStopUpdate = false;
		public volatile bool mbStopProducing = false;
		
		private volatile bool mbWaitForFreeWorkSlot = false;
		public volatile int  miProduced = 0;
		
		// main loop (updater and input) timer
		public int miMainTimeOut;
		
		// interpolation variables
		public long mlUpdateStartTime;
		public long mlUpdateTime;
		public long mlRenderStartTime;
		public long mlRenderTime;
		public float mfInterp=1.0f;
		
		public Stopwatch mpStopWatch = new Stopwatch();
		
		public bool mbProcessGesturesDuringWait = false;
		public int miUpdateWaitCount = 0;
		
		public Pyg_OrthoCamera mpCamera;
		
		///////////////////////////////////////////////////////////////////////////////////
		// [+] Abstract methods
		
		abstract public void Initialize();
		abstract public void Loading();
		abstract public void UpdateScene();
	
		// Only one thread must use this method. Therefore...if this is a multi-threaded
		// ready physics engine...use this only for the input thread. Then create another
		// method...UpdatePhysics()....then input, update run in seperate thread.
		//
		[Obsolete("No longer used due to thread bug.")]
		abstract public void UpdateLoop();
		
		abstract public bool Render();
		abstract public void Destroy();
		
		///////////////////////////////////////////////////////////////////////////////////
		// [+] Pygmy Member functions
		
		public Pyg_Scene ()
		{
			mpStopWatch.Start();
			miState = STATE_START;
			
			///////////////////////////////////////////////////////
			// Garbage Collection
			// - Put stuff here that frees up memory, or 
			//   at least is a natural boundary in terms of performance (load)
			//
			Console.WriteLine("Pre-GC: " + String.Format("{0:###,###,###}", System.GC.GetTotalMemory(false)));
			GC.Collect();
			GC.WaitForPendingFinalizers();
	        Console.WriteLine("Post-GC: " + String.Format("{0:###,###,###}", System.GC.GetTotalMemory(false)));
		}

		public void HaltInputLoop()
		{
			mbStopInput = true;
		}
		
		public	void HaltUpdateLoop()
		{
			mbStopUpdate = true;
		}
		
		public void WorkProduced()
		{
			lock (mpoSceneMutex)
			{
				miProduced++;
				
				if( Pyg_Debug.mbDebug_ThreadText )
					Console.WriteLine("Update: PRODUCED QI(" + Pyg_BatchManager.miQueueIdx + ") Cur: " + miProduced);
				
				Pyg_Graphics.mpInstance.mpBatchMgr.SwitchAllQueueData();
			}
			
			// stop producing so the render() can catch up
			//
			mbWaitForFreeWorkSlot = true;
			
			while( mbWaitForFreeWorkSlot )
			{
				if( miProduced <= 1 )
				{	
					miUpdateWaitCount = 0;
					mbWaitForFreeWorkSlot = false;
					
					if( Pyg_Debug.mbDebug_ThreadText )
						Console.WriteLine("Update: Make New OKAY on QI(" + Pyg_BatchManager.miQueueIdx + ") Cur amt:" + miProduced);
				}
				
				if( mbWaitForFreeWorkSlot )
				{
					miUpdateWaitCount++;
					Thread.Sleep(1);
					
					if((miUpdateWaitCount+1) %300 == 0)
					{
						Console.WriteLine("Waited 300 ticks in WorkProduced!");
					}
					
					if( mbProcessGesturesDuringWait && (miUpdateWaitCount+1) % Pyg_TouchInput.WAIT_POLL_TIME_MS == 0 )
						Pyg_TouchInput.ProcessGestures();
				}
				
				if( mbStopProducing )
					mbWaitForFreeWorkSlot = false;
			}
		}
		
		public bool WorkExists()
		{
			bool workExists = false;
			{
			lock(mpoSceneMutex)
			{
				// new data from update thread to copy for drawing
				//
				if( miProduced > 0 )
				{
						workExists = true;
			
						if( Pyg_Debug.mbDebug_ThreadText )
							Console.WriteLine("\t\t\t\t\tRender: New Work! DI(" + Pyg_BatchManager.miDrawIdx + ") Rem: " + miProduced);
				}
			}
			}
			
			return workExists;
		}
		
		public void WorkConsumed()
		{	
			lock(mpoSceneMutex)
			{
				miProduced--;
				
				if( Pyg_Debug.mbDebug_ThreadText )
					Console.WriteLine("\t\t\t\t\tRender: CONSUMED DI(" + Pyg_BatchManager.miDrawIdx + "). Rem: " + miProduced );
				
				Pyg_Graphics.mpInstance.mpBatchMgr.SwitchAllDrawData();
			}
		}
		
		[Obsolete("PSMスレッドのバグで、使わないでください。InputSceneを使ってください。")]
		public virtual void InputLoop()
		{
			
			while( mbStopInput == false )
			{
				if( Pyg_Debug.mbDebug_ThreadText )
					Console.WriteLine("\t\t\t\t\t\t\t\t\t\t----- INPUT START -----");
				
				Pyg_TouchInput.ProcessTouch();
				
				if( Pyg_Debug.mbDebug_ThreadText )
					Console.WriteLine("\t\t\t\t\t\t\t\t\t\t----- INPUT FINISH -----");
				
				Thread.Sleep( 50 );
			}
			
			if( Pyg_Debug.mbDebug_ThreadText )
				Console.WriteLine("\t\t\t\t\t\t\t\t\t\tInput() thread terminated.");
		}
		
		// Override this to poll the input rate...GetData_PTC_172() used
		// to block too much, placed in burst input mode (too fast for the rendering framerate).
		//
		public virtual void InputScene()
		{
			Pyg_TouchInput.ProcessTouch();
		}
		
		///////////////////////////////////////////////////////////////////////////////////
		// [+] Interpolation Calculation
		//
		
		public void MeasureUpdateStart()
		{
			mlUpdateStartTime = mpStopWatch.ElapsedTicks;
		}
		
		public void MeasureUpdateEnd()
		{
			mlUpdateTime = mpStopWatch.ElapsedTicks - mlUpdateStartTime;
		}
		
		// Old calc that was inside same version of UpdateScene, this function
		// caluclated interp after the process in the same fn.
		public void CalcInterpolation_SingleThread()
		{
			// Calculate InterpolationTime
			long currentTime1 = mpStopWatch.ElapsedTicks;
			mlUpdateTime = currentTime1 - mlUpdateStartTime;
			mlUpdateStartTime = currentTime1;
			
			double milliseconds1 = (double)mlUpdateTime/(double)Stopwatch.Frequency;
			float fMsBetweenFrames = (float)(milliseconds1 * 1000.0);

			float elapsedInMs = Math.Max(fMsBetweenFrames, TARGET_MS_PER_FRAME);
			elapsedInMs = Math.Min(elapsedInMs, TARGET_MS_PER_FRAME * MAX_INTERP); // allow game a minimum speed of 0.6 fps
			mfInterp = elapsedInMs / TARGET_MS_PER_FRAME;
		}
		
		public void CalcInterpolation()
		{			
			double milliseconds1 = (double)mlUpdateTime/(double)Stopwatch.Frequency;
			float fMsBetweenFrames = (float)(milliseconds1 * 1000.0);
			
			float elapsedInMs = Math.Max(fMsBetweenFrames, TARGET_MS_PER_FRAME);
			elapsedInMs = Math.Min(elapsedInMs, TARGET_MS_PER_FRAME * MAX_INTERP); // allow game a minimum speed of 0.6 fps
			mfInterp = elapsedInMs / TARGET_MS_PER_FRAME;
		}
	}
}
