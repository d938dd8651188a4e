/*
 * Fills one row of a scrolling worker list from WorkerDataMgr's current tab and keeps its
 * countdown current. InitView maps the row index to a WorkerVO, then sets the icon, worker fill,
 * name, level, manage caption and time line. Rows in a running construct, upgrade or military
 * production subscribe to TimeDataMgr's timer event, which updates the remaining-time text until
 * the time ends. Disabling, destroying or reinitializing the row removes that subscription.
 * Clicking the row moves the camera to the building, opens its functions and hides the worker
 * list. The manage button sends SHOW_WORKER_MANAGE with the row's WorkerVO.
 */
using UnityEngine;

public class WorkerLoopItem : LoopItem
{
    #region CONST
    const string Icon = "BuildItem/Icon";
    const string Progress = "BuildItem/Progress";
    const string WorkerLabel = "BuildItem/Worker/Label";
    const string BuildLabel = "Content/BuildLabel";
    const string TimeLabel = "Content/TimeLabel";
    const string ManageButton = "ManageButton";
    const string ManageLabel = "ManageButton/Label";
    #endregion

    #region DATA
    WorkerVO _workerVO;
    TimeInfo _timeInfo;
    string _timeProgressStr;
    #endregion
    #region METHODS
    protected override void OnInit()
    {
        Trans.Init(new string[] {
            Icon,
            Progress,
            WorkerLabel,
            BuildLabel,
            TimeLabel,
            ManageButton,
            ManageLabel
        });
        // The lambda reads _workerVO at click time, so it sends the data from the row's most
        // recent InitView.
        Trans[ManageButton].onClick = () => AppFacade.Instance.SendNotification("SHOW_WORKER_MANAGE", _workerVO);
        Trans.Root.onClick = OnItemClick;
    }
    void OnItemClick()
    {
        CityEntity entity = CityMgr.GetEntityBySID(_workerVO.ServerID);
        if (entity != null && entity.EntityVO != null)
        {
            Singleton<GameCameraMgr>.Instance.MoveToBuilding(entity.EntityVO.Position);
            AppFacade.Instance.SendNotification(UIConstruction.SHOW_BUILD_FUNCTION, entity.EntityVO);
            AppFacade.Instance.SendNotification("HIDE_WORKER");
        }
    }
    protected override void InitView(int index)
    {
        // Row indexes start at 1 here: index 1 reads element 0. A missing item logs an error and
        // leaves the row's previous content.
        _workerVO = Singleton<WorkerDataMgr>.Instance.GetItemVO(index - 1);
        if (_workerVO == null)
        {
            Debuger.LogError("ResSupplyItemVO 不存在");
            return;
        }

        OnBuildInfo();
        OnContent();
        OnButton();
        OnTime();
    }
    private void OnBuildInfo()
    {
        Trans[Icon].spriteName = _workerVO.Icon;
        // Fill is the share of worker slots in use, e.g. 3 of 5 gives 0.6.
        Trans[Progress].sprite.fillAmount = _workerVO.WorkerNum * 1f / _workerVO.WorkerNumMax;
        Trans[WorkerLabel].text = string.Format("[30D78B]{0}[-][F5F0B7]/{1}[-]", _workerVO.WorkerNum, _workerVO.WorkerNumMax);
    }
    private void OnContent()
    {
        Trans[BuildLabel].text = string.Format("[b][F5F0B7]{0}[-] [30D78B]{1}:{2}[-][-]", UIUtil.XLAT(_workerVO.Name), UIUtil.XLAT("Lv"), _workerVO.Level);
    }
    private void OnButton()
    {
        Trans[ManageLabel].text = UIUtil.XLAT("Manager", true);
    }
    private void OnTime()
    {
        // Unsubscribing first keeps a reinitialized row from handling each timer tick twice.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        _timeInfo = _workerVO.WorkProgress;
        if (_workerVO.State == CityState.Construct)
        {
            _timeProgressStr = UIUtil.XLAT("ConstructTime");
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }
        else if (_workerVO.State == CityState.Upgrade)
        {
            _timeProgressStr = UIUtil.XLAT("UpgradeTime");
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }
        else if (_workerVO.State == CityState.Product && _workerVO.ManageType == 1)
        {
            if (_workerVO.Type == BuildType.University)
                _timeProgressStr = UIUtil.XLAT("ResearchTime");
            else
                _timeProgressStr = UIUtil.XLAT("TrainTime");
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }
        else if (_workerVO.State == CityState.Product || _workerVO.State == CityState.Harvest)
        {
            // Resource buildings show base and bonus hourly output instead of a countdown; other
            // producing or harvesting buildings show idle.
            if (_workerVO.ManageType == 2)
            {
                _timeProgressStr = UIUtil.XLAT("ProductSpeed");
                Trans[TimeLabel].text = string.Format("{0}: [30D78B]{1}/h+{2}/h[-]", _timeProgressStr, _workerVO.ProductBaseSpeed, _workerVO.ProductPlusSpeed);
            }
            else
            {
                Trans[TimeLabel].text = UIUtil.XLAT("IdleState");
            }
        }
        else
        {
            Trans[TimeLabel].text = UIUtil.XLAT("IdleState");
        }
    }

    /// <summary>
    /// Blocks clicks by disabling both the collider and the button component of the given node.
    /// </summary>
    public static void SetButtonDisable(UITransform trans, bool isDisable)
    {
        trans.boxcollider.enabled = !isDisable;
        trans.button.enabled = !isDisable;
    }

    void OnTimer(TimeDataMgr.TimerProgress func)
    {
        if (_timeInfo == null) return;
        // _timeInfo is passed by reference, so the callback may update or replace it before
        // IsTimeEnd is read.
        func.Invoke(ref _timeInfo);
        if (!_timeInfo.IsTimeEnd)
        {
            Trans[TimeLabel].text = string.Format("{0}: [30D78B]{1}[-]", _timeProgressStr, DataUtil.SecondsFormat(_timeInfo.RemainTime));
        }
        else
        {
            // Once time ends the row stops listening; the label keeps its last text.
            CloseTimer();
        }
    }
    protected override void OnDisable()
    {
        CloseTimer();
    }
    protected override void OnDestroy()
    {
        CloseTimer();
    }
    void CloseTimer()
    {
        // Unsubscribes only when a time info has been set; removing a handler that was never added
        // leaves the event unchanged.
        if(_timeInfo != null)
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }
    #endregion
}
