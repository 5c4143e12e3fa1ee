using System.Collections.Generic;
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	//! @addtogroup Game
	//! @{
	public class Pyg_SpriteAnimation_Frame
	{
		public int miRegionNum;
		public int miColNum;
		public int miRowNum;
		public float mfWaitTime;
		/// <summary>
		/// One step of a sprite animation: which region, column and row to show, how long to show
		/// it, and whether to mirror it.
		/// </summary>
		public bool mbFlipped; // flip horizontal
	};

	/// <summary>
	/// An ordered list of frames. mfTotalAnimationTime is the sum of every frame's wait time, kept
	/// up to date as frames are added.
	/// </summary>
	public class Pyg_SpriteAnimation
	{
		/// <summary>
		/// -1 means unassigned. SetSpriteIndex only accepts the first value it is given.
		/// </summary>
		public int miSpriteIndex = -1;
		public bool mbLoopAnim = false;
		private List<Pyg_SpriteAnimation_Frame> mpListFrames;
		public float mfTotalAnimationTime = 0.0f;
		private int miCommonRegion = 0;
		private float mfCommonWaitTime = 0.0f;

		public Pyg_SpriteAnimation()
		{
			mpListFrames = new List<Pyg_SpriteAnimation_Frame>();
		}

		public void Term()
		{
			if(mpListFrames != null)
			{
				mpListFrames.Clear();
				mpListFrames = null;
			}
		}

		/// <summary>
		/// A pygmy animation is a list of frames with a Sprite index into the owning object. Different objects can
		/// have the same frames but with the Sprite index being different. We only allow this index to only be set
		/// so we can lock down the animation to an object. This can help a variety of code quickly find the animation
		/// to the object owner id, without any expansive complex data structures.
		/// </summary>
		/// <param name="iSpriteIndex"></param>
		public void SetSpriteIndex(int iSpriteIndex)
		{
			// Later calls are ignored once an index is set, so an animation stays tied to its
			// first owner.
			if(miSpriteIndex == -1)
				miSpriteIndex = iSpriteIndex;
		}

		/// <summary>
		/// These only affect frames added later through AddFrameQuick. Frames already added keep
		/// their own values.
		/// </summary>
		public void SetCommonValues(int iRegionNum, float iWaitTime)
		{
			miCommonRegion = iRegionNum;
			mfCommonWaitTime = iWaitTime;
		}

		public void AddFrame(int iRegion, int iCol, int iRow, float fWaitTime)
		{
			Pyg_SpriteAnimation_Frame pFrame = new Pyg_SpriteAnimation_Frame();

			pFrame.miRegionNum = iRegion;
			pFrame.miColNum = iCol;
			pFrame.miRowNum = iRow;
			pFrame.mfWaitTime = fWaitTime;
			pFrame.mbFlipped = false;

			// For example, three frames of 0.1 give a total of 0.3.
			mfTotalAnimationTime += fWaitTime;
			mpListFrames.Add(pFrame);
		}

		public void AddFrameFlipped(int iRegion, int iCol, int iRow, float fWaitTime)
		{
			Pyg_SpriteAnimation_Frame pFrame = new Pyg_SpriteAnimation_Frame();

			pFrame.miRegionNum = iRegion;
			pFrame.miColNum = iCol;
			pFrame.miRowNum = iRow;
			pFrame.mfWaitTime = fWaitTime;
			pFrame.mbFlipped = true;

			mfTotalAnimationTime += fWaitTime;
			mpListFrames.Add(pFrame);
		}

		public void AddFrameQuick(int iCol, int iRow)
		{
			Pyg_SpriteAnimation_Frame pFrame = new Pyg_SpriteAnimation_Frame();

			pFrame.miRegionNum = miCommonRegion;
			pFrame.miColNum = iCol;
			pFrame.miRowNum = iRow;
			pFrame.mfWaitTime = mfCommonWaitTime;
			pFrame.mbFlipped = false;

			mfTotalAnimationTime += mfCommonWaitTime;
			mpListFrames.Add(pFrame);
		}

		/// <summary>
		/// Returns true when fTime has covered this frame's wait. fLeftOverTime is then the excess,
		/// for example 0.25 against a wait of 0.1 leaves 0.15. Otherwise it returns -1 as a stop
		/// signal. The frame index is not bounds-checked.
		/// </summary>
		public bool CheckFrameTime(int iFrameNum, float fTime, out float fLeftOverTime)
		{
			if(fTime >= mpListFrames[iFrameNum].mfWaitTime)
			{
				fLeftOverTime = fTime - mpListFrames[iFrameNum].mfWaitTime;
				return true;
			}
			fLeftOverTime = -1;
			return false;
		}

		public int GetNextFrameNum(int iCurFrameNum)
		{
			// At the last frame a looping animation wraps to 0. A non-looping one stays on its
			// last frame.
			if(iCurFrameNum + 1 > mpListFrames.Count - 1)
			{
				if(mbLoopAnim)
					return 0;
				else
					return mpListFrames.Count - 1;
			}
			else
				return iCurFrameNum + 1;
		}

		// Simple accessors
		public int GetRow(int iFrame) { return mpListFrames[iFrame].miRowNum; }
		public int GetCol(int iFrame) { return mpListFrames[iFrame].miColNum; }
		public int GetRegion(int iFrame) { return mpListFrames[iFrame].miRegionNum; }
		public bool GetFlip(int iFrame) { return mpListFrames[iFrame].mbFlipped; }

	};
	//! @} // Game
}
