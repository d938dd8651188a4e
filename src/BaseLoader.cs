/*
 * Sets up the bundle manager for game code and loads assets, whole bundles or scenes through it.
 * It points the manager at the persistent data folder and loads the platform's manifest bundle,
 * either as a coroutine or synchronously. Asynchronous asset loads wait until the manager holds a
 * manifest, queue an operation on the manager's instance and hand the result to a callback.
 * Synchronous loads return a bundle's first asset or all of its assets of the requested type.
 * Static path helpers build the local folders and URLs that the loaders and LoadAssets use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseLoader : SingletonMB<BaseLoader>
{
    private AssetBundleLoadManifestOperation _manifestLoadRequest;

    /// <summary>
    /// Starts the manifest load as soon as the component starts, so callers need not start it
    /// themselves.
    /// </summary>
    private IEnumerator Start()
	{
        yield return StartCoroutine(Initialize());
    }
	
	void Init()
	{
		StartCoroutine(Initialize());
	}

	public void StartLoad<T>(string assetBundleName, string assetName, Callback<T> cbLoaded) where T : UnityEngine.Object 
    {
		// The load coroutine runs on the manager's object, not on this loader.
		SingletonMB<AssetBundleManager>.Instance.StartCoroutine(LoadAsync<T>(assetBundleName, assetName, cbLoaded));
	}

    protected IEnumerator Initialize()
    {
        DontDestroyOnLoad(gameObject);

		// The manifest bundle is named after the platform folder, for example "Android".
		string platformFolderForAssetBundles = GetPlatformFolderForAssetBundles(Application.platform);
		string relativePath = GetDevicePath();

        // Bundle files are opened from this folder joined with the bundle name, for example the
        // persistent path plus "/" plus "Android".
        AssetBundleManager.BaseDownloadingURL = relativePath;


        // Initialize AssetBundleManifest which loads the AssetBundleManifest object.
		_manifestLoadRequest = AssetBundleManager.Initialize(platformFolderForAssetBundles);
		// Waits until the manifest operation ends; the manager stores the manifest once that
		// bundle's request is done.
		if (_manifestLoadRequest != null)
			yield return StartCoroutine(_manifestLoadRequest);
    }

    public bool InitializeSync()
    {
        DontDestroyOnLoad(this.gameObject);

        string platformFolderForAssetBundles = GetPlatformFolderForAssetBundles(Application.platform);
        string relativePath = GetDevicePath();


        AssetBundleManager.BaseDownloadingURL = relativePath;

        // If the manifest bundle is already loaded this returns true at once and leaves the stored
        // manifest as it is.
        return AssetBundleManager.InitializeSynch(platformFolderForAssetBundles);
    }

    protected IEnumerator LoadAsync<T> (string assetBundleName, string assetName, Callback<T> cb = null) where T : UnityEngine.Object
    {
        if (_manifestLoadRequest == null)
            Initialize();

        // Wait for manifest to load
        while (null == AssetBundleManager.AssetBundleManifestObject)
        {
            // Polls once per frame until the manifest operation has stored the manifest.
            yield return new WaitForEndOfFrame();
        }

        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(T));

        Coroutine coroutine = SingletonMB<AssetBundleManager>.Instance.StartCoroutine(request);
        // Resumes only after the operation's coroutine on the manager has ended.
        yield return coroutine;
        // Get the asset.
        T go = request.GetAsset<T>();

        // With no callback the loaded asset is dropped; a null asset is only logged when a
        // callback was given.
        if (null != cb)
        {
            if (null != go)
                cb(go);
            else
                Debuger.LogError("BaseLoader.cs LoadAsync obj is null!");
        }
    }

    public T LoadSynch<T>(string bundleName) where T : Object
    {
        Object obj = null;
        // On success obj holds the first asset listed in the bundle.
        bool success = AssetBundleManager.LoadAssetBundleSynch(bundleName, false, out obj);

        if (success && null != obj)
        {
            return obj as T;
        }

        return null;
    }

    public T[] LoadAllSynch<T>(string bundleName) where T : Object
    {
        Object[] obj = null;
        // This call always reports success, so only the null check on obj decides the outcome.
        bool success = AssetBundleManager.LoadAllAssetBundleSynch(bundleName, false, out obj);

        if (success && obj != null)
        {
            List<T> ls = new List<T>();

            foreach (var o in obj)
            {
                T t = o as T;
                // Assets of other types are skipped, so a loaded bundle can still yield an empty
                // array instead of null.
                if (null == t) { continue; }
                ls.Add(t);
            }

            return ls.ToArray();
        }

        return null;
    }

    public IEnumerator StartLoadLevel(string levelname, Callback<AsyncOperation> cbOnStartLoad)
    {
        // The scene path serves as the bundle name, for example "Main" gives
        // "Assets/Scenes/Main.unity".
        string sceneAsset = string.Format("Assets/Scenes/{0}.unity", levelname);

        yield return StartCoroutine(LoadLevel(sceneAsset, levelname, false, cbOnStartLoad));
    }

    protected IEnumerator LoadLevel(string assetBundleName, string levelName, bool isAdditive, Callback<AsyncOperation> cbOnStartLoad = null)
    {
        AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync(assetBundleName, levelName, isAdditive);
        if (request == null)
            yield break;
        AssetBundleLoadLevelOperation op = request as AssetBundleLoadLevelOperation;
        // Yields one frame at a time until the level operation exposes its AsyncOperation, so the
        // callback always receives a live one.
        while (null == op || null == op.RequestAsync)
        {
            yield return 1;
        }
        if (cbOnStartLoad != null)
            cbOnStartLoad(op.RequestAsync);
        
        // After the callback, waits for the level operation itself to finish.
        yield return op;
    }

    protected void Update()
    {
    }

	/// <summary>
	/// platform folder.
	/// </summary>
	/// <returns></returns>
    public static string GetPlatformName() { return GetPlatformFolderForAssetBundles(Application.platform); }

    public static string GetStreamAssetsUrl()
    {
        string url = string.Empty;

        url = Application.streamingAssetsPath;

        return url;
    }

    /// <summary>
    /// 地址加file://
    /// </summary>
    /// <returns></returns>
	public static string GetDevicePathAsUrl()
	{
		string url = string.Empty;

		url = "file://" + Application.persistentDataPath;

		Debug.Log("GetDevicePathAsUrl: " + url);

		return url;
	}

    public static string GetDevicePath()
    {
        string url = string.Empty;

        // The trailing slash lets callers append a relative path directly.
        url = Application.persistentDataPath + "/";

        return url;
    }

    /// <summary>
    /// Apkでのロードパス
    /// </summary>
    /// <value>The test assetbundle BASE UR.</value>
    public static string TestAssetbundleBaseURL
	{
		get
		{
			string url = string.Empty;
			
			// Builds a jar URL from the application data path.
			url = "jar:file://" + Application.dataPath;
			
			return url;
		}
	}
	
	//
	// Support functions. It generally shouldn't be necessary to edit anything below here
	//
    static public string GetPlatformFolderForAssetBundles(RuntimePlatform platform)
    {
        // Maps the runtime platform to the manifest bundle's folder name; any platform not listed,
        // the editor included, gives null.
        switch (platform)
        {
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            case RuntimePlatform.WindowsPlayer:
                return "Windows";
            case RuntimePlatform.OSXPlayer:
                return "OSX";
            default:
                return null;
        }
    }
}
