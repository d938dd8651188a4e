/*
 * Popup view for choosing resources to invest. On Start it shows fixed localized texts and the
 * city's current food, wood, iron and silver. When the mediator calls UpdateView, it fills the
 * invest-limit counters and creates one slider item per resource. It talks to the mediator only
 * through broadcasts: msg_confirm from the confirm button and PreClose on closing, and the
 * mediator subscribes to both.
 */
using SoltaTo.PB.Proto;
using UnityEngine;

public class SelectResourceWindow : UIPopup
{
    /// <summary>
    /// Each constant is a child path under the popup, used as a key into Trans.
    /// </summary>
    private const string title_lbl = "containerTop/titleLbl";
    private const string total_amt_desc_lbl = "containerHas/containerTotalAmt/descLbl";
    private const string total_amt_val_lbl = "containerHas/containerTotalAmt/valLbl";
    private const string times_desc_lbl = "containerHas/containerTimes/descLbl";
    private const string times_val_lbl = "containerHas/containerTimes/valLbl";
    private const string confirm_btn = "containerBottom/confirmBtn";
    private const string confirm_btn_lbl = "containerBottom/confirmBtn/lbl";
    private const string tip_lbl = "containerBottom/tipLbl";
    private const string item_path = "scrollview/grid/item";
    private const string scrollview = "scrollview";
    private const string grid = "scrollview/grid";

    private const string city_has_lbl = "containerCityHas/lbl";
    private const string food_has_lbl = "containerCityHas/containerFood/lbl";
    private const string wood_has_lbl = "containerCityHas/containerWood/lbl";
    private const string iron_has_lbl = "containerCityHas/containerIron/lbl";
    private const string silver_has_lbl = "containerCityHas/containerSilver/lbl";

    /// <summary>
    /// Event name shared with the mediator, which registers its OnConfirm handler under this
    /// constant.
    /// </summary>
    public const string msg_confirm = "confirm";

    protected override void OnInit()
    {
        Trans.Init(new string[] { scrollview, grid, item_path, city_has_lbl, food_has_lbl, wood_has_lbl, iron_has_lbl, silver_has_lbl, title_lbl });
        InitEvent();
    }

    private void InitEvent()
    {
        // The click handler holds no logic; validation and sending happen in the mediator's
        // OnConfirm.
        Trans[confirm_btn].onClick = delegate ()
        {
            //派发确认事件
            Broadcast(msg_confirm);
        };
    }

    private void Start()
    {
        // Start fills these labels and held amounts. UpdateView never touches them, so they
        // reflect the values at load time.
        InitView();
    }

    private void InitView()
    {
        Trans[title_lbl].text = UIUtil.XLAT("ChooseResource");
        Trans[tip_lbl].text = UIUtil.XLAT("InvestTip");
        Trans[confirm_btn_lbl].text = UIUtil.XLAT("Confirm");
        Trans[city_has_lbl].text = UIUtil.XLAT("CityHave");
        var svrMgr = Singleton<ServerDataMgr>.Instance;
        // Each held amount is the server-side base item total for that resource type, in the short
        // number format.
        Trans[food_has_lbl].text = DataUtil.NumberFormatShort(svrMgr.GetItemInfoBaseNum(ItemBaseType.Food));
        Trans[wood_has_lbl].text = DataUtil.NumberFormatShort(svrMgr.GetItemInfoBaseNum(ItemBaseType.Wood));
        Trans[iron_has_lbl].text = DataUtil.NumberFormatShort(svrMgr.GetItemInfoBaseNum(ItemBaseType.Iron));
        Trans[silver_has_lbl].text = DataUtil.NumberFormatShort(svrMgr.GetItemInfoBaseNum(ItemBaseType.Silver));
    }

    /// <summary>
    /// 更新总览界面
    /// </summary>
    public void UpdateView(MyInvestLimitResp data)
    {
        //刷新投资限制界面
        UpdateInvestLimitView(data);
        UpdateResSlideView();
    }

    public void UpdateSelectView()
    {
        int index = Singleton<MagicMineDataMgr>.Instance.InvestTopLimit;
    }

    /// <summary>
    /// 更新投资限制界面
    /// </summary>
    public void UpdateInvestLimitView(MyInvestLimitResp data)
    {
        Trans[total_amt_desc_lbl].text = UIUtil.XLAT("Gross");
        // Both counters read num/max. The resource counter uses the short number format, while the
        // times counter shows raw integers.
        Trans[total_amt_val_lbl].text = DataUtil.NumberFormatShort(data.res_process.num) + "/" + DataUtil.NumberFormatShort(data.res_process.max);
        Trans[times_desc_lbl].text = UIUtil.XLAT("Times");
        Trans[times_val_lbl].text = data.times_process.num + "/" + data.times_process.max;
        // Once the invest count reaches its maximum, for example times 3/3, confirm is disabled so
        // no further request can start from this window.
        if (data.times_process.num == data.times_process.max)
        {
            Trans[confirm_btn].button.isEnabled = false;
        }
    }

    /// <summary>
    /// 生成grid的item
    /// </summary>
    public void UpdateResSlideView()
    {
        // Items are created in Food, Wood, Iron, Silver order, the same order in which the
        // mediator sends amounts.
        CreateItem(ItemBaseType.Food);
        CreateItem(ItemBaseType.Wood);
        CreateItem(ItemBaseType.Iron);
        CreateItem(ItemBaseType.Silver);
        // Reposition lays out the newly added children, and ResetPosition scrolls back to the
        // start now that the content has changed.
        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    /// <summary>
    /// 创建一个资源滑动实例
    /// </summary>
    /// <param name="type"></param>
    private void CreateItem(ItemBaseType type)
    {
        // The template at item_path is cloned. The clone is parented under the grid, activated,
        // and then bound to its resource type.
        GameObject go = GameObject.Instantiate(Trans[item_path].gameObject);
        ComUtil.AttachIdentity(Trans[grid].transform, go.transform);
        go.SetActive(true);
        ItemSelectResView itemView = go.GetComponent<ItemSelectResView>();
        itemView.Init(type);       
    }

    public override void OnPreClose()
    {
        // The mediator hooks this broadcast to clear the investment data and drop its View
        // reference.
        Broadcast(PreClose);
    }
}
