/*
 * Opens, fills and closes the shop purchase popup when the "ShowShopBuyItem" notification arrives,
 * and turns a confirmed purchase into a buy request. The notification carries a shop row ID and a
 * quick-buy flag. The handler pushes the window if none is open, wires the window's PreClose and
 * buy-click events, then builds a fresh item record from ShopDataCenter and hands it to the
 * window. A buy click either sends the request through ShopProxy and pops the window, or shows a
 * not-enough message. On close, the listeners are removed and View is cleared, so the next
 * notification pushes a new window.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class ShopBuyItemMediator : BaseMediator<ShopBuyItemMediator, ShopBuyItemWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string> {
            "ShowShopBuyItem"
        };
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowShopBuyItem":
                // Unpacks the notification body as (shop ID, quick-buy flag) and forwards both.
                notification.Receive<int, bool>(HandleShowShopBuyItemWindow);
                break;
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener<ShopItemVO>(ShopBuyItemWindow.BuyButtonClick, OnBuyButtonClick);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<ShopItemVO>(ShopBuyItemWindow.BuyButtonClick, OnBuyButtonClick);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void HandleShowShopBuyItemWindow(int shopID, bool quickBuy)
    {
        // A shop ID of 0 is ignored, and any open window is left as it is.
        if (0 == shopID)
        {
            return;
        }

        if (null == View)
        {
            View = Singleton<UIMgr>.Instance.PushUI<ShopBuyItemWindow>("Prefabs/UI/Panel/MessageBox/ShopBuyItem Panel", UIMgr.Layer.UI);
        }

        AddEvent();
        InitViewData(shopID, quickBuy);
    }


    void InitViewData(int shopID, bool quickBuy)
    {
        ShopItemVO vo = new ShopItemVO();
        // The lookup may replace vo with null when the row is missing, not on sale, or lacks its
        // item or price entries. In that case the window is popped rather than shown empty.
        Singleton<ShopDataCenter>.Instance.GetShopItemVOByID(shopID, ref vo);
        if (null == vo)
        {
            OnCancelButtonClick();
            return;
        }

        if (View)
        {
            View.InitView(vo, quickBuy);
        }
    }

    void OnBuyButtonClick(ShopItemVO vo)
    {
        // The purchase is affordable when the held price currency covers unit price times
        // quantity. For example, 500 held at price 120 with quantity 4 needs 480, so the request
        // is sent.
        if(vo.CurrentNum >= vo.ShopInfo.NeedItem.Count * vo.BuyNum)
        {
            ShopProxy proxy  = AppFacade.Instance.RetrieveProxy(ShopProxy.NAME) as ShopProxy;
            SoltaTo.PB.Proto.ItemsField info = new SoltaTo.PB.Proto.ItemsField();
            // item_id carries the shop row ID, not the item ID. ShopProxy looks it up in the shop
            // table when it reports the purchase.
            info.item_id = vo.ShopInfo.ID;
            info.count = vo.BuyNum;
            proxy.SendBuyItemReq(info);
            OnCancelButtonClick();
            return;
        }

        // A gold shortfall has its own message key, and every other price currency shares the
        // generic one.
        if(vo.NeedItemInfo.ID == (int)ItemBaseType.Gold)
        {
            Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MessageMode.Mode100, string.Empty, string.Empty);
        }else
        {
            Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("Error8001"), MessageMode.Mode100, string.Empty, string.Empty);
        }
    }

    void OnCancelButtonClick()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }
}
