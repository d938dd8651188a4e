/// <summary>
/// Ids of the windows that carry a red dot.
/// </summary>
public class WindowID
{
    /// <summary>
    /// Gift bag items; the values are the GiftBagType ids that the gift list marks.
    /// </summary>
    public enum GiftBagWindowId
    {
        SignInGiftItem = GiftBagType.SginGift,
        NewPlayerGiftItem = GiftBagType.NewGiftBag,
        MonthCardWindow = GiftBagType.MonthCard,
    }
}
