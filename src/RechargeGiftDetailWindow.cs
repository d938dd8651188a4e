/*
 * Shows one recharge gift. InitWindow reads the gift entry and remaining count from
 * RechargeGiftDataCenter, fills in the prices, discount and gold, builds one pooled reward row per
 * entry of the table's GiftReward string, and starts a countdown from the gift's open and end
 * times. OnTimer, driven by TimeDataMgr, refreshes the remaining time; when time is up, it drops
 * the gift and sends show_child_gift. A buy_recharge_gift_success event for this gift lowers the
 * count and saves it, and reaching zero closes the window the same way.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

class RechargeGiftDetailWindow : UIFullScreen
{
    const string closeBtn = "Top/CloseButton";
    const string backBtn = "Top/BackButton";
    const string nameLabel = "Top/NameLabel";
    const string goldSpr = "middleContainer/BgBottom/GoldSpr";
    const string countLbl = "middleContainer/BgBottom/countLbl";
    const string goldLbl = "middleContainer/BgBottom/goldLbl";
    const string timeRemainLbl = "middleContainer/BgBottom/DiKuang/timeRemainLbl";
    const string discountLabel = "middleContainer/BgBottom/DiscountSpr/DiscountLabel";
    const string discountLabel2 = "middleContainer/BgBottom/DiscountSpr/DiscountLabel2";
    const string scrollview = "ScrollView";
    const string uigrid = "ScrollView/uigrid";
    const string purchaseBtn = "purchaseBtn";
    const string currentPriceyLbl = "purchaseBtn/currentPrice";
    const string originalPrice = "purchaseBtn/originalPrice";
    /// <summary>
    /// Set by InitWindow; purchase clicks and buy-success events are matched against this id.
    /// </summary>
    int giftID;
    /// <summary>
    /// Local copy of the remaining purchases, decremented on each success and written back to the
    /// data center.
    /// </summary>
    int curCanBuyNum;
    TimeInfo timeInfo = new TimeInfo();
    /// <summary>
    /// Becomes true once InitWindow has subscribed the timer, so OnDisable unsubscribes only after
    /// that has happened.
    /// </summary>
    bool isTimeEvent;

    protected override void OnInit()
    {
        Trans.Init(closeBtn, goldSpr, countLbl, goldLbl, timeRemainLbl, scrollview, uigrid, purchaseBtn, currentPriceyLbl, originalPrice);
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
        Trans[purchaseBtn].onClick = () => { OnPurchaseBtnClick(); };
    }

    void RegGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<int>(GlobalEvent.buy_recharge_gift_success, UpdateBuyNum);
    }

    void RemoveGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int>(GlobalEvent.buy_recharge_gift_success, UpdateBuyNum);
        
    }

    void Start()
    {
        SetTitleName(nameLabel, "Recharge");
    }

    public void InitWindow(int id)
    {
        giftID = id;

        RechargeGiftItemData data = Singleton<RechargeGiftDataCenter>.Instance.GetGiftItemDataByID(id);
        // The count comes from the saved value or the table's Num, so reopening after a purchase
        // shows the lowered count.
        curCanBuyNum = Singleton<RechargeGiftDataCenter>.Instance.GetCurBuyNum(id);
        Trans[countLbl].text = string.Format(UIUtil.XLAT("Purchase", true), curCanBuyNum);
        Trans[goldLbl].text = "+" + DataUtil.NumberFormat(data.rechargeGiftPB.GetGold);
        Trans[currentPriceyLbl].text = UIUtil.GetBoldBBCodeString("￥" + data.rechargeGiftPB.CurrentPrice);
        Trans[originalPrice].text = UIUtil.GetBoldBBCodeString("￥" + data.rechargeGiftPB.OriginalPrice);
        Trans[discountLabel].text = UIUtil.GetBoldBBCodeString(data.rechargeGiftPB.Discount + "%");
        Trans[discountLabel2].text = UIUtil.XLAT("Discount", true);
        // GiftReward splits on '|' into entries of the form itemId,count. For example,
        // "101,5|102,1" makes two rows, and the first shows item 101's icon and name with "X5". A
        // non-numeric id makes int.Parse throw.
        string[] giftRewards = data.rechargeGiftPB.GiftReward.Split('|');
        for (int i = 0; i < giftRewards.Length; i++)
        {
            GameObject go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/RechargeGift/ItemDetail", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[uigrid].transform, go.transform);
            // Gives each row a drag handler tied to the scroll view, so dragging on a row scrolls
            // the list.
            go.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].transform.GetComponent<UIScrollView>();
            string[] giftReward = giftRewards[i].Split(',');
            ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(int.Parse(giftReward[0]));
            // An unknown item id returns from InitWindow at once, leaving that row unfilled and
            // skipping the grid layout and timer setup below.
            if (itemPB == null)
            {
                return;
            }
            go.transform.Find("icon").GetComponent<UISprite>().spriteName = itemPB.Icon;
            go.transform.Find("desLbl").GetComponent<UILabel>().text = UIUtil.XLAT(itemPB.Name);
            go.transform.Find("countLbl").GetComponent<UILabel>().text = "X" + giftReward[1];

        }
        // Rows are laid out, and the view is scrolled back to the start, only after every row is
        // attached.
        Trans[uigrid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();

        timeInfo.StartTime = data.giftItem.open_time;
        // TotalTime is end minus open; for example, open 1000 and end 4600 give 3600. GetProgress
        // then updates timeInfo in place through ref.
        timeInfo.TotalTime = (data.giftItem.end_time - data.giftItem.open_time);
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);

        // InitWindow can run again on an open window, so any earlier OnTimer subscription is removed first.
        ActiveTimer(false);
        ActiveTimer(true);
        isTimeEvent = true;
    }

    protected override void OnEnable()
    {
        RegGlobalEvent();
    }

    protected override void OnDisable()
    {
        RemoveGlobalEvent();
        // Only a window that has run InitWindow holds a timer subscription to remove.
        if (isTimeEvent)
        {
            ActiveTimer(false);
        }
    }

    private void ActiveTimer(bool flag)
    {
        // True adds OnTimer to TimeDataMgr's event and false removes it; removing a delegate that
        // is not subscribed has no effect.
        if (flag)
        {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }
        else
        {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        }
    }

    private void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // TimeDataMgr supplies a progress delegate that advances timeInfo by ref; the label is
        // updated only while time remains.
        func(ref timeInfo);
        if (!timeInfo.IsTimeEnd)
        {
            UpdateTimeRemain(timeInfo.RemainTime);
        }
        else
        {
            // At expiry the timer is unhooked first, so this branch runs once; then the gift
            // leaves the data center and show_child_gift is sent.
            ActiveTimer(false);
            Singleton<RechargeGiftDataCenter>.Instance.RemoveData(giftID);
            AppFacade.Instance.SendNotification("show_child_gift");
        }
    }

    public void UpdateTimeRemain(int remainTime)
    {
        Trans[timeRemainLbl].text = UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat(remainTime));
    }

    private void OnPurchaseBtnClick()
    {
        AppFacade.Instance.SendNotification(GlobalEvent.click_recharge_gift_purcharse, giftID);
    }

    void UpdateBuyNum(int id)
    {
        if (id == giftID)
        {
            // With 1 left, a success makes the count 0: the window goes back, the gift is removed
            // and show_child_gift is sent. With 3 left, the count becomes 2 and the label is
            // rewritten.
            curCanBuyNum = curCanBuyNum - 1;
            Singleton<RechargeGiftDataCenter>.Instance.UpdateCurBuyNum(id, curCanBuyNum);
            if (curCanBuyNum == 0)
            {
                OnBackBtnClick();
                Singleton<RechargeGiftDataCenter>.Instance.RemoveData(id);
                AppFacade.Instance.SendNotification("show_child_gift");
            }
            else
            {
                Trans[countLbl].text = string.Format(UIUtil.XLAT("Purchase", true), curCanBuyNum);
            }
            
        }
    }

    public override void OnPreClose()
    {
        // Reward rows return to the pool before PreClose is broadcast, so the mediator's handler
        // that clears View runs after this cleanup.
        ReleaseToPool();
        Broadcast(PreClose);
    }

    public void ReleaseToPool()
    {
        // Releases the reward rows attached under the grid, so the next InitWindow builds its list
        // from an emptied grid.
        UIUtil.ReleaseUIObj(Trans[uigrid].transform);
    }
}
