/// <summary>
/// Donation rank periods: None is 0, then Daily, Weekly and History are 1 to 3.
/// </summary>
public enum UnionDonateRankType
{
    None = 0,
    Daily = 1,
    Weekly = 2,
    History = 3,
}
