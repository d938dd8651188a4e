/*
 * Exposes Unity's streaming-assets, persistent-data and temporary-cache folders with a trailing
 * slash, so callers can append file names directly.
 */
using Object = UnityEngine.Object;
using UnityEngine;
public class PathUtil
{
    public static readonly string streamingAssetsPath = Application.streamingAssetsPath + "/";
    public static readonly string persistentDataPath = Application.persistentDataPath + "/";
    public static readonly string temporaryCachePath = Application.temporaryCachePath + "/";
}
