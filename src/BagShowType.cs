/// <summary>
/// Tabs of the bag page, numbered 1 to 4 like the tabs; the value is ItemPB.PkgType.
/// </summary>
public enum BagShowType
{
    Res = 1,
}
