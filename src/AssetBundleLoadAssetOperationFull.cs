using UnityEngine;

/// <summary>
/// Waits until AssetBundleManager has the bundle loaded, then loads the asset from it.
/// </summary>
public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
{
	protected string m_AssetBundleName;
	protected string m_AssetName;
	protected System.Type m_Type;
	protected string m_DownloadingError;
	protected AssetBundleRequest m_Request = null;

	public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type)
	{
		m_AssetBundleName = bundleName;
		m_AssetName = assetName;
		m_Type = type;
	}

	/// <summary>
	/// Null until the asset has loaded, or when it is not a T.
	/// </summary>
	public override T GetAsset<T>()
	{
		if (m_Request != null && m_Request.isDone)
			return m_Request.asset as T;
		return null;
	}

	/// <summary>
	/// Starts the asset load once the bundle is there; returns false (drop from the manager's
	/// list) from then on, true while the bundle is still loading.
	/// </summary>
	public override bool Update()
	{
		if (m_Request != null)
			return false;

		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
		if (bundle != null && bundle.m_AssetBundle != null)
		{
			m_Request = bundle.m_AssetBundle.LoadAssetAsync(m_AssetName, m_Type);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Done when the asset has loaded, or when the bundle failed to load.
	/// </summary>
	public override bool IsDone()
	{
		if (m_Request == null && m_DownloadingError != null)
		{
			Debuger.LogError(m_DownloadingError);
			return true;
		}
		return m_Request != null && m_Request.isDone;
	}
}
