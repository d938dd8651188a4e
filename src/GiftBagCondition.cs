/// <summary>
/// One entry of the gift bag list: which gift, whether it is drawn (0 not yet, 1 drawn), the
/// notification that opens its window and its sort weight.
/// </summary>
public class GiftBagCondition
{
    public int GiftId;
    public int DrawCondition;
    public string GotoWndPath;
    public int Importance;
}
