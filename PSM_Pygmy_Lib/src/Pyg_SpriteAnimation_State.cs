using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	//! @addtogroup Game
	//! @{
	public class Pyg_SpriteAnimation_State
	{
		/// <summary>
		/// Playback cursor for one animation: the current frame and the time spent on it so far.
		/// </summary>
		public int miCurFrame = 0;
		float mfTimeWaited = 0.0f;
		public Pyg_SpriteAnimation mpCurAnim = null;

		public void Update(float fTime)
		{
			bool bMovingToNextFrame = false;
			float fLeftOverTime = 0.0f;

			mfTimeWaited += fTime;
			fLeftOverTime = mfTimeWaited;

			// Each pass consumes one frame's wait time, so one large step can skip several frames.
			// The loop ends when CheckFrameTime returns -1. If a frame's wait is zero, or the
			// animation holds on its last frame, the leftover time does not drop, so the loop stops
			// and the remaining time carries over to the next update.
			while(fLeftOverTime > 0)
			{
				float fTimeBefore = mfTimeWaited;
				bMovingToNextFrame = mpCurAnim.CheckFrameTime(miCurFrame, mfTimeWaited, out fLeftOverTime);
				if(bMovingToNextFrame)
				{
					miCurFrame = mpCurAnim.GetNextFrameNum(miCurFrame);
					mfTimeWaited = fLeftOverTime; // start this from hear on out, so we consume the time we just left over
					if(fLeftOverTime >= fTimeBefore)
						break;
				}
			}
		}

		/// <summary>
		/// Restarts playback at frame 0 with no time accumulated.
		/// </summary>
		public void ChangeAnimation(Pyg_SpriteAnimation pAnim)
		{
			miCurFrame = 0;
			mpCurAnim = pAnim;
			mfTimeWaited = 0.0f;
		}

		/// <summary>
		/// Keeps the current frame index and elapsed time, so the new animation must have at least
		/// as many frames.
		/// </summary>
		public void SwitchAnimation(Pyg_SpriteAnimation pAnim)
		{
			mpCurAnim = pAnim;
		}

		public float GetTotalAnimationTime()
		{
			return mpCurAnim.mfTotalAnimationTime;
		}

	};
	//! @} // Game
}
