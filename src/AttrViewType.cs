/// <summary>
/// AttributePB.ViewType of the lord's attributes (PlayerAttr), and AttributePB.Type of its four pages
/// in the profile's order: resource, develop, military, defend.
/// </summary>
public enum AttrViewType
{
    AttrViewType_PlayerAttr = 1,
    AttrViewType_Res = 1,
    AttrViewType_Develop = 2,
    AttrViewType_Military = 3,
    AttrViewType_Defend = 4,
}
