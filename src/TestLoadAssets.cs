/*
 * Starts an asynchronous GameObject load for the bundle name set in the inspector, with no
 * callback receiving it.
 */
using UnityEngine;

public class TestLoadAssets : MonoBehaviour
{
	int i = 0;
	public string bundleName = string.Empty;
	public string assetName = string.Empty;

	void Start()
	{
		
		LoadAssets.LoadAsync<GameObject>(bundleName, null);
	}
	
	void Update()
	{
		if(i++ == 200)
		{
		}
	}
}
