/*
 * Drives one overview row: a name, an optional countdown bar, a go button, a state label and a
 * description. Exactly one Init*QueueItem method configures the row for its kind. Timed kinds pass
 * a TimeInfo to SetTimer and subscribe OnTimer to TimeDataMgr's timer event. Each tick refreshes
 * the bar until the time ends; at that point the row switches to its end-state layout and
 * unsubscribes. OnDisable also unsubscribes. The go button sends ItemID to the mediator, which
 * decides where to navigate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo;
using SoltaTo.Map;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

class OverviewQueueItem : FindNoder
{
    private const string nameLabel = "NameLabel";
    private const string timeProgress = "TimeProgress";
    private const string progressLabel = "TimeProgress/ProgressLabel";
    private const string goButton = "GoButton";
    private const string goButtonLabel = "GoButton/GoLabel";
    private const string stateLabel = "StateLabel";
    private const string descLabel = "DescLabel";

    /// <summary>
    /// True only for a march row with a running queue timer. It makes the end of the timer show the
    /// state label instead of the go button.
    /// </summary>
    private bool isMarchQueueTimeEnd = false;

    /// <summary>
    /// Written by SetTimer and refreshed by reference on each OnTimer tick.
    /// </summary>
    private TimeInfo timeInfo = new TimeInfo();

    /// <summary>
    /// Sent with the click notification. Worker rows use 101; every other kind uses its overview
    /// table row ID.
    /// </summary>
    public int ItemID { get; set; }

    protected override void OnInit()
    {
        Trans.Init(new string[] { nameLabel, timeProgress, progressLabel, goButton, goButtonLabel, stateLabel });
        Trans[goButton].onClick = OnGoButtonClick;
    }

    void Start()
    {
        Trans[goButtonLabel].text = UIUtil.XLAT("OverView_Button1");
    }

    public void SetTimer(TimeInfo time)
    {
        timeInfo = time;
        // Fills in the current progress right away, so the row starts from the correct elapsed
        // time instead of waiting for the first tick.
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);
    }

    private void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // The event supplies the updater, which refreshes timeInfo by reference before anything is
        // read from it.
        func(ref timeInfo);

        if (!timeInfo.IsTimeEnd)
        {
            Trans[timeProgress].gameObject.SetActive(true);
            Trans[progressLabel].text = DataUtil.SecondsFormat(timeInfo.RemainTime);
            // Shows elapsed time as a fraction. For example, total 100 with 25 remaining gives 1 -
            // 0.25 = 0.75.
            Trans[timeProgress].progressBarValue = 1.0f - (float)timeInfo.RemainTime / timeInfo.TotalTime;
        }
        else
        {
            // The row's size changes when its elements toggle, so the parent grid is repositioned
            // if there is one.
            UIGrid uiGrid = transform.parent.GetComponent<UIGrid>();
            if (uiGrid != null)
            {
                uiGrid.Reposition();
            }

            // A row that isn't a running march shows its go button and asks the whole window to
            // reposition.
            if (!isMarchQueueTimeEnd)
            {
                Trans[timeProgress].gameObject.SetActive(false);
                Trans[goButton].gameObject.SetActive(true);
                Trans[stateLabel].gameObject.SetActive(false);
                AppFacade.Instance.SendNotification("reposition_overview_window");
            }
            else
            {
                Trans[timeProgress].gameObject.SetActive(false);
                Trans[goButton].gameObject.SetActive(false);
                Trans[stateLabel].gameObject.SetActive(true);
            }
            // Unsubscribes inside the handler once time ends, so later ticks no longer touch this
            // row.
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        }
    }

    public void InitWorkerQueueItem(CityEntity entity)
    {
        ItemID = 101;

        // A null entity leaves only the description hidden; the row then has no timer and no name.
        if (entity != null && entity.EntityVO != null)
        {
            SetTimer(entity.EntityVO.BuildTimeInfo);
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
            Trans[nameLabel].text = UIUtil.XLAT(entity.EntityVO.BuildData.Name);
            Trans[stateLabel].gameObject.SetActive(false);
            Trans[goButton].gameObject.SetActive(true);
        }
        Trans[descLabel].gameObject.SetActive(false);
    }

    public void InitTroopQueueItem(CityEntity entity,int id)
    {
        ItemID = id;

        // A build timer takes precedence over a work timer. When there is neither, the building is
        // idle and the go button is shown.
        if (entity.EntityVO.BuildTimeInfo != null)
        {
            SetTimer(entity.EntityVO.BuildTimeInfo);
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
            Trans[goButton].gameObject.SetActive(false);
            Trans[stateLabel].gameObject.SetActive(true);
            Trans[stateLabel].text = UIUtil.XLAT("OverView_Txt1");
        }
        else if (entity.EntityVO.WorkTimeInfo != null)
        {
            SetTimer(entity.EntityVO.WorkTimeInfo);
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
            Trans[goButton].gameObject.SetActive(false);
            Trans[stateLabel].gameObject.SetActive(true);
            Trans[stateLabel].text = UIUtil.XLAT("OverView_Txt2");
        }
        else
        {
            Trans[goButton].gameObject.SetActive(true);
            Trans[timeProgress].gameObject.SetActive(false);
            Trans[stateLabel].gameObject.SetActive(false);
        }
        Trans[descLabel].gameObject.SetActive(false);
        Trans[nameLabel].text = UIUtil.XLAT(entity.EntityVO.BuildData.Name);
    }

    /// <summary>
    /// Same layout rules as InitTroopQueueItem; only the work-state text key differs.
    /// </summary>
    public void InitTechQueueItem(CityEntity entity, int id)
    {
        ItemID = id;

        if (entity.EntityVO.BuildTimeInfo != null)
        {
            SetTimer(entity.EntityVO.BuildTimeInfo);
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
            Trans[goButton].gameObject.SetActive(false);
            Trans[stateLabel].gameObject.SetActive(true);
            Trans[stateLabel].text = UIUtil.XLAT("OverView_Txt1");
        }
        else if (entity.EntityVO.WorkTimeInfo != null)
        {
            SetTimer(entity.EntityVO.WorkTimeInfo);
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
            Trans[goButton].gameObject.SetActive(false);
            Trans[stateLabel].gameObject.SetActive(true);
            Trans[stateLabel].text = UIUtil.XLAT("OverView_Txt3");
        }
        else
        {
            Trans[goButton].gameObject.SetActive(true);
            Trans[timeProgress].gameObject.SetActive(false);
            Trans[stateLabel].gameObject.SetActive(false);
        }
        Trans[descLabel].gameObject.SetActive(false);
        Trans[nameLabel].text = UIUtil.XLAT(entity.EntityVO.BuildData.Name);
    }

    public void InitMarchQueueItem(int i,List<MapMarchQueueVO> marchQueues,OverviewPB data)
    {
        // Reset on every call, because UpdateMarchQueueItem reuses the same row for a different
        // queue.
        isMarchQueueTimeEnd = false;
        ItemID = data.ID;

        if (i < marchQueues.Count)
        {
            // A total time of 0 means the queue has no countdown; the row still shows the busy
            // state label.
            if (marchQueues[i].QueueTimeInfo.TotalTime != 0)
            {
                isMarchQueueTimeEnd = true;
                SetTimer(marchQueues[i].QueueTimeInfo);
                Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
            }
            Trans[timeProgress].gameObject.SetActive(false);
            Trans[goButton].gameObject.SetActive(false);
            Trans[stateLabel].gameObject.SetActive(true);
            // The label key is the action type's enum name, localized.
            Trans[stateLabel].text = UIUtil.XLAT(marchQueues[i].ActionType.ToString());
        }
        else
        {
            Trans[goButton].gameObject.SetActive(true);
            Trans[timeProgress].gameObject.SetActive(false);
            Trans[stateLabel].gameObject.SetActive(false);
        }
        Trans[descLabel].gameObject.SetActive(false);
        Trans[nameLabel].text = UIUtil.XLAT(data.NameKey);
    }

    public void InitOnlineGiftQueueItem(OverviewPB data)
    {
        ItemID = data.ID;

        // Always timed, using the gift bag manager's online time, and the go button stays visible.
        SetTimer(Singleton<GiftBagDataMgr>.Instance.onLineTimeInfo);
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        Trans[goButton].gameObject.SetActive(true);
        Trans[stateLabel].gameObject.SetActive(false);
        Trans[descLabel].gameObject.SetActive(false);
        Trans[nameLabel].text = UIUtil.XLAT(data.NameKey);
    }

    public void InitUnionDonateQueueItem(OverviewPB data)
    {
        ItemID = data.ID;

        if (Singleton<UserDataMgr>.Instance.UnionID != 0)
        {
            TimeInfo time = new TimeInfo();
            time.StartTime = Singleton<UnionDataMgr>.Instance.TechDataMgr.DonateBeginTime;
            // The timer spans from DonateBeginTime to DonateEndTime. For example, a begin of 1000
            // and an end of 4600 give a total of 3600.
            time.TotalTime = Singleton<UnionDataMgr>.Instance.TechDataMgr.DonateEndTime - Singleton<UnionDataMgr>.Instance.TechDataMgr.DonateBeginTime;
            SetTimer(time);
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }
        else
        {
            Trans[timeProgress].gameObject.SetActive(false);
        }
        Trans[goButton].gameObject.SetActive(true);
        Trans[stateLabel].gameObject.SetActive(false);
        Trans[descLabel].gameObject.SetActive(false);
        Trans[nameLabel].text = UIUtil.XLAT(data.NameKey);
    }

    public void InitUnionGiftQueueItem(OverviewPB data)
    {
        ItemID = data.ID;

        int unionGiftNum = Singleton<UnionGiftDataCenter>.Instance.GetUnionGiftNum();

        Trans[timeProgress].gameObject.SetActive(false);
        Trans[goButton].gameObject.SetActive(true);
        Trans[stateLabel].gameObject.SetActive(false);
        // The gift count appears only for players in a union; the text is still set either way.
        Trans[descLabel].activeSelf = Singleton<UserDataMgr>.Instance.UnionID == 0 ? false : true;
        Trans[descLabel].text = UIUtil.XLAT("zonglan01") + unionGiftNum;
        Trans[nameLabel].text = UIUtil.XLAT(data.NameKey);
    }

    public void InitWishTreeQueueItem(OverviewPB data)
    {
        ItemID = data.ID;

        int wishTreeFreeNum = Singleton<WishTreeDataMgr>.Instance.FreeNum;

        Trans[timeProgress].gameObject.SetActive(false);
        Trans[goButton].gameObject.SetActive(true);
        Trans[stateLabel].gameObject.SetActive(false);
        Trans[descLabel].gameObject.SetActive(true);
        // The description is always shown, as a localized prefix followed by the free count.
        Trans[descLabel].text = UIUtil.XLAT("zonglan02") + wishTreeFreeNum;
        Trans[nameLabel].text = UIUtil.XLAT(data.NameKey);
    }

    private void OnGoButtonClick()
    {
        AppFacade.Instance.SendNotification("on_overview_queue_item_click", ItemID);
    }

    protected override void OnDisable()
    {
        // Stops ticks for a hidden or pooled row. Removing a handler that was never added has no
        // effect.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }
}
