/*
 * Turns a short resource path into the bundle path the loaders expect and passes it to BaseLoader,
 * for a callback load or a synchronous load of one asset or of all assets. Paths under the
 * streaming-assets folder become file URLs; other paths are prefixed with the resources folder and
 * get a prefab suffix unless they exist as files under the persistent folder.
 */
using UnityEngine;

public static class LoadAssets
{
    static readonly string PREFAB_SUFFIX = ".prefab";
    static readonly string OGG_SUFFIX = ".ogg";
    static readonly string TXT_SUFFIX = ".txt";

    public static void Init() { }

    public static string CorrectAssetPath(string path)
    {
        string lowercasePath = path.ToLower();
        string lowerCaseStreamingPath = PathUtil.streamingAssetsPath.ToLower();

        // For example "ui/panel" becomes "assets/resources/ui/panel" and, with no such file under
        // the persistent folder, "assets/resources/ui/panel.prefab".
        if (lowercasePath.StartsWith("resources/")) path = "assets/" + path;
        else if (!lowercasePath.StartsWith("assets/resources/"))
        {
            if (lowercasePath.StartsWith(lowerCaseStreamingPath))
            {
                path = string.Format("{0}/{1}", "StreamingAssets", path.Substring(lowerCaseStreamingPath.Length));
                string url = BaseLoader.GetDevicePathAsUrl();
                // Streaming-assets paths return here, so they never get the suffix step.
                return string.Format("{0}/{1}", url, path);
            }
            else
                path = "assets/resources/" + path;
        }

        string persistent = string.Format("{0}{1}", BaseLoader.GetDevicePath(), path);
        if (System.IO.File.Exists(persistent))
        {
            return path;
        }

                // Paths already ending in .prefab, .ogg or .txt are kept as they are.
                if (!path.EndsWith(PREFAB_SUFFIX) && !path.EndsWith(OGG_SUFFIX) && !path.EndsWith(TXT_SUFFIX))
                    path = string.Format("{0}{1}", path, PREFAB_SUFFIX);

        return path;

    }

	public static void LoadAsync<T>(string bundleName, Callback<T> cbLoaded) where T : UnityEngine.Object
	{
		string assetName = System.IO.Path.GetFileName(bundleName);
		var assetPath = CorrectAssetPath(bundleName);
		BaseLoader.Instance.StartLoad<T>(assetPath, assetName, cbLoaded);
	}

    public static T Load<T>(string bundleName) where T : UnityEngine.Object
    {
        string assetName = System.IO.Path.GetFileName(bundleName);
        var assetPath = CorrectAssetPath(bundleName);
        // Runs before each synchronous load; once the manifest bundle is loaded this step returns
        // at once.
        BaseLoader.Instance.InitializeSync();
        return BaseLoader.Instance.LoadSynch<T>(assetPath);
    }

    public static T[] LoadAll<T>(string bundleName) where T : UnityEngine.Object
    {
        string assetName = System.IO.Path.GetFileName(bundleName);
        var assetPath = CorrectAssetPath(bundleName);
        BaseLoader.Instance.InitializeSync();
        return BaseLoader.Instance.LoadAllSynch<T>(assetPath);
    }
}
