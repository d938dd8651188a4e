/*
 * Mediator for the new-player gift window. It opens the window on request and refreshes it at
 * midnight. After a claim response it either closes the window, once the claim count reaches
 * newGiftBagMax.maxNum, or redraws the items. It then lists that day's reward from
 * NewPlayerGiftTable through "ShowBagRewardItemWindow".
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class NewGiftBagMediator : BaseMediator<NewGiftBagMediator, NewGiftBagWindow>
{
    public NewGiftBagMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();

        notifications.Add(GiftBagNotifyPublic.SHOW_NEW_GIFT_BAG_WND);
        notifications.Add(GiftBagNotifyPublic.NEW_GIFT_BAG_DRAW_RESP);
        notifications.Add(GiftBagNotifyPublic.ZERO_UPDATE_GIFT);

        return notifications;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case GiftBagNotifyPublic.SHOW_NEW_GIFT_BAG_WND:
                notification.Receive(OpenWnd);
                break;
            case GiftBagNotifyPublic.NEW_GIFT_BAG_DRAW_RESP:
                notification.Receive(UpdateItem);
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
            // The midnight refresh redraws the items only if the window is open.
            View.ItemView();
        }
    }
    void OpenWnd()
    {
        if(View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<NewGiftBagWindow>("Prefabs/UI/Panel/GiftBag/NewGiftBag Panel", UIMgr.Layer.UI);
            AddEvent();
        }
    }

    void UpdateItem()
    {
        if(View)
        {
            // Example with maxNum 7: a drawNum of 7 closes the window, while 6 only redraws the
            // items.
            if(Singleton<GiftBagDataMgr>.Instance.newGiftBagInfo.drawNum >= (int)newGiftBagMax.maxNum)
            {
                View.OnCloseBtnClick();
            }
            else
            {
                View.ItemView();
            }
            // The reward row id is the updated claim count, and the reward is shown only while the
            // window is open.
            MsgSignInAward(Singleton<GiftBagDataMgr>.Instance.newGiftBagInfo.drawNum);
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
        NewPlayerGiftPB data = null;
        // A missing row writes a log and shows nothing.
        if((data = TableDataMgr.GetTable<NewPlayerGiftTable>().GetDataById(index)) == null)
        {
            Debuger.Log("==>NewPlayerGiftTable is not index");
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
