/*
 * Read-only popup showing one union tech: its title, icon, description and current-level
 * attribute. RefreshView takes the tech id from UnionDonateDisplayMediator and looks it up in the
 * tech data. If the id is unknown it logs an error and leaves the view unchanged.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnionDonateDisplayPopup : UIPopup
{
    private const string curLvLab = "popBg/curLvLab";
    private const string titleLab = "popBg/titleBg/titleLab";
    private const string descLabel = "popBg/descLabel";
    private const string techIcon = "popBg/techIcon";
    private const string curLvValueLab = "popBg/curLvValueLab";
    private const string unlockLabel = "popBg/unlockLabel";

    /// <summary>
    /// Tech from the last successful RefreshView.
    /// </summary>
    private UnionTech tech;

    protected override void OnInit()
    {
        Trans.Init(curLvLab, titleLab, descLabel, techIcon, curLvValueLab, unlockLabel);
        InitEvent();
    }

    void Start()
    {
        var trans = Trans;
        trans[titleLab].text = UIUtil.XLAT("Donation", true, true);
        trans[curLvLab].text = UIUtil.XLAT("Current_level");
        trans[curLvLab].text = UIUtil.XLAT("Current_level");
    }

    void InitEvent()
    {

    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void RefreshView()
    {
        var techId = BaseMediator<UnionDonateDisplayMediator, UnionDonateDisplayPopup>.Instance.CtrlTechId;
        tech = Singleton<UnionDataMgr>.Instance.TechDataMgr.GetTech(techId);
        // An unknown id logs the error and returns before any label is touched.
        if (tech == null)
        {
            Debuger.LogError("tech id error --->" + techId);
            return;
        }

        var trans = Trans;
        trans[techIcon].spriteName = tech.Icon;
        trans[descLabel].text = tech.Desc;
        var data = tech.Attr;
        // Current level shown as the attribute name with its value, formatted by UIUtil.
        trans[curLvValueLab].text = UIUtil.GetAttrString(data.Name, data.Value);
        bool bShowNextLevel = tech.CurLevel < tech.MaxLv;
    }
}
