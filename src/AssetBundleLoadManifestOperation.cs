/*
 * Loads the manifest asset through the full asset-load path and, once its request is done, stores
 * it as the manager's shared manifest, which ends the operation.
 */
using UnityEngine;

public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
{
	public AssetBundleLoadManifestOperation(string bundleName, string assetName, System.Type type)
	: base(bundleName, assetName, type)
	{
	}

	public override bool Update()
	{
		base.Update();

		if (m_Request != null && m_Request.isDone)
		{
			AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
			return false;
		}
		else
			return true;
	}
}
