/// <summary>
/// The new player gift bag is drawn once a day for seven days.
/// </summary>
public enum newGiftBagMax
{
    maxNum = 7,
}
