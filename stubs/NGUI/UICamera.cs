// Stand-in for NGUI: UICamera, the UI event sender. There is no touch input; Notify sends an event message to an object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ControlScheme { Mouse, Touch, Controller }
    public enum ClickNotification { None, Always, BasedOnDelta }

    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 totalDelta;
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    public static Camera currentCamera;
    public static ControlScheme currentScheme = ControlScheme.Mouse;
    public static int currentTouchID = -100;
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static Vector3 lastWorldPosition = Vector3.zero;

    void Awake()
    {
        if (currentCamera == null) currentCamera = GetComponent<Camera>();
    }

    // Sends the event (OnClick, OnPress, OnSelect...) to the object, as a touch on it would.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    // Nothing is under a screen point: there is no UI geometry to hit.
    public static bool Raycast(Vector3 inPos) { return false; }
}
