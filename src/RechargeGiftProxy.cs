/*
 * Sends recharge gift and gold item requests to the game server and turns the responses into data
 * center updates, PureMVC notifications and GlobalEventMgr broadcasts. OnRegister maps each
 * request type to its response handler and listens for the gift update push. Buy requests remember
 * the id they sent, because the response handlers broadcast that id to tell listeners which entry
 * was bought.
 */
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class RechargeGiftProxy : BaseProxy<RechargeGiftProxy>
{
    /// <summary>
    /// Id of the last gift purchase sent. The buy response handler broadcasts it and reads only
    /// items from the response.
    /// </summary>
    int itemID;
    int goldItemID;
    public RechargeGiftProxy()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddPushListen<UpdateRechargeGiftPush>(HandleUpdateRechargeGiftPush);
        AddMapping<PayGiftListReq, PayGiftListResp>(HandleQueryPayGiftListResp);
        AddMapping<BuyPayGiftReq, BuyPayGiftResp>(HandleQueryBuyPayGiftResp);

        AddMapping<RechargeGoldItemListReq, RechargeGoldItemListResp>(HandleRechargeGoldItemListResp);
        AddMapping<BuyRechargeGoldItemReq, BuyRechargeGoldItemResp>(HandleBuyRechargeGoldItemResp);
    }

    public void SendQueryPayGiftListReq()
    {
        PayGiftListReq req = new PayGiftListReq();
        this.SendRequest(req, ConnectType.Game, true);
    }
    void HandleQueryPayGiftListResp(PayGiftListResp resp)
    {
        // The data center is reset before the notification, so the window's InitWindow reads the
        // new list.
        Singleton<RechargeGiftDataCenter>.Instance.ResetData(resp.gift_items);
        AppFacade.Instance.SendNotification("init_recharge_gift_window", resp);
        AppFacade.Instance.SendNotification("update_recharge_gift_remain_time");
    }

    public void SendQueryBuyPayGiftReq(int id)
    {
        BuyPayGiftReq req = new BuyPayGiftReq();
        req.id = id;
        this.itemID = id;
        this.SendRequest(req, ConnectType.Game, true);
    }
    void HandleQueryBuyPayGiftResp(BuyPayGiftResp resp)
    {
        // A response without items shows no rewards and broadcasts nothing, so the item counts
        // stay unchanged.
        if (resp.items == null) return;
        AppFacade.Instance.SendNotification("ShowBagRewardItemWindow", resp.items);
        Singleton<GlobalEventMgr>.Instance.Broadcast("buy_recharge_gift_success", itemID);
    }
    
    public void SendQueryRechargeGoldItemListReq()
    {
        RechargeGoldItemListReq req = new RechargeGoldItemListReq();
        this.SendRequest(req, ConnectType.Game, true);
    }
    void HandleRechargeGoldItemListResp(RechargeGoldItemListResp resp)
    {
        if (resp.gold_items == null) return;

        Singleton<RechargeGiftDataCenter>.Instance.ResetGoldItemData(resp.gold_items);
        AppFacade.Instance.SendNotification("init_recharge_gold_win", resp.gold_items);
    }

    public void SendQueryBuyRechargeGoldItemReq(int id)
    {
        BuyRechargeGoldItemReq req = new BuyRechargeGoldItemReq();
        req.id = id;
        this.goldItemID = id;
        this.SendRequest(req, ConnectType.Game, true);
    }
    void HandleBuyRechargeGoldItemResp(BuyRechargeGoldItemResp resp)
    {
        if (resp.items == null) return;
        AppFacade.Instance.SendNotification("ShowBagRewardItemWindow", resp.items);

        Singleton<GlobalEventMgr>.Instance.Broadcast("update_gold_item_win", goldItemID);
    }
    
    /// <summary>
    /// A server push replaces the gift data without rebuilding the window and only sends
    /// show_commend_recharge_gift_btn.
    /// </summary>
    void HandleUpdateRechargeGiftPush(UpdateRechargeGiftPush push)
    {
        Singleton<RechargeGiftDataCenter>.Instance.ResetData(push.gift_items);
        AppFacade.Instance.SendNotification("show_commend_recharge_gift_btn");
    }
}
