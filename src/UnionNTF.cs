/// <summary>
/// Message names under the name CityMediator uses; each value is the one UnionNotifyPublic holds.
/// </summary>
public class UnionNTF
{
    public const string UPDATE_SELF_BUILD_APPLY_HELP = UnionNotifyPublic.UPDATE_SELF_BUILD_APPLY_HELP;
    public const string REMOVE_SELF_BUILD_APPLY_HELP = UnionNotifyPublic.REMOVE_SELF_BUILD_APPLY_HELP;
    public const string UPDATE_MEMBER_BUILD_NEED_HELP = UnionNotifyPublic.UPDATE_MEMBER_BUILD_NEED_HELP;
}
