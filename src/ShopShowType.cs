/// <summary>
/// Shop tabs; the value is the shop row's subtype.
/// </summary>
public enum ShopShowType
{
    Supply = 1,
    Battle = 2,
    Dress = 3,
    Other = 4,
}
