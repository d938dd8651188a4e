/*
 * Fills one resource row with an item's icon sprite, display name and formatted count.
 */
using System;
using UnityEngine;
using SoltaTo.PB.Proto;

public class TowerResTradeItem : FindNoder
{
    const string icon = "icon";
    const string nameLab = "name";
    const string num = "num";

    protected override void OnInit()
    {
        Trans.Init(icon, nameLab, num);
    }

    public void SetItem(ItemBase item)
    {
        Trans[icon].spriteName = item.Icon;
        Trans[nameLab].text = item.displayName;
        Trans[num].text = DataUtil.NumberFormat(item.Count);
    }
}
