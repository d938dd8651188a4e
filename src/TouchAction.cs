/*
 * Touch gestures None, Tap, Drag and Pinch, numbered 0 to 3.
 */
using UnityEngine;

public enum TouchAction
{
    None = 0,
    Tap,
    Drag,
    Pinch,
}
