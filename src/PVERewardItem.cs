/*
 * Shows one reward item's icon and quality frame. InitItem stores the item record. Pressing the
 * root shows a description panel with the item's localized name, and releasing hides it.
 */
using UnityEngine;
using SoltaTo;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

internal class PVERewardItem : UIBase
{
    private const string icon = "Icon";
    private const string quality = "Quality";
    private const string descBG = "DescBG";
    private const string descLabel = "DescBG/Label";

    /// <summary>
    /// Starts as an empty record rather than null, so a press before InitItem still has an object
    /// to read.
    /// </summary>
    private ItemPB itemData = new ItemPB();

    protected override void OnInit()
    {
        Trans.Init(new string[] {
            icon,
            descBG,
            descLabel,
        });
        Trans.Root.onPress = OnItemPress;
        Trans.Root.onRelease = OnItemRelease;
    }
    /// <summary>
    /// 刷新条目显示
    /// </summary>
    /// <param name="data"></param>
    public void InitItem(ItemPB data)
    {
        itemData = data;
        Trans[icon].spriteName = data.Icon;
        // The quality frame is looked up through an ItemBase built from the item ID, not from the
        // passed record.
        ItemBase ib = new ItemBase(data.ID, ItemType.propItem);
        Trans[quality].sprite.spriteName = DataUtil.GetPropQualityName(ib.CfgData.Quality);
    }

    private void OnItemPress()
    {
        Trans[descBG].activeSelf = true;
        Trans[descLabel].text = UIUtil.XLAT(itemData.Name);
    }

    private void OnItemRelease()
    {
        Trans[descBG].activeSelf = false;
    }
}
