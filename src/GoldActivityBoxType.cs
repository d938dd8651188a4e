/// <summary>
/// Reward lists of the gold activity (GoldActivityRewardPB.Type).
/// </summary>
public enum GoldActivityBoxType
{
    GoldActivityLogin = 1,
    RankingReward = 2,
    UnionRankingReward = 3,
}
