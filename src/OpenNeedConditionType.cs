/// <summary>
/// Condition code of a "type,value" segment of TalentGroupTypePB.OpenTree.
/// </summary>
public enum OpenNeedConditionType
{
    UserLevel = 1,
    VIPLevel = 2,
}
