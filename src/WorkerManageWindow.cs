/*
 * Drives the worker screens. WorkerMediator reacts to notifications by opening the worker list
 * window, sending busy buildings to a per-building manage request, and keeping WorkerDataMgr's
 * build list in step with construction and upgrade events. WorkerVO snapshots one building's
 * worker limits, level and speed bonuses, which WorkerManageWindow turns into a slider whose count
 * is broadcast on confirm. AcceConfirmMediator opens a speed-up prompt from an AcceConfirmBuilder
 * and, on click, runs its callback only if current gold covers the cost. Each mediator subscribes
 * listeners when it creates its view, and drops them and the view reference on PreClose, so the
 * next request builds a fresh window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

//开始造工作管理窗口
public class WorkerManageWindow : UIPopup
{
    /// <summary>
    /// Child paths registered by Trans.Init in OnInit and afterwards used as keys into Trans.
    /// </summary>
    private const string TitleLabel = "Title/Label";
    //工人数量
    private const string IdleLabel = "WorkerInfo/IdleLabel";
    private const string DispatchLabel = "WorkerInfo/DispatchLabel";
    private const string AddLabel = "WorkerInfo/AddLabel";
    //Slider
    private const string Slider = "Slider/Slider";
    private const string DecBtn = "Slider/DecBtn";
    private const string IncBtn = "Slider/IncBtn";
    private const string UpperLabel = "Slider/Upper/Label";
    //确定
    private const string ConfirmBtn = "ConfirmBtn";
    private const string ConfirmLabel = "ConfirmBtn/Label";

    //广播
    public const string ConfirmBtnClick = "ConfirmBtnClick";

    private WorkerVO _vo;
    //总工人数量
    private int _totalNum;
    //空闲工人数量
    private int _idleNum;
    //分配工人数量
    private int _dispatchNum;
    //界面上显示的最大数量
    private int _upperNum;
    //Slider的值
    private int _sliderNum;
    //Slider的最大值
    private int _sliderNumMax;
    /// <summary>
    /// Percent added per dispatched worker; UpdateWorkerInfo shows _sliderNum times this value as
    /// the bonus.
    /// </summary>
    private int _plusSpeed;
    //Slider的最小值
    private int _sliderNumMin;

    /// <summary>
    /// Localized label prefixes fetched in InitView, which UpdateWorkerInfo combines with the
    /// counts.
    /// </summary>
    private string _idleWorker;
    private string _dispatchWorker;
    private string _addition;

    /// <summary>
    /// InitEvent must run after Trans.Init because it indexes Trans by these same paths.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init(
            TitleLabel, IdleLabel, DispatchLabel, AddLabel,
            Slider, DecBtn, IncBtn, UpperLabel, ConfirmBtn, ConfirmLabel);

        InitEvent();
    }

    private void InitEvent()
    {
        Trans[DecBtn].onClick = OnDecBtn;
        Trans[IncBtn].onClick = OnIncBtn;
        Trans[ConfirmBtn].onClick = OnConfirmBtn;
        Trans[Slider].sliderOnChange = OnSliderChange;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    /// <summary>
    /// Steps down by one but never below _sliderNumMin, then writes the count back as a fraction of
    /// _upperNum; for example, 3 of 10 becomes 0.2.
    /// </summary>
    private void OnDecBtn()
    {
        if (_sliderNum > _sliderNumMin)
        {
            _sliderNum--;
            Trans[Slider].sliderValue = _sliderNum*1.0f/_upperNum;
        }
    }

    /// <summary>
    /// Steps up by one while the count is below _upperNum and writes the fraction back; for
    /// example, 3 of 10 becomes 0.4.
    /// </summary>
    private void OnIncBtn()
    {
        if (_sliderNum < _upperNum)
        {
            _sliderNum++;
            Trans[Slider].sliderValue = _sliderNum*1.0f/_upperNum;
        }
    }

    /// <summary>
    /// Sends the dispatched count, not the idle remainder, as the payload of ConfirmBtnClick.
    /// </summary>
    private void OnConfirmBtn()
    {
        Broadcast(ConfirmBtnClick, _sliderNum); 
    }

    private void OnSliderChange()
    {
        // Converts the slider fraction back into a whole count scaled by _upperNum and then clamps
        // it. Example with _upperNum 10, min 2, max 7: a fraction of 0.13 rounds to 1, is raised
        // to 2, and the bar moves to 0.2; a fraction of 0.9 rounds to 9, is cut to 7, and the bar
        // is pinned at full.
        _sliderNum = Mathf.RoundToInt(Trans[Slider].slider.value*_upperNum);
        if (_sliderNum < _sliderNumMin)
        {
            _sliderNum = _sliderNumMin;
            // Guarded because _upperNum comes from the VO's maximum and can be 0.
            Trans[Slider].sliderValue = _upperNum == 0 ? 0f : _sliderNum * 1.0f / _upperNum;
        }
        if (_sliderNum > _sliderNumMax)
        {
            _sliderNum = _sliderNumMax;
            Trans[Slider].sliderValue = 1.0f;
        }
        UpdateWorkerInfo();
    }

    /// <summary>
    /// Order matters: the prefixes and _plusSpeed must be set before SetSliderValue and
    /// UpdateWorkerInfo, because UpdateWorkerInfo formats its text with them.
    /// </summary>
    public void InitView(WorkerVO vo)
    {
        _idleWorker = UIUtil.XLAT("IdleWorker", false, false);
        _dispatchWorker = UIUtil.XLAT("DispatchWorker", false, false);
        _addition = UIUtil.XLAT("Addition", false, false);

        _plusSpeed = vo.WorkerPlusSpeed;
        SetSliderValue(vo.WorkerNum, vo.WorkerNumMin, vo.WorkerNumMax);
        UpdateWorkerInfo();
        Trans[TitleLabel].text = UIUtil.XLAT("WorkerManage", true, true);
        Trans[ConfirmLabel].text = UIUtil.XLAT("Confirm", true, true);
    }

    /// <summary>
    /// _totalNum counts the idle workers plus those already on this building, and the upper clamp
    /// is the smaller of that total and the building's maximum. Example: 4 idle, 3 assigned and a
    /// maximum of 10 give a total of 7, a slider maximum of 7, and a bar at 0.3. When that clamp is
    /// 0, the slider component is disabled.
    /// </summary>
    public void SetSliderValue(int workerNum, int workerNumMin, int workerNumMax)
    {
        _idleNum = Singleton<UserDataMgr>.Instance.IdlePeople;
        _totalNum = _idleNum + workerNum;
        _upperNum = workerNumMax;

        _sliderNum = workerNum;
        _sliderNumMin = workerNumMin;
        _sliderNumMax = Mathf.Min(_idleNum + workerNum, workerNumMax);

        Trans[Slider].sliderValue = _upperNum == 0 ? 0 : _sliderNum*1.0f/_upperNum;

        if (_sliderNumMax == 0)
        {
            Trans[Slider].slider.enabled = false;
        }
    }

    /// <summary>
    /// 更新界面信息
    /// </summary>
    private void UpdateWorkerInfo()
    {
        // Idle is shown as total minus dispatched, so a total of 7 with a slider at 5 reads 2; the
        // bonus is dispatched times _plusSpeed as a percent, so 5 × 4 gives 20%. The bracketed hex
        // codes are NGUI color tags, closed by [-].
        Trans[IdleLabel].text = string.Format("{0}: [30D78B]{1}[-]", _idleWorker, _totalNum - _sliderNum);
        Trans[DispatchLabel].text = string.Format("{0}: [F5F0B7]{1}[-]", _dispatchWorker, _sliderNum);
        Trans[AddLabel].text = string.Format("{0}: [30D78B]{1}%[-]", _addition, _sliderNum * _plusSpeed);
        Trans[UpperLabel].text = _sliderNum.ToString();
    }
}
//结束造WorkerManageWindow

//开始造WorkerMediator
//50L对应Resource.xlsx  工作管理
//52L对应Resource.xlsx  工人管理
public class WorkerMediator :BaseMediator<WorkerMediator, WorkerWindow>
{
    public WorkerMediator() : base(null)
    {
    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        return new System.Collections.Generic.List<string>
        {
            "gongrenguanli",//50L
            "SHOW_WORKER",//52L
            "HIDE_WORKER",
            "BUILD_CONSTRUCT",
            "BUILD_UPGRADE",
            "BUILD_PRODUCT",
            "BUILD_CONSTRUCT_COMPLETE",
            "BUILD_UPGRADE_COMPLETE",
            "BUILD_PRODUCT_COMPLETE",
            "UpdateBuildInfo",
            "UPDATE_BUILD_PUSH",
        };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        // gongrenguanli carries a building to inspect, and SHOW/HIDE open and close the list
        // window. Construct and upgrade start and complete events add the building to
        // WorkerDataMgr's build list and remove it. The two update names refresh an open window.
        switch (notification.Name)
        {
            //50L对应Resource.xlsx  工作管理
            case "gongrenguanli":
                notification.Receive<CityEntityVO>(HandleShowWorkerFunction);
                break;
            //52L对应Resource.xlsx  工人管理
            case "SHOW_WORKER":
                notification.Receive(HandleShowWorker);
                break;
            case "HIDE_WORKER":
                notification.Receive(HandleHideWorker);
                break;
            case "BUILD_CONSTRUCT":
            case "BUILD_UPGRADE":
                notification.Receive<CityEntityVO>(HandleBuilding);
                break;
            case "BUILD_CONSTRUCT_COMPLETE":
            case "BUILD_UPGRADE_COMPLETE":
                notification.Receive<CityEntityVO>(HandleBuildingComplete);
                break;
            case "UpdateBuildInfo":
            case "UPDATE_BUILD_PUSH":
                notification.Receive(HandleUpdateBuildInfo);
                break;
        }
    }

    /// <summary>
    /// Pairs with RemoveEvent. PreClose from the window resets the mediator, and item changes from
    /// ServerDataMgr refresh the worker counts. The += here must be matched by the -= in
    /// RemoveEvent, or later opens would stack duplicate handlers.
    /// </summary>
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnCloseClick);
        }
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseClick);
        }
        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
    }

    /// <summary>
    /// 50L对应Resource.xlsx  工作管理
    /// </summary>
    /// <param name="vo"></param>
    private void HandleShowWorkerFunction(CityEntityVO vo)
    {
        // Buildings that are constructing, upgrading or producing go to the per-building manage
        // flow through SHOW_WORKER_MANAGE with a WorkerVO; any other state falls back to the full
        // worker list.
        if (vo == null) return;

        if (vo.State == CityState.Construct ||
            vo.State == CityState.Upgrade ||
            vo.State == CityState.Product)
        {
            WorkerVO tmp = new WorkerVO(vo);
            if (tmp != null)
            {
                AppFacade.Instance.SendNotification("SHOW_WORKER_MANAGE", tmp);
            }
        }
        else
        {
            HandleShowWorker();
        }
    }

    /// <summary>
    /// 52L对应Resource.xlsx  工人管理
    /// </summary>
    private void HandleShowWorker()
    {
       
        // The list data is rebuilt with true before the window is created or refreshed; an already
        // open window is reused and only re-initialized.
        Singleton<WorkerDataMgr>.Instance.InitList(true);

        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<WorkerWindow>("Prefabs/UI/Panel/Worker/Worker Panel", UIMgr.Layer.UI);
            AddEvent();
        }
      
        View.InitView();
    }

    private void HandleHideWorker()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }

    private void OnCloseClick()
    {
        // Unsubscribing must come before nulling View, because RemoveEvent needs View to detach
        // the PreClose listener.
        RemoveEvent();
        View = null;
    }

    private void HandleBuilding(CityEntityVO entityVO)
    {
        if (entityVO == null) return;

        Singleton<WorkerDataMgr>.Instance.AddBuildList(entityVO);
    }

    private void HandleBuildingComplete(CityEntityVO entityVO)
    {
        if (entityVO == null) return;

        Singleton<WorkerDataMgr>.Instance.RemoveBuildList(entityVO);
    }

    /// <summary>
    /// Build updates rebuild the list with false and refresh the view only while the window is
    /// open; a closed window gets fresh data from HandleShowWorker when it is next shown.
    /// </summary>
    private void HandleUpdateBuildInfo()
    {
        if (View != null)
        {
            Singleton<WorkerDataMgr>.Instance.InitList(false);
            View.UpdateView();
        }
    }

    /// <summary>
    /// Any item change refreshes the idle and total counts; the id, count and variable arguments
    /// are not used.
    /// </summary>
    private void OnItemChangedEvent(int id, int count, int variable)
    {
        if (View)
        {
            View.UpdateWorkerNum();
        }
    }
}
//结束造WorkerMediator

//开始造WorkerVO
public class WorkerVO
{
    /// <summary>
    /// Construct and Upgrade describe the next level: its worker requirement is the minimum and the
    /// hero's population limit is the maximum. Every other state uses the current level, a minimum
    /// of 0, and the level's production worker capacity as the maximum, then fills the speed
    /// bonuses by ManageType.
    /// </summary>
    public WorkerVO(CityEntityVO entityVO)
    {
        ServerID = entityVO.ServerID;
        Name = entityVO.BuildData.Name;
        Icon = entityVO.LvData.BuildIcon;
        Type = entityVO.Type;
        ManageType = entityVO.BuildData.ManageType;
        WorkerNum = entityVO.WorkerNum;
        State = entityVO.State;

        if (State == CityState.Construct || State == CityState.Upgrade)
        {
            WorkProgress = entityVO.BuildTimeInfo;
            WorkerNumMin = entityVO.NextLvData.Workder;
            WorkerNumMax = Singleton<UserDataMgr>.Instance.GetHeroAttr(AttrID.PopulationLimit);
            Level = entityVO.NextLvData.lv;
        }
        else
        {
            WorkProgress = entityVO.WorkTimeInfo;
            WorkerNumMin = 0;
            WorkerNumMax = entityVO.LvData.ProduceWorkerVol;
            Level = entityVO.LvData.lv;

            //加成算法
            if (ManageType == 1)
            {
                // ManageType 1 takes only the worker training bonus; ManageType 2 also derives
                // resource speeds from the building type.
                WorkerPlusSpeed = Singleton<Helper>.Instance.GetWorkerTrainSpeed();
            }
            else if (ManageType == 2)
            {
                string name = string.Empty;
                int type = 0;

                if (Type == BuildType.Farm)
                {
                    name = AttrNameConst.FoodSpeed;
                    type = (int)AttrID.FoodSpeed;
                }
                else if (Type == BuildType.Sawmill)
                {
                    name = AttrNameConst.WoodSpeed;
                    type = (int)AttrID.WoodSpeed;
                }
                else if (Type == BuildType.IronMine)
                {
                    name = AttrNameConst.StoneSpeed;
                    type = (int)AttrID.StoneSpeed;
                }
                else if (Type == BuildType.SilverMine)
                {
                    name = AttrNameConst.IronSpeed;
                    type = (int)AttrID.IronSpeed;
                }

                // The base speed is the level table's attribute of that name; the plus part is the
                // entity's live attribute of that id minus the base, so 130 live against 100 base
                // gives 30.
                ProductBaseSpeed = GetBaseSpeed(entityVO.LvData.AddAttribute.Attributes, name);
                ProductPlusSpeed = GetSpeed(entityVO.Attributes, type) - ProductBaseSpeed;
                WorkerPlusSpeed = Singleton<Helper>.Instance.GetWorkerProductSpeed();
            }
        }
    }

    public int ServerID { get; set; }
    public string Name { get; set; }
    public string Icon { get; set; }
    public int Level { get; set; }
    public BuildType Type { get; set; }
    public int ManageType { get; set; }
    public int WorkerNum { get; set; }
    public int WorkerNumMin { get; set; }
    public int WorkerNumMax { get; set; }
    public int ProductBaseSpeed { get; set; }
    public int ProductPlusSpeed { get; set; }
    public int WorkerPlusSpeed { get; set; }
    public CityState State { get; set; }
    public TimeInfo WorkProgress { get; set; }

    /// <summary>
    /// Returns the value of the first entry whose Name matches, or 0 when none does.
    /// </summary>
    private int GetBaseSpeed(List<AddAttributeField> list, string name)
    {
        AddAttributeField field = list.Find(delegate(AddAttributeField attr) { return attr.Name == name; });
        if (field != null)
        {
            return field.Value;
        }
        return 0;
    }

    /// <summary>
    /// Returns the value of the first entry whose id matches, or 0 when none does.
    /// </summary>
    private int GetSpeed(List<AttrKV> list, int id)
    {
        AttrKV field = list.Find(delegate(AttrKV attr) { return attr.id == id; });
        if (field != null)
        {
            return field.value;
        }
        return 0;
    }
}
//结束造WorkerVO

//开始造WorkerWindow
/// <summary>
/// 工人管理窗口
/// </summary>
public class WorkerWindow : UIFullScreen
{
    private const string NameLabel = "Top/NameLabel";
    private const string CloseButton = "Top/CloseButton";
    private const string Tab1 = "Toggle/Tab1";
    private const string Tab2 = "Toggle/Tab2";
    private const string Tab3 = "Toggle/Tab3";
    private const string ScrollView = "ScrollView";
    private const string WorkerLoopTool = "ScrollView/LoopTool";
    private const string IdleLable = "Bottom/IdleLabel";
    private const string TotalLabel = "Bottom/TotalLabel";
    private const string RevokeBtn = "Bottom/RevokeBtn";
    private const string RevokeLabel = "Bottom/RevokeBtn/Label";
   
    private LoopTool _loopTool;
    private WorkerShowType _curShowType;
    
    /// <summary>
    /// Caches the LoopTool component once, since every list rebuild calls its Init with the row
    /// count.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init(NameLabel, CloseButton, Tab1, Tab2, Tab3, ScrollView, WorkerLoopTool, IdleLable, TotalLabel,RevokeBtn,RevokeLabel);
        _loopTool = Trans[WorkerLoopTool].GetComponent<LoopTool>();

        InitEvent();
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public override void OnCloseBtnClick()
    {
        base.OnCloseBtnClick();
    }

    /// <summary>
    /// Revoke acts only on the Military and Resource tabs; the request sends the tab enum's integer
    /// value minus one.
    /// </summary>
    private void OnRevokBtnClick()
    {
        if (_curShowType == WorkerShowType.Military || _curShowType == WorkerShowType.Resource)
        {
            int type = (int)_curShowType;
            BaseProxy<CityProxy>.Instance.SendRevokeWorkerReq(type - 1);
        }
    }

    private void InitEvent()
    {
        Trans[CloseButton].onClick = OnCloseBtnClick;
        Trans[RevokeBtn].onClick = OnRevokBtnClick;
        // Tab clicks go through OnSwitchShowType, which ignores a click on the tab already shown.
        Trans[Tab1].onClick = () => { OnSwitchShowType(WorkerShowType.Development); };
        Trans[Tab2].onClick = () => { OnSwitchShowType(WorkerShowType.Military); };
        Trans[Tab3].onClick = () => { OnSwitchShowType(WorkerShowType.Resource); };

        UIUtil.SetToggleLabelGraySwitch(Trans[Tab1]);
        UIUtil.SetToggleLabelGraySwitch(Trans[Tab2]);
        UIUtil.SetToggleLabelGraySwitch(Trans[Tab3]);
    }

    public void InitView()
    {
        SetTitleName(NameLabel, "Worker");
        Trans[Tab1].text = UIUtil.XLAT("Development", true, true);
        Trans[Tab2].text = UIUtil.XLAT("Military", true, true);
        Trans[Tab3].text = UIUtil.XLAT("Resources", true, true);

        // When the saved tab differs, OnSwitchShowType rebuilds the list itself; when it returns
        // false because the tab is unchanged, UpdateView rebuilds it here so a reopened window
        // still gets fresh rows.
        if (!OnSwitchShowType(Singleton<WorkerDataMgr>.Instance.TabType))
        {
            UpdateView();
        }

        UpdateWorkerNum();
        UpdateRevokeBtn();
    }

    public void UpdateView()
    {
        _loopTool.Init(GetLineNum(),null);
    }


    public void UpdateWorkerNum()
    {
        Trans[IdleLable].text = string.Format("{0}: {1}", UIUtil.XLAT("IdleWorker", false, false), Singleton<UserDataMgr>.Instance.IdlePeople);
        // Total is the idle plus the producing people from UserDataMgr.
        Trans[TotalLabel].text = string.Format("{0}: {1}", UIUtil.XLAT("TotalWorker", false, false), Singleton<UserDataMgr>.Instance.IdlePeople + Singleton<UserDataMgr>.Instance.ProducePeople);
    }

    private bool OnSwitchShowType(WorkerShowType type)
    {
        // Returns whether the tab changed. Setting all three toggles leaves only the chosen one
        // on, and storing TabType in WorkerDataMgr lets the next InitView reopen on the same tab.
        if (_curShowType == type)
        {
            return false;
        }

        _curShowType = type;

        Trans[Tab1].toggle.value = type == WorkerShowType.Development;
        Trans[Tab2].toggle.value = type == WorkerShowType.Military;
        Trans[Tab3].toggle.value = type == WorkerShowType.Resource;

        Singleton<WorkerDataMgr>.Instance.TabType = _curShowType;

        _loopTool.Init(GetLineNum(),null);
        UpdateRevokeBtn();
        return true;
    }

    private int GetLineNum()
    {
        // Each list entry is one row, so the row count equals the list count; for example, 7
        // entries give 7 rows.
        return Mathf.CeilToInt(Singleton<WorkerDataMgr>.Instance.GetListCount() * 1.0f);
    }

    private void UpdateRevokeBtn()
    {
        // Hidden on the Development tab, matching OnRevokBtnClick, which acts only on the other
        // two tabs.
        Trans[RevokeBtn].activeSelf = _curShowType == WorkerShowType.Development ? false : true;
        Trans[RevokeLabel].text = UIUtil.XLAT("RevokeAll", true, false);
    }
}
//结束造WorkerWindow

//开始造AcceConfirmBuilder
public class AcceConfirmBuilder
{
    //加速按钮回调
    public CallbackFunc AcceCallbackFunc { get; set; }
    //钻石数量
    public int GoldCoinNum { get; set; }

    //加速方法
    public delegate void CallbackFunc();
}
//结束造AcceConfirmBuilder

//开始造AcceConfirmMediator
public class AcceConfirmMediator : BaseMediator<AcceConfirmMediator, AcceConfirmWindow>
{
    /// <summary>
    /// Kept from the latest show request so a later click can read its cost and callback; each new
    /// request replaces it.
    /// </summary>
    private AcceConfirmBuilder builder;

    public AcceConfirmMediator() : base(null)
    {
    }
    
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            "ShowAcceConfirmWin",

        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowAcceConfirmWin":
                notification.Receive<AcceConfirmBuilder>(HandleShowAcceConfirmWindow);
                break;
        }
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    private void AddEvent()
    {
        // Registers PreClose and the window's ACCE_AT_ONCE broadcast; RemoveEvent detaches the
        // same two.
        if (View)
        {
            View.AddListener("PreClose", OnCloseWin);
            View.AddListener(AcceConfirmWindow.ACCE_AT_ONCE, OnAcceAtOnceClick);
        }
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
            View.RemoveListener(AcceConfirmWindow.ACCE_AT_ONCE, OnAcceAtOnceClick);
        }
    }

    /// <summary>
    /// 关闭窗口，移除监听器，将View置为null
    /// </summary>
    private void OnCloseWin()
    {
        RemoveEvent();
        View = null;
    }


    /// <summary>
    /// 显示加速窗口
    /// </summary>
    private void HandleShowAcceConfirmWindow(AcceConfirmBuilder acceConfirmBuilder)
    {
        // An open prompt is reused and only re-initialized with the new builder's cost.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<AcceConfirmWindow>("Prefabs/UI/Panel/MessageBox/AcceConfirm Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        //初始化界面
        builder = acceConfirmBuilder;
        View.InitWindow(builder.GoldCoinNum);
    }

    /// <summary>
    /// 加速按钮点击事件
    /// </summary>
    private void OnAcceAtOnceClick()
    {
        // Gold is read again at click time: enough gold runs the builder's callback, otherwise a
        // message box is shown and nothing else happens.
        int goldCoin = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
        if (goldCoin >= builder.GoldCoinNum)
        {
            //调用回调函数
            builder.AcceCallbackFunc();
        }
        else
        {
            Singleton<UIMgr>.Instance.MsgBox("Gold Coin Not Enough! Charge!!!", 42, string.Empty, string.Empty);
        }
    }
}
//结束造AcceConfirmMediator

//开始造AcceConfirmWindow
public class AcceConfirmWindow : UIPopup
{
    /// <summary>
    /// 描述Label
    /// </summary>
    private const string DESC_LABEL = "LabelDesc";

    /// <summary>
    /// 加速按钮
    /// </summary>
    private const string ACCE_AT_ONCE_BUTTON = "ButtonAcceAtOnce";

    /// <summary>
    /// 加速Label
    /// </summary>
    private const string ACCELERATE_LABEL = "ButtonAcceAtOnce/LabelAccelerate";

    /// <summary>
    /// 数量Label
    /// </summary>
    private const string NUM_LABEL = "ButtonAcceAtOnce/LabelNum";
    
    /// <summary>
    /// 加速广播
    /// </summary>
    public const string ACCE_AT_ONCE = "acce_at_once";
    
    protected override void OnInit()
    {
        //初始化组件
        Trans.Init(
            DESC_LABEL,
            ACCE_AT_ONCE_BUTTON,
            ACCELERATE_LABEL,
            NUM_LABEL);

        //按钮添加事件
        Trans[ACCE_AT_ONCE_BUTTON].onClick = OnAcceAtOnceBtnClick;
    }

    /// <summary>
    /// Shows the cost in golden when current gold covers it and in red otherwise; for example, a
    /// cost of 50 with 40 gold shows red.
    /// </summary>
    public void InitWindow(int goldCoinNum)
    {
        Trans[NUM_LABEL].text = goldCoinNum.ToString();

        int goldCoin = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
        if (goldCoin >= goldCoinNum)
        {
            Trans[NUM_LABEL].color = ConstColor.Golden;
        }
        else
        {
            Trans[NUM_LABEL].color = UnityEngine.Color.red;
        }
    }

    private void OnAcceAtOnceBtnClick()
    {
        // Only broadcasts; the mediator decides whether the speed-up happens.
        Broadcast(ACCE_AT_ONCE);
    }

    private void Start()
    {
        // Unity calls Start once before the first frame update, so these fixed texts are set a
        // single time.
        Trans[DESC_LABEL].text = UIUtil.XLAT("BarracksText4", false, false);
        Trans[ACCELERATE_LABEL].text = UIUtil.XLAT("Speedups", true, true);
    }

}
//结束造AcceConfirmWindow
