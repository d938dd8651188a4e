/// <summary>
/// Guild permission ids; 111 is the one UnionTechMgr checks before a tech upgrade.
/// </summary>
public enum PermissionType
{
    TECHNOLOGY_UPLEVELE = 111
}
