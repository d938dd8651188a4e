/*
 * Holds the notification name that opens the resource hot-fix window.
 */
using UnityEngine;

public class ResHotFixNotifyPub
{
    public const string OPEN_RES_HOT_FIX_WINDOW = "OPEN_RES_HOT_FIX_WINDOW";
}
