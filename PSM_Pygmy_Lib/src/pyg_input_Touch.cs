/*
 * Turns raw touch samples into per-finger records and routes each finger's stream to one gesture
 * listener. ProcessTouch polls the device and QueueTouchData converts each sample into pixel
 * coordinates. Each contact gets a tracking ID that stays stable from press to release.
 * ProcessGestures then drains the queue. On a press, it links the tracking ID to the first
 * registered listener whose rectangle contains the point. It then forwards every later sample with
 * that ID to that listener until the listener asks to be unlinked. Presses that reach no listener
 * go to optional empty-touch delegates.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using System.Diagnostics;

namespace PSM_Pygmy_Lib
{
    public class Pyg_Finger
    {
        public int miID;
        public float mfX;
        public float mfY;
        public TouchStatus mpStatus;
        /// <summary>
        /// A unique value for one press-to-release contact, unlike miID, which the device can reuse
        /// for a later finger.
        /// </summary>
        public uint muiTrackingID;
    }

    public static class Pyg_TouchInput
    {
        const Int32 MAX_FINGER_IDs = 10; //save room for 10 fingers.
        public static int WAIT_POLL_TIME_MS = 15;   //amount of time in ms to wait for polling the data, because touch responsiveness seems to improve.
        public static int GESTURE_TAP_UP_WAIT_MS = 400; //amount of time in ms to wait for a Tap_Up gesture event until a longpress is fired. - can differ from actual Tap time.
        public static int GESTURE_LONGPRESS_MAX_RANGE = 30; //amount of movement allowed before long press is considered to be cancelled
        public static int GESTURE_LONGPRESS_CANCEL_MAX_RANGE = 1500; //amount of movement allowed within GESTURE_TAP_UP_WAIT_MS before all Tap_Up possibility is cancelled.

        /// <summary>
        /// The source of tracking IDs. It increases once per new contact and is never reset.
        /// </summary>
        public static UInt32 muiIDCounter = 1000;

        public static Stopwatch mpStopWatch = null;
        private static Int64 mlLastProcTime = 0;

        public static Object mpInputMutex;

        /// <summary>
        /// Holds one slot per device finger ID modulo MAX_FINGER_IDs, with 0 meaning no contact is
        /// active in that slot.
        /// </summary>
        private static UInt32[] muirgFingerIDLookup;

        private static Queue<Pyg_Finger> mpIncomingData;
        private static Queue<Pyg_Finger> mpIncomingData_Copy;

        /// <summary>
        /// Maps each active tracking ID to the listener that claimed it on touch-down, so all later
        /// samples of that contact reach the same listener.
        /// </summary>
        private static Dictionary<UInt32, Pyg_GestureListener> mpDataLinks;

        private static List<Pyg_GestureListener> mpGestureListenerList;

        private static GestureEvent_EmptyTouchUp mpdelEmptyTU = null;
        private static GestureEvent_EmptyTouchDown mpdelEmptyTD = null;

        private static Boolean mbHandleEmptyTouch = false;

        static Pyg_TouchInput()
        {
            mpInputMutex = new Object();

            muirgFingerIDLookup = new UInt32[MAX_FINGER_IDs];
            for (int i = 0; i < MAX_FINGER_IDs; ++i)
                muirgFingerIDLookup[i] = 0;

            mpIncomingData = new Queue<Pyg_Finger>();
            mpIncomingData_Copy = new Queue<Pyg_Finger>();
            mpDataLinks = new Dictionary<uint, Pyg_GestureListener>();
            mpGestureListenerList = new List<Pyg_GestureListener>();

            mpStopWatch = new Stopwatch();
            mpStopWatch.Start();
        }

        public static void QueueTouchData(TouchData pTD)
        {
            // A contact gets a fresh ID only when its slot is empty. Example: fingers 0 and 1 get
            // 1000 and 1001, and after finger 0 lifts, its next press gets 1002.
            if (muirgFingerIDLookup[pTD.ID % MAX_FINGER_IDs] == 0)
            {
                muirgFingerIDLookup[pTD.ID % MAX_FINGER_IDs] = muiIDCounter++;
            }

            Pyg_Finger pFinger = new Pyg_Finger();
            pFinger.miID = pTD.ID;
            // Scales the device's normalised coordinates to pixels. X -0.5 maps to 0, 0 maps to
            // half the width and 0.5 to the full width, e.g. 480 on a 960-wide screen.
            pFinger.mfX = (pTD.X + 0.5f) * Pyg_Graphics.mpInstance.GContext.Screen.Width;
            pFinger.mfY = (pTD.Y + 0.5f) * Pyg_Graphics.mpInstance.GContext.Screen.Height;
            pFinger.mpStatus = pTD.Status;
            pFinger.muiTrackingID = muirgFingerIDLookup[pTD.ID % MAX_FINGER_IDs];

            mpIncomingData.Enqueue(pFinger);

            if (pTD.Status == TouchStatus.Up ||
                pTD.Status == TouchStatus.Canceled)
            {
                // The slot is cleared after the record is enqueued, so the Up or Canceled sample
                // still carries the contact's tracking ID.
                muirgFingerIDLookup[pTD.ID % MAX_FINGER_IDs] = 0;
            }
        }

        public static void RegisterGestureListener(Pyg_GestureListener pListener)
        {
            // Duplicates are ignored. Registration order sets priority, because ProcessGestures
            // lets the earliest listener whose rectangle holds a touch-down claim it.
            if (!mpGestureListenerList.Contains(pListener))
                mpGestureListenerList.Add(pListener);
        }

        public static void DeregisterGestureListener(Pyg_GestureListener pListener)
        {
            if (mpGestureListenerList.Contains(pListener))
            {
                // Keys are gathered first because removing entries from a Dictionary while
                // enumerating it throws.
                List<UInt32> vKeysToRemove = new List<uint>();
                //remove from dictionary - list of gesture listeners - as well.
                foreach (KeyValuePair<UInt32, Pyg_GestureListener> kvp in mpDataLinks)
                {
                    if (kvp.Value == pListener)
                        vKeysToRemove.Add(kvp.Key);
                }

                foreach (UInt32 uiKey in vKeysToRemove)
                {
                    mpDataLinks.Remove(uiKey);
                }
                
                mpGestureListenerList.Remove(pListener);

                // Resets the listener after its links are removed, so any contact still in
                // progress is dropped and not resumed later.
                pListener.ResetState();
            }
        }

        public static void ProcessTouch()
        {
            // Samples with status None carry no event and are not queued.
            List<TouchData> vTDList = Touch.GetData(0);
            foreach (TouchData pTD in vTDList)
            {
                if (pTD.Status != TouchStatus.None)
                {
                    QueueTouchData(pTD);
                }
            }
        }
        
        #region EmptyTouchHandlers

        public static void EnableEmptyTouchHandling()
        {
            mbHandleEmptyTouch = true;
        }

        public static void DisableEmptyTouchHandling()
        {
            mbHandleEmptyTouch = false;
        }

        public static void RegisterEmptyTouchUpDelegate(GestureEvent_EmptyTouchUp pDel)
        {
            mpdelEmptyTU = pDel;
        }
        
        public static void RegisterEmptyTouchDownDelegate(GestureEvent_EmptyTouchDown pDel)
        {
            mpdelEmptyTD = pDel;
        }

        public static void DeregisterAllEmptyTouchDelegates()
        {
            mpdelEmptyTU = null;
            mpdelEmptyTD = null;
        }

        /// <summary>
        /// Only Up and Down are reported, so Move samples of an unclaimed contact are dropped. Each
        /// event has at most one delegate, and registering again replaces it.
        /// </summary>
        private static void HandleEmptyTouch(Pyg_Finger pData)
        {
            if( mbHandleEmptyTouch == false )
                return;

            if( pData.mpStatus == TouchStatus.Up )
            {
                if (null != mpdelEmptyTU)
                {
                    mpdelEmptyTU( new Vector2(pData.mfX, pData.mfY ) );
                }
            }

            if (pData.mpStatus == TouchStatus.Down)
            {
                if (null != mpdelEmptyTD)
                {
                    mpdelEmptyTD(new Vector2(pData.mfX, pData.mfY));
                }
            }
        }

        #endregion

        public static void ProcessGestures()
        {
            // One tick reading is shared by every sample handled in this call, so a listener sees
            // the same time for all of them.
            Int64 lTicks = mpStopWatch.ElapsedTicks;
            
            float fElapsed = (float)((double)(lTicks - mlLastProcTime) / Stopwatch.Frequency * 1000.0);

            while (mpIncomingData.Count > 0)
            {
                // The queue is drained into a second queue before processing begins.
                mpIncomingData_Copy.Enqueue(mpIncomingData.Dequeue());
            }

            while (mpIncomingData_Copy.Count > 0)
            {
                bool bHandled = false;
                
                Pyg_Finger pData = mpIncomingData_Copy.Dequeue();
                if (pData.mpStatus == TouchStatus.Down)
                {
                    //gesturelisteners register screen touchrects - if they overlap touch, register to ids.
                    foreach (Pyg_GestureListener pListener in mpGestureListenerList)
                    {
                        if (pListener.ListenRect.Contains(pData.mfX, pData.mfY))
                        {
                            // The first listener in list order whose rectangle contains the point
                            // claims the contact. Later overlapping listeners see the key already
                            // present and are skipped.
                            if (!mpDataLinks.ContainsKey(pData.muiTrackingID))
                            {
                                mpDataLinks.Add(pData.muiTrackingID, pListener);
                                bHandled = true;
                            }
                        }
                    }
                }

                if (mpDataLinks.ContainsKey(pData.muiTrackingID))
                {
                    // The listener's return value decides whether the link ends here. Until it
                    // returns true, every sample with this tracking ID goes to it, even outside
                    // its rectangle.
                    bool bRemove = mpDataLinks[pData.muiTrackingID].ProcessInput(pData, lTicks);
                    if (bRemove)
                        mpDataLinks.Remove(pData.muiTrackingID);
                }
                else
                {
                    if( bHandled == false )
                    {
                        //empty touch
                        HandleEmptyTouch(pData);
                    }
                }
            }

            // Records the tick count at the end of each pass.
            mlLastProcTime = mpStopWatch.ElapsedTicks;
        }
    }
}
