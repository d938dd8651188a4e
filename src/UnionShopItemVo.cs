/*
 * Row data for one union shop entry in a looping list: its item id, item data and shop table row.
 */
using SoltaTo.PB.Table;

/// <summary>
/// 联盟商店条目数据对象
/// </summary>
public class UnionShopItemVo : LoopDataBase
{
    public UnionShopItemVo()
    {

    }
    public int itemId { get; set; }
    public ItemBase itembase { get; set; }
    public UnionShopPB cfgData { get; set; }
}
