/*
 * Holds one static switch between embedded and asset-bundle asset modes, set by two setters and
 * read as a flag.
 */
using UnityEngine;

public class AssetsModelMgr 
{
	public static AssetsModel assetModel;

	public static bool IsAssetBundleModel { get { return assetModel == AssetsModel.Asset_bundle; } }

	public static void SetEmbededModel() { assetModel = AssetsModel.Embeded; }

	public static void SetAssetBundleModel() { assetModel = AssetsModel.Asset_bundle; }
}
