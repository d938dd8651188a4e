/*
 * Full-screen container that hosts the bag and shop sub-windows behind two tabs. Tab clicks only
 * broadcast switchWinTab with the chosen type. OnOpenCurSubWin and OnCloseCurSubWin show or hide a
 * sub-window, and curWinType records the last one opened, which RefreshBagWindow checks before
 * refreshing. ShowBagItemTips2 passes the call on to the bag sub-window.
 */
using UnityEngine;

//综合大窗口 背包窗口
public class BagShopMainWindow : UIFullScreen
{
    public const string NameLabel = "Top/NameLabel";
    public const string closeBtn = "Top/CloseButton";
	public const string backBtn = "Top/BackButton";

    public const string winTypeToggle = "TypeToggle";
    public const string leftTab = "TypeToggle/leftTab";
    public const string rightTab = "TypeToggle/rightTab";
    public const string AdLabel = "AdSprite/AdLabel";

    public const string switchWinTab = "switchWinTab";

    [HideInInspector]
    public BagWindow bagWnd;
    [HideInInspector]
    public ShopWindow shopWnd;

    private BagMainWinType curWinType;

    protected override void OnInit()
    {
        Trans.Init(NameLabel, closeBtn, backBtn, winTypeToggle, leftTab, rightTab, AdLabel);

        bagWnd = transform.Find("BagWnd").GetComponent<BagWindow>();
        shopWnd = transform.Find("ShopWnd").GetComponent<ShopWindow>();
        // If either sub-window is missing, InitEvent is skipped, leaving the close, back and tab
        // buttons unwired.
        if (bagWnd == null || shopWnd == null)
        {
            Debuger.LogError("check prefab BagShopMainWindow");
            return;
        }
        InitEvent();
        // The bag is the starting sub-window.
        curWinType = BagMainWinType.Bag;
    }

    void Start()
    {
        SetTitleName(NameLabel, "Items");
        Trans[leftTab].text = UIUtil.XLAT("Bag", true, true);
        Trans[rightTab].text = UIUtil.XLAT("Shop", true, true);
        Trans[AdLabel].activeSelf = false;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    private void InitEvent()
    {
        UITransContainer uTrans = Trans;
        Trans[closeBtn].onClick = OnCloseBtnClick;
		Trans[backBtn].onClick = OnBackBtnClick;

        uTrans[leftTab].onClick = () => { Broadcast(switchWinTab, BagMainWinType.Bag); };
        uTrans[rightTab].onClick = () => { Broadcast(switchWinTab, BagMainWinType.Shop); };

        UIUtil.SetToggleLabelGraySwitch(uTrans[leftTab]);
        UIUtil.SetToggleLabelGraySwitch(uTrans[rightTab]);
    }

    /// <summary>
    /// 非特定触发执行方法
    /// </summary>
    public void FitDefault()
    {
        // Resets to the bag and shows it, without hiding the shop sub-window.
        curWinType = BagMainWinType.Bag;
        bagWnd.Show();
    }

    public void OnOpenCurSubWin(BagMainWinType wintype)
    {
        // curWinType is updated even for a type that is neither Bag nor Shop, in which case
        // nothing is shown.
        curWinType = wintype;
        if (wintype == BagMainWinType.Bag)
        {
            bagWnd.Show();
        }
        else if (wintype == BagMainWinType.Shop)
        {
            shopWnd.Show();
        }
    }

    /// <summary>
    /// 显示开关时
    /// </summary>
    /// <param name="wintype"></param>
    public void OnCloseCurSubWin(BagMainWinType wintype)
    {
        // Hiding does not change curWinType; only opening does.
        if (wintype == BagMainWinType.Bag)
        {
            bagWnd.Hide();
        }
        else if (wintype == BagMainWinType.Shop)
        {
            shopWnd.Hide();
        }
    }

    public void RefreshBagWindow()
    {
        // The refresh is skipped while the shop is the current sub-window.
        if (curWinType == BagMainWinType.Bag)
        {
            bagWnd.Refresh();
        }
    }

    public void ShowBagItemTips2(BlockView block)
    {
        bagWnd.ShowBagItemTips2(block);
    }
}
