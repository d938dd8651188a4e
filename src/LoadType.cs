/// <summary>
/// Where ResourceMgr loads an asset from.
/// </summary>
public enum LoadType
{
    Resources,
    Assetbundle,
    Binary,
}

/// <summary>
/// Outcome of a BatchLoader batch.
/// </summary>
public enum LoadResult
{
    LoadSucess,
    LoadFailed,
}
