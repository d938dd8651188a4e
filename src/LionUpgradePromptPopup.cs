/*
 * Shows the rewards of one lion level: the level number, the power gained, the skill unlocked at
 * that level if any, and up to six award items from the level table. Closing it through the mask
 * or the confirm button pops the popup. If the current lion is already above the shown level,
 * closing also sends OnLionLvUp with the next level, so each level in between can be requested in
 * turn.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class LionUpgradePromptPopup : UIPopup
{
    const string icon = "bgTexture/container/iconTexture";
    const string magLbl = "bgTexture/container/dkSpr/magLbl";
    const string powerLbl = "bgTexture/container/powerSpr/powerLbl";
    const string powerAddLbl = "bgTexture/container/powerSpr/powerLbl/powerAddLbl";
    const string skillPointLbl = "bgTexture/container/skillPointSpr/skillPointLbl";
    const string skillPointAddLbl = "bgTexture/container/skillPointSpr/skillPointLbl/skillPointAddLbl";
    const string getBtnLbl = "bgTexture/getBtn/getLbl";
    const string getBtn = "bgTexture/getBtn";
    const string awardsLbl = "bgTexture/awards/fenGeSpr/awardsLbl";
    const string grid = "bgTexture/awards/grid";
    const string Item = "bgTexture/awards/grid/Item";
    const string Item1 = "bgTexture/awards/grid/Item1";
    const string Item5 = "bgTexture/awards/grid/Item5";
    const string Item2 = "bgTexture/awards/grid/Item2";
    const string Item4 = "bgTexture/awards/grid/Item4";
    const string Item3 = "bgTexture/awards/grid/Item3";
    /// <summary>
    /// Slot paths indexed 0 to 5, filled in OnInit and used by UpdateAwards to map reward entry n
    /// to slot n.
    /// </summary>
    string[] items = new string[6];
    /// <summary>
    /// Level last passed to UpdateView, which OnMaskClick compares with the lion's current level.
    /// </summary>
    private int showlevel;

    HeroExpPB hero;

    protected override void OnInit()
    {
        Trans.Init(icon, magLbl, powerLbl, Item, getBtnLbl, Item1, awardsLbl, grid, getBtn, Item5, Item2, Item4, Item3, powerAddLbl, skillPointLbl, skillPointAddLbl, skillPointSpr);
        InitEvent();
        items[0] = Item;
        items[1] = Item1;
        items[2] = Item2;
        items[3] = Item3;
        items[4] = Item4;
        items[5] = Item5;

    }

    private void Start()
    {
        Trans[awardsLbl].text = UIUtil.XLAT("Reward", true, true);
        Trans[getBtnLbl].text = UIUtil.XLAT("Confirm", true, true);
        Trans[powerLbl].text = UIUtil.XLAT("LionPower", true, false);
        Trans[skillPointLbl].text = UIUtil.XLAT("Unlock", true, false);
        // Confirm shares the mask-click path, so both close the popup the same way.
        Trans[getBtn].onClick = OnGetBtn;

    }

    void OnGetBtn()
    {
        OnMaskClick();
    }

    public const string confirmBtn = "confirmBtn";
    public const string onNextBtn = "onNextBtn";
    const string skillPointSpr = "bgTexture/container/skillPointSpr";

    private void InitEvent()
    {

    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void UpdateView(int level)
    {
        showlevel = level;
        Trans[magLbl].text = level.ToString();
        // If the table has no row for the level, the method stops here and the power, skill and
        // award widgets keep what an earlier call showed.
        cfg = TableDataMgr.GetTable<LionLvTable>().GetData(level);
        if (cfg == null)
        {
            return;
        }
        Trans[powerAddLbl].text = string.Format("[b]+{0}[-]", cfg.Power.Value);
        int skillID = cfg.UnlockSkillID;
        var skillCfg = TableDataMgr.GetTable<LionSkillTypeTable>().GetData(skillID);

        // The unlock row is visible only when the level's unlock skill id resolves to a skill type
        // config.
        Trans[skillPointSpr].activeSelf = (skillCfg != null) ? true : false;
        if (skillCfg != null)
        {
          Trans[skillPointAddLbl].text = UIUtil.XLAT(skillCfg.Name, true, false);
        }
        UpdateAwards();
    }
    /// <summary>
    /// Level config shared with UpdateAwards, which reads it without a null check; UpdateView calls
    /// UpdateAwards only after checking it.
    /// </summary>
    LionLvPB cfg;
    private void UpdateAwards()
    {
        // i runs 1 to 6 and reward entry i-1 goes to slot i-1; with 4 entries slots 0 to 3 are
        // shown and 4 to 5 are hidden.
        for (int i = 1; i < 7; i++)
        {
            if (i - 1 < cfg.Reward.Kv.Count)
            {
                Trans[items[i - 1]].activeSelf = true;
                Trans[items[i - 1]].transform.GetComponent<OnLineAwardItem>().UpdateView(cfg.Reward.Kv[i - 1]);
            }
            else
            {
                Trans[items[i - 1]].activeSelf = false;
            }
        }
    }


    protected override void OnMaskClick()
    {
        Singleton<UIMgr>.Instance.PopUI(this);
        LionData lion = Singleton<LionDataCenter>.Instance.GetCurLion();
        if (lion == null) return;
        var _nextlvl = lion.level;
        // Example: the popup shows level 3 while the lion is level 5, so OnLionLvUp is sent with
        // 4; when the shown level is 5, nothing is sent.
        if (showlevel < _nextlvl)
        {
            AppFacade.Instance.SendNotification("OnLionLvUp", showlevel + 1);
        }
    }
}
