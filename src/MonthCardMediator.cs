/*
 * Mediator for the month card window. It opens the window on request, or when a WishingTree entity
 * arrives with the "jinru" notification. Its single input button sends a buy request or a draw
 * request, chosen by the stored isBuy flag. A draw response shows the reward items from
 * MonthCardTable row 1 and then refreshes the button; a buy response only refreshes the button.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MonthCardMediator : BaseMediator<MonthCardMediator, MonthCardWindow>
{
    public MonthCardMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();

        notifications.Add(GiftBagNotifyPublic.SHOW_MONTH_CARD_WND);
        notifications.Add(GiftBagNotifyPublic.BUY_MONTH_CARD_RESP);
        notifications.Add(GiftBagNotifyPublic.DRAW_MONTH_CARD_RESP);
        // Notification name used as it stands; its handler acts only on a WishingTree city entity.
        notifications.Add("jinru");
        notifications.Add(GiftBagNotifyPublic.ZERO_UPDATE_GIFT);

        return notifications;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case GiftBagNotifyPublic.SHOW_MONTH_CARD_WND:
                notification.Receive(OpenWnd);
                break;
            case GiftBagNotifyPublic.BUY_MONTH_CARD_RESP:
                notification.Receive(InputBuyBtnResp);
                break;
            case GiftBagNotifyPublic.DRAW_MONTH_CARD_RESP:
                notification.Receive(InputAwardBtnResp);
                break;
            case "jinru":
                // Unlike the other cases, the handler takes the notification body as a
                // CityEntityVO.
                notification.Receive<CityEntityVO>(MonthCardTreeOpen);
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
        // A midnight refresh updates only a window that is already open.
        if(View != null)
        {
            View.UpdateView();
        }
    }

    void MonthCardTreeOpen(CityEntityVO vo)
    {
        // Entities of other build types, or a null body, are ignored.
        if(vo != null && vo.Type == BuildType.WishingTree)
        {
            OpenWnd();
        }
    }

    void OpenWnd()
    {
        if (View == null)
        {
            // Pushes the window and hooks its events only once; a second open request while it is
            // shown does nothing.
            View = Singleton<UIMgr>.Instance.PushUI<MonthCardWindow>("Prefabs/UI/Panel/GiftBag/MonthCard Panel", UIMgr.Layer.UI);
            AddEvent();
        }
    }

    //购买了刷新界面按钮文字
    void InputBuyBtnResp()
    {
        if (View)
        {
            View.UpdateInputBtn();
        }
    }

    void InputAwardBtnResp()
    {
        // The reward list is sent whether or not the window is still open; only the button refresh
        // needs View.
        MsgMonthCardAward();
        if (View)
        {
            View.UpdateInputBtn();
        }
    }

    void AddEvent()
    {
        if(View)
        {
            View.AddListener("PreClose", OnPreClose);
            // The window's "input_btn" event drives both buying and claiming.
            View.AddListener("input_btn", OnInputBtn);
        }
    }
    void RemoveEvent()
    {
        if(View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("input_btn", OnInputBtn);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void OnInputBtn()
    {
        // Any isBuy other than 1 counts as not bought and sends a purchase request; otherwise it
        // sends a claim request.
        if (Singleton<GiftBagDataMgr>.Instance.monthCardInfo.isBuy != 1)
        {
            BaseProxy<GiftBagProxy>.Instance.SendBuyMonthCardReq();
        }
        else
        {
            BaseProxy<GiftBagProxy>.Instance.SendDrawMonthCardReq();
        }
    }

    void MsgMonthCardAward()
    {
        List<ItemsField> items = new List<ItemsField>();
        // The month card reward always comes from row 1; if that row is missing, a log is written
        // and no reward window is shown.
        MonthCardPB data = TableDataMgr.GetTable<MonthCardTable>().GetDataById(1);
        if(data == null)
        {
            Debuger.Log("==>MonthCardTable is not index");
            return;
        }
        for (int i = 0; i < data.Reward.Kv.Count; i++)
        {
            KvField element = data.Reward.Kv[i];
            ItemsField item = new ItemsField();
            item.item_id = element.Key;
            item.count = element.Value;
            items.Add(item);
        }
        AppFacade.Instance.SendNotification<List<ItemsField>>("ShowBagRewardItemWindow", items);
    }
}
