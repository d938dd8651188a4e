using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// Items of the bag (pos_type 1) and the ones of the tab shown now, handed out five to a row.
/// </summary>
public class BagDataCenter : Singleton<BagDataCenter>
{
    public const int BagPosType = 1;
    public const int BagViewCol = 5;

    public BagShowType curShowType { get; private set; }

    private List<ItemsField> bagItems = new List<ItemsField>();
    private List<ItemBase> showItems = new List<ItemBase>();

    public BagDataCenter()
    {
        curShowType = BagShowType.Res;
    }

    public int totalCount
    {
        get { return showItems.Count; }
    }

    public void NetInitBagData(List<ItemsField> items)
    {
        bagItems = new List<ItemsField>(items);
        SetCurShowType(curShowType);
    }

    /// <summary>
    /// Counts of a push are deltas already added into ServerDataMgr, so the bag is read back from
    /// it when any bag item changed, and the bag window is told.
    /// </summary>
    public void UpdateItem(List<ItemsField> items)
    {
        ItemTable table = TableDataMgr.GetTable<ItemTable>();
        if (!items.Exists(x => { ItemPB pb = table.GetData(x.item_id); return pb != null && pb.PosType == BagPosType; }))
        {
            return;
        }
        bagItems = Singleton<ServerDataMgr>.Instance.GetItemsByPosType(BagPosType) ?? new List<ItemsField>();
        SetCurShowType(curShowType);
        AppFacade.Instance.SendNotification("RefreshBagWindow");
    }

    /// <summary>
    /// Keeps the held items of the tab's PkgType, in table Sort order.
    /// </summary>
    public void SetCurShowType(BagShowType type)
    {
        curShowType = type;
        showItems.Clear();
        foreach (ItemsField field in bagItems)
        {
            ItemBase item = new ItemBase(field, ItemType.propItem);
            if (item.CfgData != null && item.Count > 0 && item.CfgData.PkgType == (int)type)
            {
                showItems.Add(item);
            }
        }
        showItems.Sort((a, b) => a.CfgData.Sort.CompareTo(b.CfgData.Sort));
    }

    /// <summary>
    /// index is 1-based; the row always holds BagViewCol entries, padded with null.
    /// </summary>
    public List<ItemBase> GetBlockData(int index)
    {
        List<ItemBase> block = new List<ItemBase>();
        for (int col = 0; col < BagViewCol; col++)
        {
            int i = (index - 1) * BagViewCol + col;
            block.Add(i < showItems.Count ? showItems[i] : null);
        }
        return block;
    }
}
