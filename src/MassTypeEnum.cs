/// <summary>
/// 集结一方的类型: a player or a place (circle)
/// </summary>
public enum MassTypeEnum
{
    Player = 0,     //玩家
    Circle,         //地点
}
