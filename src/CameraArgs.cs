/*
 * Shared static tuning values for the camera's drag, inertia, focus and zoom smoothing; the
 * buffered zoom limits widen the allowed zoom range by ZoomBuffer on each side.
 */
using UnityEngine;

public class CameraArgs
{
    public static float DragSmoothFactor = 0.001f;
    public static float InertiaSmoothFactor = 0.85f;
    public static float FocusSmoothFactor = 0.3f;

    public static float DefaultZoomSize = 10f;
    public static float MaxZoomSize = 12f;
    public static float MinZoomSize = 5f;
    /// <summary>
    /// With the defaults, 12 + 1 gives an upper buffered limit of 13, and 5 - 1 gives a lower one
    /// of 4.
    /// </summary>
    public static float MaxZoomBuffer
    {
        get { return (MaxZoomSize + ZoomBuffer); }
    }
    public static float MinZoomBuffer
    {
        get { return (MinZoomSize - ZoomBuffer); }
    }
    public static float ZoomBuffer = 1;
    public static float ZoomSpeed = 40f;
    public static float ZoomSmoothFactor = 0.1f;
    public static float BufferSmoothFactor = 0.2f;
    public static float BoundBuffer = 0;
}
