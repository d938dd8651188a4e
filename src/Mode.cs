/// <summary>
/// 仓库页签: 道具/装备
/// </summary>
public enum Mode
{
    InventoryMode = 0,
    Prop = 0,
    Equip = 1,
}
