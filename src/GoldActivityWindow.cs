/*
 * Full-screen shell of the gold activity: three tab containers, a countdown and two ranking
 * buttons. Start sets the labels, takes the activity's start time and length from the
 * started-activity list, and subscribes to the TimeDataMgr timer; OnPreClose unsubscribes and
 * clears the request flags. Each ranking button sends its request at most once while its flag is
 * set. IntegralRank and UnionIntegralRank pass the stored list counts to the matching container,
 * and UpdateGoldActivityContainer and UpdateBoxState forward to the main container.
 */
using SoltaTo.PB.Table;

public class GoldActivityWindow : UIFullScreen
{
    private const string BackButton = "bgTex/Top/BackButton";

    private const string CloseButton = "bgTex/Top/CloseButton";

    private const string NameLabel = "bgTex/Top/NameLabel";

    private const string myIntegralBtn = "bgTex/bodyContainer/myIntegralBtn";

    private const string myIntegralLbl = "bgTex/bodyContainer/myIntegralBtn/myIntegralLbl";

    private const string indicidualRankBtn = "bgTex/bodyContainer/indicidualRankBtn";

    private const string indicidualRankLbl = "bgTex/bodyContainer/indicidualRankBtn/indicidualRankLbl";

    private const string allianceRankBtn = "bgTex/bodyContainer/allianceRankBtn";

    private const string allianceRankLbl = "bgTex/bodyContainer/allianceRankBtn/allianceRankLbl";

    private const string Container = "bgTex/toggle/Container";

    private const string Container1 = "bgTex/toggle/Container1";

    private const string Container2 = "bgTex/toggle/Container2";

    private const string remainTimeLbl = "bgTex/bottom/remainTimeLbl";

    private const string hintLbl = "bgTex/bottom/hintLbl";

    /// <summary>
    /// True once the individual ranking request has been sent; further clicks are ignored until
    /// OnPreClose clears it.
    /// </summary>
    private bool dicidualRank;

    private bool allianceRank;

    /// <summary>
    /// Holds the start time and total length that the timer callback advances on each tick.
    /// </summary>
    private TimeInfo activityTimeInfo = new TimeInfo();

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            GoldActivityWindow.allianceRankBtn,
            GoldActivityWindow.myIntegralBtn,
            GoldActivityWindow.indicidualRankBtn,
            GoldActivityWindow.BackButton,
            GoldActivityWindow.myIntegralLbl,
            GoldActivityWindow.indicidualRankLbl,
            GoldActivityWindow.allianceRankLbl,
            GoldActivityWindow.CloseButton,
            GoldActivityWindow.NameLabel,
            GoldActivityWindow.remainTimeLbl,
            GoldActivityWindow.hintLbl,
            GoldActivityWindow.Container,
            GoldActivityWindow.Container1,
            GoldActivityWindow.Container2
        });
        InitEvent();
    }

    private void Start()
    {
        SetTitleName(GoldActivityWindow.NameLabel, "GoldActivity");
        this.Trans[GoldActivityWindow.myIntegralLbl].text = UIUtil.XLAT("My Integral", true, true);
        this.Trans[GoldActivityWindow.indicidualRankLbl].text = UIUtil.XLAT("Individual Ranking", true, true);
        this.Trans[GoldActivityWindow.allianceRankLbl].text = UIUtil.XLAT("Alliance Ranking", true, true);
        this.Trans[GoldActivityWindow.hintLbl].text = UIUtil.XLAT("GoldActivity_Txt01", false, false);
        UpdateItem();
        // Subscribed here and removed in OnPreClose. Removing with a newly created delegate works
        // because delegate equality compares the target and the method.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += new TimeDataMgr.TimerEvent(this.OnLineTime);
    }

    private void InitEvent()
    {
        this.Trans[GoldActivityWindow.BackButton].onClick = new EventDelegate.Callback(this.OnBackBtnClick);
        this.Trans[GoldActivityWindow.CloseButton].onClick = new EventDelegate.Callback(this.OnCloseBtnClick);
        this.Trans[GoldActivityWindow.indicidualRankBtn].onClick = new EventDelegate.Callback(this.OnDicidualRankBtn);
        this.Trans[GoldActivityWindow.allianceRankBtn].onClick = new EventDelegate.Callback(this.OnAllianceRankBtn);
    }

    public override void OnPreClose()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= new TimeDataMgr.TimerEvent(this.OnLineTime);
        // Clearing both flags lets the next open send the ranking requests again.
        this.dicidualRank = false;
        this.allianceRank = false;
        Broadcast(PreClose);
    }

    private void OnDicidualRankBtn()
    {
        if (!this.dicidualRank)
        {
            this.dicidualRank = true;
            BaseProxy<ActivityCneterProxy>.Instance.SendGoldIntegralRankReq();
        }
    }

    private void OnAllianceRankBtn()
    {
        if (!this.allianceRank)
        {
            this.allianceRank = true;
            BaseProxy<ActivityCneterProxy>.Instance.SendGoldUnionRankReq();
        }
    }

    public void IntegralRank()
    {
        this.Trans[GoldActivityWindow.Container1].GetComponent<GoldActivityContainer1>().Refresh(Singleton<ActivityDataMgr>.Instance.MyGoldActivityRankInfo.Count);
    }

    public void UnionIntegralRank()
    {
        this.Trans[GoldActivityWindow.Container2].GetComponent<GoldActivityContainer2>().Refresh(Singleton<ActivityDataMgr>.Instance.UnionGoldActivityRankInfo.Count);
    }

    public void UpdateGoldActivityContainer()
    {
        this.Trans[GoldActivityWindow.Container].GetComponent<GoldActivityContainer>().UpdateView();
    }

    public void UpdateBoxState()
    {
        this.Trans[GoldActivityWindow.Container].GetComponent<GoldActivityContainer>().UpdateBox();
    }

    private void UpdateItem()
    {
        // Looks for activity_id 1 and stops at the first match. If none is found, activityTimeInfo
        // keeps its default values.
        for (int i = 0; i < Singleton<ActivityDataMgr>.Instance.StartActivitList.Count; i++)
        {
            int num = 0;
            if (Singleton<ActivityDataMgr>.Instance.StartActivitList[i].activity_id == 1)
            {
                this.activityTimeInfo.StartTime = Singleton<ActivityDataMgr>.Instance.StartActivitList[i].satrt_time;
                num = Singleton<ActivityDataMgr>.Instance.StartActivitList[i].activity_id;
                ActivityDataPB dataById = TableDataMgr.GetTable<ActivityDataTable>().GetDataById(num);
                if (dataById != null)
                {
                    // Treats the last Duration value as hours and converts it to seconds, adding
                    // 1; for example, 72 gives 72*3600+1 = 259201.
                    this.activityTimeInfo.TotalTime = dataById.Duration.Kv[dataById.Duration.Kv.Count - 1].Value * 3600 + 1;
                }
                break;
            }
        }
    }

    private void OnLineTime(TimeDataMgr.TimerProgress func)
    {
        // The timer supplies a function that updates activityTimeInfo by reference; the label then
        // shows either the end text or the remaining seconds, formatted.
        func(ref this.activityTimeInfo);
        if (this.activityTimeInfo.IsTimeEnd)
        {
            this.Trans[GoldActivityWindow.remainTimeLbl].text = UIUtil.XLAT("GoldActivity_Txt02", false, false);
        }
        else
        {
            this.Trans[GoldActivityWindow.remainTimeLbl].text = DataUtil.SecondsFormat(this.activityTimeInfo.RemainTime);
        }
    }
}
