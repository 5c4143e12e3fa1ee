/*
 * Holds a program-wide count and four shared integer arrays.
 */
using Sce.PlayStation.Core;
namespace DraraNex
{
	public static class NutsParam
	{
		public static int max;
		public static int[] create_p;
		public static int[] clone_p;
		public static int[] vani_p;
		public static int[] env_p;
	}
}
