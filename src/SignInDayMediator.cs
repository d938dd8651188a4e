/*
 * Mediator for the daily sign-in window. It opens the window and refreshes it at midnight. On a
 * sign-in draw response it lists the reward items from SignInGiftTable for the current claim
 * count, plays the item-get sound and redraws the window. Like the other gift mediators, it
 * forgets View on PreClose so the next open builds a new window.
 */
using System.Collections.Generic;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Table;

public class SignInDayMediator : BaseMediator<SignInDayMediator, SignInDayWindow>
{
    public SignInDayMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();

        notifications.Add(GiftBagNotifyPublic.SHOW_SIGN_IN_WND);
        notifications.Add(GiftBagNotifyPublic.SIGN_IN_GIFT_DRAW_RESP);
        notifications.Add(GiftBagNotifyPublic.ZERO_UPDATE_GIFT);

        return notifications;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case GiftBagNotifyPublic.SHOW_SIGN_IN_WND:
                notification.Receive(OpenWnd);
                break;
            case GiftBagNotifyPublic.SIGN_IN_GIFT_DRAW_RESP:
                notification.Receive(UpdateItemView);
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
            // Only an open window is redrawn at midnight.
            View.ItemView();
        }
    }
    void OpenWnd()
    {
        if(View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<SignInDayWindow>("Prefabs/UI/Panel/GiftBag/SignInDay Panel", UIMgr.Layer.UI);
            AddEvent();            
        }
    }

    void UpdateItemView()
    {
        // The reward and the sound happen even when the window is closed; only the redraw needs
        // View. The reward row id is the updated drawNum.
        MsgSignInAward(Singleton<GiftBagDataMgr>.Instance.signIngift.drawNum);        
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.ITEM_GET, null);
        if (View)
        {
            View.ItemView();
        }
    }

    void AddEvent()
    {
        if(View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }
    void RemoveEvent()
    {
        if(View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    void MsgSignInAward(int index)
    {
        List<ItemsField> items = new List<ItemsField>();
        SignInGiftPB data = null;

        // A missing SignInGiftTable row writes a log and shows no reward window.
        if ((data = TableDataMgr.GetTable<SignInGiftTable>().GetDataById(index)) == null)
        {
            Debuger.Log("==>SignInGiftTable is not index");
            return ;
        }

        for (int i = 0; i < data.Gift.Kv.Count; i++)
        {
            KvField element = data.Gift.Kv[i];
            ItemsField item = new ItemsField();
            item.item_id = element.Key;
            item.count = element.Value;
            items.Add(item);
        }
        AppFacade.Instance.SendNotification<List<ItemsField>>("ShowBagRewardItemWindow", items);
    }
}
