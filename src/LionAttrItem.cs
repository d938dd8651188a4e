/*
 * List item for one attribute: it looks the attribute up by name in the attribute table, logs and
 * stops if no row exists, and otherwise shows the translated attribute name followed by " + " and
 * the value.
 */
using UnityEngine;
using SoltaTo.Map.UI;
using SoltaTo.PB.Table;

public class LionAttrItem:MapItemBase
{
    const string icon_spr = "";
    const string name_lbl = "";
    const string attr_lbl = "";

    public LionAttrItem()
    {
    }
    public void Init(SoltaTo.PB.Proto.AttrItem attrItem)
    {
        InitBase();
        InitView(attrItem);
    }

    void InitView(SoltaTo.PB.Proto.AttrItem attrItem)
    {
        AttributePB attrPB = TableDataMgr.GetTable<AttributeTable>().GetDataByIndex(attrItem.name);
        if(attrPB == null)
        {
            Debuger.LogError("LionAttrItem attrPB data No Find {0}", attrItem.name);
            return;
        }

        Trans[string.Empty].text = UIUtil.XLAT(attrPB.Name) + " + " + attrItem.value;
    }

}
