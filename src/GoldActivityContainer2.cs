/*
 * Alliance-ranking tab, built the same way as the individual tab. It fills the alliance ranking
 * list, shows the alliance's points and rank, and offers a button that opens the rank reward
 * window for union rewards. GoldActivityWindow.UnionIntegralRank calls Refresh with the number of
 * UnionGoldActivityRankInfo entries.
 */
using SoltaTo.PB.Table;

public class GoldActivityContainer2 : UIBase
{
    private const string integralLbl2 = "integralLbl2";

    private const string rewardLbl2 = "rewardLbl2";

    private const string rewardBtn2 = "rewardBtn2";

    private const string scrollView2 = "scrollView2";

    private const string loopTool2 = "scrollView2/loopTool2";

    private const string myRankLbl2 = "myRankBgSpr2/myRankLbl2";

    private const string hintLbl = "hintLbl";

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            GoldActivityContainer2.rewardLbl2,
            GoldActivityContainer2.scrollView2,
            GoldActivityContainer2.myRankLbl2,
            GoldActivityContainer2.loopTool2,
            GoldActivityContainer2.integralLbl2,
            GoldActivityContainer2.rewardBtn2,
            GoldActivityContainer2.hintLbl
        });
        // The button is wired directly in OnInit, after the paths are registered.
        Trans[GoldActivityContainer2.rewardBtn2].onClick = new EventDelegate.Callback(OnRewardBtn);
    }

    private void Start()
    {
        this.Trans[GoldActivityContainer2.rewardLbl2].text = UIUtil.XLAT("GoldActivity_Title04", false, false);
        this.Trans[GoldActivityContainer2.hintLbl].text = UIUtil.XLAT("GoldActivity_Txt04", false, false);
    }

    private void Update()
    {
    }

    private void OnRewardBtn()
    {
        // UnionRankingReward is the value that RankAwardWindow.UpdateTitle and RankAwardItem tell
        // apart from the individual reward type.
        RankAwardMediator.rankAward = GoldActivityBoxType.UnionRankingReward;
        AppFacade.Instance.SendNotification("show_activity_rank_award_win");
    }

    public void Refresh(int count)
    {
        int myGoldUNionRank = Singleton<ActivityDataMgr>.Instance.MyGoldUNionRank;
        // The list is initialized before the labels whatever the union membership, so a count of 0
        // still resets it.
        this.Trans[GoldActivityContainer2.loopTool2].GetComponent<LoopTool>().Init(count, null);
        // A UnionID of 0 shows the GoldActivity_Txt06 text in place of the alliance's points.
        if (Singleton<UserDataMgr>.Instance.UnionID == 0)
        {
            this.Trans[GoldActivityContainer2.integralLbl2].text = string.Format("{0}:{1}", UIUtil.XLAT("GoldActivity_Title06", false, false), UIUtil.XLAT("GoldActivity_Txt06", false, false));
        }
        else
        {
            this.Trans[GoldActivityContainer2.integralLbl2].text = string.Format("{0}:{1}", UIUtil.XLAT("GoldActivity_Title06", false, false), Singleton<ActivityDataMgr>.Instance.MyUnionIntegral);
        }
        // The union check comes first, so a player with no union sees GoldActivity_Txt06 even when
        // MyGoldUNionRank is non-zero. Otherwise a rank of 0 shows GoldActivity_Txt05, the same as
        // on the individual tab.
        if (Singleton<UserDataMgr>.Instance.UnionID == 0)
        {
            this.Trans[GoldActivityContainer2.myRankLbl2].text = string.Format("{0}:{1}", UIUtil.XLAT("GoldActivity_Title07", false, false), UIUtil.XLAT("GoldActivity_Txt06", false, false));
        }
        else if (myGoldUNionRank == 0)
        {
            this.Trans[GoldActivityContainer2.myRankLbl2].text = string.Format("{0}:{1}", UIUtil.XLAT("GoldActivity_Title07", false, false), UIUtil.XLAT("GoldActivity_Txt05", false, false));
        }
        else
        {
            this.Trans[GoldActivityContainer2.myRankLbl2].text = string.Format("{0}:{1}", UIUtil.XLAT("GoldActivity_Title07", false, false), myGoldUNionRank);
        }
    }
}
