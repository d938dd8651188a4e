/*
 * Network layer for union and personal gifts. Each Send method builds a request and sends it on
 * the game connection. The handler registered for that response in OnRegister then updates
 * UnionGiftDataCenter or sends PureMVC notifications for the UI. Server pushes of the personal
 * gift count arrive through HandleUnionGiftPush. No view is touched directly; windows and
 * mediators react to the notification names sent here.
 */
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

internal class UnionGiftProxy : BaseProxy<UnionGiftProxy>
{
    public static readonly string NAME = typeof(UnionGiftProxy).FullName;

    public UnionGiftProxy() { }

    public override void OnRegister()
    {
        base.OnRegister();
        // Each mapping ties a request type to the handler for its response, so a handler runs only
        // when the matching Send method's request is answered.
        AddMapping<UnionGiftListReq, UnionGiftListResp>(HandleQueryUnionGiftListResp);
        AddMapping<ReceiveUnionGiftReq, ReceiveUnionGiftResp>(HandleQueryReceiveUnionGiftResp);
        AddMapping<CheckUnionGiftReq, CheckUnionGiftResp>(HandleQueryCheckUnionGiftResp);
        AddMapping<ReceivedRecordReq, ReceivedRecordResp>(HandleQueryReceivedRecordResp);
        AddMapping<PersonalGiftListReq, PersonalGiftListResp>(HandleQueryPersonalGiftListResp);
        AddMapping<ReceivePersonalGiftReq, ReceivePersonalGiftResp>(HandleQueryReceivePersonalGiftResp);
        
        AddPushListen<UnionGiftPush>(HandleUnionGiftPush);
    }

    public void SendQueryReceivePersonalGiftReq(int id)
    {
        ReceivePersonalGiftReq req = new ReceivePersonalGiftReq();
        req.gift_id = id;
        // The anonymity flag is read from the data center by gift id, so the claim carries
        // whatever state the data center holds for this gift.
        req.anonymity_state = Singleton<UnionGiftDataCenter>.Instance.GetAnonymityState(id);
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleQueryReceivePersonalGiftResp(ReceivePersonalGiftResp resp)
    {
        AppFacade.Instance.SendNotification("ShowBagRewardItemWindow", resp.item);
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_DAILY_ACTIVITY_REWARD, null);
    }

    public void HandleUnionGiftPush(UnionGiftPush resp)
    {
        // The push carries the new personal gift count directly, and update_union_gift_num lets
        // listeners refresh the count without a list request.
        Singleton<UnionGiftDataCenter>.Instance.SetPersonalGiftNum(resp.gift_num);
        AppFacade.Instance.SendNotification("update_union_gift_num");
    }

    public void SendQueryUnionGiftListReq()
    {
        UnionGiftListReq req = new UnionGiftListReq();
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleQueryUnionGiftListResp(UnionGiftListResp resp)
    {
        var data = resp.union_gift_items;
        // ResetData runs before SetUnionGiftNum, and both run before the notifications, so
        // listeners of update_union_gift_data and update_union_gift_num read the new list.
        Singleton<UnionGiftDataCenter>.Instance.ResetData(data);
        Singleton<UnionGiftDataCenter>.Instance.SetUnionGiftNum(data);
        AppFacade.Instance.SendNotification("update_union_gift_data");
        AppFacade.Instance.SendNotification("update_union_gift_num");
    }

    public void SendQueryPersonalGiftListReq()
    {
        PersonalGiftListReq req = new PersonalGiftListReq();
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleQueryPersonalGiftListResp(PersonalGiftListResp resp)
    {
        Singleton<UnionGiftDataCenter>.Instance.ResetPersonalGift(resp.gift_id);
        // The personal gift count is the number of ids returned; for example, three ids give a
        // count of 3.
        Singleton<UnionGiftDataCenter>.Instance.SetPersonalGiftNum(resp.gift_id.Count);
        
        AppFacade.Instance.SendNotification("update_personal_gift_data");
        AppFacade.Instance.SendNotification("update_union_gift_num");
    }

    public void SendQueryReceiveUnionGiftReq(int uniqueID)
    {
        ReceiveUnionGiftReq req = new ReceiveUnionGiftReq();
        req.unique_id = uniqueID;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleQueryReceiveUnionGiftResp(ReceiveUnionGiftResp resp)
    {
        // A response without an item stops here after logging, so no reward window opens and no
        // sound plays.
        if (resp.item == null)
        {
            Debuger.LogError("UnionGiftProxy HandleQueryReceiveUnionGiftResp() resp is null!");
            return;
        }
        
        AppFacade.Instance.SendNotification("ShowBagRewardItemWindow", resp.item);
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_DAILY_ACTIVITY_REWARD, null);
    }

    public void SendQueryCheckUnionGiftReq(int uniqueID)
    {
        CheckUnionGiftReq req = new CheckUnionGiftReq();
        req.unique_id = uniqueID;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleQueryCheckUnionGiftResp(CheckUnionGiftResp resp)
    {
        // Copies the response fields into a CheckGiftVO so the detail window receives a single
        // object through update_union_gift_detail_win.
        CheckGiftVO vo = new CheckGiftVO();
        vo.player_name = resp.player_name;
        vo.gift_id = resp.gift_id;
        vo.received_player_num = resp.received_player_num; 
        vo.receivedPlayerItem = resp.item;
        vo.anonymity_state = resp.anonymity_state;
        vo.icon_id = resp.icon_id;
        AppFacade.Instance.SendNotification("update_union_gift_detail_win", vo); 
    }

    public void SendQueryReceivedRecordReq()
    {
        ReceivedRecordReq req = new ReceivedRecordReq();
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleQueryReceivedRecordResp(ReceivedRecordResp resp)
    {
        // The record list is wrapped unchanged in a RewardRecordVO; the record window limits what
        // it shows to the newest entries.
        RewardRecordVO vo = new RewardRecordVO();
        vo.recordItemList = resp.item;
        AppFacade.Instance.SendNotification("update_reward_record_data", vo);
    }
}
