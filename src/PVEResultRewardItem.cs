/// <summary>
/// Displays one reward entry of a PVE result. InitItem looks up the item's table row by id and
/// fills the icon, count and quality frame. Pressing the entry shows a description label made of
/// the translated name and the count, and releasing hides it again. The table row is kept in a
/// field so the press handler can reuse its name.
/// </summary>
class PVEResultRewardItem : UIBase
{

    const string itemBG = "ItemBG";

    const string quality = "ItemBG/Quality";
    const string itemIcon = "ItemBG/ItemIcon";
    const string itemNumLabel = "ItemBG/ItemNumLabel";

    const string descBG = "DescBG";
    const string descLabel = "DescBG/Label";

    SoltaTo.PB.Table.ItemPB data = new SoltaTo.PB.Table.ItemPB();

    protected override void OnInit()
    {
        Trans.Init(new[] { itemBG, itemIcon, itemNumLabel, descBG, descLabel });
        Trans.Root.onPress = OnItemPress;
        Trans.Root.onRelease = OnItemRelease;
    }

    public void InitItem(SoltaTo.PB.Proto.ItemsField item)
    {
        data = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.ItemTable>().GetData(item.item_id);

        if (data == null)
            return;

        Trans[itemIcon].spriteName = data.Icon;
        Trans[itemNumLabel].text = item.count.ToString();

        ItemBase itemBase = new ItemBase(item.item_id, ItemType.propItem);
        Trans[quality].sprite.spriteName = DataUtil.GetPropQualityName(itemBase.CfgData.Quality, false);

    }

    private void OnItemPress()
    {
        Trans[descBG].activeSelf = true;
        // For a translated name "Wood" and a count label of "5", the description reads "WoodX5".
        Trans[descLabel].text = UIUtil.XLAT(data.Name) + "X" + Trans[itemNumLabel].text;
    }

    private void OnItemRelease()
    {
        Trans[descBG].activeSelf = false;
    }

}
