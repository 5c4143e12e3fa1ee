/*
 * Uniform values holding only a world-view-projection matrix.
 */
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	public class Pyg_UniformFormat_M4 : Pyg_UniformFormat_Base
	{
		public	Matrix4		mpm4WVP;

		public Pyg_UniformFormat_M4()
		{
			mpm4WVP			= new Matrix4();
		}
	}
}
