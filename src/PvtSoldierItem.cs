/*
 * Shows one soldier entry: the table row found by the info's config id supplies the translated
 * name, icon and level, and the info's own count fills the amount label.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class PvtSoldierItem : MonoBehaviour
{
    const string title_lbl = "titleSpr/lbl";
    const string soldier_spr = "avatarSpr";
    const string lv_lbl = "lvLbl";
    const string amt_lbl = "amtLbl";

    UITransContainer Trans;

    public void Init(SoldierInfo info)
    {
        InitTrans();
        InitView(info);
    }

    void InitTrans()
    {
        Trans = new UITransContainer(this.transform);
    }

    void InitView(SoldierInfo info)
    {
        SoldierPB pb = Singleton<PvtSoldierMgr>.Instance.ST.GetData(info.cfg_id);

        Trans[title_lbl].text = UIUtil.XLAT(pb.Name);
        Trans[soldier_spr].spriteName = pb.Icon;
        Trans[lv_lbl].text = pb.Lv.ToString();
        Trans[amt_lbl].text = info.num.ToString();
    }
}
