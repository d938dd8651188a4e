/*
 * Full-screen window that holds the ranking reward list. Refresh passes a row count to its
 * LoopTool, and UpdateTitle picks the heading from the reward type. Close and back use the base
 * handlers, and OnPreClose broadcasts PreClose.
 */
using UnityEngine;

public class RankAwardWindow : UIFullScreen
{
    private const string CloseButton = "bgTex/Top/CloseButton";

    private const string BackButton = "bgTex/Top/BackButton";

    private const string hintLbl = "bgTex/bottom/hintLbl";

    private const string NameLabel = "bgTex/Top/NameLabel";

    private const string LoopTool1 = "bgTex/Body/Scroll View/LoopTool";

    private const string titleLbl = "bgTex/Body/titleSpr/titleLbl";

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            RankAwardWindow.CloseButton,
            RankAwardWindow.BackButton,
            RankAwardWindow.hintLbl,
            RankAwardWindow.NameLabel,
            RankAwardWindow.LoopTool1,
            RankAwardWindow.titleLbl
        });
        InitEvent();
    }

    private void Start()
    {
        SetTitleName(RankAwardWindow.NameLabel, "Rank Award");
        this.Trans[RankAwardWindow.hintLbl].text = UIUtil.XLAT("GoldActivity_Txt01", false, false);
    }

    private void InitEvent()
    {
        this.Trans[RankAwardWindow.CloseButton].onClick = new EventDelegate.Callback(this.OnCloseBtnClick);
        this.Trans[RankAwardWindow.BackButton].onClick = new EventDelegate.Callback(this.OnBackBtnClick);
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void Refresh(int count)
    {
        // The count is the number of rows the LoopTool sets up.
        this.Trans[RankAwardWindow.LoopTool1].transform.GetComponent<LoopTool>().Init(count, null);
    }

    /// <summary>
    /// Only the individual and union reward types set a title; any other type leaves the label
    /// unchanged.
    /// </summary>
    public void UpdateTitle(GoldActivityBoxType type)
    {
        if (type == GoldActivityBoxType.RankingReward)
        {
            this.Trans[RankAwardWindow.titleLbl].text = UIUtil.XLAT("Individual Ranking", true, false);
        }
        else if (type == GoldActivityBoxType.UnionRankingReward)
        {
            this.Trans[RankAwardWindow.titleLbl].text = UIUtil.XLAT("Union Ranking", true, false);
        }
    }
}
