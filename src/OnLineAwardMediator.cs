/*
 * Mediator for the online-reward window. It opens the window, forwards the window's "get_award"
 * click to GiftBagProxy as a draw request, and pops the window once the draw response arrives. A
 * midnight refresh only touches an open window. The reward items themselves are listed by
 * GiftBagMainMediator.
 */
using System.Collections.Generic;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Table;

public class OnLineAwardMediator : BaseMediator<OnLineAwardMediator, OnLineAwardWindow>
{
    public OnLineAwardMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();

        notifications.Add(GiftBagNotifyPublic.SHOW_ON_LINE_AWARD_WND);
        notifications.Add(GiftBagNotifyPublic.ON_LINE_GIFT_DRAW_RESP);
        notifications.Add(GiftBagNotifyPublic.ZERO_UPDATE_GIFT);

        return notifications;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case GiftBagNotifyPublic.SHOW_ON_LINE_AWARD_WND:
                notification.Receive(OpenWnd);
                break;
            case GiftBagNotifyPublic.ON_LINE_GIFT_DRAW_RESP:
                notification.Receive(UpdateItems);
                break;
            case GiftBagNotifyPublic.ZERO_UPDATE_GIFT:
                notification.Receive(ZeroUpdateView);
                break;
            default:
                break;
        }
    }

    void ZeroUpdateView()
    {
        if(View != null)
        {
            // Only an open window is refreshed at midnight.
            View.UpdateView();
        }
    }

    void AddEvent()
    {
        if(View)
        {
            View.AddListener("PreClose", OnPreClose);
            // Clicking the award button only sends the server request; the UI changes when
            // ON_LINE_GIFT_DRAW_RESP arrives.
            View.AddListener("get_award", OnBtnGetAwade);
        }
    }

    void RemoveEvent()
    {
        if(View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("get_award", OnBtnGetAwade);
        }        
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void OpenWnd()
    {
        if(View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<OnLineAwardWindow>("Prefabs/UI/Panel/GiftBag/OnLineAward Panel", UIMgr.Layer.UI);
            AddEvent();
        }
    }

    void OnBtnGetAwade()
    {      
        BaseProxy<GiftBagProxy>.Instance.SendOnlineGiftDrawReq();
    }

    //领取成功，跳转到主UI
    void UpdateItems()
    {
        if (View)
        {           
            // A successful draw removes this window from the UI layer, uncovering the main gift
            // window.
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }
}
