using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// One item as the bag, storage and reward blocks show it: its table row (CfgData), the count it
/// stands for and, for equipment, the server id.
/// </summary>
public class ItemBase
{
    public int Id { get; private set; }
    public int SerId { get; private set; }
    public int Count { get; set; }
    public ItemType Type { get; private set; }
    public ItemPB CfgData { get; private set; }

    public ItemBase(int id, ItemType type)
    {
        Id = id;
        Type = type;
        CfgData = TableDataMgr.GetTable<ItemTable>().GetData(id);
    }

    public ItemBase(ItemsField field, ItemType type) : this(field.item_id, type)
    {
        SerId = field.ser_id;
        Count = field.count;
    }

    /// <summary>
    /// An equipment piece: the table id and the server id of this piece.
    /// </summary>
    public ItemBase(int cfgId, int serId) : this(cfgId, ItemType.equipItem)
    {
        SerId = serId;
        Count = 1;
    }

    public string Icon
    {
        get { return CfgData == null ? string.Empty : CfgData.Icon; }
    }

    public string displayName
    {
        get { return CfgData == null ? string.Empty : UIUtil.XLAT(CfgData.Name); }
    }

    public string displayDescribe
    {
        get { return CfgData == null ? string.Empty : UIUtil.XLAT(CfgData.Txt); }
    }

    /// <summary>
    /// NGUI colour tags of qualities 1 to 7, as the equipment's.
    /// </summary>
    private static readonly string[] QualityColor = { "[717171]", "[ffffff]", "[30d78b]", "[4f8dc1]", "[954fc1]", "[fba846]", "[f5f0b7]" };

    /// <summary>
    /// The name in the colour of the item's quality; an unknown quality gives grey.
    /// </summary>
    public string GetColorDisplayName()
    {
        int quality = CfgData == null ? 0 : CfgData.Quality;
        return UIUtil.GetColorBBCodeString(displayName, quality < 1 || quality > QualityColor.Length ? QualityColor[0] : QualityColor[quality - 1]);
    }

    /// <summary>
    /// How many of this item the player holds now.
    /// </summary>
    public int GetBagCount()
    {
        return Singleton<ServerDataMgr>.Instance.GetItemInfoNum(Id);
    }
}
