/// <summary>
/// Full-screen rank menu with four lord and two union category buttons. Each category button only
/// broadcasts its public event name, which RankMainMediator turns into a rank request; the close
/// and back buttons use the base class handlers. UpdateView fills each button's state label with
/// the player's rank from RankDataCenter. Start writes the translated titles once.
/// </summary>
public class RankMainWindow : UIFullScreen
{
    /// <summary>
    /// These are child paths resolved through Trans. Each category button has a state label for the
    /// rank and a description label for its title.
    /// </summary>
    private const string lord_power_lbl = "Top/LordPowerRankBtn/StateBgSpr/StateLbl";
    private const string lord_eliminate_lbl = "Top/LordEliminateRankBtn/StateBgSpr/StateLbl";
    private const string lord_castle_lbl = "Top/LordCastleRankBtn/StateBgSpr/StateLbl";
    private const string lord_lv_lbl = "Top/LordLvRankBtn/StateBgSpr/StateLbl";
    private const string lord_power_btn = "Top/LordPowerRankBtn";
    private const string lord_eliminate_btn = "Top/LordEliminateRankBtn";
    private const string lord_castle_btn = "Top/LordCastleRankBtn";
    private const string lord_lv_btn = "Top/LordLvRankBtn";

    private const string union_power_lbl = "Top/UnionPowerRankBtn/StateBgSpr/StateLbl";
    private const string union_eliminate_lbl = "Top/UnionEliminateRankBtn/StateBgSpr/StateLbl";
    private const string union_power_btn = "Top/UnionPowerRankBtn";
    private const string union_eliminate_btn = "Top/UnionEliminateRankBtn";


    private const string close_btn = "Top/CloseButton";
    private const string back_btn = "Top/BackButton";
    private const string name_lbl = "Top/NameLabel";
    private const string lord_rank_lbl = "Top/LordRibbonSpr/Label";
    private const string unoin_rank_lbl = "Top/UnionRibbonSpr/Label";

    private const string lord_power_title_lbl = "Top/LordPowerRankBtn/DescLbl";
    private const string lord_eliminate_score_title_lbl = "Top/LordEliminateRankBtn/DescLbl";
    private const string lord_castle_lv_title_lbl = "Top/LordCastleRankBtn/DescLbl";
    private const string lord_lv_title_lbl = "Top/LordLvRankBtn/DescLbl";
    private const string union_power_title_lbl = "Top/UnionPowerRankBtn/DescLbl";
    private const string union_eliminate_score_title_lbl = "Top/UnionEliminateRankBtn/DescLbl";


    /// <summary>
    /// The buttons broadcast these event names, and RankMainMediator registers listeners under the
    /// same strings, so both sides must change together.
    /// </summary>
    public const string close = "close";
    public const string lord_power_rank = "lord_power_rank";
    public const string lord_eliminate_rank = "lord_eliminate_rank";
    public const string lord_castle_rank = "lord_castle_rank";
    public const string lord_lv_rank = "lord_lv_rank";
    public const string union_power_rank = "union_power_rank";
    public const string union_eliminate_rank = "union_eliminate_rank";

    protected override void OnInit()
    {
        Trans.Init(lord_power_lbl, lord_eliminate_lbl, lord_castle_lbl, lord_lv_lbl, lord_power_btn, lord_eliminate_btn, lord_castle_btn, lord_lv_btn, union_power_lbl, union_eliminate_lbl, union_power_btn, union_eliminate_btn, close_btn, back_btn);
        // Click handlers are assigned once at init and persist across every UpdateView call.
        Trans[lord_power_btn].onClick = () => { Broadcast(lord_power_rank); };
        Trans[lord_eliminate_btn].onClick = () => { Broadcast(lord_eliminate_rank); };
        Trans[lord_castle_btn].onClick = () => { Broadcast(lord_castle_rank); };
        Trans[lord_lv_btn].onClick = () => { Broadcast(lord_lv_rank); };
        Trans[union_power_btn].onClick = () => { Broadcast(union_power_rank); };
        Trans[union_eliminate_btn].onClick = () => { Broadcast(union_eliminate_rank); };
        Trans[close_btn].onClick = OnCloseBtnClick;
        Trans[back_btn].onClick = OnBackBtnClick;
    }

    public void UpdateView()
    {
        // A GetRank result of -1 marks no rank, and the label then shows the translated text for
        // this key instead; for example, a rank of 12 shows "12".
        string rankStr = UIUtil.XLAT("GoldActivity_Txt05");
        int rank = Singleton<RankDataCenter>.Instance.GetRank((int)LordRankType.LordPower);
        // The same ternary pattern repeats for each category, reusing the one rank variable and
        // the one fallback string.
        Trans[lord_power_lbl].text = rank == -1 ? rankStr : rank.ToString();
        rank = Singleton<RankDataCenter>.Instance.GetRank((int)LordRankType.LordEliminate);
        Trans[lord_eliminate_lbl].text = rank == -1 ? rankStr:rank.ToString();
        rank = Singleton<RankDataCenter>.Instance.GetRank((int)LordRankType.LordCastle);
        Trans[lord_castle_lbl].text = rank == -1 ? rankStr : rank.ToString();
        rank = Singleton<RankDataCenter>.Instance.GetRank((int)LordRankType.LordLv);
        Trans[lord_lv_lbl].text = rank == -1 ? rankStr : rank.ToString();
        rank = Singleton<RankDataCenter>.Instance.GetRank(5);
        // The union rows query GetRank with plain ints, while the lord rows cast LordRankType
        // values.
        Trans[union_power_lbl].text = rank == -1 ? rankStr : rank.ToString();
        rank = Singleton<RankDataCenter>.Instance.GetRank(6);
        Trans[union_eliminate_lbl].text = rank == -1 ? rankStr : rank.ToString();
    }

    private void InitView()
    {
        SetTitleName(name_lbl, "Rank");
    }

    // Use this for initialization
    void Start ()
    {
        // The titles are fixed translated text and do not depend on rank data, so they are set
        // once here, while UpdateView touches only the state labels.
        InitView();
        Trans[lord_rank_lbl].text = UIUtil.XLAT("LordRank");
        Trans[unoin_rank_lbl].text = UIUtil.XLAT("UnionRank");
        Trans[lord_power_title_lbl].text = UIUtil.XLAT("LordPower");
        Trans[lord_eliminate_score_title_lbl].text = UIUtil.XLAT("LordEliminateScore");
        Trans[lord_castle_lv_title_lbl].text = UIUtil.XLAT("LordCastleLv");
        Trans[lord_lv_title_lbl].text = UIUtil.XLAT("LordLv");
        Trans[union_power_title_lbl].text = UIUtil.XLAT("UnionPower");
        Trans[union_eliminate_score_title_lbl].text = UIUtil.XLAT("UnionEliminateScore");
    }



}
