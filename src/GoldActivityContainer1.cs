/*
 * Individual-ranking tab. It shows the player's points and rank, fills the ranking list through a
 * LoopTool, and offers a button that opens the rank reward window for individual rewards.
 * GoldActivityWindow.IntegralRank calls Refresh with the number of ranking entries.
 */
using SoltaTo.PB.Table;

public class GoldActivityContainer1 : UIBase
{
    private const string integralLbl1 = "integralLbl1";

    private const string rewardLbl1 = "rewardLbl1";

    private const string rewardBtn1 = "rewardBtn1";

    private const string scrollView1 = "scrollView1";

    private const string loopTool1 = "scrollView1/loopTool1";

    private const string myRankLbl1 = "myRankBgSpr/myRankLbl1";

    private const string hintLbl = "hintLbl";

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            GoldActivityContainer1.rewardBtn1,
            GoldActivityContainer1.scrollView1,
            GoldActivityContainer1.loopTool1,
            GoldActivityContainer1.myRankLbl1,
            GoldActivityContainer1.rewardLbl1,
            GoldActivityContainer1.hintLbl
        });
        InitEvent();
    }

    private void InitEvent()
    {
        this.Trans[GoldActivityContainer1.rewardBtn1].onClick = new EventDelegate.Callback(this.OnRewrdsBoxBtn);
    }

    private void Start()
    {
        this.Trans[GoldActivityContainer1.rewardLbl1].text = UIUtil.XLAT("GoldActivity_Title04", false, false);
        this.Trans[GoldActivityContainer1.hintLbl].text = UIUtil.XLAT("GoldActivity_Txt04", false, false);
        // Reads MyGoldActivityInfo directly, so that info must already be set when this tab
        // starts.
        this.Trans[GoldActivityContainer1.integralLbl1].text = string.Format("{0}:{1}", UIUtil.XLAT("GoldActivity_Title01", false, false), Singleton<ActivityDataMgr>.Instance.MyGoldActivityInfo.my_integral);
    }

    public void Refresh(int count)
    {
        int myGoldRank = Singleton<ActivityDataMgr>.Instance.MyGoldRank;
        // A rank of 0 is shown as the GoldActivity_Txt05 text instead of a number.
        if (myGoldRank == 0)
        {
            this.Trans[GoldActivityContainer1.myRankLbl1].text = string.Format("{0}:{1}", UIUtil.XLAT("GoldActivity_Title05", false, false), UIUtil.XLAT("GoldActivity_Txt05", false, false));
        }
        else
        {
            this.Trans[GoldActivityContainer1.myRankLbl1].text = string.Format("{0}:{1}", UIUtil.XLAT("GoldActivity_Title05", false, false), myGoldRank);
        }
        this.Trans[GoldActivityContainer1.loopTool1].GetComponent<LoopTool>().Init(count, null);
    }

    private void OnRewrdsBoxBtn()
    {
        // The static is set before the notification because RankAwardItem and the reward window
        // read RankAwardMediator.rankAward to pick which reward rows and title to show.
        RankAwardMediator.rankAward = GoldActivityBoxType.RankingReward;
        AppFacade.Instance.SendNotification("show_activity_rank_award_win");
    }
}
