using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;

using System.Diagnostics;


using PSM_Pygmy_Lib;

namespace PSM_Pygmy_Lib
{
	public class Pyg_GestureListener
	{
		// enum for the recognition states
		private enum ListenerState
		{
			IDLE, // no touch
			WAITING_SHORT_UP, // state 1 of the gesture detector, waiting for the finger to be lifted to determine if its a tap or wait longer for a long press or drag
			WAITING_LONG_UP, // state 2 of the gesture detector, determine which type of long press we have and move accordingly
			WAITING_DRAG_UP, // state 3 of the gesture detetcor, waiting for the finger to be lifted up, return move events
			WAITING_PINCH_UP // state 4 of the gesture detetcor, waiting for the finger to be lifted up, return move events for the first finger to go down
		};

		// enum for the available event types
		private enum GestureEventType
		{
			TouchDown,
			TouchUp
		};

		// frame history storage
		private Dictionary<uint, List<Pyg_Finger>> mpDataHistoryDict;

		// listening region for this listener in screen space
		private Pyg_RectF mpListenRect;
		public Pyg_RectF ListenRect
		{
			// Both accessors copy, so a caller can't change the region through a shared reference.
			get { return new Pyg_RectF(mpListenRect); }
			set { mpListenRect = new Pyg_RectF(value); }
		}
		
		// current state of the listener
		private ListenerState meState = ListenerState.IDLE;

		// time needed to track for a short or a long press
		private float		mfTapWaitTimeMS = 0.0f;

		// other finger down id for pinch recognition
		private UInt32		muiOtherFingerDownID = 0;

		// this detector configuration
		private bool mbTapEnabled = false;
		private bool mbLongPressEnabled = false;
		private bool mbDragEnabled = false;
		private bool mbPinchEnabled = false;
		private bool mbTouchUpEnabled = false;

		// time stamp of the first finger going down
		private Int64 mlTimeStamp = 0;
		
		// all possible delegates
		private GestureEvent_TouchDown	mdelTouchDown = null;
		private GestureEvent_TapUp		mdelTapUp = null;
		private GestureEvent_TouchUp	mdelTouchUp = null;
		private GestureEvent_DragStart	mdelDragStart = null;
		private GestureEvent_DragMove	mdelDragMove = null;
		private GestureEvent_DragEnd	mdelDragEnd = null;
		private GestureEvent_LongPStart	mdelLongPStart = null;
		private GestureEvent_LongPMove	mdelLongPMove = null;
		private GestureEvent_LongPEnd	mdelLongPEnd = null;
		private GestureEvent_LongPCancel mdelLongPCancel = null;
		private GestureEvent_PinchStart mdelPinchStart = null;
		private GestureEvent_PinchMove	mdelPinchMove = null;
		private GestureEvent_PinchEnd	mdelPinchEnd = null;
	
		public Pyg_GestureListener ()
		{
			mpDataHistoryDict = new Dictionary<uint, List<Pyg_Finger>> ();
		}

		public void Init(Pyg_RectF pRegion)
		{
			mpListenRect = new Pyg_RectF (pRegion);
		}

		// resets the state back to idle state
		public void ResetState()
		{
			// Only the state fields are reset; stored finger histories and the timestamp are kept.
			meState = ListenerState.IDLE;
			mfTapWaitTimeMS = 0.0f;
			muiOtherFingerDownID = 0;
		}

		#region delegate registration
		// the following functions are for registering the recognizer's delegates 

		public void RegisterDelegate(GestureEvent_TouchDown pDelegate)
		{
			mdelTouchDown = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_TapUp pDelegate)
		{
			mdelTapUp = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_TouchUp pDelegate)
		{
			mdelTouchUp = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_DragStart pDelegate)
		{
			mdelDragStart = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_DragMove pDelegate)
		{
			mdelDragMove = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_DragEnd pDelegate)
		{
			mdelDragEnd = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_LongPStart pDelegate)
		{
			mdelLongPStart = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_LongPMove pDelegate)
		{
			mdelLongPMove = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_LongPEnd pDelegate)
		{
			mdelLongPEnd = pDelegate;
		}
		
		public void RegisterDelegate(GestureEvent_LongPCancel pDelegate)
		{
			mdelLongPCancel = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_PinchStart pDelegate)
		{
			mdelPinchStart = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_PinchMove pDelegate)
		{
			mdelPinchMove = pDelegate;
		}

		public void RegisterDelegate(GestureEvent_PinchEnd pDelegate)
		{
			mdelPinchEnd = pDelegate;
		}

		#endregion

		/// <summary>
		/// Detectors can only be switched on; nothing shown turns them off.
		/// </summary>
		public void EnableDetector(DetectorType eType)
		{
			switch (eType)
			{
			case DetectorType.TouchUpDetector:
				mbTouchUpEnabled = true;
				break;

			case DetectorType.TapDetector:
				mbTapEnabled = true;
				break;

			case DetectorType.LongPressDetector:
				mbLongPressEnabled = true;
				break;

			case DetectorType.DragDetector:
				mbDragEnabled = true;
				break;

			case DetectorType.PinchDetector:
				mbPinchEnabled = true;
				break;					
			}
		}

		#region Event invokation functions

		private void CallEvent_TapUp(UInt32 trackingID)
		{
			if (mdelTapUp != null)
			{
				// Tap reports the first and last stored positions of this finger. It must run
				// before RemoveHistory, which drops the list.
				Pyg_Finger p = mpDataHistoryDict[trackingID][0];
				Vector2 p1 = new Vector2(p.mfX, p.mfY);
				p = mpDataHistoryDict[trackingID][mpDataHistoryDict[trackingID].Count-1];
				Vector2 p2 = new Vector2(p.mfX, p.mfY);
				mdelTapUp(p1, p2);
			}
				
		}

		private void CallEvent_TouchUp(UInt32 trackingID)
		{
			if (mdelTouchUp != null)
			{
				Pyg_Finger p = mpDataHistoryDict[trackingID][0];
				Vector2 p1 = new Vector2(p.mfX, p.mfY);
				p = mpDataHistoryDict[trackingID][mpDataHistoryDict[trackingID].Count-1];
				Vector2 p2 = new Vector2(p.mfX, p.mfY);
				mdelTouchUp(p1, p2);
			}
		}
		
		private void CallEvent_TouchDown(UInt32 trackingID)
		{
			if (mdelTouchDown != null)
			{
				Pyg_Finger p = mpDataHistoryDict[trackingID][0];
				Vector2 p1 = new Vector2(p.mfX, p.mfY);
				mdelTouchDown(p1);
			}
		}

		private void CallEvent_DragStart(UInt32 trackingID)
		{
			if (mdelDragStart != null)
			{
				Pyg_Finger p = mpDataHistoryDict[trackingID][0];
				Vector2 p1 = new Vector2(p.mfX, p.mfY);
				mdelDragStart(p1);
			}
		}

		private void CallEvent_DragMove(UInt32 trackingID)
		{
			if (mdelDragMove != null)
			{
				List<Pyg_Finger> lHistory = mpDataHistoryDict[trackingID];
				Vector2 dif = new Vector2(0.0f, 0.0f);
				if (lHistory.Count >= 2)
				{
					// direction vec is last pos minus current pos
					Pyg_Finger curr = lHistory[lHistory.Count-1];
					Pyg_Finger prev = lHistory[lHistory.Count-2];
					// The vector is previous minus current, so it points opposite to the finger's
					// motion. A finger moving right by 5 gives X = -5.
					dif.X = prev.mfX - curr.mfX;
					dif.Y = prev.mfY - curr.mfY;
				}
				mdelDragMove(dif);
			}
		}

		private void CallEvent_DragEnd(UInt32 trackingID)
		{
			if (mdelDragEnd != null)
			{
				List<Pyg_Finger> lHistory = mpDataHistoryDict[trackingID];
				// direction vec is last pos minus current pos
				Vector2 dif = new Vector2(0.0f, 0.0f);
				Vector2 pos = new Vector2(0.0f, 0.0f);
				if (lHistory.Count >= 2)
				{
					Pyg_Finger curr = lHistory[lHistory.Count-1];
					Pyg_Finger prev = lHistory[lHistory.Count-2];
					dif.X = prev.mfX - curr.mfX;
					dif.Y = prev.mfY - curr.mfY;

					// check if the last finger "up" event sets the difference vector to 0, if so then get the last not null differential vector
					if (curr.mpStatus == TouchStatus.Up && lHistory.Count >= 3
						&& dif.X == 0.0f && dif.Y == 0.0f)
					{
						prev = lHistory[lHistory.Count-3];
						dif.X = prev.mfX - curr.mfX;
						dif.Y = prev.mfY - curr.mfY;
					}

					// position vec is the last position
					pos.X = curr.mfX;
					pos.Y = curr.mfY;
				}
				mdelDragEnd(pos, dif);
			}
		}

		private void CallEvent_LongPStart(UInt32 trackingID)
		{
			if (mdelLongPStart != null)
			{
				Pyg_Finger p = mpDataHistoryDict[trackingID][0];
				Vector2 p1 = new Vector2(p.mfX, p.mfY);
				mdelLongPStart(p1);
			}
		}

		private void CallEvent_LongPMove(UInt32 trackingID)
		{
			if (mdelLongPMove != null)
			{
				List<Pyg_Finger> lHistory = mpDataHistoryDict[trackingID];
				Vector2 dif = new Vector2(0.0f, 0.0f);
				if (lHistory.Count >= 2)
				{
					// direction vec is last pos minus current pos
					Pyg_Finger curr = lHistory[lHistory.Count-1];
					Pyg_Finger prev = lHistory[lHistory.Count-2];
					dif.X = prev.mfX - curr.mfX;
					dif.Y = prev.mfY - curr.mfY;
				}
				mdelLongPMove(dif);
			}
		}

		private void CallEvent_LongPCancel(UInt32 trackingID)
		{
			if (mdelLongPCancel != null)
			{
				List<Pyg_Finger> lHistory = mpDataHistoryDict[trackingID];
				// direction vec is last pos minus current pos
				Vector2 dif = new Vector2(0.0f, 0.0f);
				Vector2 pos = new Vector2(0.0f, 0.0f);
				if (lHistory.Count >= 2)
				{
					Pyg_Finger curr = lHistory[lHistory.Count-1];
					Pyg_Finger prev = lHistory[lHistory.Count-2];
					dif.X = prev.mfX - curr.mfX;
					dif.Y = prev.mfY - curr.mfY;

					// position vec is the last position
					pos.X = curr.mfX;
					pos.Y = curr.mfY;
				}
				mdelLongPCancel(pos, dif);
			}
		}

		private void CallEvent_LongPEnd(UInt32 trackingID)
		{
			if (mdelLongPEnd != null)
			{
				List<Pyg_Finger> lHistory = mpDataHistoryDict[trackingID];
				// direction vec is last pos minus current pos
				Vector2 dif = new Vector2(0.0f, 0.0f);
				Vector2 pos = new Vector2(0.0f, 0.0f);
				if (lHistory.Count >= 2)
				{
					Pyg_Finger curr = lHistory[lHistory.Count-1];
					Pyg_Finger prev = lHistory[lHistory.Count-2];
					dif.X = prev.mfX - curr.mfX;
					dif.Y = prev.mfY - curr.mfY;

					// position vec is the last position
					pos.X = curr.mfX;
					pos.Y = curr.mfY;
				}
				mdelLongPEnd(pos, dif);
			}
		}

		private void CallEvent_PinchStart(UInt32 trackingID)
		{
			if (mdelPinchStart != null)
			{
				// pos1 is the first finger (the slot) and pos2 is the finger passed in. This
				// throws if the slot finger has no history.
				List<Pyg_Finger> lHistory1 = mpDataHistoryDict[muiOtherFingerDownID];
				List<Pyg_Finger> lHistory2 = mpDataHistoryDict[trackingID];
				Vector2 pos1 = new Vector2(0.0f, 0.0f);
				Vector2 pos2 = new Vector2(0.0f, 0.0f);
				if (lHistory1.Count >= 1 && lHistory2.Count >= 1)
				{
					Pyg_Finger curr = lHistory1[lHistory1.Count-1];
					Pyg_Finger prev = lHistory2[lHistory2.Count-1];
					pos1.X = curr.mfX;
					pos1.Y = curr.mfY;
					pos2.X = prev.mfX;
					pos2.Y = prev.mfY;
				}
				mdelPinchStart(pos1, pos2);
			}
		}

		private void CallEvent_PinchMove(UInt32 trackingID)
		{
			// Samples from the first finger are ignored. Pinch move events are driven only by the
			// second finger's samples, though both current positions are reported.
			if (trackingID == muiOtherFingerDownID)
				return;

			if (mdelPinchMove != null)
			{
				List<Pyg_Finger> lHistory1 = mpDataHistoryDict[muiOtherFingerDownID];
				List<Pyg_Finger> lHistory2 = mpDataHistoryDict[trackingID];
				Vector2 pos1 = new Vector2(0.0f, 0.0f);
				Vector2 pos2 = new Vector2(0.0f, 0.0f);
				if (lHistory1.Count >= 1 && lHistory2.Count >= 1)
				{
					Pyg_Finger curr = lHistory1[lHistory1.Count-1];
					Pyg_Finger prev = lHistory2[lHistory2.Count-1];
					pos1.X = curr.mfX;
					pos1.Y = curr.mfY;
					pos2.X = prev.mfX;
					pos2.Y = prev.mfY;
				}
				mdelPinchMove(pos1, pos2);
			}
		}

		private void CallEvent_PinchEnd(UInt32 trackingID)
		{
			if (mdelPinchEnd != null)
			{
				List<Pyg_Finger> lHistory1 = mpDataHistoryDict[muiOtherFingerDownID];
				List<Pyg_Finger> lHistory2 = mpDataHistoryDict[trackingID];
				Vector2 pos1 = new Vector2(0.0f, 0.0f);
				Vector2 pos2 = new Vector2(0.0f, 0.0f);
				if (lHistory1.Count >= 1 && lHistory2.Count >= 1)
				{
					Pyg_Finger curr = lHistory1[lHistory1.Count-1];
					Pyg_Finger prev = lHistory2[lHistory2.Count-1];
					pos1.X = curr.mfX;
					pos1.Y = curr.mfY;
					pos2.X = prev.mfX;
					pos2.Y = prev.mfY;
				}
				mdelPinchEnd(pos1, pos2);
			}
		}

		#endregion
		
		#region Tracking Data functions

		private void AddToHistory(Pyg_Finger pData)
		{
			List<Pyg_Finger> lData;

			// A new tracking id gets its own list. Ids that are never removed stay in the
			// dictionary.
			if (mpDataHistoryDict.ContainsKey(pData.muiTrackingID))
			{
				lData = mpDataHistoryDict [pData.muiTrackingID];
				lData.Add (pData);

				// limit the length of the history
				if (lData.Count > 1000)
				{
					lData.RemoveAt(0);
				}
			}
			else
			{
				lData = new List<Pyg_Finger> ();
				lData.Add (pData);
				mpDataHistoryDict.Add(pData.muiTrackingID, lData);
			}
		}

		private void RemovePinchFinger(UInt32 uiTrackinID)
		{
			if (muiOtherFingerDownID == uiTrackinID)
				muiOtherFingerDownID = 0;
		}

		private void RemoveHistory(UInt32 uiTrackingID)
		{
			if (mpDataHistoryDict.ContainsKey(uiTrackingID))
			{
				List<Pyg_Finger> lData = mpDataHistoryDict[uiTrackingID];
				lData.Clear();
				mpDataHistoryDict.Remove(uiTrackingID);
			}
		}

		private float GetDistanceFromStart(UInt32 uiTrackingID)
		{
			float fDist = 0.0f;
			List<Pyg_Finger> lData = null;
			if (mpDataHistoryDict.ContainsKey(uiTrackingID))
				lData = mpDataHistoryDict[uiTrackingID];
			else
				return fDist;

			Vector2 Distance = new Vector2(0.0f,0.0f);
			// A single sample gives zero distance, so the first Down never exceeds a range.
			if (lData.Count >= 2)
			{
				Pyg_Finger p1 = lData[lData.Count-1];
				Pyg_Finger p2 = lData[0];
				Distance.X = p1.mfX - p2.mfX;
				Distance.Y = p1.mfY - p2.mfY;

				fDist = Distance.Length();
			}
			
			return fDist;
		}
		#endregion

		#region State functions

		private void StateIdle(Pyg_Finger pData, Int64 lProcTimeStamp)
		{
			if (pData.mpStatus == TouchStatus.Down)
			{
				// Zero means no first finger is recorded. The first Down fills the slot; a later
				// Down with the slot already taken is treated as the second finger of a pinch.
				if (muiOtherFingerDownID == 0)
				{
					muiOtherFingerDownID = pData.muiTrackingID;

					// Touch-down is reported only when the tap detector is enabled, not when only
					// drag or long press are.
					if (mbTapEnabled)
						CallEvent_TouchDown(pData.muiTrackingID);
					
					// store current time
					mlTimeStamp = lProcTimeStamp;
					// and go to short wait
					meState = ListenerState.WAITING_SHORT_UP;
				}
				else
				{
					if (mbPinchEnabled)
					{
						CallEvent_PinchStart(pData.muiTrackingID);
						meState = ListenerState.WAITING_PINCH_UP;
					}
				}
			}
		}

		private void StateWaitShort(Pyg_Finger pData, Int64 lProcTimeStamp)
		{
			// convert the time difference in miliseconds
			mfTapWaitTimeMS = (float)((double)(lProcTimeStamp - mlTimeStamp) / Stopwatch.Frequency * 1000.0);

			if (pData.mpStatus == TouchStatus.Up)
			{
				// the finger went up before the long press limit - TAP

				if (mbTapEnabled)
					CallEvent_TapUp(pData.muiTrackingID);
			
				// this detector went idle, other detectors may continue to operate
				RemoveHistory(pData.muiTrackingID);
				RemovePinchFinger(pData.muiTrackingID);
				// RemovePinchFinger has already cleared the slot if it held this finger, leaving
				// zero, so this branch also runs then. It removes the zero key from history and
				// re-zeroes, which does nothing unless a finger with id zero exists.
				if (muiOtherFingerDownID != pData.muiTrackingID)
				{
					RemoveHistory(muiOtherFingerDownID);
					RemovePinchFinger(muiOtherFingerDownID);
					muiOtherFingerDownID = 0;
				}
				meState = ListenerState.IDLE;
			}
			else if (mfTapWaitTimeMS > Pyg_TouchInput.GESTURE_TAP_UP_WAIT_MS)
			{
				// the finger is still down after the long press limit - LONG PRESS

				if (mbLongPressEnabled && !mbDragEnabled)
				{
					CallEvent_LongPStart(pData.muiTrackingID);
					meState = ListenerState.WAITING_LONG_UP;
				}
				else if (mbDragEnabled && !mbLongPressEnabled)
				{
					CallEvent_DragStart(pData.muiTrackingID);
					meState = ListenerState.WAITING_DRAG_UP;
				}
				else if (mbDragEnabled && mbLongPressEnabled)
				{
					// if both the long-press and drag detector are enabled,
					// start with long-press, and if the finger moves out of range
					// proceed to the drag after cancelling the long press
					CallEvent_LongPStart(pData.muiTrackingID);
					meState = ListenerState.WAITING_LONG_UP;
				}

			}
			else
			{
				if (pData.mpStatus == TouchStatus.Down)
				{
					if (mbPinchEnabled)
					{
						CallEvent_PinchStart(pData.muiTrackingID);
						meState = ListenerState.WAITING_PINCH_UP;
						return;
					}
				}

				// The drag check uses the distance from the first stored sample to the newest one.
				// It is not the total path length, so a finger that moves away and comes back
				// counts as not moved.
				if (GetDistanceFromStart(pData.muiTrackingID) > Pyg_TouchInput.GESTURE_LONGPRESS_MAX_RANGE)
				{
					if (mbDragEnabled)
					{
						CallEvent_DragStart(pData.muiTrackingID);
						meState = ListenerState.WAITING_DRAG_UP;
					}
				}
			}
		}

		private void StateWaitLong(Pyg_Finger pData)
		{
			if (pData.mpStatus == TouchStatus.Up)
			{
				// finger up event during long press detector means a long press end

				if (mbLongPressEnabled)
					CallEvent_LongPEnd(pData.muiTrackingID);

				// alternatively there is no long press detector, but the touch up event
				else if (mbTouchUpEnabled)
					CallEvent_TouchUp(pData.muiTrackingID);

				RemoveHistory(pData.muiTrackingID);
				RemovePinchFinger(pData.muiTrackingID);

				meState = ListenerState.IDLE;
			}
			else
			{
				if (pData.mpStatus == TouchStatus.Down)
				{
					// A second finger going down cancels the long press. If pinch is disabled the
					// state stays WAITING_LONG_UP, and the distance check below still runs on the
					// new finger's own short history.
					CallEvent_LongPCancel(pData.muiTrackingID);

					if (mbPinchEnabled)
					{
						CallEvent_PinchStart(pData.muiTrackingID);
						meState = ListenerState.WAITING_PINCH_UP;
					}
				}

				// if the finger moved too much, cancel the long press update
				if (GetDistanceFromStart(pData.muiTrackingID) > Pyg_TouchInput.GESTURE_LONGPRESS_CANCEL_MAX_RANGE)
				{
					CallEvent_LongPCancel(pData.muiTrackingID);
					// if dragging is enabled, start drag automatically
					if (mbDragEnabled)
					{
						CallEvent_DragStart(pData.muiTrackingID);
						meState = ListenerState.WAITING_DRAG_UP;
					}
					else
					// otherwise go back to idle
					{
						RemoveHistory(pData.muiTrackingID);
						RemovePinchFinger(pData.muiTrackingID);
						meState = ListenerState.IDLE;
					}
				}
				else
				{
					CallEvent_LongPMove(pData.muiTrackingID);
				}
			}
		}

		private void StateWaitDrag(Pyg_Finger pData)
		{
			if (pData.mpStatus == TouchStatus.Up)
			{
				CallEvent_DragEnd(pData.muiTrackingID);
				RemoveHistory(pData.muiTrackingID);
				RemovePinchFinger(pData.muiTrackingID);
				if (muiOtherFingerDownID != pData.muiTrackingID)
				{
					RemoveHistory(muiOtherFingerDownID);
					RemovePinchFinger(muiOtherFingerDownID);
					muiOtherFingerDownID = 0;
				}

				meState = ListenerState.IDLE;
			}
			else
			{
				if (pData.mpStatus == TouchStatus.Down)
				{
					// The slot holds the dragging finger. If it is free, the new finger takes it,
					// so a later pinch pairs it with itself.
					if (muiOtherFingerDownID == 0)
					{
						muiOtherFingerDownID = pData.muiTrackingID;
						if (mbPinchEnabled)
						{
							// The drag is ended using the new finger's history, which holds one
							// sample. The end callback therefore gets zero position and zero
							// direction.
							CallEvent_DragEnd(pData.muiTrackingID);
							CallEvent_PinchStart(pData.muiTrackingID);
							meState = ListenerState.WAITING_PINCH_UP;
							return;
						}
					}
					else
					{
						if (mbPinchEnabled)
						{
							CallEvent_DragEnd(muiOtherFingerDownID);
							CallEvent_PinchStart(pData.muiTrackingID);
							meState = ListenerState.WAITING_PINCH_UP;
							return;
						}
					}
				}

				// moved -> still dragging
				if (pData.mpStatus == TouchStatus.Move)
				{
					// Down samples that don't start a pinch are dropped here; only Move samples
					// produce drag events.
					CallEvent_DragMove(pData.muiTrackingID);
				}
			}
		}

		private void StateWaitPinch(Pyg_Finger pData)
		{
			if (pData.mpStatus == TouchStatus.Up)
			{
				// a finger left the screen
				CallEvent_PinchEnd(pData.muiTrackingID);
				RemoveHistory(pData.muiTrackingID);
				RemovePinchFinger(pData.muiTrackingID);
				// After the pinch, both fingers' histories are dropped. The slot is not cleared if
				// it held the other finger, so the next Down in IDLE goes straight to the pinch
				// branch.
				if (muiOtherFingerDownID != 0)
				{
					RemoveHistory(muiOtherFingerDownID);
					RemovePinchFinger(muiOtherFingerDownID);
				}

				meState = ListenerState.IDLE;
			}
			else 
			{
				// moved -> still pinching
				if (pData.mpStatus == TouchStatus.Move)
				{
					CallEvent_PinchMove(pData.muiTrackingID);
				}
			}
		}

		#endregion


		/// <summary>
		/// Feeds one touch sample into the state machine. The sample is added to history before the
		/// state runs, so every CallEvent_ helper can read it as the last entry. Returns true when
		/// the sample is an Up, whatever the state did with it.
		/// </summary>
		public bool ProcessInput(Pyg_Finger pData, Int64 lTimeStamp)
		{
			bool bDontProcess = (pData.mpStatus == TouchStatus.Up);

			AddToHistory(pData);

			switch (meState)
			{
			case ListenerState.IDLE:

				StateIdle(pData,lTimeStamp);
				break;

			case ListenerState.WAITING_SHORT_UP:

				StateWaitShort(pData, lTimeStamp);
				break;

			case ListenerState.WAITING_LONG_UP:

				StateWaitLong(pData);
				break;

			case ListenerState.WAITING_DRAG_UP:

				StateWaitDrag(pData);
				break;

			case ListenerState.WAITING_PINCH_UP:

				StateWaitPinch (pData);
				break;
			}
			return bDontProcess;
		}


	}
}
