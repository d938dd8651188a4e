/*
 * Mediator for the main gift window. It opens the window and refreshes it from giftInfo. It lists
 * the online gift reward through "ShowBagRewardItemWindow". On the first SHOW_GIFT_GOODS_DRAW_WND
 * it opens the most important unclaimed gift's own window. View is created once and cleared on the
 * window's PreClose event, so the next open builds a fresh window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Table;

public class GiftBagMainMediator : BaseMediator<GiftBagMainMediator, GiftBagMainWindow>
{
    public GiftBagMainMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();

        notifications.Add(GiftBagNotifyPublic.SHOW_GIFT_BAG_MAIN_WND);
        notifications.Add(GiftBagNotifyPublic.SHOW_GIFT_DRAW_MSG);
        notifications.Add(GiftBagNotifyPublic.UPDATE_MAIN_GIFT_WED);
        notifications.Add(GiftBagNotifyPublic.SHOW_GIFT_GOODS_DRAW_WND);

        return notifications;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case GiftBagNotifyPublic.SHOW_GIFT_BAG_MAIN_WND:
                notification.Receive(OpenWnd);
                break;
            case GiftBagNotifyPublic.SHOW_GIFT_DRAW_MSG:
                notification.Receive(MsgOnLineAward);
                break;
            case GiftBagNotifyPublic.UPDATE_MAIN_GIFT_WED:
                notification.Receive(UpdateItem);
                break;
            case GiftBagNotifyPublic.SHOW_GIFT_GOODS_DRAW_WND:
                notification.Receive(ShowGoodsDrawWnd);
                break;
            default:
                break;
        }
    }
    void OpenWnd()
    {
        // Builds the window and hooks PreClose only when none is open; a repeat notification just
        // refreshes the existing window.
        if(View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<GiftBagMainWindow>("Prefabs/UI/Panel/GiftBag/GiftBagMain Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        View.Refresh(Singleton<GiftBagDataMgr>.Instance.giftInfo.Count);
    }

    //领取在线奖励显示获得界面
    void MsgOnLineAward()
    {
        // Clears the online badge before showing the reward items.
        Singleton<GiftBagDataMgr>.Instance.RemoveDrawGift((int)GiftBagType.OnLineGift);
        //时间到了，显示物品一览界面
        List<ItemsField> items = new List<ItemsField>();
        // Each reward pair in the online gift's table row becomes one ItemsField (item id and
        // count) for the reward window.
        for (int i = 0; i < TableDataMgr.GetTable<OnLineGiftTable>().GetDataById(Singleton<GiftBagDataMgr>.Instance.onLineGiftBagId).Gift.Kv.Count; i++)
        {
            KvField element = TableDataMgr.GetTable<OnLineGiftTable>().GetDataById(Singleton<GiftBagDataMgr>.Instance.onLineGiftBagId).Gift.Kv[i];
            ItemsField item = new ItemsField();
            item.item_id = element.Key;
            item.count = element.Value;
            items.Add(item);
        }
        AppFacade.Instance.SendNotification<List<ItemsField>>("ShowBagRewardItemWindow", items);
    }

    void UpdateItem()
    {
        if (View)
        {
            View.UpdateItem(Singleton<GiftBagDataMgr>.Instance.giftInfo.Count);
        }
    }

    void AddEvent()
    {
        if(View)
        {
            View.AddListener("PreClose",OnPreClose);
        }
    }
    void RemoveEvent()
    {
        if(View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        // Dropping View is what lets OpenWnd push a new window next time.
        View = null;
    }

    /// <summary>
    /// Static, so it counts ShowGoodsDrawWnd calls across every instance of this mediator.
    /// </summary>
    private static int showNum = 0;
    void ShowGoodsDrawWnd()
    {
        // Rebuilds giftInfo in descending Importance order, so the walk below meets the most
        // important gifts first.
        Singleton<GiftBagDataMgr>.Instance.giftInfo =
                        Singleton<GiftBagDataMgr>.Instance.giftInfo.OrderByDescending(data => data.Value.Importance).
                        ToDictionary(p => p.Key, p => p.Value);
        // The count goes up before the castle check, so a call that returns early for a missing
        // castle still uses up the first-call slot.
        showNum += 1;
        CityEntity castlcEntity = CityMgr.GetEntitySingle(BuildType.Castle);
        if (castlcEntity == null)
        {
            Debuger.Log("==>ShowGoodsDrawWnd() Castle Entity Is Null");
            return;
        }
        // Acts only on the very first call, and only when the castle is level 3 or higher.
        if (showNum == 1 && (castlcEntity.EntityVO.Level >= 3))
        {
            List<GiftBagCondition> list = new List<GiftBagCondition>(Singleton<GiftBagDataMgr>.Instance.giftInfo.Values);
            for (int i = 0; i < list.Count; i++)
            {
                // Opens the window of the first gift that is not marked claimed (DrawCondition !=
                // 1), then stops, so at most one window opens.
                if (list[i].DrawCondition != 1)
                {
                    
                    AppFacade.Instance.SendNotification(list[i].GotoWndPath);
                    break;
                }
            }
        }
    }
}
