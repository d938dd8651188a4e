/*
 * Fills a popup for researching one tech and reports its button presses to listeners. OnInit
 * registers the child paths with Trans and wires the two buttons. A caller then fills the view in
 * two steps: SetBasicView writes the tech's text, icon, levels and instant-finish gold cost, and
 * SetDemand builds the requirement rows and greys out either button when requirements fall short.
 * Clicks are not acted on here; they are broadcast as ResearchBtnClick or CoinAcceBtnClick, and
 * closing broadcasts PreClose.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class TechToResearchPopup : UIPopup
{
    private const string needTimeLabel = "popBg/needTimeLabel";

    private const string coinAcceBtnLab = "popBg/coinAcceBtn/coinAcceBtnLab";

    private const string nextLvValueLab = "popBg/nextLvValueLab";

    private const string nextLvLab = "popBg/nextLvLab";

    private const string curLvLab = "popBg/curLvLab";

    private const string titleLab = "popBg/titleBg/titleLab";

    private const string scrollView = "scrollViewBg/scrollView";

    private const string curLvValueLab = "popBg/curLvValueLab";

    private const string researchBtn = "popBg/researchBtn";

    private const string powerLabel = "popBg/powerLabel";

    private const string grid = "scrollViewBg/scrollView/grid";

    private const string DemandItem = "scrollViewBg/scrollView/grid/DemandItem";

    private const string techIcon = "popBg/techIcon";

    private const string descLabel = "popBg/descLabel";

    private const string lvLab = "popBg/lvLab";

    private const string researchBtnLab = "popBg/researchBtn/researchBtnLab";

    private const string coinNumLab = "popBg/coinAcceBtn/coinNumLab";

    private const string needLabel = "needLabel";

    private const string coinAcceBtn = "popBg/coinAcceBtn";

    private const string CurrentLevel = "popBg/CurrentLevel";

    private const string NextLevel = "popBg/NextLevel";

    private const string UpgradeArrow = "popBg/UpgradeArrow";

    public const string ResearchBtnClick = "researchBtnClick";

    public const string CoinAcceBtnClick = "coinAcceBtnClick";

    /// <summary>
    /// Holds the TechDemandItem components that SetDemand created. ClearDemand empties it before
    /// each rebuild, so it only holds rows for the current list.
    /// </summary>
    public List<TechDemandItem> itemList = new List<TechDemandItem>();

    protected override void OnInit()
    {
        // Registers each child path that later Trans[...] lookups use, including the DemandItem
        // template that SetDemand clones.
        Trans.Init(new string[]
            {
                needTimeLabel,
                coinAcceBtnLab,
                nextLvValueLab,
                nextLvLab,
                curLvLab,
                titleLab,
                scrollView,
                curLvValueLab,
                researchBtn,
                powerLabel,
                grid,
                techIcon,
                descLabel,
                lvLab,
                researchBtnLab,
                coinNumLab,
                needLabel,
                coinAcceBtn,
                TechToResearchPopup.DemandItem,
                CurrentLevel,
                NextLevel,
                UpgradeArrow
            });
        InitEvent();
    }

    public void SetBasicView(Tech tech)
    {
        var arr = Trans;
        arr[TechToResearchPopup.lvLab].text = tech.GetLvString();
        arr[TechToResearchPopup.titleLab].text = tech.Name;

        arr[TechToResearchPopup.descLabel].text = tech.Desc;
        arr[TechToResearchPopup.techIcon].spriteName = tech.Icon;
        arr[TechToResearchPopup.powerLabel].text = string.Format("{0}:{1}",UIUtil.XLAT("Tech_power_Add"), tech.Power);

        arr[TechToResearchPopup.needTimeLabel].text = DataUtil.SecondsFormat(tech.NeedTime);
        arr[TechToResearchPopup.curLvValueLab].text = UIUtil.GetAttrString(tech.Attr.Name, tech.Attr.Value);
        arr[TechToResearchPopup.CurrentLevel].text = "Lv:" + tech.CurLevel;
        arr[TechToResearchPopup.NextLevel].text = "Lv:" + (tech.CurLevel + 1);

        // Instant-finish gold cost is the gold for the research time plus, for each required item,
        // the gold for the part of its count above what GetItemInfoBaseNum reports. For example, a
        // need of 500 against 200 adds the price of 300, while a need of 100 against 200 adds the
        // price of 0. The sum is rounded up for display.
        float coin = Singleton<Helper>.Instance.GetTimeExchangeGoldCoin(tech.NeedTime);
        foreach (ItemField item in tech.NeedItems.Items)
        {
            int need = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum((ItemBaseType)item.ItemID);
            coin += Singleton<Helper>.Instance.GetExchangeGoldCoinByPair(item.ItemID, item.Count > need ? item.Count - need : 0);
        }
        arr[TechToResearchPopup.coinNumLab].text = Mathf.Ceil(coin).ToString();

        // At full level there is no next level, so the next-level value label is left untouched.
        // If the next level's config is missing, the method also stops here and that label keeps
        // its previous text.
        if (tech.state != TechState.Full)
        {
            TechLevelPB nextCfgData = tech.GetNextLvCfgData();
            if (nextCfgData == null)
            {
                return;
            }
            AddAttributeField nextData = nextCfgData.Attr;
            arr[TechToResearchPopup.nextLvValueLab].text = UIUtil.GetAttrString(nextData.Name, nextData.Value);
        }
    }

    /// <summary>
    /// Rebuilds the requirement rows from scratch. Research is enabled only when every row reports
    /// IsEnough. The gold-accelerate button ignores rows whose Function is GetMore, so a short
    /// GetMore row does not grey it out. An empty list leaves both buttons enabled.
    /// </summary>
    public void SetDemand(List<DemandItemVO> list)
    {
        this.ClearDemand();
        bool researchBtnState = true;
        bool coinAcceBtnState = true;
        for (int i = 0; i < list.Count; i++)
        {
            var go = Object.Instantiate(Trans[TechToResearchPopup.DemandItem].gameObject);
            go.name = list[i].Icon;
            ComUtil.AttachIdentity(Trans[TechToResearchPopup.grid].transform, go.transform);
            go.SetActive(true);

            TechDemandItem item = go.GetComponent<TechDemandItem>();
            item.InitView(list[i]);
            itemList.Add(item);
            researchBtnState &= list[i].IsEnough;

            if (list[i].Function == UpgradeFunction.Jump)
            {
                // Copies i into a per-iteration local because the lambda runs later on click.
                // Capturing the shared loop variable would make it see its final value,
                // list.Count.
                int j = i;
                item.FuncOverride = () =>
                {
                    AppFacade.Instance.SendNotification("ShowMainWindow");
                    AppFacade.Instance.SendNotification("BUILD_DEMAND_JUMP", list[j].Type);
                };
            }

            if (list[i].Function != UpgradeFunction.GetMore)
            {
                coinAcceBtnState &= list[i].IsEnough;
            }
        }
        Trans[TechToResearchPopup.grid].grid.Reposition();
        this.SetResearchBtnFlag(researchBtnState);
        this.SetCoinAtOnceFlag(coinAcceBtnState);
    }

    private void ClearDemand()
    {
        itemList.Clear();
        var gridTran = Trans[TechToResearchPopup.grid].transform;
        // Walks backwards so that destroying a child does not shift the indices still to visit. It
        // stops before index 0, so the grid's first child is never destroyed.
        for (int i = gridTran.childCount - 1; i > 0; i--)
        {
            Object.DestroyImmediate(gridTran.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Sets only the fixed localized captions; the tech-dependent text comes from SetBasicView.
    /// </summary>
    void Start()
    {
        var arr = Trans;
        arr[TechToResearchPopup.curLvLab].text = UIUtil.XLAT("Current_level");
        arr[TechToResearchPopup.nextLvLab].text = UIUtil.XLAT("Next_level");
        arr[TechToResearchPopup.researchBtnLab].text = UIUtil.XLAT("Study", true, true);
        arr[TechToResearchPopup.needLabel].text = UIUtil.XLAT("Upgrade_Required", true, true);
    }

    private void InitEvent()
    {
        var arr = Trans;
        arr[TechToResearchPopup.researchBtn].onClick = () =>
        {
            this.Broadcast(TechToResearchPopup.ResearchBtnClick);
        };
        arr[TechToResearchPopup.coinAcceBtn].onClick = () =>
        {
            this.Broadcast(TechToResearchPopup.CoinAcceBtnClick);
        };
    }

    public override void OnPreClose()
    {
        this.Broadcast(TechToResearchPopup.PreClose);
    }

    /// <summary>
    /// Greys the gold-accelerate button when use is false; SetResearchBtnFlag does the same for the
    /// research button.
    /// </summary>
    public void SetCoinAtOnceFlag(bool use)
    {
        UIUtil.SetBtnGray(Trans[TechToResearchPopup.coinAcceBtn], !use);
    }

    public void SetResearchBtnFlag(bool use)
    {
        UIUtil.SetBtnGray(Trans[TechToResearchPopup.researchBtn], !use);
    }
}
