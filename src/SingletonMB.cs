using UnityEngine;

/// <summary>
/// Single instance of a MonoBehaviour: the first one that wakes up (such as the components that
/// Main adds to its own object), else one made on first access to Instance, on a GameObject of its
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

    protected void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
    }
}
