/// <summary>
/// Talent trees (TalentTechTypePB.Tree), as LordTalentDataCenter reads them.
/// </summary>
public enum LordTalentType
{
    Fight = 1,
    Growth = 2,
    Assist = 3,
}
