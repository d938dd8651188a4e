/// <summary>
/// Rank types of RankChartInfoResp: the four lord boards, then the two alliance boards.
/// </summary>
public enum RankInfoType
{
    LordPower = 1,
    LordEliminate = 2,
    LordCastle = 3,
    LordLv = 4,
    UnionPower = 5,
    UnionEliminate = 6,
}
