/*
 * Sends equip requests over the game connection and turns the server's replies and pushes into
 * EquipDataMgr updates followed by PureMVC notifications. OnRegister must run before any reply can
 * be routed, because it pairs each request type with its handler. Wear and take-off replies carry
 * nothing that gets read: the send methods save the target EquipVO in a field, and the reply
 * handler applies that saved equip, so the handler uses whichever equip the latest send stored.
 * Forge progress arrives as a MakeEquipChangePush, which is stored in EquipDataMgr for
 * ForgeEquipMediator to read.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class EquipProxy : BaseProxy<EquipProxy>
{
    /// <summary>
    /// Part type from the latest SendEquipListReq call; HandleEquipListResp forwards it with
    /// UPDATE_EQUIP_LIST_RESP.
    /// </summary>
    private EquipPartID equipType;
    private EquipVO wearEquip;
    private EquipVO unWearEquip;

    public EquipProxy()
    {
    }

    /// <summary>
    /// Set to true once the equip list has been requested, and cleared in OnRegister. While it is
    /// true, SendEquipListReq sends nothing more.
    /// </summary>
    public bool queriedEquipList
    {
        get;
        private set;
    }

    //装备系列：
    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<ActiveEquipsReq, ActiveEquipsResp>(HandleActiveEquipsResp);
        AddMapping<EquipListReq, EquipListResp>(HandleEquipListResp);
        AddMapping<EquipWearReq, EquipWearResp>(HandleEquipWearResp);
        AddMapping<EquipTakeOffReq, EquipTakeOffResp>(HandleEquipTakeOffResp);
        AddMapping<EquipMakeReq, EquipMakeResp>(HandleEquipMakeResp);
        AddMapping<EquipMakeAtOnceReq, EquipMakeAtOnceResp>(HandleEquipMakeAtOnceResp);
        AddMapping<ItemSpeedMakeEquipReq, ItemSpeedMakeEquipResp>(HandleItemSpeedMakeEquipResp);
        AddMapping<CollectEquipReq, CollectEquipResp>(HandleCollectEquipResp);
        // Forge state changes arrive as pushes with no matching request.
        AddPushListen<MakeEquipChangePush>(HandleMakeEquipChangePush);
        queriedEquipList = false;
    }

    public void SendActiveEquipsReq()
    {
        ActiveEquipsReq pak = new ActiveEquipsReq();
        SendRequest(pak, ConnectType.Game, true);
    }

    private void HandleActiveEquipsResp(ActiveEquipsResp resp)
    {
        // The active equips are converted to EquipVOs and passed to InitActiveEquips before the
        // equipment window is told to redraw.
        var eq = EquipDataMgr.Instance.GetEquipVO(resp.equips);
        EquipDataMgr.Instance.InitActiveEquips(eq);
        AppFacade.Instance.SendNotification("UPDATE_LORD_ACTIVE_EQUIP_LIST");
    }

    public void SendEquipListReq(int equip_type)
    {
        // The part type is recorded even when no request goes out, so the reply reports the most
        // recent call's type. For example, calls with 1 and then 3 before the reply arrives send
        // one request, and the reply notifies 3.
        equipType = (EquipPartID)equip_type;
        
        if (!queriedEquipList)
        {
            queriedEquipList = true;
            EquipListReq req = new EquipListReq();
            SendRequest(req, ConnectType.Game, true);
        }
       
    }

    public void SendEquipWearReq(int ser_id)
    {
        var equip = EquipDataMgr.Instance.GetEquipBySerID(ser_id);

        // An unknown server id only logs an error; no request is sent and wearEquip keeps its
        // previous value.
        if (equip == null)
        {
            Debuger.LogError(string.Format("SendEquipWearReq - could not find equip info, id:{0}", ser_id));
            return;
        }

        this.wearEquip = equip;

        EquipWearReq req = new EquipWearReq();
        var serItem = EquipDataMgr.Instance.GetEquipInfo(equip);
        req.info = serItem;
        SendRequest(req, ConnectType.Game, true);
    }

    public void SendEquipTakeOffReq(int ser_id)
    {
        // Take-off looks the id up with GetActiveEquipBySvrID rather than GetEquipBySerID as
        // wearing does; a miss logs an error and sends nothing.
        EquipVO equip = EquipDataMgr.Instance.GetActiveEquipBySvrID(ser_id);
        if (equip == null)
        {
            Debuger.LogError(string.Format("SendEquipTakeOffReq - Could not find EquipVO of id:{0}", ser_id));
            return;
        }

        this.unWearEquip =equip;

        EquipInfo info = EquipDataMgr.Instance.GetEquipInfo(equip);
        EquipTakeOffReq req = new EquipTakeOffReq();
        req.info = info;
        SendRequest(req, ConnectType.Game, true);
    }

    public void SendEquipMakeReq(int dst_cfg_id, List<EquipInfo> equips, bool atOnce)
    {
        EquipMakeReq req = new EquipMakeReq();
        req.dst_cfg_id = dst_cfg_id;
        // The caller's whole list is copied into the request; an empty list sends a request with
        // no equips.
        req.equips.AddRange(equips.GetRange(0, equips.Count));
        req.at_once = atOnce;
        SendRequest(req, ConnectType.Game, true);
    }

    public void SendEquipMakeAtOnceReq(int forgeCfgID)
    {
        EquipInfo equipInfo = new EquipInfo();
        equipInfo.cfg_id = forgeCfgID;

        EquipMakeAtOnceReq req = new EquipMakeAtOnceReq();
        req.equip = equipInfo;
        SendRequest(req, ConnectType.Game, true);
    }

    public void SendItemSpeedMakeEquipReq(int cfgID, int itemID, int itemCount)
    {
        EquipInfo equipInfo = new EquipInfo();
        equipInfo.cfg_id = cfgID;
        // A forge sped up with an item always targets one equip, whose part type is looked up from
        // the config id.
        equipInfo.num = 1;
        equipInfo.type = EquipDataMgr.Instance.GetPartTypeByCfgID(cfgID);

        ItemsField item_field = new ItemsField();
        item_field.item_id = itemID;
        item_field.count = itemCount;

        ItemSpeedMakeEquipReq req = new ItemSpeedMakeEquipReq();
        req.equip = equipInfo;
        req.item_info = item_field;
        SendRequest(req, ConnectType.Game, true);
    }

    public void SendCollectEquipReq(EquipInfo ei)
    {
        CollectEquipReq req = new CollectEquipReq();
        req.equip = ei;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleEquipListResp(EquipListResp resp)
    {
        // The listed equips are converted and added to the bag, then the equipment window is told
        // which part type to show.
        var eq = EquipDataMgr.Instance.GetEquipVO(resp.equips);
        EquipDataMgr.Instance.AddToEquipBag(eq);

        AppFacade.Instance.SendNotification("UPDATE_EQUIP_LIST_RESP", (int)this.equipType);
    }

    private void HandleEquipWearResp(EquipWearResp resp)
    {
        EquipDataMgr.Instance.AddToActiveEquips(this.wearEquip);

        AppFacade.Instance.SendNotification("UPDATE_LORD_ACTIVE_EQUIP_LIST");
        AppFacade.Instance.SendNotification("WEAR_EQUIP_RESP");
    }

    private void HandleEquipTakeOffResp(EquipTakeOffResp resp)
    {
        EquipDataMgr.Instance.RemoveActiveEquip(this.unWearEquip);

        AppFacade.Instance.SendNotification("UPDATE_LORD_ACTIVE_EQUIP_LIST");
        AppFacade.Instance.SendNotification("TAKE_OFF_EQUIP_RESP");
    }

    private void HandleEquipMakeResp(EquipMakeResp resp)
    {
        
    }

    private void HandleEquipMakeAtOnceResp(EquipMakeAtOnceResp resp)
    {

    }

    private void HandleItemSpeedMakeEquipResp(ItemSpeedMakeEquipResp resp)
    {

    }

    private void HandleCollectEquipResp(CollectEquipResp resp)
    {
        // The refresh is tagged EQUIPPING. EquipWindowMediator reacts to that tag,
        // StoreHouseMediator ignores it, and ForgeEquipMediator refreshes whatever the tag.
        AppFacade.Instance.SendNotification("EQUIPS_BAG_PUSH_UPDATED", WIN_TYPE.EQUIPPING);
    }

    private void HandleMakeEquipChangePush(MakeEquipChangePush push)
    {
        if (push == null)
        {
            return;
        }

        if (push.state == 2)    //Equip can be collected
        {
            // In this state the equip's server id is marked as newly arrived and a finish tip is
            // shown before the push is stored.
            EquipDataMgr.Instance.AddNewArrive(push.equip.ser_id);
            AppFacade.Instance.SendNotification("equip_finish_tips", push.equip);
        }
        
        // Every non-null push is stored through SetSvrPush whatever its state; ForgeEquipMediator
        // reads it back to draw progress and to refuse a new forge.
        EquipDataMgr.Instance.SetSvrPush(push);
        AppFacade.Instance.SendNotification("PUSH_FORGEING_ON_FORGEWINDOW");
    }
}
