/*
 * Singleton whose generic Load returns null for any bundle name.
 */
using UnityEngine;

public class SyncBaseLoader : SingletonMB<SyncBaseLoader>
{
    public T Load<T>(string bundleName) where T : UnityEngine.Object
    {
        return null;
    }
}
