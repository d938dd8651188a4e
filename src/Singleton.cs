/// <summary>
/// Lazily created single instance of T, made on first access to Instance.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }

    /// <summary>
    /// Called when the scene that the instance serves goes away; subclasses release and reset what
    /// they hold there. The instance itself stays for the next scene.
    /// </summary>
    public virtual void OnDestroy()
    {
    }
}
