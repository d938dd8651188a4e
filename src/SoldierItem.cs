/*
 * One soldier row: looks up the soldier config by cfg_id and shows its name, level, icon and
 * count. With exact set to false the count gets a leading approximate sign.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class SoldierItem : FindNoder 
{
    private const string title_lbl = "nameLbl";
    private const string lv_lbl = "lvLbl";
    private const string soldier_spr = "avatarSpr";
    private const string amt_lbl = "amtLbl";

    protected override void OnInit()
    {

    }

    public void Refresh(SoldierInfo info, bool exact = true)
    {
        // exact defaults to true, so callers that omit it get the plain formatted number.
        InitView(info, exact);
    }

    private void InitView(SoldierInfo info, bool exact = true)
    {
        SoldierPB soldier = TableDataMgr.GetTable<SoldierTable>().GetData(info.cfg_id);
        Trans[title_lbl].text = soldier.Name.XLAT();  // 命名规范就是好啊！本土化赠送
        Trans[lv_lbl].text = soldier.Lv.ToString();
        Trans[soldier_spr].spriteName = soldier.Icon;
        // For exact false the label is the approximate sign followed by the formatted num.
        Trans[amt_lbl].text = exact ? DataUtil.NumberFormat(info.num) : "≈" + DataUtil.NumberFormat(info.num);
    }
}
