// Stand-in for FingerGestures: the recognizers, gestures and global touch filter; there is no touch input, so no gesture is raised.
using UnityEngine;

public static class FingerGestures
{
    public delegate bool GlobalTouchFilterDelegate(int fingerIndex, Vector2 position);

    public static GlobalTouchFilterDelegate GlobalTouchFilter;
}

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public struct ScreenRaycastData
{
    public GameObject GameObject;
}

public abstract class Gesture
{
    public Vector2 Position;
    public ScreenRaycastData Raycast;
}

public abstract class ContinuousGesture : Gesture
{
    public ContinuousGesturePhase Phase = ContinuousGesturePhase.None;
}

public class TapGesture : Gesture
{
}

public class DragGesture : ContinuousGesture
{
    public Vector2 DeltaMove;
}

public class PinchGesture : ContinuousGesture
{
    public float Delta;
}

public class ScreenRaycaster : MonoBehaviour
{
}

public abstract class GestureRecognizer : MonoBehaviour
{
    public bool IsExclusive = false;
    public bool UseSendMessage = true;
    public ScreenRaycaster Raycaster;
}

public abstract class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture
{
    public delegate void GestureEventHandler(T gesture);

    public event GestureEventHandler OnGesture;
}

public class TapRecognizer : GestureRecognizerTS<TapGesture>
{
}

public class DragRecognizer : GestureRecognizerTS<DragGesture>
{
}

public class PinchRecognizer : GestureRecognizerTS<PinchGesture>
{
}
