/*
 * Handles the game-server item protocol. OnRegister pairs four request types with their response
 * handlers and subscribes to four push messages. The Send methods build requests that go out over
 * the Game connection. Responses and pushes fan data out to shared singletons: bag queries feed
 * BagDataCenter and ServerDataMgr, incremental item pushes update ServerDataMgr, BagDataCenter,
 * EquipDataMgr and InventoryDataMgr, and buff pushes go to GlobalBuffMgr. Item changes are then
 * announced through the Update_Item_Push notification so views can refresh.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// 背包及道具数据类
/// </summary>
public class BagProxy : BaseProxy<BagProxy>
{
    public BagProxy()
        : base()
    {

    }

    public override void OnRegister()
    {
        base.OnRegister();

        AddMapping<QueryBagReq, QueryBagResp>(HandleQueryBagResp);
        AddMapping<UseItemofTreasureGetItemsReq, UseItemofTreasureGetItemsResp>(HandleUseItemofTreasureGetItemsResp);
         AddMapping<ComposeItemReq, ComposeItemResp>(HandleComposeItemResp);
        AddMapping<UseItemOfGetBuffReq, UseItemOfGetBuffResp>(HandleUseItemOfGetBuffResp);
        AddPushListen<UpdateIncItemPush>(HandleUpdateIncItemPush);
        AddPushListen<UpdateItemPush>(HandleUpdateItemPush);
        AddPushListen<AddObjectBuffPush>(HandleAddBuffPush);
        AddPushListen<UpdateObjectBuffPush>(HandleUpdateBuffPush);
    }        

    void HandleUpdateBuffPush(UpdateObjectBuffPush push)
    {
        // A push with no buff list is logged and dropped; the add-buff handler below forwards
        // push.buff without such a check.
        if(push.buffs == null)
        {
            Debuger.LogError("HandleUpdateBuffPush Buffs Is Null");
            return;
        }
        Singleton<GlobalBuffMgr>.Instance.UpdateBuffPush(push.buffs);
    }

    void HandleAddBuffPush(AddObjectBuffPush push)
    {        
        Singleton<GlobalBuffMgr>.Instance.AddBuffPush(push.buff);
    }

    public void SendUseGlobalBuffItemReq(int id)
    {
        var req = new UseItemOfGetBuffReq();
        req.item_id = id;
        // Object ID and object type are both sent as 0 for item IDs passed through this method.
        req.object_id = 0;
        req.object_type = 0;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleUseItemOfGetBuffResp(UseItemOfGetBuffResp msg)
    {
        // Only plays the use sound; buff state itself arrives through the add and update buff
        // pushes.
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.ITEM_USE, null);
    }

    public void SendQueryBagReq(int type)
    {
        var req = new QueryBagReq();
        req.pos_type = type;
        SendRequest(req, ConnectType.Game, true);
    }

    void HandleQueryBagResp(QueryBagResp resp)
    {
        // Only pos_type 1 rebuilds BagDataCenter; every query type, including 1, still updates
        // ServerDataMgr below.
        if(resp.pos_type == 1)//背包为 res
        {
            Singleton<BagDataCenter>.Instance.NetInitBagData(resp.items);
        }
        
        // 更新道具数据
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(resp.items);
    }

    void HandleUpdateIncItemPush(UpdateIncItemPush resp)
    {                
        // The server item table is adjusted first, then the bag, equipment and inventory stores,
        // and only then are the notifications sent, so listeners read data that is already
        // updated.
        Singleton<ServerDataMgr>.Instance.RegulateItemInfoDic(resp.items);
        //背包道具
        Singleton<BagDataCenter>.Instance.UpdateItem(resp.items);
        //装备
        Singleton<EquipDataMgr>.Instance.UpdateItem(resp.items);
        //仓库数据刷新
        Singleton<InventoryDataMgr>.Instance.UpdateItem(resp.items);

        AppFacade.Instance.SendNotification("Update_Item_Push");
        // item_update_tips carries the changed items as its payload, while Update_Item_Push
        // carries none.
        AppFacade.Instance.SendNotification("item_update_tips", resp.items);
    }

    // 当道具的数量发生变化时会收到此协议 客户端需要更新数据
    void HandleUpdateItemPush(UpdateItemPush resp)
    {
        // This push resets ServerDataMgr counts only; the bag store is updated by other messages.
        // 更新道具数据
        Singleton<ServerDataMgr>.Instance.ResetItemInfoDic(resp.items);
        #region 背包记录数据不在这里更新，更新相关协议        

         AppFacade.Instance.SendNotification("Update_Item_Push");
        #endregion
    }
    public void SendUseItemofTreasureGetItemsReq(ItemsField item)
    {
        var req = new UseItemofTreasureGetItemsReq();
        // Sends one item in the request's iteminfo list.
        req.iteminfo.Add(item);
        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// 道具使用结果
    /// </summary>
    private void HandleUseItemofTreasureGetItemsResp(UseItemofTreasureGetItemsResp resp)
    {
        // A null response returns before the use sound plays.
        if(resp == null)
        {
            return;
        }       
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.ITEM_USE, null);
    }

    /// <summary>
    /// 使用碎片请求
    /// </summary>
    /// <param name="item"></param>
    public void SendComposeItemsReq(ItemsField item)
    {
        var req = new ComposeItemReq();
        req.iteminfo = item;
        SendRequest(req, ConnectType.Game, true);
    }
    /// <summary>
    /// 使用碎片请求
    /// </summary>
    public void SendComposeItemsReq(int itemId,int count)
    {
        // Builds the same request as the overload above, wrapping the ID and count in a new
        // ItemsField first.
        var req = new ComposeItemReq();
        var item = new ItemsField();
        item.item_id = itemId;
        item.count = count;
        req.iteminfo = item;
        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// 碎片使用结果
    /// </summary>
    private void HandleComposeItemResp(ComposeItemResp resp)
    {
        
    }
}
