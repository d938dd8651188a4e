/*
 * Routes recharge gift and gold notifications between RechargeGiftWindow and RechargeGiftProxy.
 * Item clicks become proxy requests. The proxy's gift list and gold list results are stored, and
 * they trigger a rebuild of the window while a View is attached. The View is dropped when the
 * window broadcasts PreClose, after which list results only update the stored data.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;

internal class RechargeGiftMediator : BaseMediator<RechargeGiftMediator, RechargeGiftWindow>
{
    PayGiftListResp giftItemResp;
    /// <summary>
    /// Starts empty, so the window stays hidden until a non-empty gold list arrives.
    /// </summary>
    List<GoldItems> goldItemList = new List<GoldItems>();

    public RechargeGiftMediator()
        : base(null)
    {
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// Clearing View makes later init notifications skip rebuilding a closed window.
    /// </summary>
    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();
        notifications.Add("show_recharge_gift_window");
        notifications.Add("click_recharge_gift_detail");
        notifications.Add("init_recharge_gift_window");
        notifications.Add("click_recharge_gift_purcharse");
        notifications.Add("show_child_gift");
        notifications.Add("click_recharge_gold_purchase");
        notifications.Add("init_recharge_gold_win");
        return notifications;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_recharge_gift_window":
                notification.Receive(HandleShowRechargeGiftWin);
                break;
            case "click_recharge_gift_detail":
                notification.Receive<int>(HandleClickRechargeGiftDetailBtn);
                break;
            case "init_recharge_gift_window":
                notification.Receive<PayGiftListResp>(HandleInitRechargeGiftWin);
                break;
            case "click_recharge_gift_purcharse":
                notification.Receive<int>(HandleClickRechargeGiftPurcharse);
                break;
            case "show_child_gift":
                notification.Receive(HandleShowChildGift);
                break;

                //充值钻石礼包
            case "click_recharge_gold_purchase":
                notification.Receive<int>(HandleClickRechargeGoldPurchase);
                break;

            case "init_recharge_gold_win":
                notification.Receive<List<GoldItems>>(HandleInitRechargeGoldWin);
                break;

        }
    }

    /// <summary>
    /// Shows a localised toast instead of opening any window.
    /// </summary>
    void HandleShowRechargeGiftWin()
    {
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("WishingNotOpen", false, false));
    }
    
    void HandleInitRechargeGiftWin(PayGiftListResp resp)
    {
        if (resp == null) return;
        giftItemResp = resp;
        // If a gift list arrives before any gold list, it is stored but the window waits, and the
        // gold list's arrival then shows it. Each later list rebuilds the window. Releasing pooled
        // items before InitWindow stops entries from piling up.
        if (View && goldItemList.Count != 0)
        {
            View.Show();
            View.ReleaseToPool();
            View.InitWindow();
        }
    }


    void HandleInitRechargeGoldWin(List<GoldItems> list)
    {

        if (list == null)
            return;
        goldItemList = list;
        if (View && goldItemList.Count != 0)
        {
            View.Show();
            View.ReleaseToPool();
            View.InitWindow();
        }
    }
    /// <summary>
    /// Reached when a gift expires or sells out. The proxy's list response then resets the data
    /// center and sends init_recharge_gift_window.
    /// </summary>
    void HandleShowChildGift()
    {
        BaseProxy<RechargeGiftProxy>.Instance.SendQueryPayGiftListReq();
    }
    void HandleClickRechargeGoldPurchase(int id)
    {
        BaseProxy<RechargeGiftProxy>.Instance.SendQueryBuyRechargeGoldItemReq(id);
    }

    void HandleClickRechargeGiftDetailBtn(int id)
    {
        AppFacade.Instance.SendNotification("show_recharge_gift_detail_window", id);
    }
    void HandleClickRechargeGiftPurcharse(int id)
    {
        BaseProxy<RechargeGiftProxy>.Instance.SendQueryBuyPayGiftReq(id);
    }
}
