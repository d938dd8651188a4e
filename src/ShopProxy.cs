/*
 * Sends shop requests to the game server and handles their responses: buying items, selling an
 * item, buying buffs and buying treasure. OnRegister maps each request type to its response
 * handler. The single-item send methods record the item in _lastBuyItem. The buy-buff, buy-item
 * and treasure response handlers report that record to ThirdSDKMgr through SendSDKData. A buy-item
 * response also broadcasts its reward items as the "buy_item_success_tips" notification.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class ShopProxy : BaseProxy<ShopProxy>
{
    /// <summary>
    /// The most recent purchase passed to a send method. SendSDKData reads it when a response
    /// arrives, and the next send overwrites it.
    /// </summary>
    private ItemsField _lastBuyItem;

    #region IProxy
    public override void OnRegister()
    {
        // Base registration runs first, before the mappings are added.
        base.OnRegister();

        AddMapping<UseBuyBuffToReq, UseBuyBuffToResp>(HandleBuyUseBuffResp);
        AddMapping<SellItemReq, SellItemResp>(HandleSellItemResp);
        AddMapping<BuyItemReq, BuyItemResp>(HandleBuyItemResp);
        AddMapping<UseBuyTreasureReq, UseBuyTreasureResp>(HandleUseBuyTreasureResp);
    }
    #endregion IProxy
    #region propItem_recharge

    /// <summary>
    /// 购买buff
    /// </summary>
    public void SendBuyUseBuffReq(int objectID, int objectType, ItemsField itemsField)
    {
        UseBuyBuffToReq req = new UseBuyBuffToReq();

        req.id = objectID;
        req.type = objectType;
        req.iteminfo = itemsField;

        // Recorded before sending so the response handler can report it.
        _lastBuyItem = itemsField;

        SendRequest(req, ConnectType.Game, true);
    }

    public void HandleBuyUseBuffResp(UseBuyBuffToResp resp)
    {
        SendSDKData();
    }

    #endregion

    #region 卖出道具
    /// <summary>
    /// 用于卖出一个物品
    /// </summary>
    public void SendSellItemReq(int id, int num)
    {
        SellItemReq req = new SellItemReq();
        req.item_id = id;
        req.countof = num;
        SendRequest(req, ConnectType.Game, true);
    }
    void HandleSellItemResp(SellItemResp resp)
    {

    }
    #endregion

    #region 购买道具
    /// <summary>
    /// 用于购买一个物品
    /// </summary>
    public void SendBuyItemReq(ItemsField info)
    {
        BuyItemReq req = new BuyItemReq();
        // The request holds exactly one entry here.
        req.iteminfo.Add(info);
        _lastBuyItem = info;
        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// Sends all entries in a single request and leaves _lastBuyItem unchanged.
    /// </summary>
    public void SendBuyItemListReq(List<ItemsField> infoList)
    {
        BuyItemReq req = new BuyItemReq();
        for (int i = 0; i < infoList.Count; i++)
        {
            req.iteminfo.Add(infoList[i]);
        }

        SendRequest(req, ConnectType.Game, true);
    }

    void HandleBuyItemResp(BuyItemResp resp)
    {
        // Reward handling runs first, then the notification is sent, then the purchase is
        // reported.
        RewardResp(resp.reward.items);
        AppFacade.Instance.SendNotification("buy_item_success_tips", resp.reward.items);
        SendSDKData();
    }

    #endregion

    public void SendUseBuyTreasureReq(ItemsField info)
    {
        UseBuyTreasureReq req = new UseBuyTreasureReq();
        req.iteminfo.Add(info);
        _lastBuyItem = info;
        SendRequest(req, ConnectType.Game, true);
    }

    void HandleUseBuyTreasureResp(UseBuyTreasureResp resp)
    {
        SendSDKData();
    }

    #region Tools
    /// <summary>
    /// 获得物品后的回应
    /// </summary>
    void RewardResp(List<ItemsField> list)
    {
    }

    private void SendSDKData()
    {
        // Nothing is reported if no purchase has been recorded.
        if(_lastBuyItem != null)
        {
            Dictionary<string, object> parameter = new Dictionary<string, object>();
            parameter.Add("Count", _lastBuyItem.count);

            // item_id is looked up as a shop row ID. When the row is found, Item is added, and
            // Price is added only when the row has a NeedItem. For example, 4 bought at 120
            // reports Count 4 and Price 120, the unit price.
            SoltaTo.PB.Table.ShopPB shopInfo = TableDataMgr.GetTable<ShopTable>().GetData(_lastBuyItem.item_id);
            if(shopInfo != null)
            {
                parameter.Add("Item", shopInfo.Name);
                if(shopInfo.NeedItem != null)
                {
                    parameter.Add("Price", shopInfo.NeedItem.Count);
                }
            }

            Singleton<ThirdSDKMgr>.Instance.OnShopping(parameter);
        }
    }
    #endregion
}
