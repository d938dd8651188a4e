/// <summary>
/// The two pages of the bag and shop window.
/// </summary>
public enum BagMainWinType
{
    Bag,
    Shop,
}
