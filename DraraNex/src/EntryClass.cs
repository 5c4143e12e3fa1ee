/*
 * Program entry: records the main thread's managed ID, creates the concrete app, runs it, then
 * calls Term once Run returns.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

using PSM_Pygmy_Lib;

using DraraNex;

namespace DraraNex
{
	public class EntryClass
	{
		
		private static ElravoApp mApp;
		public static int miThreadID;

		
		public static void Main (string[] args)
		{
			miThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
			
			mApp = new ElravoApp_ST();
			mApp.Run();
			mApp.Term();
			
		}
	
	}

}
