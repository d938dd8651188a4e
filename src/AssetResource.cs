/*
 * Holds one asynchronous load request keyed by path and moves it through ResourceMgr's
 * downloadingRes and downloadedRes tables. StartLoad runs LoadAsyncCoroutine either through a
 * supplied CoroutineTask or on the CoroutineUtils singleton, and registers the path as in flight.
 * The coroutine fills resObj or bytes according to type, then LoadComplete moves the entry to the
 * downloaded table and the callback fires. StopLoad halts an unfinished load and drops the
 * in-flight entry.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class AssetResource
{
	/// <summary>
	/// 资源路径
	/// </summary>
	public string path = string.Empty;

	public UnityEngine.Object resObj;

	public byte[] bytes;

	/// <summary>
	/// 加载完成回调
	/// </summary>
	public Callback<AssetResource> callback;

	public CoroutineTask task;

	public bool startLoad;

	private Coroutine loadCoroutine;

	/// <summary>
	/// 加载类型
	/// </summary>
	public LoadType type;

	public bool downloaded = false;

	public void StartLoad<T> () where T : UnityEngine.Object
	{
		if (task != null) {
			task.Start ();
		} else {
			startLoad = true;
			// startLoad is set only on this branch, so StopLoad acts only on coroutine-driven
			// loads.
			loadCoroutine = SingletonMB<CoroutineUtils>.Instance.StartCoroutine (LoadAsyncCoroutine<T> (this));
		}

        // Dictionary.Add throws if the path is already in flight; ResourceMgr.LoadAsync avoids
        // this by reusing an unfinished entry for the same path.
        ResourceMgr.Instance.downloadingRes.Add(path, this);
    }

    public void StopLoad<T>() where T : UnityEngine.Object
    {
        if (startLoad && !downloaded)
        {
            if (task != null)
            {
                task.Stop();
            }
            else
            {
                if (loadCoroutine != null)
                {
                    SingletonMB<CoroutineUtils>.Instance.StopCoroutine(loadCoroutine);
                    loadCoroutine = null;
                }
            }
            if (Singleton<ResourceMgr>.Instance.downloadingRes.ContainsKey(path))
            {
                Singleton<ResourceMgr>.Instance.downloadingRes.Remove(path);
            }
        }
    }

    public void LoadComplete()
    {
        // A second completion for a path already in downloadedRes is logged and ignored, and
        // downloaded stays unchanged.
        if (Singleton<ResourceMgr>.Instance.downloadedRes.ContainsKey(path))
        {
            Debuger.LogError("加载的资源已经包含了。");
            return;
        }

        Singleton<ResourceMgr>.Instance.downloadingRes.Remove(path);
        Singleton<ResourceMgr>.Instance.downloadedRes.Add(path, this);
        downloaded = true;
    }

    /// <summary>
    /// 异步加载Asset
    /// </summary>
    /// <returns></returns>
    public IEnumerator LoadAsyncCoroutine<T>(AssetResource assetRes) where T : UnityEngine.Object
    {
        if (assetRes == null)
        {
            yield return null;
        }

        //加载本地资源
        if (type == LoadType.Resources)
        {
            if(!AssetsModelMgr.IsAssetBundleModel)
            {
                // Without asset bundle mode the load is synchronous, so completion and the
                // callback happen before the coroutine's first yield.
                assetRes.resObj = Resources.Load<T>(assetRes.path);
                assetRes.LoadComplete();
                if (assetRes.callback != null)
                {
                    assetRes.callback(assetRes);
                }
            }
            else
            {
                LoadAssets.LoadAsync<UnityEngine.Object>(assetRes.path, (obj) =>
                    {
                        // The as cast gives null if the loaded object is not a T, which leaves
                        // resObj empty.
                        assetRes.resObj = obj as T;
                        assetRes.LoadComplete();
                        if (assetRes.callback != null)
                        {
                            assetRes.callback(assetRes);
                        }
                    });

            }
        }
        else
        {
            WWW www = null;
            string initialPath = string.Empty;
            if (AssetsModelMgr.IsAssetBundleModel)
            {
                initialPath = LoadAssets.CorrectAssetPath(assetRes.path);
            }
            else
            {
                initialPath = assetRes.path;
            }
            www = new WWW(initialPath);
            yield return www;
            // On error resObj and bytes stay null, yet LoadComplete and the callback still run, so
            // callers detect failure by both being empty.
            if(www.isDone && string.IsNullOrEmpty(www.error))
            {
                if (type == LoadType.Assetbundle)
                    assetRes.resObj = www.assetBundle;
                else if(type == LoadType.Binary)
                    assetRes.bytes = www.bytes;
                if (www != null)
                {
                    www.Dispose();
                    www = null;
                }
            }
            else 
            {
                Debuger.LogError(initialPath + "下载出错" + www.error);
            }
            assetRes.LoadComplete();
            if (assetRes.callback != null)
            {
                assetRes.callback(assetRes);
            }
        }
        yield return null;
    }

}
