/*
 * Handles ShowToResearchPopup for one tech. It opens the popup asynchronously, fills the basic
 * tech view, and builds a demand list in a fixed order: the research already running, the building
 * level, the unlocking techs, the prerequisite tech levels, then the resource costs. The research
 * and coin buttons send a research request through TechProxy, with the flag telling them apart,
 * and close the popup at once without waiting for a reply. While the popup is open, the mediator
 * also subscribes to ServerDataMgr.OnItemChanged and rebuilds the list when one of four base
 * resources changes. The needs list is a single field that is cleared and refilled on every
 * rebuild.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TechToResearchMediator : BaseMediator<TechToResearchMediator, TechToResearchPopup>
{
    private int techId;
    /// <summary>
    /// The same list instance is cleared, refilled and handed to SetDemand on every rebuild.
    /// </summary>
    List<DemandItemVO> needs = new List<DemandItemVO>();

    public TechToResearchMediator()
        : base(null)
    {
       
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> proxys = new List<string>();
        proxys.Add(TechNotifyPublic.ShowToResearchPopup);

        return proxys;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case TechNotifyPublic.ShowToResearchPopup:
                notification.Receive<int>(OpenWindow);
                break;
            default:
                break;
        }
    }

    private void OpenWindow(int techId)
    {
        // Kept for UpdateDemand and the research buttons, which run after this call returns.
        this.techId = techId;
        Singleton<UIMgr>.Instance.PushUIAsync<TechToResearchPopup>("Prefabs/UI/Panel/Tech/TechToResearch Popup", (window) =>
        {
            if (window != null)
            {
                View = window;
                AddEvent();
                Tech tech = Singleton<TechMgr>.Instance.GetTech(techId);
                // When the tech is unknown, the listeners registered above stay in place but
                // nothing is drawn.
                if (tech == null)
                {
                    return;
                }

                //base
                window.SetBasicView(tech);
                //ui
                needs.Clear();
                // The call order sets the row order in the popup. UpdateDemand repeats the same
                // sequence, so any change to the rows belongs in both places.
                MergeResearching(needs);
                MergeNeedBuild(tech, needs);
                MergeNeedOpenTech(tech, needs);
                MergeNeedTech(tech, needs);
                MergeNeedItems(tech, needs);

                window.SetDemand(needs);

            }
        });
    }

    private void MergeNeedOpenTech(Tech tech, List<DemandItemVO> needs)
    {
        List<int> needTechs = tech.UnlockNeedTech;

        for (int i = 0; i < needTechs.Count; i++)
        {
            int v = needTechs[i];
            // Each entry packs tech id × 100 + level. For example, 120305 splits into tech 1203
            // and level 5.
            int _tid = v / 100;
            int _tlv = v % 100;

            Tech _tech = Singleton<TechMgr>.Instance.GetTech(_tid);
            // Unknown tech ids are skipped without a row.
            if (_tech == null)
            {
                continue;
            }

            DemandItemVO item = new DemandItemVO();
            item
                .SetIcon(_tech.Icon)
                .SetDemand(string.Format("{0} {1} {2}", _tech.Name, UIUtil.XLAT("Lv"), _tlv))
                .SetIsEnough(_tech.CurLevel >= _tlv)
                .SetItemSubType(-1)
                .SetFunction(UpgradeFunction.Meet);

            needs.Add(item);
        }
    }

    private void MergeNeedItems(Tech tech, List<DemandItemVO> needs)
    {
        // At maximum level NeedItems is an empty list, so no cost rows appear.
        List<ItemField> items = tech.NeedItems.Items;

        for (int i = 0; i < items.Count; i++)
        {
            ItemField data = items[i];
            ItemPB itemCfg = TableDataMgr.GetTable<ItemTable>().GetData(data.ItemID);
            if (itemCfg == null)
            {
                continue;
            }

            // An item the player has no record of is shown as 0.
            SoltaTo.PB.Proto.ItemsField itemData;
            Singleton<ServerDataMgr>.Instance.GetItemInfo(data.ItemID, out itemData);
            // An item the player has no record of counts as 0 owned.
            var owned = itemData != null ? itemData.count : 0;

            DemandItemVO item = new DemandItemVO();
            item
                .SetIcon(itemCfg.Icon)
                .SetDemand(DataUtil.NumberFormat(owned) + "/" + DataUtil.NumberFormat(data.Count))
                .SetIsEnough(data.Count <= owned ? true : false)
                .SetFunction(item.IsEnough ? UpgradeFunction.FunctionOn : UpgradeFunction.Get)
                .SetItemSubType(itemCfg.Subtypes + 1100);

            needs.Add(item);
        }
    }

    private void MergeNeedTech(Tech tech, List<DemandItemVO> needs)
    {
        List<int> needTechs = tech.NeedPreTech;

        for (int i = 0; i < needTechs.Count; i++)
        {
            int v = needTechs[i];
            // Prerequisite levels use the same id × 100 + level packing as the unlock list.
            int _tid = v / 100;
            int _tlv = v % 100;

            Tech _tech = Singleton<TechMgr>.Instance.GetTech(_tid);
            if (_tech == null)
            {
                continue;
            }

            DemandItemVO item = new DemandItemVO();
            item
                .SetIcon(_tech.Icon)
                .SetDemand(string.Format("{0} {1} {2}", _tech.Name, UIUtil.XLAT("Lv"), _tlv))
                .SetIsEnough(_tech.CurLevel >= _tlv)
                .SetItemSubType(-1)
                .SetFunction(UpgradeFunction.Meet);

            needs.Add(item);
        }
    }

    private void MergeNeedBuild(Tech tech, List<DemandItemVO> needs)
    {
        // NeedBuild is a BuildLvTable id. At maximum level it is 0, and when no row is found the
        // building line is omitted.
        int value = tech.NeedBuild;

        BuildLvPB buildLvCfg = TableDataMgr.GetTable<BuildLvTable>().GetData(value);
        if (buildLvCfg == null)
        {
            return;
        }

        BuildPB buildCfg =  TableDataMgr.GetTable<BuildTable>().GetData(buildLvCfg.BuildType);
        if (buildCfg == null)
        {
            return;
        }

        CityEntity entity = CityMgr.GetEntitySingle((BuildType)buildLvCfg.BuildType);

        DemandItemVO item = new DemandItemVO();
        item
            .SetIcon(buildLvCfg.BuildIcon)
            .SetDemand(string.Format("{0} {1} {2}", UIUtil.XLAT(buildCfg.Name), UIUtil.XLAT("Lv"), buildLvCfg.lv))
            .SetIsEnough(entity != null && entity.EntityVO.LvData.lv >= buildLvCfg.lv)
            .SetItemSubType(0)
            .SetFunction(item.IsEnough ? UpgradeFunction.FunctionOn : UpgradeFunction.Upgrade)
            .SetBuildType((BuildType)buildLvCfg.BuildType);

        needs.Add(item);
    }

    private void MergeResearching(List<DemandItemVO> needs)
    {
        int techId = 0;
        Progress progress = null;
        Singleton<TechMgr>.Instance.GetResearchingInfo(out techId, out progress);

        // Id 0 means nothing is being researched. Otherwise the running research is listed as
        // unmet, offers the speed-up action and carries its progress.
        if (techId != 0)
        {
            Tech tech = Singleton<TechMgr>.Instance.GetTech(techId);
            if (tech == null)
            {
                return;
            }

            DemandItemVO item = new DemandItemVO();
            item
                .SetIcon(tech.Icon)
                .SetDemand(string.Format("{0} {1}" , tech.Name, UIUtil.XLAT("InUpgrade")))
                .SetIsEnough(false)
                .SetFunction(UpgradeFunction.ResearchAcce)
                .SetItemSubType(-1)
                .SetProgress(progress);

            needs.Add(item);
        }
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("coinAcceBtnClick", OnCoinAcceBtnClick);
            View.AddListener("researchBtnClick", OnResearchBtnClick);
            // Item changes are observed only while the popup is open, and RemoveEvent drops the
            // subscription on PreClose.
            Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("coinAcceBtnClick", OnCoinAcceBtnClick);
            View.RemoveListener("researchBtnClick", OnResearchBtnClick);
            Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
        }
    }

    private void OnResearchBtnClick()
    {
        // The false flag marks a normal research and true marks a coin-accelerated one. The popup
        // closes immediately either way.
        BaseProxy<TechProxy>.Instance.SendResearchTechReq(techId, false);
        ActiveClose();
    }

    private void OnCoinAcceBtnClick()
    {
        BaseProxy<TechProxy>.Instance.SendResearchTechReq(techId, true);
        ActiveClose();
    }

    private void ActiveClose()
    {
        if(View)
        {
            Singleton<UIMgr>.Instance.PopUI(View);
        }
    }

    private void OnItemChangedEvent(int id, int count, int variable)
    {
        if (View == null)
        {
            return;
        }

        // Only these four base resources trigger a rebuild. Changes to any other item leave the
        // list as it was.
        if (id == (int)ItemBaseType.Food ||
            id == (int)ItemBaseType.Wood ||
            id == (int)ItemBaseType.Iron ||
            id == (int)ItemBaseType.Silver)
        {
            UpdateDemand();
        }
    }

    private void UpdateDemand()
    {
        if (View == null)
        {
            return;
        }

        Tech tech = Singleton<TechMgr>.Instance.GetTech(techId);
        if (tech == null)
        {
            return;
        }

        needs.Clear();
        MergeResearching(needs);
        MergeNeedBuild(tech, needs);
        MergeNeedOpenTech(tech, needs);
        MergeNeedTech(tech, needs);
        MergeNeedItems(tech, needs);

        View.SetDemand(needs);

    }

    public void RefreshView()
    {
        if (View == null)
        {
            return;
        }

        UpdateDemand();
    }
}
