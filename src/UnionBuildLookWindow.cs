/*
 * Shows a union building from a ReadBuildingResp: durability, troops, a state label, a countdown,
 * the building icon and title, and a dismantle button. UpdateView stores the response and fills
 * the labels. RefreshView loads a detail prefab asynchronously and then builds the troop rows, so
 * the response must already be stored. Troop rows broadcast show and hide events through
 * GlobalEventMgr. The window answers by moving one shared detail panel under the clicked row. For
 * timed states, OnTimer runs on each TimeDataMgr tick, counting down and estimating durability
 * until the window closes.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using SoltaTo.Map;
using SoltaTo.PB.Proto;

public class UnionBuildLookWindow : UIFullScreen
{
    /// <summary>
    /// Pairs the label for a building state with a flag that turns on the countdown and the
    /// durability estimate.
    /// </summary>
    private class UnionBuildStateRelated
    {
        public UnionBuildStateRelated(bool bShowTime, string stateName)
        {
            ShowTime = bShowTime;
            StateName = stateName;
        }
        public bool ShowTime { get; set; }          // 是否显示时间进度条
        public string StateName { get; set; }       // 状态名称
    }

    /// <summary>
    /// Holds one shared entry per building state, and only Building, Dismantle and Repair have
    /// ShowTime set. Each label goes through UIUtil.XLAT once, when the class is first used, and
    /// stays fixed after that.
    /// </summary>
    private static class UnionBuildLookState
    {
        public static UnionBuildStateRelated Building = new UnionBuildStateRelated(true, UIUtil.XLAT("Jianzhaozhong"));                 //建造中
        public static UnionBuildStateRelated Dismantle = new UnionBuildStateRelated(true, UIUtil.XLAT("Chaichuzhong"));                 //拆除中     
        public static UnionBuildStateRelated Repair = new UnionBuildStateRelated(true, UIUtil.XLAT("Xiulizhong"));                      //修理中
        public static UnionBuildStateRelated Damaged = new UnionBuildStateRelated(false, UIUtil.XLAT("InDamage"));                //损坏中
        public static UnionBuildStateRelated Incomplete = new UnionBuildStateRelated(false, UIUtil.XLAT("NotFinish"));                //未完成
        public static UnionBuildStateRelated Complete = new UnionBuildStateRelated(false, UIUtil.XLAT("Finished"));                   //已完成
        public static UnionBuildStateRelated Garrison = new UnionBuildStateRelated(false, UIUtil.XLAT("Zhufangzhong"));               //驻防中
        public static UnionBuildStateRelated Activating = new UnionBuildStateRelated(false, UIUtil.XLAT("Talent_Txt1"));               //激活中
    }

    private const string build_icon_spr = "top/basicInfoSpr/buildFrameSpr/iconSpr";
    private const string build_lbl = "top/basicInfoSpr/buildFrameSpr/lbl";
    private const string defend_key_lbl = "top/basicInfoSpr/defendKeyLbl";
    private const string defend_val_lbl = "top/basicInfoSpr/defendValLbl";
    private const string troops_key_lbl = "top/basicInfoSpr/troopsKeyLbl";
    private const string troops_val_lbl = "top/basicInfoSpr/troopsValLbl";
    private const string time_key_lbl = "top/basicInfoSpr/timeKeyLbl";
    private const string time_val_lbl = "top/basicInfoSpr/timeValLbl";
    private const string troopsDetailItem = "scrollview/itemTroopsDetail";
    private const string sendTroopsItem = "scrollview/itemSendTroops";
    private const string scrollview = "scrollview";
    private const string dismantle_btn = "containerBottom/dismantleBtn";
    private const string close_btn = "top/closeBtn";
    private const string back_btn = "top/backBtn";
    private const string dismantle_lbl = "containerBottom/dismantleBtn/lbl";
    private const string state_lbl = "top/basicInfoSpr/stateLbl";
    private const string title_lbl = "top/nameLbl";
    private const string table = "scrollview/table";

    /// <summary>
    /// Last response given to UpdateView. The troop rows, the dismantle request, the timer and
    /// every value label read it.
    /// </summary>
    private ReadBuildingResp data = null;
    /// <summary>
    /// Entry chosen for data.state, or null when GetStateRelatedData has no case for that state.
    /// </summary>
    private UnionBuildStateRelated stateRelatedData = null;
    /// <summary>
    /// Set once StartTimer subscribes OnTimer, so that EndTimer removes the handler only when it
    /// was added.
    /// </summary>
    private bool bStartTimer = false;
    /// <summary>
    /// One detail panel shared by every troop row; it is moved under whichever row asked for it.
    /// </summary>
    private DetailItem mDetailItem = null;
    /// <summary>
    /// Change in durability per second of server time, worked out in UpdateData. It keeps its
    /// previous value, starting at 0, when the finish time is not in the future.
    /// </summary>
    private float mSpeed = 0f;
    /// <summary>
    /// Server time when UpdateData ran, used by OnTimer as the start of the durability estimate.
    /// </summary>
    private int mStartTime = 0;

    /// <summary>
    /// Filled by TimeDataMgr from the Progress built in StartTimer and updated in place on every
    /// tick.
    /// </summary>
    private TimeInfo timeInfo = new TimeInfo();

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            build_icon_spr,
            build_lbl,
            defend_key_lbl,
            defend_val_lbl,
            troops_key_lbl,
            troops_val_lbl,
            time_key_lbl,
            time_val_lbl,
            dismantle_btn,
            close_btn,
            back_btn,
            dismantle_lbl
        });

        InitEvent();
    }

    private void InitEvent()
    {
        // Sends data.id, so the request targets the building from the last UpdateView.
        Trans[dismantle_btn].onClick = delegate
        {
            BaseProxy<MapUnionProxy>.Instance.SendUnForceDestoryBuildReq(data.id);
        };

        Trans[close_btn].onClick = OnCloseBtnClick;
        Trans[back_btn].onClick = OnBackBtnClick;
    }

    /// <summary>
    /// Maps a server state to its shared entry; STATE_PRODUCE shows as Activating, and any state
    /// not listed returns null.
    /// </summary>
    private UnionBuildStateRelated GetStateRelatedData(ReadBuildingResp.MBSTATE state)
    {
        UnionBuildStateRelated data = null;
        switch (state)
        {
            case ReadBuildingResp.MBSTATE.BUILDING:
                data = UnionBuildLookState.Building;
                break;
            case ReadBuildingResp.MBSTATE.COMPLETE:
                data = UnionBuildLookState.Complete;
                break;
            case ReadBuildingResp.MBSTATE.DAMAGED:
                data = UnionBuildLookState.Damaged;
                break;
            case ReadBuildingResp.MBSTATE.INCOMPLETE:
                data = UnionBuildLookState.Incomplete;
                break;
            case ReadBuildingResp.MBSTATE.REPAIR:
                data = UnionBuildLookState.Repair;
                break;
            case ReadBuildingResp.MBSTATE.STATE_DISMANTLE:
                data = UnionBuildLookState.Dismantle;
                break;
            case ReadBuildingResp.MBSTATE.STATE_GARRISON:
                data = UnionBuildLookState.Garrison;
                break;
            case ReadBuildingResp.MBSTATE.STATE_PRODUCE:
                data = UnionBuildLookState.Activating;
                break;
        }
        return data;
    }

    /// <summary>
    /// UpdateData must run first, because it sets data, stateRelatedData and mSpeed, which the
    /// later steps read.
    /// </summary>
    public void UpdateView(ReadBuildingResp respData)
    {
        UpdateData(respData);
        UpdateTroopView();
        UpdateDefendView();
        UpdateStateLbl();
        UpdateTimeLbl();
        UpdateBuildRelatedView();
        UpdateDismantleBtnVisibility();
    }

    protected override void OnEnable()
    {
        // Troop rows broadcast these events. The window listens only while enabled, and OnDisable
        // removes the same handlers.
        Singleton<GlobalEventMgr>.Instance.AddListener<TroopVO>("ShowBuildLookDetailItem", OnShowItemMsg);
        Singleton<GlobalEventMgr>.Instance.AddListener<TroopVO>("HideBuildLookDetailItem", OnHideItemMsg);
    }

    protected override void OnDisable()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<TroopVO>("ShowBuildLookDetailItem", OnShowItemMsg);
        Singleton<GlobalEventMgr>.Instance.RemoveListener<TroopVO>("HideBuildLookDetailItem", OnHideItemMsg);
    }

    /// <summary>
    /// Places the panel at VO.Sort + 1 so it follows the clicked row. For example, a row with Sort
    /// 2 gets the panel at sibling index 3. Reposition then lays out the table again.
    /// </summary>
    void OnShowItemMsg(TroopVO VO)
    {
        mDetailItem.gameObject.SetActive(true);
        mDetailItem.RefreshView(VO.ID);
        mDetailItem.transform.SetSiblingIndex(VO.Sort + 1);
        Reposition();
    }

    void OnHideItemMsg(TroopVO VO)
    {
        mDetailItem.gameObject.SetActive(false);
        Reposition();
    }

    /// <summary>
    /// The button shows only when the player has a union (UnionID not 0) and it matches the union
    /// of the clicked tile. With no clicked tile, the method logs and leaves the button as it was.
    /// </summary>
    private void UpdateDismantleBtnVisibility()
    {
        var tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
        if (tileData == null)
        {
            Debuger.LogError("UnionBuildLookMediator HandleLookUnionBuildResp() tileData is null");
            return;
        }

        if (Singleton<UserDataMgr>.Instance.UnionID == 0 || tileData.UnionID != Singleton<UserDataMgr>.Instance.UnionID)
            Trans[dismantle_btn].activeSelf = false;
        else
            Trans[dismantle_btn].activeSelf = true;
    }

    /// <summary>
    /// Only starts the load; OnLoadComplete builds the rows.
    /// </summary>
    public void RefreshView()
    {
        ExecResLoad();
    }

    private void ExecResLoad()
    {
        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/UI/Panel/WorldMap/Item Detail", OnLoadComplete, LoadType.Resources);
    }

    /// <summary>
    /// On a failed load it logs the path, or an empty string if the asset itself is null, and
    /// builds nothing. RecordSort must come after both create steps so that it sees every child.
    /// </summary>
    void OnLoadComplete(AssetResource asset)
    {
        if (asset == null || asset.resObj == null)
        {
            Debuger.LogError("MassDetail ResLoad Error Path => " + (asset != null ? asset.path : string.Empty));
            return;
        }

        CreateTroopItems();
        CreateDetailItem(asset.resObj);
        RecordSort();
        Reposition();
    }

    /// <summary>
    /// Clones the inactive template row once per entry in SoldierDataMgr's dictionary and attaches
    /// each clone to the table.
    /// </summary>
    private void CreateTroopItems()
    {
        Dictionary<int, TroopInfo> dict = Singleton<SoldierDataMgr>.Instance.GetDict();
        // Union that owns the building; each row uses it to decide whether its recall button
        // shows.
        int buildUnionID = BaseMediator<UnionBuildLookMediator, UnionBuildLookWindow>.Instance.BuildUnionID;
        foreach (KeyValuePair<int, TroopInfo> kv in dict)
        {
            TroopInfo info = kv.Value;
            GameObject asset = GameObject.Instantiate(Trans[troopsDetailItem].gameObject);
            ComUtil.AttachIdentity(Trans[table].transform, asset.transform);
            asset.SetActive(true);
            UnionLookItem item = ComUtil.GetSafeComponent<UnionLookItem>(asset);
            // BuildID is set before RefreshView, so the row's recall request targets this
            // building.
            item.BuildID = data.id;
            item.RefreshView(info, buildUnionID);
        }

        // 如果状态是拆除 不显示出兵按钮
        if (data != null && data.state != ReadBuildingResp.MBSTATE.STATE_DISMANTLE)
        {
            GameObject launchMarchBtnObj = GameObject.Instantiate(Trans[sendTroopsItem].gameObject);
            ComUtil.AttachIdentity(Trans[table].transform, launchMarchBtnObj.transform);
            launchMarchBtnObj.SetActive(true);
        }
    }

    /// <summary>
    /// Gives each row its index in the table's child list as Sort. Rows without UnionLookItem, such
    /// as the detail panel and the send-troops row, still take up an index. This runs after the
    /// player's own row has moved itself to the front.
    /// </summary>
    private void RecordSort()
    {
        List<Transform> childList = Trans[table].table.GetChildList();

        for (int i = 0, length = childList.Count; i < length; i++)
        {
            UnionLookItem unionLookItem = childList[i].GetComponent<UnionLookItem>();
            if (unionLookItem)
            {
                unionLookItem.Sort = i;
            }
        }
    }

    /// <summary>
    /// Created from the loaded prefab and kept hidden until a row asks for it.
    /// </summary>
    private void CreateDetailItem(Object assetObj)
    {
        GameObject detailItemObj = Instantiate(assetObj) as GameObject;
        ComUtil.Attach(Trans[table].transform, detailItemObj.transform);
        mDetailItem = ComUtil.GetSafeComponent<DetailItem>(detailItemObj);
        mDetailItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs after visibility or order changes: it lays out the table again, resets the scroll view
    /// and refits the collider to the new content.
    /// </summary>
    void Reposition()
    {
        Trans[table].table.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
        CalBoxCollider();
    }

    private void UpdateBuildRelatedView()
    {
        // Icon, label and title all come from the World table row for data.cfg_id. If that row is
        // missing, the method logs and leaves them unchanged.
        SoltaTo.PB.Table.WorldPB worldTable = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.WorldTable>().GetData(data.cfg_id) as SoltaTo.PB.Table.WorldPB;
        if (worldTable == null)
        {
            Debuger.LogError("UnionBuildLookWindow UpdateBuildRelatedView() No Find Data! {0}", data.cfg_id);
            return;
        }
        Trans[build_icon_spr].spriteName = worldTable.Icon;
        Trans[build_lbl].text = UIUtil.XLAT(worldTable.Name); 
        SetTitleName(title_lbl, worldTable.Name);
    }

    /// <summary>
    /// Stores the response and picks the state entry. For timed states it works out how fast
    /// durability moves, so that OnTimer can animate it.
    /// </summary>
    private void UpdateData(ReadBuildingResp respData)
    {
        data = respData;
        stateRelatedData = GetStateRelatedData(data.state);
        if (stateRelatedData == null)
        {
            Debuger.LogError("UnionBuildLookWindow UpdateStateLbl() data is null {0}", data.state);
        }

        if (stateRelatedData.ShowTime)
        {
            // The start time and the remaining gap both use the current server time, so OnTimer
            // measures elapsed time from this call.
            mStartTime = Singleton<TimeDataMgr>.Instance.ServerTime;
            float finishGapTime = data.finish_time - Singleton<TimeDataMgr>.Instance.ServerTime;
            if (data.state == ReadBuildingResp.MBSTATE.STATE_DISMANTLE)
            {
                if (!Mathf.Approximately(finishGapTime, 0) && finishGapTime > 0)
                {
                    // Dismantling drains durability to zero by the finish time. For example, num
                    // 600 with 300 s left gives -2 per second.
                    mSpeed = -data.durable.num / finishGapTime;
                    if (mSpeed > 0)
                    {
                        Debuger.LogError("UnoinBuildLookWindow UpdateData() fSpeed greater than 0");
                    }
                }
            }
            else
            {
                if (!Mathf.Approximately(finishGapTime, 0) && finishGapTime > 0)
                {
                    // Building and repair fill durability up to max. For example, max 1000 and num
                    // 400 with 300 s left gives 2 per second.
                    mSpeed = (data.durable.max - data.durable.num) / finishGapTime;
                    if (mSpeed < 0)
                    {
                        Debuger.LogError("UnoinBuildLookWindow UpdateData() fSpeed less than 0");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Timed states start the countdown and show the remaining seconds; all other states hide both
    /// time labels.
    /// </summary>
    private void UpdateTimeLbl()
    {
        if (stateRelatedData.ShowTime)
        {
            int serverTime = Singleton<TimeDataMgr>.Instance.ServerTime;
            StartTimer(data.finish_time);
            Trans[time_val_lbl].text = DataUtil.SecondsFormat(data.finish_time - serverTime);
        }
        else
        {
            Trans[time_key_lbl].activeSelf = false;
            Trans[time_val_lbl].activeSelf = false;
        }
    }

    /// <summary>
    /// Builds a Progress that begins now, lasts finish minus now and has no time passed.
    /// TimeDataMgr fills timeInfo from it, and then OnTimer is subscribed. If the time has already
    /// run out, the window closes straight away.
    /// </summary>
    void StartTimer(int finishTime)
    {
        bStartTimer = true;
        int serverTime = Singleton<TimeDataMgr>.Instance.ServerTime;
        Progress progress = new Progress();
        progress.begin_time = serverTime;
        progress.total_time = data.finish_time - serverTime;
        progress.pass_time = 0;
        timeInfo.SetTime(progress);
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        if (timeInfo.IsTimeEnd)
        {
            OnCloseBtnClick();
        }
        else
        {
            Trans[time_val_lbl].text = DataUtil.SecondsFormat(timeInfo.RemainTime);
        }
    }

    void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // TimeDataMgr hands over a delegate that advances timeInfo by reference.
        func(ref timeInfo);
        if (timeInfo.IsTimeEnd)
        {
            OnCloseBtnClick();
        }
        else
        {
            Trans[time_val_lbl].text = DataUtil.SecondsFormat(timeInfo.RemainTime);
            // 更新下耐久度 小于0 不跳转 文字显示0
            float fDura = ((Singleton<TimeDataMgr>.Instance.ServerTime - mStartTime) * mSpeed + data.durable.num);
            // Clamped to 0..max so that running past the finish time shows 0 or max, then floored
            // for display.
            fDura = Mathf.Clamp(fDura, 0, data.durable.max);
            Trans[defend_val_lbl].text = Mathf.FloorToInt(fDura).ToString() + "/" + data.durable.max;
        }
    }

    void EndTimer()
    {
        if (bStartTimer)
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }

    /// <summary>
    /// The timer handler is removed before PreClose is broadcast, so OnTimer stops being called
    /// once closing starts.
    /// </summary>
    public override void OnPreClose()
    {
        EndTimer();
        Broadcast(PreClose);
    }

    private void UpdateStateLbl()
    {
        Trans[state_lbl].text = stateRelatedData.StateName;
    }

    /// <summary>
    /// Shows num/max, for example "400/1000"; UpdateTroopView does the same for soldiers.
    /// </summary>
    private void UpdateDefendView()
    {
        Proportion val = data.durable;
        Trans[defend_val_lbl].text = val.num + "/" + val.max;
    }

    private void UpdateTroopView()
    {
        Proportion val = data.soldier;
        Trans[troops_val_lbl].text = val.num + "/" + val.max;
    }

    void Start()
    {
        InitView();
    }

    /// <summary>
    /// Key labels are set once in Start, and the value labels come from UpdateView. The [B]...[-]
    /// around the dismantle text is NGUI bold markup.
    /// </summary>
    void InitView()
    {
        Trans[defend_key_lbl].text = UIUtil.XLAT("UnionBuildDefend");
        Trans[troops_key_lbl].text = UIUtil.XLAT("ExpeditionTroops");
        Trans[time_key_lbl].text = UIUtil.XLAT("WarTime");
        Trans[dismantle_lbl].text = "[B]" + UIUtil.XLAT("Desmantle") + "[-]";
    }

    /// <summary>
    /// Sizes the table's collider to the content bounds and puts its centre half a height below the
    /// table origin. For example, content 400 tall gives a centre y of -200 and a height of 400.
    /// </summary>
    void CalBoxCollider()
    {
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(Trans[table].transform);
        BoxCollider boxCollider = Trans[table].boxcollider;
        boxCollider.center = new Vector3(0, -bounds.size.y / 2, 0);
        boxCollider.size = new Vector3(bounds.size.x, bounds.size.y, 1);
    }
}
