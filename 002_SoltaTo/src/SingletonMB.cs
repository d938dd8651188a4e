using UnityEngine;

/// <summary>
/// Single instance of a MonoBehaviour: made on first access to Instance, on a GameObject of its
/// own that survives scene loads. Made again if that object has been destroyed.
/// </summary>
public class SingletonMB<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                instance = go.AddComponent<T>();
            }
            return instance;
        }
    }
}
