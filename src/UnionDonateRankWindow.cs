/*
 * Full-screen window for guild donation rankings. The daily, weekly and history toggles do not
 * touch the proxy; each broadcasts clickToggleBtn with its UnionDonateRankType for a listener to
 * act on. Start fills the localized title, header and toggle labels. RefreshView reads the entry
 * count and the player's own rank from UnionDonateRankProxy for its current RankType, sizes the
 * loop list to that count and shows or hides the "my rank" label. OnPreClose broadcasts PreClose
 * so the owner can detach.
 */
using UnityEngine;

class UnionDonateRankWindow : UIFullScreen
{
    const string back_btn = "top/backBtn";
    const string close_btn = "top/closeBtn";
    const string name_lbl = "top/nameLbl";
    const string donate_lbl = "top/middleSpr/donateLbl";
    const string daily_toggle = "top/toggle/daily";
    const string weekly_toggle = "top/toggle/weekly";
    const string history_toggle = "top/toggle/history";
    const string daily_lbl = "top/toggle/daily/lbl";
    const string weekly_lbl = "top/toggle/weekly/lbl";
    const string history_lbl = "top/toggle/history/lbl";
    const string my_rank_lbl = "top/myRank/lbl";
    const string daily_btn = "top/toggle/daily";
    const string weekly_btn = "top/toggle/weekly";
    const string history_btn = "top/toggle/history";
    const string loop_tool = "containerSV/scrollview/loopTool";
    /// <summary>
    /// 点击toggle按钮
    /// </summary>
    public const string clickToggleBtn = "clickToggleBtn";

    public UnionDonateRankWindow()
    {

    }
    protected override void OnInit()
    {
        Trans.Init();//保证提前调用。
        // The event handlers index Trans, so they are attached only after Trans.Init().
        InitEvent();
    }

    private void InitEvent()
    {
        Trans[back_btn].onClick = OnBackBtnClick;
        Trans[close_btn].onClick = OnCloseBtnClick;
        // The lambdas pass the enum value through Broadcast; the listener decides whether to
        // change RankType and request data.
        Trans[daily_toggle].onClick = () =>
        {
            Broadcast(clickToggleBtn, UnionDonateRankType.Daily);
        };

        Trans[weekly_toggle].onClick = () =>
        {
            Broadcast(clickToggleBtn, UnionDonateRankType.Weekly);
        };

        Trans[history_toggle].onClick = () =>
        {
            Broadcast(clickToggleBtn, UnionDonateRankType.History);
        };
    }

    void Start()
    {
        SetTitleName(name_lbl, "UnionDonateRank");
        Trans[donate_lbl].text = UIUtil.XLAT("DonateValue");
        Trans[daily_lbl].text = UIUtil.XLAT("EveryDay", true);
        Trans[weekly_lbl].text = UIUtil.XLAT("EveryWeek", true);
        Trans[history_lbl].text = UIUtil.XLAT("History", true);
        UIUtil.SetToggleLabelGraySwitch(Trans[daily_toggle]);
        UIUtil.SetToggleLabelGraySwitch(Trans[weekly_toggle]);
        UIUtil.SetToggleLabelGraySwitch(Trans[history_toggle]);
    }

    public void RefreshView()
    {
        int count = BaseProxy<UnionDonateRankProxy>.Instance.GetDonateRankDataCount();
        // The loop tool is sized from the proxy's current-type list, so RefreshView needs that
        // list stored first, or the proxy's dictionary lookup throws.
        Trans[loop_tool].loopTool.Init(count);
        int rank = BaseProxy<UnionDonateRankProxy>.Instance.GetSelfRank();
        // When the player is not ranked the label is hidden; a later refresh that finds a rank
        // shows it again.
        if (rank == -1)
        {
            Trans[my_rank_lbl].activeSelf = false;
        }
        else
        {
            Trans[my_rank_lbl].activeSelf = true;
            // The localized "MyRank" format receives the 1-based rank, e.g. 1 for the top entry.
            Trans[my_rank_lbl].text = string.Format(UIUtil.XLAT("MyRank"), rank);
        }
    }

    public override void OnPreClose()
    {
        // Only PreClose is broadcast here; the owner uses it to remove its listeners.
        Broadcast(PreClose);
    }
}
