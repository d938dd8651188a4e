/*
 * Sends the four wish tree requests and handles their responses. Each request carries the server
 * id of the wish tree building. The list and free-count requests look that building up and store
 * it in entity, which the use-item and use-prop requests reuse. Each response updates
 * WishTreeDataMgr, notifies the mediator or broadcasts "update_wish_tree_item_data" to the item
 * cells, and shows or removes the ready effect on the building according to the remaining counts.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class WishTreeProxy : BaseProxy<WishTreeProxy>
{
    /// <summary>
    /// This placeholder is replaced by the wish tree building when SendWishTreeFreeNumReq or
    /// SendQueryWishTreeListReq finds it; a fresh CityEntity has no EntityVO.
    /// </summary>
    private CityEntity entity = new CityEntity();
    public override void OnRegister()
    {
        base.OnRegister();
        // Each mapping pairs a request type with its response type and the handler that receives
        // it.
        AddMapping<SoltaTo.PB.Proto.WishTreeListReq, SoltaTo.PB.Proto.WishTreeListResp>(HandleQueryWishTreeListResp);
        AddMapping<SoltaTo.PB.Proto.UseWishTreeItemReq, SoltaTo.PB.Proto.UseWishTreeItemResp>(HandleUseWishTreeItemResp);
        AddMapping<SoltaTo.PB.Proto.WishTreeFreeNumReq, SoltaTo.PB.Proto.WishTreeFreeNumResp>(HandleWishTreeFreeNumResp);
        AddMapping<SoltaTo.PB.Proto.UseWishTreePropReq, SoltaTo.PB.Proto.UseWishTreePropResp>(HandleUseWishTreePropResp);
    }

    /// <summary>
    /// 请求许愿树数据 
    /// </summary>
    public void SendQueryWishTreeListReq()
    {
        SoltaTo.PB.Proto.WishTreeListReq req = new SoltaTo.PB.Proto.WishTreeListReq();
        // Looked up again, as the building may have been built after the city was entered; the
        // overview's free wish row asks even when there is none, and then nothing is sent.
        CityEntity found = CityMgr.GetEntitySingle(BuildType.WishingTree);
        if (found == null) {
            return;
        }
        this.entity = found;
        req.server_id = entity.EntityVO.ServerID;
        SendRequest(req);
    }
    /// <summary>
    /// 处理收到的许愿树数据
    /// </summary>
    /// <param name="resp"></param>
    private void HandleQueryWishTreeListResp(SoltaTo.PB.Proto.WishTreeListResp resp)
    {
        // The data manager is updated before the notification because the window reads every count
        // from it.
        Singleton<WishTreeDataMgr>.Instance.InitWishTreeData(resp);
        //UI初始化资源点击数量
        AppFacade.Instance.SendNotification("init_wish_tree_num_data");
    }

    /// <summary>
    /// 请求许愿树点击物品
    /// </summary>
    public void SendUseWishTreeItemReq(int id)
    {
        SoltaTo.PB.Proto.UseWishTreeItemReq req = new SoltaTo.PB.Proto.UseWishTreeItemReq();
        req.item_id = id;
        // Uses the building stored by the last list or free-count request instead of looking it up
        // here.
        req.server_id = entity.EntityVO.ServerID;
        SendRequest(req);
    }
    /// <summary>
    /// 处理许愿树点击物品响应
    /// </summary>
    /// <param name="resp"></param>
    private void HandleUseWishTreeItemResp(SoltaTo.PB.Proto.UseWishTreeItemResp resp)
    {
        // 更新点击数量
        Singleton<WishTreeDataMgr>.Instance.UpdateWishTreeData(resp);
        // 显示物品增加提示
        AppFacade.Instance.SendNotification("show_res_num_change_tips", resp.item_reward);
        // The reward is wrapped in a list because the bag reward window notification takes a list
        // of items.
        List<ItemsField> data = new List<ItemsField>();
        data.Add(resp.item_reward);
        AppFacade.Instance.SendNotification("ShowBagRewardItemWindow", data);
        // The clicked item's id lets only that cell recompute its amount, while every cell
        // refreshes its free or gold state.
        Singleton<GlobalEventMgr>.Instance.Broadcast<int>("update_wish_tree_item_data", resp.itemClickInfo.item_id);
        // When no free or prop wishes remain, the ready effect is removed from the building.
        if (resp.remain_free_num + resp.remain_prop_num <= 0)
        {
            CityEntity cityEntity = CityMgr.GetEntitySingle(BuildType.WishingTree);

            SingletonMB<EffectMgr>.Instance.RemoveEffect("Prefabs/Effect/Scene/City/EF_WishingTreeReady", cityEntity.EntityObj.transform);

        }
    }


    /// <summary>
    /// 请求许愿树剩余免费次数
    /// </summary>
    public void SendWishTreeFreeNumReq()
    {
        SoltaTo.PB.Proto.WishTreeFreeNumReq req = new SoltaTo.PB.Proto.WishTreeFreeNumReq();
        CityEntity found = CityMgr.GetEntitySingle(BuildType.WishingTree);
        if (found == null) {
            return;
        }
        this.entity = found;
        req.server_id = entity.EntityVO.ServerID;
        SendRequest(req);
    }
    /// <summary>
    /// 处理许愿树剩余免费次数回复
    /// </summary>
    /// <param name="resp"></param>
    private void HandleWishTreeFreeNumResp(SoltaTo.PB.Proto.WishTreeFreeNumResp resp)
    {
        CityEntity cityEntity = CityMgr.GetEntitySingle(BuildType.WishingTree);


        // FreeNum is stored before the null check, so the count is kept even when the city has no
        // wish tree building.
        Singleton<WishTreeDataMgr>.Instance.FreeNum = resp.free_num;
        if (cityEntity == null) {
            return;
        }

        // A positive free count shows the ready effect on the building; zero removes it.
        if (resp.free_num > 0)
        {
            SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/EF_WishingTreeReady", cityEntity.EntityObj.transform, UnityEngine.Vector3.zero);
        }
        else
        {
            SingletonMB<EffectMgr>.Instance.RemoveEffect("Prefabs/Effect/Scene/City/EF_WishingTreeReady", cityEntity.EntityObj.transform);
        }
    }
    /// <summary>
    /// 玩家有道具时，请求WishTree
    /// </summary>
    /// <param name="item_id"></param>
    /// <param name="count"></param>
    public void SendUseWishTreePropReq(int item_id, int count)
    {
        SoltaTo.PB.Proto.UseWishTreePropReq req = new SoltaTo.PB.Proto.UseWishTreePropReq();
        req.item_id = item_id;
        req.count = count;
        req.server_id = entity.EntityVO.ServerID;
        SendRequest(req);
    }
    private void HandleUseWishTreePropResp(SoltaTo.PB.Proto.UseWishTreePropResp resp)
    {
        // 更新许愿树数据
        Singleton<WishTreeDataMgr>.Instance.RemainPropNum += resp.count;
        // A successful prop use adds its count to both RemainPropNum and FreeNum. The effect is
        // attached to the building stored by an earlier lookup.
        Singleton<WishTreeDataMgr>.Instance.FreeNum += resp.count;
        if (Singleton<WishTreeDataMgr>.Instance.RemainPropNum + Singleton<WishTreeDataMgr>.Instance.RemainFreeNum > 0)
        {
            SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/EF_WishingTreeReady", this.entity.EntityObj.transform, UnityEngine.Vector3.zero);
        }
        // 刷新windows数据
        AppFacade.Instance.SendNotification("update_wish_tree_free_num");
        // 刷新每个祈愿按钮上的次数标签
        Singleton<GlobalEventMgr>.Instance.Broadcast<int>("update_wish_tree_item_data", 0);
    }
}
