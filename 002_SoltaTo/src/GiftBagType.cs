/// <summary>
/// Gift bags of the list; the value is the GiftGradePB id.
/// </summary>
public enum GiftBagType
{
    OnLineGift = 1,
    SginGift = 2,
    NewGiftBag = 3,
    MonthCard = 4,
}
