/// <summary>
/// Where assets come from: embedded in the build (Resources) or from downloaded asset bundles.
/// </summary>
public enum AssetsModel
{
    Embeded,
    Asset_bundle,
}
