/*
 * Uniform values: a world-view-projection matrix and two floats, which stay zero until set.
 */
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	public class Pyg_UniformFormat_M4FF : Pyg_UniformFormat_Base
	{
		public	Matrix4		mpm4WVP;
		public	float		mfUniform1;
		public	float		mfUniform2;

		public Pyg_UniformFormat_M4FF()
		{
			mpm4WVP			= new Matrix4();
			mfUniform1		= 0.0f;
			mfUniform2		= 0.0f;
		}
	}
}
