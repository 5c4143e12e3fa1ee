/*
 * Declares which gesture detectors exist and the callback signatures they raise. DetectorType
 * values are distinct powers of two, so several types can be combined into one bit mask; for
 * example, TapDetector | DragDetector gives 5. Each gesture has its own group of delegates for its
 * start, move and end phases, and positions are passed as Vector2.
 */
using Sce.PlayStation.Core;

//-----------------------------------------------------------------------------
//
// Note: the events using the delegates defined within this cs file are
// defined with the individual instances of each gesture detector since
// each event does not need to be accessible by all.
///-----------------------------------------------------------------------------

namespace PSM_Pygmy_Lib
{
    public enum DetectorType
    {
        TapDetector = 1,
        LongPressDetector = 2,
        DragDetector = 4,
        PinchDetector = 8,
        TouchUpDetector = 16,
    }

    //-------------------------------------------------
    public delegate void GestureEvent_DragEnd( Vector2 v2FinalPos, Vector2 v2Delta );
    public delegate void GestureEvent_DragMove( Vector2 v2Delta );
    public delegate void GestureEvent_DragStart( Vector2 v2StartPos);

    //-------------------------------------------------
    public delegate void GestureEvent_EmptyTouchDown(Vector2 v2Pos);
    public delegate void GestureEvent_EmptyTouchUp(Vector2 v2Pos);

    //-------------------------------------------------
    public delegate void GestureEvent_LongPEnd(Vector2 v2FinalPos, Vector2 v2Delta);
    public delegate void GestureEvent_LongPMove(Vector2 v2Delta);
    public delegate void GestureEvent_LongPStart(Vector2 v2StartPos);
    /// <summary>
    /// LongPCancel takes the same arguments as LongPEnd, the final position and a delta. A handler
    /// can therefore tell an aborted long press from a finished one only by which event fired.
    /// </summary>
    public delegate void GestureEvent_LongPCancel(Vector2 v2FinalPos, Vector2 v2Delta);

    //-------------------------------------------------
    public delegate void GestureEvent_PinchEnd(Vector2 v2FinalPos1, Vector2 v2FinalPos2);
    public delegate void GestureEvent_PinchMove(Vector2 v2Pos1, Vector2 v2Pos2);
    public delegate void GestureEvent_PinchStart(Vector2 v2StartPos1, Vector2 v2StartPos2);

    //-------------------------------------------------
    public delegate void GestureEvent_TapUp(Vector2 v2StartPos, Vector2 v2EndPos);

    //-------------------------------------------------
    public delegate void GestureEvent_TouchDown(Vector2 v2Pos);
    /// <summary>
    /// TouchUp gets both start and end positions, like TapUp, while TouchDown gets only the touch
    /// point.
    /// </summary>
    public delegate void GestureEvent_TouchUp(Vector2 v2StartPos, Vector2 v2EndPos);
}
