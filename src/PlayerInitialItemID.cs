/// <summary>
/// 玩家初始物品ID (ItemPB.ID): the resources and counted goods whose change the main window shows.
/// </summary>
public enum PlayerInitialItemID
{
    Food = ItemBaseType.Food,
    Wood = ItemBaseType.Wood,
    Iron = ItemBaseType.Iron,
    Silver = ItemBaseType.Silver,
    Gold = ItemBaseType.Gold,
    Population = ItemBaseType.IdlePeople,   //空闲人口
    Honor = 1100012,                        //荣誉
}
