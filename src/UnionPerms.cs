/// <summary>
/// Guild ids the shop and the special grade windows check: the four special grades (201 to 204, as
/// UnionPermisssionDataCenter numbers them) and the shop's stock-buying permission.
/// </summary>
public enum UnionPerms
{
    /// <summary>
    /// No file names its number; permission ids run from 101 and the ones named elsewhere are
    /// 105, 111, 113, 125, 128, 131 and 132.
    /// </summary>
    IN_GOODS = 115,
    COMMANDER = 201,
    POINTPATROL = 202,
    HELPPATROL = 203,
    RECRUIT = 204
}
