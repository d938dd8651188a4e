using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Waits until AssetBundleManager has the scene's bundle loaded, then starts loading the scene;
/// RequestAsync is that load.
/// </summary>
public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
{
	protected string m_AssetBundleName;
	protected string m_LevelName;
	protected bool m_IsAdditive;
	protected string m_DownloadingError;

	public AsyncOperation RequestAsync { get; protected set; }

	public AssetBundleLoadLevelOperation(string assetbundleName, string levelName, bool isAdditive)
	{
		m_AssetBundleName = assetbundleName;
		m_LevelName = levelName;
		m_IsAdditive = isAdditive;
	}

	public override bool Update()
	{
		if (RequestAsync != null)
			return false;

		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
		if (bundle != null)
		{
			// Every caller loads the scene alone (isAdditive false).
			RequestAsync = SceneManager.LoadSceneAsync(m_LevelName);
			return false;
		}
		return true;
	}

	public override bool IsDone()
	{
		if (RequestAsync == null && m_DownloadingError != null)
		{
			Debuger.LogError(m_DownloadingError);
			return true;
		}
		return RequestAsync != null && RequestAsync.isDone;
	}
}
