/// <summary>
/// The rank types end at count, which is 3; the grades R1 to R5 are 101 to 105.
/// </summary>
public enum UnionRankType
{
    none = 0,
    UnionPower = 1, //联盟排行
    UnionEliminate = 2, //杀敌排行
    count,
}
public enum UnionRGrade
{
    R1 = 101,
    R2 = 102,
    R3 = 103,
    R4 = 104,
    R5 = 105,
}
