/*
 * Uniform values: a world-view-projection matrix plus four regions, each with a top-left position,
 * tile width and tile height.
 */
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	public class Pyg_UniformFormat_M4F8F4F4 : Pyg_UniformFormat_Base
	{
		public	Matrix4		mpm4WVP;
		public	Vector2[]	mrgfRegionTopLeft;
		public	float[]		mrgfRegionTileWidth;
		public	float[]		mrgfRegionTileHeight;

		public Pyg_UniformFormat_M4F8F4F4()
		{
			mpm4WVP				= new Matrix4();
			mrgfRegionTopLeft	= new Vector2[4];
			mrgfRegionTileWidth	= new float[4];
			mrgfRegionTileHeight	= new float[4];
		}
	}
}
