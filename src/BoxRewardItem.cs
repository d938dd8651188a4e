/*
 * Fills one reward row with an item's icon and localized name, and with the count text exactly as
 * given, prefixed by "X".
 */
using UnityEngine;
using SoltaTo.PB.Table;

class BoxRewardItem : UIBase {

    const string itemSpr = "ItemSpr";
    const string itemNameLabel = "ItemName";
    const string itemCountLabel = "ItemCount";

    
	protected override void OnInit () {
        Trans.Init(itemSpr, itemNameLabel, itemCountLabel);
	}

    public void InitItem(ItemPB data,string count)
    {
        Trans[itemSpr].spriteName = data.Icon;
        Trans[itemNameLabel].text = UIUtil.XLAT(data.Name, false, false);
        Trans[itemCountLabel].text = "X" + count;
    }
}
