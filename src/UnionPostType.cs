/// <summary>
/// Union grade of a player (PrivilegeMgr's grade map); Vistor is the grade of a player with no entry.
/// </summary>
public enum UnionPostType
{
    Vistor = 0,
}
