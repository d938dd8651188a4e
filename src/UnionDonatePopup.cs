/*
 * Popup for donating to one union tech and upgrading it. RefreshView reads the tech id from
 * UnionDonateMediator and fills three DonateItem slots from the tech's donate list. It also shows
 * the current and next attribute, the experience bar, and the recommend toggle for members allowed
 * to upgrade tech. The tech state decides between the upgrade button and the donate slots. A
 * per-second event from TimeDataMgr, subscribed only while the popup is enabled, drives a cooldown
 * label through OnSecond. Upgrade and recommend clicks are broadcast for a listener to handle.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using System.Collections.Generic;

public class UnionDonatePopup : UIPopup
{
    private const string nextLvLab = "popBg/nextLvLab";
    private const string curLvLab = "popBg/curLvLab";
    private const string titleLab = "popBg/PopUpTop/LabelPopUpTitle";
    private const string Foreground = "popBg/donateProgress/foreground";
    private const string donateItem1 = "popBg/donateGroup/donateItem1";
    private const string descLabel = "popBg/descLabel";
    private const string donateProgress = "popBg/donateProgress";
    private const string progressLab = "popBg/donateProgress/timeLabel";
    private const string techIcon = "popBg/techIcon";
    private const string donateItem3 = "popBg/donateGroup/donateItem3";
    private const string nextLvValueLab = "popBg/nextLvValueLab";
    private const string donateItem2 = "popBg/donateGroup/donateItem2";
    private const string curLvValueLab = "popBg/curLvValueLab";
    private const string cdLabel = "popBg/cdLabel";
    private const string upgradeBtnLab = "popBg/upgradeBtn/upgradeBtnLab";
    private const string upgradeBtn = "popBg/upgradeBtn";
    private const string donateGroup = "popBg/donateGroup";
    private const string unlockLabel = "popBg/unlockLabel";
    private const string recommendBox = "popBg/recommendBox";
    
    private UnionTech tech;

    public const string RecommendBoxClick = "RecommendBoxClick";
    public const string UpgradeBtnClick = "UpgradeBtnClick";

    /// <summary>
    /// Seconds left in the donate cooldown; RefreshView sets it from server time and OnSecond
    /// lowers it by one each tick.
    /// </summary>
    private int remainTime;

    /// <summary>
    /// Slots in the order donateItem1 to donateItem3; list position i matches donate entry i.
    /// </summary>
    private List<DonateItem> donateItemList = new List<DonateItem>();

    protected override void OnInit()
    {
        Trans.Init(nextLvLab,curLvLab,titleLab,Foreground,donateItem1,descLabel,progressLab,techIcon,donateItem3,nextLvValueLab,donateItem2,curLvValueLab,cdLabel,upgradeBtnLab,upgradeBtn,donateGroup,unlockLabel,recommendBox);
        donateItemList.Add(Trans[donateItem1].transform.GetComponent<DonateItem>());
        donateItemList.Add(Trans[donateItem2].transform.GetComponent<DonateItem>());
        donateItemList.Add(Trans[donateItem3].transform.GetComponent<DonateItem>());
        InitEvent();
    }

    void Start()
    {
        var trans = Trans;
        trans[titleLab].text = UIUtil.XLAT("Donation", true, true);
        trans[curLvLab].text = UIUtil.XLAT("Current_level");
        trans[nextLvLab].text = UIUtil.XLAT("Next_level");
        trans[upgradeBtnLab].text = UIUtil.XLAT("Upgrade", true, true);
    }

    void InitEvent()
    {
        Trans[upgradeBtn].onClick = () =>
        {
            Broadcast(UpgradeBtnClick);
        };
        Trans[recommendBox].onClick = () =>
        {
            // Passes the toggle's value at the time of the click.
            Broadcast(RecommendBoxClick, Trans[recommendBox].toggle.value);
        };
    }

    public void ActiveClose()
    {
        // Closes this popup from code by popping it off the UI layer.
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void RefreshView()
    {
        var techId = BaseMediator<UnionDonateMediator, UnionDonatePopup>.Instance.CtrlTechId;
        tech = Singleton<UnionDataMgr>.Instance.TechDataMgr.GetTech(techId);
        if (tech == null)
        {
            Debuger.LogError("tech id error --->"+techId);
            return;
        }
        // Every slot is reset first, so slots beyond the donate list's length stay placeholders.
        donateItemList.ForEach((item) =>
        {
            item.Reset();
        });
        var trans = Trans;
        // Only members with the tech upgrade permission see the recommend toggle.
        trans[recommendBox].activeSelf = HasUPgradePermission();
        var recommandId = Singleton<UnionDataMgr>.Instance.TechDataMgr.RecommendTechId;
        // No recommendation clears the toggle and a match checks it; a recommendation for another
        // tech leaves the toggle as it was.
        if (recommandId == 0)
        {
            trans[recommendBox].toggle.value = false;
        }
        else if (recommandId == tech.TechID)
        {
            trans[recommendBox].toggle.value = true;
        }
        trans[techIcon].spriteName = tech.Icon;
        trans[descLabel].text = tech.Desc;
        
        var data = tech.Attr;
        trans[curLvValueLab].text = UIUtil.GetAttrString(data.Name, data.Value);
        // At max level the next-level labels are hidden.
        bool bShowNextLevel = tech.CurLevel < tech.MaxLv;
        trans[nextLvValueLab].activeSelf = bShowNextLevel;
        trans[nextLvLab].activeSelf = bShowNextLevel;
        if (tech.CurLevel < tech.MaxLv)
        {
            var data2 = tech.GetNextLvCfgData();
            // A missing next-level config stops here, so the progress, buttons, slots and cooldown
            // are not refreshed.
            if (data2 == null)
            {
                Debuger.LogError("next level config not found!!");
                return;
            }
            trans[nextLvValueLab].text = UIUtil.GetAttrString(data2.Attr.Name, data2.Attr.Value);
        }

        trans[progressLab].text = string.Format("{0}/{1}",tech.CurExp, tech.FullExp);
        // Fill ratio, e.g. 30 of 120 experience gives 0.25.
        trans[donateProgress].slider.value = tech.CurExp * 1f / tech.FullExp;
        // The upgrade button replaces the donate group when the tech is ready to upgrade.
        SetUpgradeBtn(tech.state == UnionTechState.ToUpgrade);
        trans[unlockLabel].activeSelf = tech.state == UnionTechState.NotOpen;
        if (tech.state == UnionTechState.Normal)
        {
            var donateList = tech.DonateList;
            if (donateList != null)
            {
                // The donate list must hold at most three entries, one per slot.
                for (int i = 0; i < donateList.Count; i++)
                {
                    donateItemList[i].Draw(donateList[i], i);
                }
            }
        }

        var begintime = Singleton<UnionDataMgr>.Instance.TechDataMgr.DonateBeginTime;
        var endtime = Singleton<UnionDataMgr>.Instance.TechDataMgr.DonateEndTime;
        int now = Singleton<TimeDataMgr>.Instance.ServerTime;
        // E.g. end 5000 and server time 4880 give 120 seconds.
        remainTime = endtime - now;
        // Runs one tick right away so the cooldown label is correct before the next second event.
        OnSecond(now);
    }

    private void SetUpgradeBtn(bool v)
    {
        var trans = Trans;
        trans[upgradeBtn].activeSelf = v;
        trans[donateGroup].activeSelf = !v;
    }

    /// <summary>
    /// Counts down from remainTime rather than the tick's server time.
    /// </summary>
    void OnSecond(int serverTime)
    {
        // The cooldown label shows only for a tech in Normal state with time left; the activeSelf
        // checks change visibility only when it differs.
        if (tech.state != UnionTechState.Normal)
        {
            if (Trans[cdLabel].activeSelf)
            {
                Trans[cdLabel].activeSelf = false;
            }
            return;
        }
        if (remainTime <= 0)
        {
            if (Trans[cdLabel].activeSelf)
            {
                Trans[cdLabel].activeSelf = false;
            }
            return;
        }
        if (!Trans[cdLabel].activeSelf)
        {
            Trans[cdLabel].activeSelf = true;
        }
        bool canDonate = Singleton<UnionDataMgr>.Instance.TechDataMgr.CanDonate;
        string dtTime = string.Empty;
        // Green while donating is still allowed, red once it is blocked by the cooldown.
        if (canDonate)
        {
            dtTime = string.Format("[00ff00]{0}[-]", DataUtil.SecondsFormat(remainTime));
        }
        else
        {
            dtTime = string.Format("[ff0000]{0}[-]", DataUtil.SecondsFormat(remainTime));
        }
        Trans[cdLabel].text = string.Format("{0}:{1}", UIUtil.XLAT("Cool_Down_Time"), dtTime);
        // Decrements after drawing, so the label reads 120 first and then 119 one tick later.
        remainTime--;
    }

    /// <summary>
    /// Paired with OnDisable; while disabled no ticks arrive and remainTime does not change.
    /// </summary>
    protected override void OnEnable()
    {
        Singleton<TimeDataMgr>.Instance.OnSecondEvent += OnSecond;
    }

    protected override void OnDisable()
    {
        Singleton<TimeDataMgr>.Instance.OnSecondEvent -= OnSecond;
    }

    private bool HasUPgradePermission()
    {
        // Asks the member data center whether the player has the tech-upgrade permission.
        return Singleton<UnionMemberDataCenter>.Instance.CheckPerms((int)PermissionType.TECHNOLOGY_UPLEVELE);
    }
}
