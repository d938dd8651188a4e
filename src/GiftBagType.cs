/// <summary>
/// Gift bags of the list; the value is the GiftGradePB id (GiftBagProxy drops the finished newcomer
/// gift as entry 2, GiftBagMainItem reads the online gift as 1).
/// </summary>
public enum GiftBagType
{
    OnLineGift = 1,
    NewGiftBag = 2,
    SginGift = 3,
    MonthCard = 4,
}
