using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Loaded assetBundle contains the references count which can be used to
// unload dependent assetBundles automatically.
public class LoadedAssetBundle
{
	/// <summary>
	/// Set by the loaders when they create the entry; the synchronous loaders still check it for
	/// null before reusing an entry.
	/// </summary>
	public UnityEngine.AssetBundle m_AssetBundle;
	public int m_ReferencedCount;

	public LoadedAssetBundle(UnityEngine.AssetBundle assetBundle)
	{
		m_AssetBundle = assetBundle;
		// The load that creates the entry owns its first reference, and UnloadAssetBundleInternal
		// removes the entry when the count drops back to 0.
		m_ReferencedCount = 1;
	}
}


/// <summary>
/// Class takes care of loading assetBundle and its dependencies
/// automatically, loading variants automatically.
/// </summary>
public class AssetBundleManager : SingletonMB<AssetBundleManager>
{
	static string m_BaseDownloadingURL = string.Empty;
	static string[] m_Variants = new string[] { };
	static AssetBundleManifest m_AssetBundleManifest = null;

	/// <summary>
	/// Keys are lower-cased bundle names.
	/// </summary>
	static Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
	/// <summary>
	/// Holds asynchronous loads from the moment they start until UpdateInternal moves them to
	/// m_LoadedAssetBundles; a name in here is not loaded a second time.
	/// </summary>
	static Dictionary<string, AssetBundleCreateRequest> m_loadingBundles = new Dictionary<string, AssetBundleCreateRequest>();
	/// <summary>
	/// References requested while a bundle is still loading, added to its entry once it is loaded.
	/// </summary>
	static Dictionary<string, int> m_PendingReferences = new Dictionary<string, int>();

	static Dictionary<string, string> m_DownloadingErrors = new Dictionary<string, string>();
	static List<AssetBundleLoadOperation> m_InProgressOperations = new List<AssetBundleLoadOperation>();
	/// <summary>
	/// Keyed by the name passed to LoadDependencies, which is variant-remapped but not lower-cased;
	/// the values are the remapped dependency names.
	/// </summary>
	static Dictionary<string, string[]> m_Dependencies = new Dictionary<string, string[]>();
    
    public static int GetDownloadedBundleCount()
    {
        // Each bundle counts once, however many references it holds, and dependencies are
        // included.
        return m_LoadedAssetBundles.Count;
    }

	public static string BaseDownloadingURL
	{
		get { return m_BaseDownloadingURL; }
		set { m_BaseDownloadingURL = value; }
	}

	// Variants which is used to define the active variants.
	public static string[] Variants
	{
		get { return m_Variants; }
		set { m_Variants = value; }
	}

	// AssetBundleManifest object which can be used to load the dependecies
	// and check suitable assetBundle variants.
	public static AssetBundleManifest AssetBundleManifestObject
	{
		set { m_AssetBundleManifest = value; }
        get { return m_AssetBundleManifest; }        
	}

	// Get loaded AssetBundle, only return vaild object when all the dependencies are downloaded successfully.
	public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
	{
		// TryGetValue below overwrites error with null when no error is recorded, so "n/a"
		// survives only for a null or empty name.
		error = "n/a";
		if (string.IsNullOrEmpty(assetBundleName)) { return null; }

		assetBundleName = assetBundleName.ToLower();
		if (m_DownloadingErrors.TryGetValue(assetBundleName, out error)) return null;

		LoadedAssetBundle bundle = null;
		m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
		if (bundle == null) return null;

		// No dependencies are recorded, only the bundle itself is required.
		string[] dependencies = null;
		// No entry means dependencies were never recorded for this name, as with the manifest
		// bundle or a bundle that has none.
		if (!m_Dependencies.TryGetValue(assetBundleName, out dependencies))
			return bundle;

		// Make sure all dependencies are loaded
		foreach (var dependency in dependencies)
		{
			if (m_DownloadingErrors.TryGetValue(assetBundleName, out error)) return bundle;
			// Wait all the dependent assetBundles being loaded.
			LoadedAssetBundle dependentBundle;
			m_LoadedAssetBundles.TryGetValue(dependency, out dependentBundle);
			// Stays null until every dependency has finished loading, so callers can poll this
			// each frame.
			if (dependentBundle == null) return null;
		}

		return bundle;
	}

	// Load AssetBundleManifest.
	public static AssetBundleLoadManifestOperation Initialize(string manifestAssetBundleName)
	{
		// The manager component hosts the loading coroutines, and DontDestroyOnLoad keeps them
		// running across scene changes.
		GameObject go = new GameObject("AssetBundleManager", typeof(AssetBundleManager));
		DontDestroyOnLoad(go);

		// The manifest bundle is neither remapped nor given dependencies, since both need the
		// manifest it contains.
		LoadAssetBundle(manifestAssetBundleName, true);
		var operation = new AssetBundleLoadManifestOperation(manifestAssetBundleName, "AssetBundleManifest", typeof(AssetBundleManifest));
		m_InProgressOperations.Add(operation);
		return operation;
	}


	public static bool InitializeSynch(string manifestAssetBundleName)
	{
		// Returns true without reassigning m_AssetBundleManifest when the manifest bundle is
		// already loaded.
		if (IsAlreadyProcessedSynchly(manifestAssetBundleName))
			return true;
		GameObject go = new GameObject("AssetBundleManager", typeof(AssetBundleManager));
		DontDestroyOnLoad(go);

		Object o = null;
		bool success = LoadAssetBundleSynch(manifestAssetBundleName, true, out o);
		if (success)
			m_AssetBundleManifest = o as AssetBundleManifest;

		return success;
	}

	// Load AssetBundle and its dependencies.
	public static GameObject LoadAssetBundle(string assetBundleName, bool isLoadingAssetBundleManifest = false)
	{
		if (!isLoadingAssetBundleManifest)
		{
			// Remapping reads m_AssetBundleManifest, so it must be set before any non-manifest
			// bundle is loaded.
			assetBundleName = RemapVariantName(assetBundleName);
		}

		bool isAlreadyProcessed = LoadAssetBundleInternal(assetBundleName, isLoadingAssetBundleManifest);
		if (!isAlreadyProcessed && !isLoadingAssetBundleManifest)
		{
			// Dependencies are requested only on the call that starts the load, so each load
			// records and counts them once.
			LoadDependencies(assetBundleName, true);
		}
		return null;
	}


	// Load AssetBundle and its dependencies, synchronously
	public static bool LoadAssetBundleSynch(string assetBundleName, bool isLoadingAssetBundleManifest, out Object obj)
	{
		obj = null;
		if (!isLoadingAssetBundleManifest)
		{
			assetBundleName = RemapVariantName(assetBundleName);
		}

		// Only finished loads count here; a name still loading asynchronously is treated as new.
		bool isAlreadyProcessed = IsAlreadyProcessedSynchly(assetBundleName);
		if (!isAlreadyProcessed && !isLoadingAssetBundleManifest)
		{
			LoadDependencies(assetBundleName, false);
		}
		obj = LoadAssetBundleInternalSynch(assetBundleName);
		return obj != null;
	}



	// Load AssetBundle and its dependencies, synchronously
	public static bool LoadAllAssetBundleSynch(string assetBundleName, bool isLoadingAssetBundleManifest, out Object[] obj)
	{
		obj = null;
		if (!isLoadingAssetBundleManifest)
		{
			assetBundleName = RemapVariantName(assetBundleName);
		}

		bool isAlreadyProcessed = IsAlreadyProcessedSynchly(assetBundleName);
		if (!isAlreadyProcessed && !isLoadingAssetBundleManifest)
		{
			LoadDependencies(assetBundleName, false);
		}
		obj = LoadAllAssetBundleInternalSynch(assetBundleName);
		return true;
	}


	protected static bool IsAlreadyProcessedSynchly(string assetBundleName)
	{
		if (string.IsNullOrEmpty(assetBundleName)) { return false; }
		assetBundleName = assetBundleName.ToLower();
		LoadedAssetBundle bundle = null;
		m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);

		return bundle != null;
	}

	/// <summary>
	/// Requires the manifest to be set. Names the manifest does not list as variant bundles pass
	/// through unchanged.
	/// </summary>
	protected static string RemapVariantName(string assetBundleName)
	{
		var bundlesWithVariant = m_AssetBundleManifest.GetAllAssetBundlesWithVariant();
		if (System.Array.IndexOf(bundlesWithVariant, assetBundleName) < 0)
			return assetBundleName;

		string[] split = assetBundleName.Split('.');

		int bestFit = int.MaxValue;
		int bestFitIndex = -1;

		for (var i = 0; i < bundlesWithVariant.Length; i++)
		{
			string[] curSplit = bundlesWithVariant[i].Split('.');
			if (curSplit[0] != split[0]) continue;

			int found = System.Array.IndexOf(m_Variants, curSplit[1]);

			// The lower index in m_Variants wins: with Variants {"hd", "sd"}, "chars.sd" becomes
			// "chars.hd".
			if (found != -1 && found < bestFit)
			{
				bestFit = found;
				bestFitIndex = i;
			}
		}

		// Falls back to the requested name when none of its variants is active.
		if (bestFitIndex != -1)
			return bundlesWithVariant[bestFitIndex];
		else
			return assetBundleName;
	}

	// Not Synch version
	protected static bool LoadAssetBundleInternal(string assetBundleName, bool isLoadingAssetBundleManifest)
	{
		if (string.IsNullOrEmpty(assetBundleName)) { return false; }
		// Already loaded.
		assetBundleName = assetBundleName.ToLower();
		LoadedAssetBundle bundle = null;
		m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
		if (bundle != null)
		{
			// A repeat request for a loaded bundle adds a reference, and each reference needs its
			// own UnloadAssetBundle.
			bundle.m_ReferencedCount++;
			return true;
		}

		// A request for a bundle that is still loading adds a reference once the load finishes.
		if (m_loadingBundles.ContainsKey(assetBundleName))
		{
			int pending;
			m_PendingReferences.TryGetValue(assetBundleName, out pending);
			m_PendingReferences[assetBundleName] = pending + 1;
			return true;
		}


		// Returns false only when a new load has just started, which tells LoadAssetBundle to
		// fetch dependencies.
		SingletonMB<AssetBundleManager>.Instance.StartCoroutine(AtomLoadAsync(assetBundleName));
		return false;
	}

	private static IEnumerator AtomLoadAsync(string assetBundleName)
	{
		string url = System.IO.Path.Combine(m_BaseDownloadingURL, assetBundleName);
		AssetBundleCreateRequest ab = UnityEngine.AssetBundle.LoadFromFileAsync(url);
		// StartCoroutine runs this body up to the first yield before it returns, so the name is
		// already in m_loadingBundles when a second request checks for it.
		m_loadingBundles.Add(assetBundleName, ab);
		yield return ab;


		// Each time any bundle load completes, finished loads are collected and in-progress
		// operations are advanced.
		SingletonMB<AssetBundleManager>.Instance.UpdateInternal();
	}

	// Remember to keep track of loading assetBundles.
	// Return the first asset of the bundle.
	protected static UnityEngine.Object LoadAssetBundleInternalSynch(string assetBundleName)
	{
		if (string.IsNullOrEmpty(assetBundleName)) { return null; }
		// Already loaded.
		assetBundleName = assetBundleName.ToLower();
		LoadedAssetBundle bundle = null;
		m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
		if (bundle != null && bundle.m_AssetBundle != null)
		{
			bundle.m_ReferencedCount++;
			// GetAllAssetNames()[0] throws when the bundle has no named assets, such as a scene
			// bundle.
			return bundle.m_AssetBundle.LoadAsset(bundle.m_AssetBundle.GetAllAssetNames()[0]);
		}

		// While the same bundle is loading asynchronously, this returns null and nothing is loaded
		// twice.
		if (m_loadingBundles.ContainsKey(assetBundleName))
		{
			return null;
		}

		string url = System.IO.Path.Combine(m_BaseDownloadingURL, assetBundleName);
		UnityEngine.AssetBundle ab = UnityEngine.AssetBundle.LoadFromFile(url);
		if (null != ab)
		{
			// The constructor gives the new entry its first reference.
			m_LoadedAssetBundles.Add(assetBundleName.ToLower(), new LoadedAssetBundle(ab));
			return ab.LoadAsset(ab.GetAllAssetNames()[0]);
		}

		return null;
	}


	protected static UnityEngine.Object[] LoadAllAssetBundleInternalSynch(string assetBundleName)
	{
		if (string.IsNullOrEmpty(assetBundleName)) { return null; }
		// Already loaded.
		assetBundleName = assetBundleName.ToLower();
		LoadedAssetBundle bundle = null;
		m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
		if (bundle != null && bundle.m_AssetBundle != null)
		{
			bundle.m_ReferencedCount++;
			return bundle.m_AssetBundle.LoadAllAssets();
		}

		if (m_loadingBundles.ContainsKey(assetBundleName))
		{
			return null;
		}

		string url = System.IO.Path.Combine(m_BaseDownloadingURL, assetBundleName);
		UnityEngine.AssetBundle ab = UnityEngine.AssetBundle.LoadFromFile(url);
		if (null != ab)
		{
			m_LoadedAssetBundles.Add(assetBundleName.ToLower(), new LoadedAssetBundle(ab));
			return ab.LoadAllAssets();
		}

		return null;
	}


	// Where we get all the dependencies and load them all.
	protected static void LoadDependencies(string assetBundleName, bool bAsynch)
	{
		if (m_AssetBundleManifest == null)
		{
			Debug.LogError("Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()");
			return;
		}

		// Get dependecies from the AssetBundleManifest object..
		string[] dependencies = m_AssetBundleManifest.GetAllDependencies(assetBundleName);
		// A bundle without dependencies gets an empty array, and nothing is recorded for it.
		if (dependencies.Length == 0)
			return;

		// Dependencies are remapped before they are recorded, so unloading releases the same names
		// that were loaded.
		for (int i = 0; i < dependencies.Length; ++i)
			dependencies[i] = RemapVariantName(dependencies[i]);

		// A name already recorded has had its dependencies requested, so they are not requested again.
		if (m_Dependencies.ContainsKey(assetBundleName))
			return;

		// Record and load all dependencies.
		m_Dependencies.Add(assetBundleName, dependencies);
		// The check above keeps this Add from meeting an existing entry.
		for (int i = 0; i < dependencies.Length; i++)
		{
			if (bAsynch)
				LoadAssetBundleInternal(dependencies[i], false);
			else
				LoadAssetBundleInternalSynch(dependencies[i]);
		}

	}
	public static void UnloadAssetBundle(string assetBundleName)
	{
		// The bundle's own reference is released before those of its dependencies.
		UnloadAssetBundleInternal(assetBundleName);
		UnloadDependencies(assetBundleName);
	}


	protected static void UnloadDependencies(string assetBundleName)
	{
		string[] dependencies = null;
		// Nothing is released when no dependencies were recorded under this exact name.
		if (!m_Dependencies.TryGetValue(assetBundleName, out dependencies))
			return;

		// Loop dependencies.
		foreach (var dependency in dependencies)
		{
			UnloadAssetBundleInternal(dependency);
		}

		m_Dependencies.Remove(assetBundleName);
	}

	protected static void UnloadAssetBundleInternal(string assetBundleName)
	{
		if (string.IsNullOrEmpty(assetBundleName)) { return; }
		assetBundleName = assetBundleName.ToLower();
		string error;
		// Null while a dependency is still loading or an error is recorded for the name, and
		// nothing is released then.
		LoadedAssetBundle bundle = GetLoadedAssetBundle(assetBundleName, out error);
		if (bundle == null) return;

		if (--bundle.m_ReferencedCount == 0)
		{
			// Unload(false) frees the bundle but keeps assets already loaded from it.
			bundle.m_AssetBundle.Unload(false);
			m_LoadedAssetBundles.Remove(assetBundleName);
		}
	}

	void Update()
	{
		// Advances operations whose bundle was already loaded, for which no load coroutine calls
		// UpdateInternal. Only the shared instance does it, as each Initialize adds a manager object.
		if (this == Instance && m_InProgressOperations.Count > 0)
			UpdateInternal();
	}

	void UpdateInternal()
	{
		// Finished keys are removed after the loop, because changing a Dictionary while
		// enumerating it throws.
		List<string> todelete = new List<string>();
		foreach (KeyValuePair<string, AssetBundleCreateRequest> kvp in m_loadingBundles)
		{
			AssetBundleCreateRequest req = kvp.Value;

			if (null == req)
			{
				// A recorded error makes GetLoadedAssetBundle return null for that name.
				m_DownloadingErrors[kvp.Key] = "Loading error:" + kvp;
				todelete.Add(kvp.Key);
				continue;
			}

			if (req.isDone)
			{
				if (null == req.assetBundle)
				{
					m_DownloadingErrors[kvp.Key] = "Loading error:" + kvp;
				}
				else
				{
					LoadedAssetBundle loaded = new LoadedAssetBundle(req.assetBundle);
					int pending;
					if (m_PendingReferences.TryGetValue(kvp.Key, out pending))
						loaded.m_ReferencedCount += pending;
					m_LoadedAssetBundles.Add(kvp.Key.ToLower(), loaded);
				}
				todelete.Add(kvp.Key);
			}
		}

		foreach (var s in todelete)
		{
			AssetBundleCreateRequest iter = m_loadingBundles[s];
			m_loadingBundles.Remove(s);
			m_PendingReferences.Remove(s);
		}

		// Update all in progress operations
		for (int i = 0; i < m_InProgressOperations.Count; )
		{
			if (!m_InProgressOperations[i].Update())
			{
				m_InProgressOperations.RemoveAt(i);
			}
			else
				i++;
		}
	}

	// Load asset from the given assetBundle.
	public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, System.Type type)
	{
		AssetBundleLoadAssetOperation operation = null;

		// The bundle load starts first; the returned operation is queued and advanced by
		// UpdateInternal.
		LoadAssetBundle(assetBundleName);

		operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
		m_InProgressOperations.Add(operation);
		return operation;
	}
	public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
	{
		AssetBundleLoadOperation operation = null;

		LoadAssetBundle(assetBundleName);

		operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, isAdditive);
		m_InProgressOperations.Add(operation);
		return operation;
	}
}
