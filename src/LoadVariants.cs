/*
 * After the manifest loads, sets the variants the manager prefers when remapping bundle names,
 * then releases one reference to the variant scene bundle.
 */
using System.Collections;
using UnityEngine;

public class LoadVariants : BaseLoader
{
	public string variantSceneAssetBundle = "variants/variant-scene.unity3d";
	public string variantSceneName = "variant-scene";
	public string[] activeVariants = new string[] { "hd" };


	private IEnumerator Start()
	{
        yield return StartCoroutine(Initialize());
        // Manually control the active variants.
        AssetBundleManager.Variants = activeVariants;

        AssetBundleManager.UnloadAssetBundle(variantSceneAssetBundle);
    }
}
