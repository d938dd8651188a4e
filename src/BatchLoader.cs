using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads a list of paths and calls the batch callback once every path has reported either success
/// or failure.
/// </summary>
public class BatchLoader : Singleton<BatchLoader>
{
    protected Callback<List<AssetResource>, LoadResult> callback;

    public List<string> downloadLst = new List<string>();

	public List<string> errorLst = new List<string>();

	/// <summary>
	/// 已加载完成的资源
	/// </summary>
	public List<AssetResource> downloadedResLst = new List<AssetResource> ();

	public void LoadRes(List<string> pathLst, Callback<List<AssetResource>, LoadResult> callback, LoadType type = LoadType.Resources)
	{
		LoadRes<UnityEngine.Object>(pathLst, callback, type);
	}

    /// <summary>
    /// 异步加载资源
    /// </summary>
    /// <param name="pathLst"></param>
    /// <param name="callback"></param>
    /// <param name="type"></param>
	public void LoadRes<T>(List<string> pathLst, Callback<List<AssetResource>, LoadResult> callback, LoadType type = LoadType.Resources) where T : UnityEngine.Object
    {
        downloadLst.Clear();
        errorLst.Clear();
        downloadedResLst = new List<AssetResource>();
        downloadLst.AddRange(pathLst);
        downloadLst.RemoveAll(string.IsNullOrEmpty);
        this.callback = callback;

        for (int i = 0; i < downloadLst.Count; i++)
        {
            string path = downloadLst[i];
            // Empty paths are not requested.
            if (string.IsNullOrEmpty(path))
            {
                continue;
            }

			Singleton<ResourceMgr>.Instance.LoadAsync<T>(path, LoadResComplete, type);
        }
    }

	public void CancelLoad()
	{
		CancelLoad<UnityEngine.Object> ();

	}

	public void CancelLoad<T>() where T : UnityEngine.Object
    {		
		if (downloadedResLst == null) {
			return;
		}

		// StopLoad only acts on requests that have started and are not yet downloaded: the batch's
		// paths still in ResourceMgr's in-flight table.
		for (int i = 0; i < downloadLst.Count; i++) {
			AssetResource res;
			if (Singleton<ResourceMgr>.Instance.downloadingRes.TryGetValue (downloadLst [i], out res)) {
				res.StopLoad<T> ();
			}
		}

		downloadedResLst.Clear ();
	}

	public bool IsComplete()
	{
		// Completion is reached when successes plus failures equal the requested count. For
		// example, 5 paths with 4 loaded and 1 failed gives 5.
		var total =  errorLst.Count + downloadedResLst.Count;
		if( total == downloadLst.Count)
		{
			return true;
		}

		return false;
	}

	protected void LoadResComplete(AssetResource asset)
	{
		// A result counts as loaded if it carries an object or bytes; a failed load is marked
		// downloaded too, with neither.
		if (asset.resObj != null || asset.bytes != null) 
		{
			downloadedResLst.Add (asset);
		} 
		else 
		{
			downloadedResLst.Remove (asset);
			errorLst.Add (asset.path);
		}

		if (IsComplete()) {
			// If any path failed, the result is LoadFailed, but the loaded resources are still
			// passed along.
			if (errorLst.Count > 0)
				callback (downloadedResLst, LoadResult.LoadFailed);
			else
				callback (downloadedResLst, LoadResult.LoadSucess);
		}
	}
}
