/*
 * Global static flags that switch console tracing on or off, including sound manager, thread
 * hand-off and static text messages, plus one shared performance object.
 */
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	public static class Pyg_Debug
	{
		// Keep physics calculations on time
		public static BELVEVEXPerformance mpMTPerf;
		
		public static bool mbDebug_ThreadText = false;
		public static bool mbDebug_SceneSwitchText = false;
		public static bool mbDebug_BatchText = false;
		public static bool mbDebug_PygText = false;
		public static bool mbDebug_TextureMemUsage = true;
		public static bool mbDebug_ShowSoundManagerText = false;
		public static bool mbDebug_ShowSoundPlayText = false;
	}
}
