/// <summary>
/// A member's special grade (office), numbered as UnionPermisssionDataCenter reads them.
/// </summary>
public enum ECustomerMember
{
    mars = 201,
    diplomatis = 202,
    tutor = 203,
    recruit = 204
}
