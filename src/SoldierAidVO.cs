/// <summary>
/// Carries the current aid count AidNum and its cap AidMax, which SoldierAidWindow shows as
/// AidNum/AidMax and turns into a remaining limit.
/// </summary>
public class SoldierAidVO
{
    public int AidMax { get; set; }

    public int AidNum { get; set; }
}
