/*
 * Builds the alliance shop screen: it binds named child widgets, wires the close, back and two tab
 * buttons, and fills labels with translated text. Tab clicks do not change the view here; they
 * broadcast switchWinTab with 1 or 2 for a listener to act on. RefreshView reads the current tab
 * from the UnionShopMediator instance. It shows the personal score for tab 1 or the alliance score
 * for tab 2, then resets the looping list to the given row count.
 */
using SoltaTo.PB;
using UnityEngine;
using SoltaTo.PB.Table;

public class UnionShopWindow : UIFullScreen
{
    public const string closeBtn ="Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";
    public const string scrollView = "scrollViewBg/scrollView";
    public const string leftTab = "Toggle/leftTab";
    public const string rightTab = "Toggle/rightTab";
    public const string leftTabLabel = "Toggle/leftTab/leftLabel";
    public const string rightTabLabel = "Toggle/rightTab/rightLabel";
    public const string noItemLabel = "noItemLabel";
    public const string scoreLabel = "scoreLabel";
    public const string scoreNum = "scoreNum";

    /// <summary>
    /// Broadcast event name; its int payload is 1 for the left tab and 2 for the right tab.
    /// </summary>
    public const string switchWinTab = "switchWinTab";

	LoopTool mLoopTool;

    #region Mono

    protected override void OnInit()
    {
        // Each path later read through Trans in InitEvent, Start and RefreshView is listed here.
        Trans.Init(new string[]{closeBtn, backBtn, titleSpr, scrollView, leftTab,leftTabLabel, rightTab,rightTabLabel, noItemLabel, scoreLabel, scoreNum});

		// The loop list sits under the scroll view's transform, so it is found by path rather than
		// registered in Trans.
		mLoopTool = Trans[scrollView].transform.Find("loopTool").GetComponent<LoopTool>();
        InitEvent ();
    }

    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;

        var t = Trans;
        t[leftTab].onClick = ()=>
        {
            Broadcast<int>(switchWinTab,1);
        };
        t[rightTab].onClick = ()=>
        {
            Broadcast<int>(switchWinTab,2);
        };
        UIUtil.SetToggleLabelGraySwitch(t[leftTab]);
        UIUtil.SetToggleLabelGraySwitch(t[rightTab]);

    }

    public override void OnPreClose()
    {
        this.Broadcast(UIStringDefine.PreClose);
    }

    // Use this for initialization
    void Start ()
    {
        SetTitleName(titleSpr, "AllianceShop");

        Trans[noItemLabel].text = UIUtil.XLAT("ZeroItems");
        Trans[leftTabLabel].text = UIUtil.XLAT("Shop",true);
        Trans[rightTabLabel].text = UIUtil.XLAT("Exchange list",true);
    }

    #endregion

    public void RefreshView(int count)
    {
        // The empty-state label shows for zero or negative counts: count 0 shows it, count 3 hides
        // it.
        Trans[noItemLabel].activeSelf = count<=0;

        // A tab value other than 1 or 2 leaves both score labels as they were.
        if (BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.curTab == 1)
        {
            Trans[scoreNum].text = DataUtil.NumberFormat(Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore);
            Trans[scoreLabel].text = UIUtil.XLAT("Personal integral");
        }
        else if (BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.curTab == 2)
        {
            Trans[scoreNum].text = DataUtil.NumberFormat(Singleton<UnionDataMgr>.Instance.BasicData.UnionScore);
            Trans[scoreLabel].text = UIUtil.XLAT("Alliance integral");
        }

		// Skipped when mLoopTool is null; otherwise the list is rebuilt for count rows with a null
		// second argument.
		if (mLoopTool != null)
		{
			mLoopTool.Init (count,null);
		}
	}
}
