/// <summary>
/// Talent groups (LordTalentDataCenter.curGroupID); 0 is none picked yet.
/// </summary>
public enum TalentGroup
{
    Group1 = 1,
    Group2 = 2,
    Group3 = 3,
}
