/*
 * Fills one VIP attribute row with a translated name, an icon found in VipResTable by attribute
 * name, and a value text. Percent attributes store hundredths, so 250 shows as 2.5%; other values
 * show as plain numbers.
 */
using UnityEngine;
using SoltaTo.PB.Table;

/// <summary>
/// VIP属性tiem
/// </summary>
class VipAttrItem : UIBase
{
    const string attrSpr = "AttrBG/AttrSpr"; 
    const string attrNameLabel = "AttrNameLbl";
    const string attrNumLabel = "AttrNumLbl";

    protected override void OnInit()
    {
        Trans.Init(new string[] { attrSpr, attrNameLabel, attrNumLabel});
    }

    /// <summary>
    /// 初始化VIP属性
    /// </summary>
    /// <param name="data"></param>
    /// <param name="value"></param>
    public void InitItem(AttributePB data, int value)
    {
        Trans[attrNameLabel].text = UIUtil.XLAT(data.Name);
        VipResPB info = SoltaTo.PB.Table.TableDataMgr.GetTable<VipResTable>().GetDataByAttrName(data.Name);
        // With no table entry, the icon and value text stay unchanged after the error is logged.
        if (info == null)
        {
            Debuger.LogError("icon is null");
            return;
        }
        Trans[attrSpr].spriteName = info.Icon;
        if (data.ID == 20032)//20032对应的是战斗減少时间
        {
            Trans[attrNumLabel].text = "+ " + value + UIUtil.XLAT("Second");
            return;
        }
        Trans[attrNumLabel].text = data.IsPercent == 0 ? "+ " + value : "+ " + value / 100f + "%";
    }
}
