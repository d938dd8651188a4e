/// <summary>
/// Item subtypes (QuickBuyMsgBody.subType) of the lion's quick-buy windows: exp items and power items.
/// </summary>
public static class QuickBuyUseSubType
{
    public const int lion = 1112;
    public const int lionPower = 1113;
}
