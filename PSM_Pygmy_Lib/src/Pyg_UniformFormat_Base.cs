/*
 * Empty base type from which the shader uniform value sets derive.
 */
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	public abstract class Pyg_UniformFormat_Base
	{
		protected Pyg_UniformFormat_Base()
		{
		}
	}
}
