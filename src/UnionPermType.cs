/// <summary>
/// 联盟权限ID (UnionMemberDataCenter.CheckPerms, the UnionPermission table's ids)
/// </summary>
public enum UnionPermType
{
    UnionFestActivity = 133,    //联盟节日活动
}
