/*
 * One row of a lord attribute list: a translated name, a value, and an optional bottom element.
 */
using UnityEngine;
class LordAttrItem : UIBase
{
    private const string nameLabel = "nameLbl";
    private const string valueLabel = "value_2_Lbl";
    private const string bottom = "Bottom";

    protected override void OnInit()
    {
        Trans.Init(new string[] { nameLabel, valueLabel, bottom });
    }

    public void InitItem(string name, int value, int isPercent=0,bool bottomActive=false)
    {
        if (name == "LionPower")
        {
            LionData lionData = Singleton<LionDataCenter>.Instance.GetCurLion();
            // With no current lion the method returns early, leaving the row's labels untouched.
            if (lionData == null)
                return;
            value = lionData.Power;
        }
        Trans[nameLabel].text = UIUtil.XLAT(name);
        // A nonzero isPercent divides by 100, so 1250 shows as "12.5%". Otherwise NumberFormat
        // formats the integer.
        Trans[valueLabel].text =isPercent==0 ? DataUtil.NumberFormat(value):(float)value /100+"%";
        Trans[bottom].activeSelf = bottomActive;
    }
}
