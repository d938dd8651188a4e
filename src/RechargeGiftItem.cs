/*
 * Displays one recharge gift entry in a scrolling list and keeps its remaining purchase count and
 * countdown current. InitItem fills every label from a RechargeGiftItemData and subscribes OnTimer
 * to TimeDataMgr, and it must run before either button is used. Button clicks send PureMVC
 * notifications carrying giftItem.id to RechargeGiftMediator. The proxy's
 * buy_recharge_gift_success broadcast comes back through GlobalEventMgr to UpdateBuyNum. When the
 * count reaches zero or the time ends, the gift is removed from RechargeGiftDataCenter and
 * show_child_gift triggers a fresh list request. OnPreClose undoes both subscriptions.
 */
using PureMVC.Interfaces;
using UnityEngine;
using System;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;


public class RechargeGiftItem : UIBase
{
    const string titleLbl = "titleBgSpr/titleLbl"; 
    const string buyCount = "box/DiKuang2/count";
    const string DiscountLabel = "box/DiKuang1/DiscountLabel";
    const string DiscountLabel2 = "box/DiKuang1/DiscountLabel2";
    const string timeRemainLbl = "box/DiKuang3/timeRemainLbl";
    const string getGoldLbl = "titleGold/Label";
    const string valueGoldLbl = "titleGold/DesLbl";
    const string giftNoteLbl = "titleGold/DesLbl1";
    const string item1Spr = "detailReward/item1/Sprite";
    const string item1DesLbl = "detailReward/item1/desLbl";
    const string item1Count = "detailReward/item1/count";
    const string item2Spr = "detailReward/item2/Sprite";
    const string item2DesLbl = "detailReward/item2/desLbl";
    const string item2Count = "detailReward/item2/count";
    const string item3Spr = "detailReward/item3/Sprite";
    const string item3DesLbl = "detailReward/item3/desLbl";
    const string item3Count = "detailReward/item3/count";

    const string originalPrice = "purchaseBtn/originalPrice";
    const string currentPrice = "purchaseBtn/currentPrice";

    const string detailBtn = "detailBtn";
    const string detailBtnLabel = "detailBtn/Label";
    const string purchaseBtn = "purchaseBtn";

    /// <summary>
    /// Set by InitItem; the detail and purchase handlers read giftItem.id from it, so InitItem must
    /// run before either button is clicked.
    /// </summary>
    RechargeGiftItemData giftItemData;

    /// <summary>
    /// Remaining purchases, computed as rechargeGiftPB.Num minus giftItem.pay_times (e.g. 3 - 1 =
    /// 2), then decremented by UpdateBuyNum.
    /// </summary>
    int curCanBuyNum;
    /// <summary>
    /// Becomes true once InitItem subscribes the timer, so OnPreClose unsubscribes only for an item
    /// that was initialised.
    /// </summary>
    bool isTimeEvent = false;
    public int ID { get; set; }

    /// <summary>
    /// Parallel path arrays where index i addresses reward slot i, so at most three rewards have
    /// widgets.
    /// </summary>
    string[] sprStr = new string[] { item1Spr, item2Spr, item3Spr };
    string[] desLblStr = new string[] { item1DesLbl, item2DesLbl, item3DesLbl };
    string[] countLblStr = new string[] { item1Count, item2Count, item3Count };

    /// <summary>
    /// InitItem sets StartTime and TotalTime, and TimeDataMgr fills in progress through the ref
    /// calls in InitItem and OnTimer.
    /// </summary>
    TimeInfo timeInfo = new TimeInfo();
    protected override void OnInit()
    {
        Trans.Init(titleLbl, buyCount, timeRemainLbl, getGoldLbl, valueGoldLbl,    
                    giftNoteLbl,item1Spr,item1DesLbl,item1Count,item2Spr,item2DesLbl
                    ,item2Count, item3Spr, item3DesLbl, item3Count, originalPrice,currentPrice);
        // The gift's giftItem.id goes to RechargeGiftMediator, which forwards it as
        // show_recharge_gift_detail_window.
        Trans[detailBtn].onClick = delegate ()
        {
            AppFacade.Instance.SendNotification("click_recharge_gift_detail", giftItemData.giftItem.id);
        };

        Trans[purchaseBtn].onClick = delegate ()
        {
            OnPurchaseBtnClick();
        };

        // Listens for the proxy's purchase broadcast; RemoveGlobalEvent in OnPreClose undoes it.
        RegGlobalEvent();
      
    }
    public override void OnPreClose()
    {
        RemoveGlobalEvent();
        if (isTimeEvent)
        {
            ActiveTimer(false);
        }
    }

    void RegGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<int>("buy_recharge_gift_success", UpdateBuyNum);
    }
    void RemoveGlobalEvent()
    {
        
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int>("buy_recharge_gift_success", UpdateBuyNum);
    }
    void ActiveTimer(bool flag)
    {
        if(flag)
        {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }
        else
        {
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        }
    }

    /// <summary>
    /// TimeDataMgr passes a callback that updates timeInfo by ref. While time remains, the label
    /// shows the remaining time. Once it has ended, the gift is dropped from the data center and
    /// show_child_gift makes the mediator request a fresh list.
    /// </summary>
    void OnTimer(TimeDataMgr.TimerProgress func)
    {
        func(ref timeInfo);
        if (!timeInfo.IsTimeEnd)
        {
            UpdateTimeRemain(timeInfo.RemainTime);
        }
        else
        {
            Singleton<RechargeGiftDataCenter>.Instance.RemoveData(ID);
            AppFacade.Instance.SendNotification("show_child_gift");
        }
            
    }
    public void UpdateTimeRemain(int remainTime)
    {
        Trans[timeRemainLbl].text = UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat( remainTime));
    }

    public void RevealGetBtnView()
    {
        Trans[timeRemainLbl].activeSelf = false;
    }

    public void InitItem(RechargeGiftItemData giftItem)
    {
        this.giftItemData = giftItem;
        this.ID = giftItem.rechargeGiftPB.ID;
        this.timeInfo.StartTime = giftItem.giftItem.open_time;
        this.timeInfo.TotalTime = giftItem.giftItem.end_time - giftItem.giftItem.open_time;
        // Passes timeInfo by ref so TimeDataMgr can fill in its progress from the times just set,
        // before the first tick arrives.
        Singleton<TimeDataMgr>.Instance.GetProgress(ref this.timeInfo);

        // Unsubscribing first means a pooled item that is initialised again holds one OnTimer
        // subscription, not two. Removing a handler that is not attached does nothing for a C#
        // event.
        ActiveTimer(false);
        ActiveTimer(true);

        isTimeEvent = true;
        curCanBuyNum = giftItem.rechargeGiftPB.Num - giftItem.giftItem.pay_times;
        Trans[buyCount].text = string.Format(UIUtil.XLAT("Available", true, false), giftItem.rechargeGiftPB.Num - giftItem.giftItem.pay_times);

        Trans[titleLbl].text = UIUtil.XLAT(giftItem.rechargeGiftPB.GiftName, true, false);
        Trans[DiscountLabel].text = UIUtil.GetBoldBBCodeString(giftItem.rechargeGiftPB.Discount + "%");
        Trans[DiscountLabel2].text = UIUtil.XLAT("Discount", true, false);
        Trans[detailBtnLabel].text = UIUtil.XLAT("libao001", false, false);
        Trans[getGoldLbl].text = "+" + DataUtil.NumberFormat(giftItem.rechargeGiftPB.GetGold);
        Trans[valueGoldLbl].text = string.Format(UIUtil.XLAT("ValueReward", true, false), giftItem.rechargeGiftPB.ValueGold);
        Trans[giftNoteLbl].text = giftItem.rechargeGiftPB.GiftNote;
        Trans[originalPrice].text = "￥" + giftItem.rechargeGiftPB.OriginalPrice;
        Trans[currentPrice].text = "￥" + giftItem.rechargeGiftPB.CurrentPrice;
        // RewardShow holds '|'-separated entries of the form 'itemId,count'. For example,
        // '1001,5|1002,2' puts item 1001 with text 5 in slot 0 and item 1002 with text 2 in slot
        // 1.
        string[] rewardArr = giftItem.rechargeGiftPB.RewardShow.Split('|');
        for (int i = 0; i<rewardArr.Length;i++  )
        {
            string[] curRewardArr = rewardArr[i].Split(',');
            ItemPB itemPb = TableDataMgr.GetTable<ItemTable>().GetData(int.Parse(curRewardArr[0]));
            // An unknown item id ends the method, leaving this slot and any later slots as they
            // were.
            if (itemPb == null)
            {
                return;
            }
            Trans[sprStr[i]].spriteName = itemPb.Icon;
            Trans[desLblStr[i]].text = UIUtil.XLAT(itemPb.Name, false, false);
            Trans[countLblStr[i]].text = curRewardArr[1];
        }
        
    }

    void OnPurchaseBtnClick()
    {
        AppFacade.Instance.SendNotification("click_recharge_gift_purcharse", giftItemData.giftItem.id);
    }
    /// <summary>
    /// Reacts only to broadcasts whose id equals ID. With 2 left, one success gives 1 and stores it
    /// in the data center. Reaching 0 removes the gift and asks for a fresh list through
    /// show_child_gift.
    /// </summary>
    void UpdateBuyNum(int id)
    {
        if (id == ID)
        {
            curCanBuyNum--;
            Singleton<RechargeGiftDataCenter>.Instance.UpdateCurBuyNum(ID, curCanBuyNum);
            if(curCanBuyNum == 0)
            {
                Singleton<RechargeGiftDataCenter>.Instance.RemoveData(id);
                AppFacade.Instance.SendNotification("show_child_gift");
            }
            Trans[buyCount].text = string.Format(UIUtil.XLAT("Available", true, false), curCanBuyNum);
        }
    }
}

/// <summary>
/// Pairs the server's GiftItem (id, pay_times, open and end times) with its RechargeGiftPB row
/// (name, prices, Num, rewards).
/// </summary>
public class RechargeGiftItemData
{
    public GiftItem giftItem;
    public RechargeGiftPB rechargeGiftPB;
}
