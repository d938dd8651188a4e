/*
 * Exposes scene loading as a coroutine that runs BaseLoader's level load for the named scene.
 */
using System.Collections;
using UnityEngine;

public static class LoadScenes
{
    public static IEnumerator LoadSceneAsync(string level, Callback<AsyncOperation> cbOnStartLoad)
    {
        yield return BaseLoader.Instance.StartLoadLevel(level, cbOnStartLoad);
    }
}
