/// <summary>
/// Null is -1 so Apply becomes 0 and Food through Free follow as 1 to 8; adding a member shifts
/// every later value.
/// </summary>
public enum TipType
{
    Null = -1,//无提示
    Apply,//【资源】升满【v】级
    Food,//【消耗】口粮
    Gold,//【消耗】金币
    Help,//【消耗】帮助
    Iron,//【消耗】铁矿
    Soldier,//【消耗】军队
    Stone,//【消耗】石材
    Wood,//【消耗】木材
    Free,//【消耗】完全免费
}
