/*
 * Names of the notifications that the map mark mediators and proxy exchange through AppFacade;
 * each value equals its constant's name.
 */
using UnityEngine;

/// <summary>
/// 系统专用消息通知
/// </summary>
public class MapMarkPublic
{
    public const string OpenMapMarkPopupWindow = "OpenMapMarkPopupWindow";
    public const string CloseMapMarkPopupWindow = "CloseMapMarkPopupWindow";

    public const string OpenMapMarkMainWindow  = "OpenMapMarkMainWindow";
    public const string CloseMapMarkMainWindow = "CloseMapMarkMainWindow";

    public const string RefreshMapMarkMainView = "RefreshMapMarkMainView";
}
