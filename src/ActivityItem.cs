/*
 * Draws one row of the activity-center list. InitView maps the 1-based row index onto the started
 * list first and the not-started list after it. It fills the name, icon and description from the
 * activity table and sets up a countdown, which runs on TimeDataMgr's timer event. When the
 * countdown first ends, the row unsubscribes and asks the server for a fresh activity list, which
 * rebuilds the list. The button sends the notification registered for the activity id in
 * ActivityDataMgr.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class ActivityItem : LoopItem
{
    const string iconSpr = "iconFrameSpr/iconSpr";
    const string nameLbl = "nameLbl";
    const string explainLbl = "explainLbl";
    const string remainingTimeLbl = "remainingTimeLbl";
    const string activitySetBtn = "activitySetBtn";

    /// <summary>
    /// True for a started activity. It picks the text shown after the countdown ends.
    /// </summary>
    bool state;

    int activityId;
    int startTime;

    /// <summary>
    /// Counts how many times the countdown has ended. It is not the row index passed to InitView,
    /// and InitView does not reset it.
    /// </summary>
    int index;
    string activity_information = string.Empty;
    /// <summary>
    /// Starts true, so OnEnable does not subscribe before the first InitView. InitView sets it to
    /// false.
    /// </summary>
    bool is_start = true;

    TimeInfo activityTimeInfo = new TimeInfo();

    protected override void OnInit()
    {
        Trans.Init(iconSpr, nameLbl, explainLbl, remainingTimeLbl, activitySetBtn) ;

        Trans[activitySetBtn].onClick = OnActivityBtn;
    }

    protected override void InitView(int index)
    {
        is_start = false;
        ActivityDataPB pb = null;
        int len = Singleton<ActivityDataMgr>.Instance.StartActivitList.Count;
        // With 3 started activities, rows 1–3 read StartActivitList[0..2], and row 4 reads
        // NotStartActivityList[0].
        if (index <= len)
        {
            //已开启的
            activityId = Singleton<ActivityDataMgr>.Instance.StartActivitList[index - 1].activity_id;
            pb = TableDataMgr.GetTable<ActivityDataTable>().GetDataById(activityId);
            // A row whose activity is not in the table returns here. activityId is already
            // updated, but the labels and timer subscription keep their previous state.
            if (pb == null)
                return;
            startTime = Singleton<ActivityDataMgr>.Instance.StartActivitList[index - 1].satrt_time;
            activityTimeInfo.StartTime = startTime;
            // The countdown runs from the start time for the last Duration entry, in hours, plus
            // one second. A last value of 24 gives 86401 seconds.
            activityTimeInfo.TotalTime = pb.Duration.Kv[pb.Duration.Kv.Count - 1].Value * 3600 + 1;
            //活动设置按钮正常显示
            UIUtil.SetButtonGray(Trans[activitySetBtn], false);
            Trans[nameLbl].text = string.Format("[B]{0}({1})[-]", UIUtil.XLAT(pb.Name), UIUtil.XLAT("Ongoing"));
            state = true;
        }
        else
        {
            //未开启的
            activityId = Singleton<ActivityDataMgr>.Instance.NotStartActivityList[index - len - 1].activity_id;
            pb = TableDataMgr.GetTable<ActivityDataTable>().GetDataById(activityId);
            if (pb == null)
                return;
            startTime = Singleton<ActivityDataMgr>.Instance.NotStartActivityList[index - len - 1].satrt_time;
            activityTimeInfo.StartTime = Singleton<TimeDataMgr>.Instance.ServerTime;
            // Counts down from the current server time to the start time. A start 600 seconds away
            // gives a TotalTime of 601.
            activityTimeInfo.TotalTime = startTime - activityTimeInfo.StartTime + 1;
            //活动设置按钮置灰
            UIUtil.SetButtonGray(Trans[activitySetBtn], true);
            Trans[nameLbl].text = string.Format("{0}({1})", UIUtil.XLAT(pb.Name), UIUtil.XLAT("Activity_Txt01"));
            state = false;
        }

        Trans[iconSpr].sprite.spriteName = pb.Icon;
        Trans[explainLbl].text = UIUtil.XLAT(pb.Desc);

        // The timer is subscribed on each InitView. Any earlier subscription is removed first, so
        // repeated InitView calls keep a single handler.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnActivityTime;
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnActivityTime;
    }

    private void OnActivityBtn()
    {
        // Only ids registered in ActivityPath react. For any other id, the button does nothing.
        if (Singleton<ActivityDataMgr>.Instance.ActivityPath.ContainsKey(activityId))
        {
            string uiName = Singleton<ActivityDataMgr>.Instance.ActivityPath[activityId];
            AppFacade.Instance.SendNotification(uiName);
        }
    }

    protected override void OnEnable()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnActivityTime;
        if(!is_start)
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnActivityTime;
    }

    void OnDisable()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnActivityTime;
    }

    private void OnActivityTime(TimeDataMgr.TimerProgress func)
    {
        func(ref activityTimeInfo);
        //活动时间到了
        if (activityTimeInfo.IsTimeEnd)
        {
            index++;
            // 请求数据
            if (index == 1)
            {
                Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnActivityTime;
                BaseProxy<ActivityCneterProxy>.Instance.SendActivityListReq();
            }
            //活动已开启
            else if(state)
            {
                Trans[remainingTimeLbl].text = UIUtil.XLAT("Activity_Txt01");
            }
            //活动未开启
            else
            {
                Trans[remainingTimeLbl].text = UIUtil.XLAT("Activity_Txt02");
            }
        }
        else
        {
            Trans[remainingTimeLbl].text = string.Format("{0}:{1}", UIUtil.XLAT("CountDown"), DataUtil.SecondsFormat(activityTimeInfo.RemainTime));
        }
    }
}
