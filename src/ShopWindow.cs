/*
 * Runs the shop window: a gold balance with a recharge button, four category tabs, and a LoopTool
 * list whose rows are filled by LoopInit. OnInit registers control paths, resets ShopDataCenter to
 * the Supply tab, wires clicks and then builds the list. A tab click stores the chosen type in
 * ShopDataCenter.TabType before rebuilding, and both the row count and each row's data come from
 * that data center. Gold is read once at init and then kept current through
 * ServerDataMgr.OnItemChanged, subscribed only between OnEnable and OnDisable.
 */
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class ShopWindow : UIBase
{
    #region 控件路径

    public const string GoldCoinButton = "GoldCoinButton";
    public const string GoldLabel = GoldCoinButton + "/GoldLabel";
    public const string Toggle = "Toggle";
    public const string Tab_1 = Toggle + "/tab_1";
    public const string Tab_2 = Toggle + "/tab_2";
    public const string Tab_3 = Toggle + "/tab_3";
    public const string Tab_4 = Toggle + "/tab_4";
    public const string ScrollView = "ScrollViewBg/ScrollView";
    public const string ShopLoopTool = ScrollView + "/ShopLoopTool";
    public const string switchResTab = "switchResTab";

    #endregion

    LoopTool shopLoopTool;

    public ShopShowType curShowType = ShopShowType.Supply;

    protected override void OnInit()
    {
        // Registers the control paths that the Trans[...] lookups in this class use.
        Trans.Init(new string[] {
            GoldCoinButton, GoldLabel,
            Toggle, Tab_1, Tab_2, Tab_3, Tab_4, ScrollView
        });

        // The data center is reset and set to Supply before the list is first built, matching
        // curShowType's default, so a first click on the Supply tab is ignored as unchanged.
        Singleton<ShopDataCenter>.Instance.Init();
        Singleton<ShopDataCenter>.Instance.TabType = ShopShowType.Supply;

        // The loop tool is cached here because every rebuild (tab switch, Refresh, OnShow) calls
        // Init on it.
        shopLoopTool = Trans[ShopLoopTool].GetComponent<LoopTool>();

        InitEvent();

        InitView();
    }

    #region API

    public override void OnPreClose()
    {
    }

    #endregion

    #region Controler

    void InitView()
    {
        Trans[Tab_1].text = UIUtil.XLAT("Resources", true, false);
        Trans[Tab_2].text = UIUtil.XLAT("Speedups", true, false);
        Trans[Tab_3].text = UIUtil.XLAT("Gain", true, false);
        Trans[Tab_4].text = UIUtil.XLAT("Other", true, false);

        var gold = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);

        // Initial balance comes from ServerDataMgr; later changes arrive through
        // OnItemChangedEvent.
        Trans[GoldLabel].text = DataUtil.NumberFormat(gold);

        FitDefault();
    }

    void InitEvent()
    {
        //右上角货币
        Trans[GoldCoinButton].onClick = () =>
        {
            // The gold button opens recharge through a PureMVC notification rather than a direct
            // call.
            AppFacade.Instance.SendNotification("show_recharge_gift_window");
        };

        //Tab切换
        Trans[Tab_1].onClick = () =>
        {
            OnSwitchShowType(ShopShowType.Supply);

        };
        Trans[Tab_2].onClick = () =>
        {
            OnSwitchShowType(ShopShowType.Battle);
        };
        Trans[Tab_3].onClick = () =>
        {
            OnSwitchShowType(ShopShowType.Dress);
        };
        Trans[Tab_4].onClick = () =>
        {
            OnSwitchShowType(ShopShowType.Other);
        };

        // Each tab label gets the same gray-switch behaviour applied to its toggle.
        UIUtil.SetToggleLabelGraySwitch(Trans[Tab_1]);
        UIUtil.SetToggleLabelGraySwitch(Trans[Tab_2]);
        UIUtil.SetToggleLabelGraySwitch(Trans[Tab_3]);
        UIUtil.SetToggleLabelGraySwitch(Trans[Tab_4]);
    }

    //切换商品页
    void OnSwitchShowType(ShopShowType tab)
    {
        // Clicking the tab already shown returns early, so no rebuild happens.
        if (curShowType == tab)
        {
            return;
        }
        curShowType = tab;
        // TabType must be set before Init, because getShopLineNum and the row callbacks read
        // ShopDataCenter after this point.
        Singleton<ShopDataCenter>.Instance.TabType = curShowType;
        shopLoopTool.Init(getShopLineNum(), LoopInit);
    }

    //切回资源页
    void FitDefault()
    {
        // The loop tool object is activated before Init so the list is built on a visible object.
        shopLoopTool.gameObject.SetActive(true);

        shopLoopTool.Init(getShopLineNum(), LoopInit);
    }


    // 初始化每行的格子
    void LoopInit(LoopItem item, int index)
    {
        // Each row pulls its own data from ShopDataCenter by its row index.
        item.Init(index);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void Refresh()
    {
        // Rebuilds from the current TabType without changing tabs.
        shopLoopTool.Init(getShopLineNum(), LoopInit);
    }

    void OnItemChangedEvent(int id, int count, int variable)
    {
        // Only gold changes touch the label, and count is shown as the new balance, not the
        // change.
        if (id == (int)ItemBaseType.Gold)
        {
            Trans[GoldLabel].text = DataUtil.NumberFormat(count);
        }
    }

    int getShopLineNum()
    {
        // Rows = ceil(items / items per row), with float division keeping the remainder: for
        // example, 7 items at 2 per row gives ceil(3.5) = 4 rows, and 0 items gives 0 rows.
        return UnityEngine.Mathf.CeilToInt(Singleton<ShopDataCenter>.Instance.TotalCount() * 1.0f / ShopDataCenter.ShopViewCol);
    }
    #endregion

    #region Override

    protected override void OnHide()
    {
        this.gameObject.SetActive(false);
    }

    protected override void OnShow()
    {
        this.gameObject.SetActive(true);
        // The list is rebuilt on every show, so rows reflect data changed while the window was
        // hidden.
        shopLoopTool.Init(getShopLineNum(), LoopInit);
    }

    #endregion

    #region 注册/删除事件

    protected override void OnEnable()
    {
        base.OnEnable();

        // Pairs with the removal in OnDisable, so repeated enable and disable cycles keep exactly
        // one subscription.
        ServerDataMgr.Instance.OnItemChanged += OnItemChangedEvent;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        ServerDataMgr.Instance.OnItemChanged -= OnItemChangedEvent;
    }

    #endregion
}
