/// <summary>
/// A pooled UI object that returns its own pooled children before it goes back to the pool.
/// </summary>
public interface IPoolRelease
{
    void ReleaseToPool();
}
