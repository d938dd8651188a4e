/*
 * Row view that shows one soldier entry: its icon, translated name, count, and level as a Roman
 * numeral. Its details are looked up in the soldier table by cfg_id.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TowerSoldierInfoItem : UIBase
{
    public static string PrefabPath = "Prefabs/UI/Panel/Tower/TowerSoldierInfoItem";

    private const string icon = "icon";
    private const string soldierName = "soldierName";
    private const string num = "num";
    private const string level = "level";

    protected override void OnInit()
    {
        Trans.Init(icon, soldierName, num, level);
    }

    public void Set(SoldierInfo info, bool exact = true)
    {
        int cfgId = info.cfg_id;
        SoldierPB sp = TableDataMgr.GetTable<SoldierTable>().GetData(cfgId);
        // An unknown cfg_id is logged and the row keeps whatever it showed before.
        if (sp == null)
        {
            Debuger.LogError("soldier table cfg error!!id---->" + cfgId);
            return;
        }
        UITransContainer trans = Trans;
        trans[icon].spriteName = sp.Icon;
        trans[soldierName].text = UIUtil.GetColorBBCodeString(UIUtil.XLAT(sp.Name), "[48311C]");
        // When exact is false the count gets a leading ≈, so 1200 shows as ≈1200.
        trans[num].text = UIUtil.GetColorBBCodeString((exact ? string.Empty : "≈") + info.num, "[48311C]");
        trans[level].text = DataUtil.GetRomeNumberString(sp.Lv);
    }
}
