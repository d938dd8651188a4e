/*
 * Shows a union super mine's remaining and gathered amounts, its gather rate and a troop panel,
 * and steps the amounts once per tick between server reads. Labels are filled in Start, while the
 * mediator asks for the resource icon and the troop panel load. The troop prefab's arrival
 * broadcasts msg_load_complete so the mediator can fetch data. RefreshInfoView seeds the counters
 * that OnUpdateSecondEvent advances, and the window closes when the mine runs out or the player's
 * own gathering ends. Dismantle, buff, load completion and PreClose are reported to the mediator
 * as broadcasts.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.Map;
using SoltaTo.PB.Table;
using SoltaTo.Entity;
using System.Text;

/// <summary>
/// Super mine wnd.
/// </summary>
public class SuperMineWnd : UIFullScreen {
    /// <summary>
    /// Child paths looked up through Trans; they must match the panel prefab's hierarchy.
    /// </summary>
    private const string title_lbl = "containerInfo/containerTitle/lbl";
    private const string remain_desc_lbl = "containerInfo/containerBasic/containerRemain/remainDescLbl";
    private const string obtain_desc_lbl = "containerInfo/containerBasic/containerObtain/obtainDescLbl";
    private const string remain_lbl = "containerInfo/containerBasic/containerRemain/remainValLbl";
    private const string obtain_lbl = "containerInfo/containerBasic/containerObtain/obtainValLbl";
    private const string collect_speed_lbl = "containerInfo/containerBasic/gatherDescLbl";
    private const string tip_lbl = "containerInfo/tipLbl";
    private const string member_desc_lbl = "containerInfo/containerMember/lbl";
    private const string main_title_lbl = "containerTop/nameLbl";
    private const string sepearte_line_spr = "containerBottom/seperateLineSpr";
    private const string ribbon_spr = "containerInfo/containerMember";
    private const string close_btn = "containerTop/closeBtn";
    private const string back_btn = "containerTop/backBtn";
    private const string dismantle_btn = "containerBottom/dismantleBtn";
    private const string dismantle_lbl = "containerBottom/dismantleBtn/lbl";
    private const string res_spr = "containerInfo/containerBasic/containerRemain/remainResSpr";
    private const string buff_btn = "containerInfo/containerBasic/useItemBtn";

    #region Script Data
    #endregion
    #region Client Data
    /// <summary>
    /// Assigned only when the troop prefab loads; RefreshTroopView relies on it being set.
    /// </summary>
    private SoldierWnd _soldierWnd;
    /// <summary>
    /// Lets UnRegisterTimer unsubscribe only after RegisterTimer has run.
    /// </summary>
    private bool _bStartTimer;
    private int _gatherSpeed;
    private int _totalGatherSpeed;
    private int _totalGatherAmt;
    private int _remainAmt;
    /// <summary>
    /// Tick countdown for the player's own gathering. It starts at -1, is set only when IsCollect
    /// is true and is checked only in that case.
    /// </summary>
    private int _time = -1;
    #endregion

    #region Server Data
    #endregion
    /// <summary>
    /// Broadcasts to the mediator: load_complete starts the data requests, dismantle closes the
    /// window and destroys the building, and buff opens the gain window.
    /// </summary>
    public const string msg_load_complete = "msg_load_complete";
    public const string msg_dismantle = "msg_dismantle";
    public const string msg_buff = "msg_buff";

    #region Function
    protected override void OnInit()
    {
        Trans.Init();

        InitEvent();
    }

    private void InitEvent()
    {
        Trans[close_btn].onClick = base.OnCloseBtnClick;
        Trans[back_btn].onClick = base.OnBackBtnClick;
        Trans[dismantle_btn].onClick = () => {
            Broadcast(msg_dismantle);
        };
        Trans[buff_btn].onClick = () => {
            Broadcast(msg_buff);
        };
    }

    private void Start()
    {
        InitView();
    }

    private void InitView()
    {
        // The buff button starts hidden, and no code in this class shows it again.
        Trans[buff_btn].activeSelf = false;
        SetTitleName(main_title_lbl, "UnionSuperMine");
        Trans[remain_desc_lbl].text = UIUtil.XLAT("RemainAmt") + ":";
        Trans[obtain_desc_lbl].text = UIUtil.XLAT("ObtainAmt") + ":";
        Trans[member_desc_lbl].text = "[B]" + UIUtil.XLAT("CollectMember") + "[-]";
        Trans[dismantle_lbl].text = "[B]" + UIUtil.XLAT("Remove") + "[-]";
        // The entity may be missing, as in RefreshResIcon and GetBaseSpeed; the union name is then left empty.
        UnionBuildingEntity ube = MapEntityMgr.Instance.GetUnionBuildingEntity(SuperMineMgr.Instance.CurClickBuildID);
        string unionName = ube ? ube.EntityVO.PlayerInfo.union_name : string.Empty;
        Trans[title_lbl].text = "[B][" + unionName + "]" + UIUtil.XLAT("UnionSuperMine") + "[-]";
        Trans[tip_lbl].text = UIUtil.XLAT("SuperMineTip");
    }

    public void RefreshInfoView(ReadSuperMineResp data)
    {
        // Elapsed time since the server snapshot; the snapshot values are projected forward by
        // this amount.
        int time = Singleton<TimeDataMgr>.Instance.ServerTime - data.time;
        if(SuperMineMgr.Instance.IsCollect)
        {
            // Example: gather_value 100 at produce_speed 2 gives 50 ticks; after 10 elapsed, 40
            // remain.
            _time = Mathf.CeilToInt(data.gather_value / data.produce_speed) - time;
        }
        // Adding 0.5 before rounding pushes fractional rates up, e.g. 2.3 becomes 2.8 and rounds
        // to 3. These two per-tick amounts drive OnUpdateSecondEvent.
        _totalGatherSpeed = Mathf.RoundToInt(data.total_produce_speed + 0.5f);
        // The gathered amount is elapsed time times the player's own rate, e.g. 10 × 2.4 = 24.
        _totalGatherAmt = Mathf.RoundToInt(time * data.produce_speed);
        _remainAmt = data.produce_value;
        _gatherSpeed = Mathf.RoundToInt(data.produce_speed + 0.5f);
        Trans[remain_lbl].text = _remainAmt.ToString();
        Trans[obtain_lbl].text = _totalGatherAmt.ToString();
        // Scaling the per-tick rate by 3600 gives an hourly figure, e.g. 0.012 → 43.2 + 0.5 = 43.7
        // → 44 per hour.
        int personSpeed = Mathf.RoundToInt((float)data.produce_speed * 3600 + 0.5f);
        int baseSpeed = GetBaseSpeed();
        int offsetSpeed = personSpeed - baseSpeed;
        bool istrue = personSpeed > baseSpeed;

        var sb = new StringBuilder();

        // A zero personal rate shows 0/h. Otherwise the base rate is shown, and any excess is
        // appended in a colour tag: a personal rate of 44 over a base of 30 adds " + 14/h". At or
        // below base, only the base is shown.
        if (personSpeed == 0)
        {
            sb.Append(UIUtil.XLAT("PickingRate") + ": 0/h");
        }
        else
        {
            sb.Append(UIUtil.XLAT("PickingRate") + ": " + baseSpeed + "/h");
            if (istrue)
            {
                sb.Append("[30D78BFF] + " + offsetSpeed + "/h[-]");
            }
        }

        Trans[collect_speed_lbl].text = sb.ToString();
        RefreshDismantleBtn();
    }

    private void RefreshDismantleBtn()
    {
        // Dismantle is shown only when the member permission check with this id passes; this is
        // rechecked on every mine refresh.
        if (UnionMemberDataCenter.Instance.CheckPerms(131))
        {
            Trans[dismantle_btn].activeSelf = true;
        }
        else
        {
            Trans[dismantle_btn].activeSelf = false;
        }
    }

    public void RegisterTimer()
    {
        // Called by the mediator after each mine response; the flag lets OnPreClose unsubscribe.
        Singleton<TimeDataMgr>.Instance.OnSecondEvent += OnUpdateSecondEvent;
        _bStartTimer = true;
    }

    private void UnRegisterTimer()
    {
        if(_bStartTimer)
        {
            Singleton<TimeDataMgr>.Instance.OnSecondEvent -= OnUpdateSecondEvent;
            _bStartTimer = false;
        }
    }

    public override void OnPreClose()
    {
        // Unsubscribing first stops ticks from updating a closing window. PreClose then lets the
        // mediator detach its listeners and drop its view.
        UnRegisterTimer();
        Broadcast(PreClose);
    }

    private void OnUpdateSecondEvent(int serverTime)
    {
        // Each tick adds the player's rounded rate to the gathered total and subtracts the total
        // rate of all gatherers from the remaining amount.
        _totalGatherAmt += _gatherSpeed;
        _remainAmt -= _totalGatherSpeed;
        _time--;
        // The window closes when the mine is exhausted, or, for a collecting player, when the
        // countdown passes zero; for other players _time is ignored.
        if(_remainAmt < 0
        || (SuperMineMgr.Instance.IsCollect && _time < 0))
        {
            OnBackBtnClick();
        }
        else 
        {
            Trans[obtain_lbl].text = _totalGatherAmt.ToString();
            Trans[remain_lbl].text = _remainAmt.ToString();
        }
    }

    public void RefreshTroopView(ReadBuildSoldierResp data)
    {
        _soldierWnd.RefreshView(data);
    }

    public void LoadTroopPanel()
    {
        // The load is asynchronous; LoadComplete runs when the prefab arrives.
        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/UI/Panel/WorldMap/Troop Panel", LoadComplete, LoadType.Resources);
    }

    private void LoadComplete(AssetResource ar)
    {
        // On failure the load-complete broadcast is skipped, so the mediator never sends its data
        // requests for this window.
        if(null == ar || null == ar.resObj)
        {
            Debuger.LogError("SuperMineWnd Load Troop Panel Error!");
            return ;
        }
        GameObject prefab = ar.resObj as GameObject;
        GameObject go = GameObject.Instantiate(prefab);
        // The troop panel is parented under this window's root. Anchoring and depth setup must
        // follow because both read _soldierWnd.
        ComUtil.AttachIdentity(Trans.Root.transform, go.transform);
        _soldierWnd = go.GetComponent<SoldierWnd>();
        AnchorPanel();
        SetSoldierPanelDepth();

        // This is broadcast last, after the troop panel is set up, because the troop responses it
        // leads to are routed to _soldierWnd.
        Broadcast(msg_load_complete);
    }

    public void RefreshResIcon()
    {
        string strSprName = string.Empty;
        UnionBuildingEntity ube = MapEntityMgr.Instance.GetUnionBuildingEntity(SuperMineMgr.Instance.CurClickBuildID);
        // Child types 4 to 7 map to resource sprites; any other value sets an empty sprite name.
        if(ube)
        {
            int childType = ube.EntityVO.WorldProp.Child;
            if(childType == 4)
            {
                strSprName = "item_food";
            }
            if(childType == 5)
            {
                strSprName = "item_wood";
            }
            if(childType == 6)
            {
                strSprName = "item_iron";
            }
            if(childType == 7)
            {
                strSprName = "item_silver";
            }
            Trans[res_spr].spriteName = strSprName;
        }
        else 
        {
            Debuger.LogError("SuperMineWnd RefreshResIcon No Find Build! {0}", SuperMineMgr.Instance.CurClickBuildID);
        }
    }

    /// <summary>
    /// Picks the attribute row for the building's child type (the same 4 to 7 as RefreshResIcon)
    /// and returns its DefaultNum. A missing building, unknown type or missing row logs an error
    /// and returns 0, and RefreshInfoView then shows the whole personal rate as bonus over 0/h.
    /// </summary>
    public int GetBaseSpeed()
    {
        AttributePB ap = null;

        UnionBuildingEntity ube = MapEntityMgr.Instance.GetUnionBuildingEntity(SuperMineMgr.Instance.CurClickBuildID);
        if(ube)
        {
            int childType = ube.EntityVO.WorldProp.Child;
            if(childType == 4)
            {
                ap = TableDataMgr.GetTable<AttributeTable>().GetData(10048);
            }
            else if(childType == 5)
            {
                ap = TableDataMgr.GetTable<AttributeTable>().GetData(10049);
            }
            else if(childType == 6)
            {
                ap = TableDataMgr.GetTable<AttributeTable>().GetData(10050);
            }
            else if(childType == 7)
            {
                ap = TableDataMgr.GetTable<AttributeTable>().GetData(10051);
            }
            else 
            {
                Debuger.LogError("SuperMineWnd GetBaseSpeed() No Find Type {0}", childType);
            }

            if(ap != null)
            {
                return ap.DefaultNum;
            }
            else 
            {
                Debuger.LogError("SuperMineWnd GetBaseSpeed() No Find Attr Data!");
            }
        }
        else 
        {
            Debuger.LogError("SuperMineWnd RefreshResIcon No Find Build! {0}", SuperMineMgr.Instance.CurClickBuildID);
        }

        return 0;
    }
    #endregion

    #region Handler To Set Depth
    private void SetSoldierPanelDepth()
    {
        //Set soldier wnd depth = this wnd depth + 1
        int depth = Trans.Root.panel.depth;
        UIPanel troopWndPanel = _soldierWnd.GetComponent<UIPanel>();
        troopWndPanel.depth = depth + 1;
    }

    /// <summary>
    /// Fits the troop panel between the member ribbon and the bottom separator.
    /// </summary>
    private void AnchorPanel()
    {
        UIPanel troopWndPanel = _soldierWnd.GetComponent<UIPanel>();
        // Anchors are recomputed only on enable, so UpdateAnchors is called below to apply them
        // now.
        troopWndPanel.updateAnchors = UIRect.AnchorUpdate.OnEnable;
        // Relative 1 ties the panel's bottom to the separator's top, and relative 0 ties its top
        // to the ribbon container's bottom.
        troopWndPanel.bottomAnchor.Set(Trans[sepearte_line_spr].transform, 1, 0);
        troopWndPanel.topAnchor.Set(Trans[ribbon_spr].transform, 0, 0);
        troopWndPanel.UpdateAnchors();
    }
    #endregion

    #region Handler To OnClick
    /// <summary>
    /// These send the same broadcasts as the lambdas set in InitEvent.
    /// </summary>
    private void OnDismantleBtnClick()
    {
        Broadcast(msg_dismantle);
    }

    private void OnBuffBtnClick()
    {
        Broadcast(msg_buff);
    }
    #endregion
}
