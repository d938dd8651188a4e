/// <summary>
/// Subtypes (ItemPB.Subtypes) of the VIP shop's items: VIP time exchange and VIP points.
/// </summary>
public enum SubType
{
    VIPExchange = 10001,
    VipPoint = 10002,
}
