using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

internal class PVEDropRewardItem : UIBase {
    private const string itemBG = "ItemBG";
    private const string itemIcon = "ItemBG/ItemIcon";
    private const string quality = "ItemBG/Quality";
    private const string itemNumLabel = "ItemBG/ItemNumLabel";
    private const string descBG = "DescBG";
    private const string descLabel = "DescBG/Label";

    private ItemPB data = new ItemPB();

    protected override void OnInit()
    {
        Trans.Init(new string[] {
            itemBG,
            itemIcon,
            itemNumLabel,
            descBG,
            descLabel,
        });
        Trans.Root.onPress = OnItemPress;
        Trans.Root.onRelease = OnItemRelease;
    }

    /// <summary>
    /// 刷新条目显示
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void InitItem(int id, int count) {
        // When the item ID is unknown the method returns early, so data keeps its previous value
        // and a later press still has a name to show.
        var cfg = TableDataMgr.GetTable<ItemTable>().GetData(id);
        if (cfg == null) { return; }
        data = cfg;
        Trans[itemIcon].spriteName = data.Icon;
        Trans[itemNumLabel].text = count.ToString();
        ItemBase ib = new ItemBase(id, ItemType.propItem);
        Trans[quality].sprite.spriteName = DataUtil.GetPropQualityName(ib.CfgData.Quality);
    }

    private void OnItemPress()
    {
        Trans[descBG].activeSelf = true;
        // Builds the tooltip from the count label, for example name "X" 5.
        Trans[descLabel].text = UIUtil.XLAT(data.Name) + "X" + Trans[itemNumLabel].text;
    }

    private void OnItemRelease()
    {
        Trans[descBG].activeSelf = false;
    }
}
