/*
 * Central loader and object pool hub, used as a singleton. Construction builds a persistent
 * PoolManager root object with three SpawnPools: Effect, Common and UI. The spawn and release
 * methods pick one of these or a caller-given pool; they spawn from prefabs the pool already knows
 * or from a freshly loaded asset, and reparent instances under the pool on release. LoadAsync
 * keeps each path in an in-flight or a finished table, so concurrent requests share one
 * AssetResource and later ones are answered from the finished entry. Load and LoadAll load
 * synchronously from Resources or, in asset bundle mode, through LoadAssets.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class ResourceMgr : Singleton<ResourceMgr>
{
	protected PathologicalGames.SpawnPool effectPool;

	public PathologicalGames.SpawnPool EffectPool {
		get {
			return effectPool;
		}
		set {
			effectPool = value;
		}
	}

	protected PathologicalGames.SpawnPool commonPool;

	public PathologicalGames.SpawnPool CommonPool{
		get {
			return commonPool;
		}
		set {
			commonPool = value;
		}
	}

	protected PathologicalGames.SpawnPool uiPool;

	public PathologicalGames.SpawnPool UIPool{
		get {
			return uiPool;
		}
		set {
			uiPool = value;
		}
	}

	protected  GameObject poolManager;

	/// <summary>
	/// 正在下载的资源
	/// </summary>
	public Dictionary<string,AssetResource> downloadingRes = new Dictionary<string,AssetResource>();

	/// <summary>
	/// 下载完成的资源
	/// </summary>
    public Dictionary<string, AssetResource> downloadedRes = new Dictionary<string, AssetResource>();

	/// <summary>
	/// 下载出错的资源
	/// </summary>
    public Dictionary<string, AssetResource> errorRes = new Dictionary<string, AssetResource>();

    /// <summary>
    /// Any value outside these three falls back to the common pool in LoadObject and ReleaseObj.
    /// </summary>
    public enum PoolType
    {
        effect = 0x01,
        common = 0x02,
        ui = 0x03
    }

	public ResourceMgr()
	{
		Init ();
	}

    public void Init()
    {
        // Init runs from the constructor, so the pools exist as soon as the singleton is first
        // used; DontDestroyOnLoad keeps the root across scene loads.
        poolManager = new GameObject("PoolManager");
        poolManager.transform.localPosition = Vector3.zero;
        poolManager.transform.localRotation = Quaternion.identity;
        poolManager.transform.localScale = Vector3.one;
        GameObject.DontDestroyOnLoad(poolManager);
        effectPool = PathologicalGames.PoolManager.Pools.Create("Effect");
        commonPool = PathologicalGames.PoolManager.Pools.Create("Common");
        uiPool = PathologicalGames.PoolManager.Pools.Create("UI");
        ComUtil.AttachIdentity(poolManager.transform, effectPool.transform);
        ComUtil.AttachIdentity(poolManager.transform, commonPool.transform);
        ComUtil.AttachIdentity(poolManager.transform, uiPool.transform);
    }

    public void UnInit()
    {
        // Destroys the root created by Init and clears the effect and common pool references.
        GameObject.Destroy(poolManager);
        commonPool = null;
        effectPool = null;
    }

    /// <summary>
    /// 异步加载Object
    /// </summary>
    /// <param name="location"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public AssetResource LoadAsync(string location, Callback<AssetResource> callback, LoadType type = LoadType.Resources)
    {
		return LoadAsync<UnityEngine.Object>( location, callback, type);
    }

    /// <summary>
    /// 异步加载Object
    /// </summary>
    /// <param name="location"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
	public AssetResource LoadAsync<T>(string location, Callback<AssetResource> callback, LoadType type = LoadType.Resources) where T : UnityEngine.Object
    {

        if (string.IsNullOrEmpty(location))
        {
            return null;
        }

        if (callback == null)
        {
            return null;
        }
        AssetResource downloadingAsset = null;
        // An unfinished request for the same path gets the new callback chained on, so one load
        // serves every waiting caller.
        if (downloadingRes.TryGetValue(location, out downloadingAsset))
        {
            if (!downloadingAsset.downloaded)
            {
                downloadingAsset.callback += callback;
                return downloadingAsset;
            }
        }

        AssetResource downloadedAsset = null;
        // A finished resource is handed to the callback synchronously, before this method returns.
        if (downloadedRes.TryGetValue(location, out downloadedAsset))
        {
            if (callback != null)
            {
                callback(downloadedAsset);
            }
            return downloadedAsset;
        }

		AssetResource assetRes = new AssetResource ();
		assetRes.path = location;
		assetRes.type = type;
		assetRes.callback = callback;
		// StartLoad registers the new entry in downloadingRes, so later calls for this path reach
		// the in-flight branch above.
		assetRes.StartLoad<T> ();
        return assetRes;
    }

	/// <summary>
	/// 异步加载Object
	/// </summary>
	/// <param name="location"></param>
	/// <param name="callback"></param>
	/// <returns></returns>
	public AssetResource LoadAsyncTask(string location, Callback<AssetResource> callback)
	{

		if (string.IsNullOrEmpty(location))
		{
			return null;
		}

		if (callback == null)
		{
			return null;
		}

		AssetResource assetRes = new AssetResource ();
		assetRes.path = location;
		assetRes.callback = callback;
		// The resource is not entered into either table and no existing entry is looked up, so
		// each call makes a separate request; type keeps its default value.
		assetRes.task = new CoroutineTask(assetRes.LoadAsyncCoroutine<UnityEngine.Object>(assetRes),true);
		return assetRes;
	}
    /// <summary>
    /// 本地加载(适合加载配置文件等)
    /// </summary>
    /// <param name="prefab"></param>
    /// <returns></returns>
    public T Load<T>(string prefab, LoadType type = LoadType.Resources) where T: UnityEngine.Object
    {
        T t = null;

        // Only LoadType.Resources loads anything; any other type returns null.
        if (type == LoadType.Resources)
        {
            if (!AssetsModelMgr.IsAssetBundleModel)
            {
                t = Resources.Load<T>(prefab);
            }
            else
            {
                return LoadAssets.Load<T>(prefab);
            }
        }
        else if(type == LoadType.Assetbundle)
        {

        }
        return t;
    }

    /// <summary>
    /// 本地加载(适合加载配置文件等)
    /// </summary>
    /// <param name="prefab"></param>
    /// <returns></returns>
    public T[] LoadAll<T>(string prefab, LoadType type = LoadType.Resources) where T: UnityEngine.Object
    {
        T[] t = null;

        // As in Load, types other than LoadType.Resources return null.
        if (type == LoadType.Resources)
        {
            if (!AssetsModelMgr.IsAssetBundleModel)
            {
                t = Resources.LoadAll<T>(prefab);
            }
            else
            {
                return LoadAssets.LoadAll<T>(prefab);
            }
        }
        else if(type == LoadType.Assetbundle)
        {

        }
        return t;
    }

    public GameObject LoadObject(string location, PoolType poolType = PoolType.ui, LoadType type = LoadType.Resources)
    {
        Transform prefab = null;

        SpawnPool pool = null;

        // Chooses the pool by type; the prefab lookup below uses the location string as its key.
        if (poolType == PoolType.common)
        {
            pool = commonPool;
        }
        else if (poolType == PoolType.effect)
        {
            pool = effectPool;
        }
        else if (poolType == PoolType.ui)
        {
            pool = uiPool;
        }
        else
        { 
            //dynamic
            pool = commonPool;
        }

        //Pool里面是否包含了prefab
        bool contain = pool.prefabs.TryGetValue(location, out prefab);

        //不Pool里面不包括则加载
        if (!contain)
        {
            // Prefabs the pool does not yet know are loaded here; the explicit cast throws if the
            // asset at location is not a GameObject, and a missing asset returns null.
            GameObject go = (GameObject)Load<Object>(location, type);
            if (go == null)
            {
                return null;
            }
            prefab = go.transform;
        }

        Transform instance = pool.Spawn(prefab);
        return instance.gameObject;
    }

    public GameObject SpawnObj(SpawnPool pool, string location)
    {
		if (pool == null)
		{
			Debuger.Log ("对象池为空。");
			return null;
		}
		Transform tran = null;
        // Only prefabs already listed in pool.prefabs can be spawned; a listed entry that is null,
        // e.g. a destroyed prefab, is removed so later calls miss it too, and null is returned.
        bool isContain = pool.prefabs.TryGetValue(location, out tran);
        if (isContain == true)
        {
            if (tran == null)
            {
                pool.prefabs.Remove(location);
                return null;
            }
        }
        else
        {
            return null;
        }
        var instance = pool.Spawn(tran);
		if (instance != null) {
			// The spawned instance is detached to the scene root, so ReleaseObj reparents it
			// before despawning.
			instance.parent = null;
			return instance.gameObject;
		}
		return null;
    }

    /// <summary>
    /// 本地释放资源
    /// </summary>
    /// <param name="pool"></param>
    /// <param name="gameObjectInstance"></param>
    public void ReleaseObj(SpawnPool pool, GameObject gameObjectInstance)
    { 
		if (pool == null)
		{
			Debuger.Log ("对象池为空。");
			return ;
		}
		 // Reparenting under the pool before Despawn restores the hierarchy that SpawnObj undid.
		 gameObjectInstance.transform.parent = pool.transform;
        pool.Despawn(gameObjectInstance.transform);
		 
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    /// <param name="inst"></param>
	public void ReleaseObj(GameObject inst,PoolType poolType = PoolType.ui)
	{
        // Pool selection mirrors LoadObject, so release with the same PoolType used to spawn.
        SpawnPool pool = null;

        if (poolType == PoolType.common)
        {
            pool = commonPool;
        }
        else if (poolType == PoolType.effect)
        {
            pool = effectPool;
        }
        else if (poolType == PoolType.ui)
        {
            pool = uiPool;
        }
        else
        { 
            //dynamic
            pool = commonPool;
        }
		
		if (pool == null)
		{
			Debuger.Log ("对象池为空。");
			return ;
		}
        inst.transform.parent = pool.transform;
        pool.Despawn(inst.transform);
	}

    /// <summary>
    /// 通用物体Pool
    /// </summary>
    /// <param name="loaction"></param>
    /// <returns></returns>
    public GameObject SpawnCommon(string loaction)
    {
		return SpawnObj (commonPool, loaction);
    }

	public GameObject SpawnCommonSimple(GameObject obj)
	{
		// Spawns straight from the given object rather than by path, and copies its name onto the
		// instance.
		var instance = commonPool.Spawn (obj.transform);
		if (instance == null) {
			return null;
		}
		instance.parent = null;
		instance.name = obj.name;
		return instance.gameObject;
	}

    /// <summary>
    /// 特效池
    /// </summary>
    /// <param name="location"></param>
    /// <returns></returns>
    public GameObject SpawnEffect(string location)
    {
		return SpawnObj (effectPool, location);
    }

	public GameObject SpawnEffectSimple(GameObject obj)
	{
		// Unlike SpawnCommonSimple, the instance keeps the name the pool gives it.
		var instance = effectPool.Spawn (obj.transform);
		if (instance == null) {
			return null;
		}
		instance.parent = null;
		return instance.gameObject;
	}

    /// <summary>
    /// 通用物体Pool
    /// </summary>
    /// <param name="obj"></param>
    public void ReleaseCommonObj(GameObject obj)
    {
		// A null object is ignored instead of reaching ReleaseObj.
		if (obj == null)
		{
			return;
		}
		ReleaseObj (commonPool, obj);
    }

    /// <summary>
    /// 特效池
    /// </summary>
    /// <param name="obj"></param>
    public void ReleaseEffect(GameObject obj)
    {
		// Same null guard as ReleaseCommonObj.
		if (obj == null)
		{
			return;
		}
		ReleaseObj (effectPool, obj);
    }
}
