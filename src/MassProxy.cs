/*
 * Wraps the mass and union-war network calls: each Send method builds a request, and the handler
 * mapped to its response updates MassDataMgr or the UI. The fight list reply replaces
 * MassDataMgr.FightingLst and clears its id-to-row dictionary before the window rebuilds. Record
 * replies arrive one page at a time, and recall, disband and kick replies return to the main
 * window with a toast. Live fight pushes are rebroadcast as MassFightPushMsg for MassWnd and every
 * enabled MassItem.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using SoltaTo.Map;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MassProxy : BaseProxy<MassProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();

        // 集结信息
        AddMapping<UnionMemberFightingListReq, UnionMemberFightingListResp>(HandleFightLstResp);
        // 踢出集结
        AddMapping<GroupKickReq, GroupKickResp>(HandleKickResp);
        // 解散集结
        AddMapping<DismissGroupReq, DismissGroupResp>(HandleDisbandMassResp);
        // 战斗记录
        AddMapping<UnionFightingLogReq, UnionFightingLogResp>(HandleFightRecordResp);
        // 撤回集结
        AddMapping<RecallGroupReq, RecallGroupResp>(HandleRecallMassResp);
        // 战局通报
        AddMapping<SubscribeWarsReq, SubscribeWarsResp>(HandleSubWarsResp);
        // 加入集结
        AddMapping<JoinGroupFightingReq, JoinGroupFightingResp>(HandJoinGroupFightingResp);

        // 战斗推送
        AddPushListen<UnionFightingPush>(HandleFightingPush);
    }

    public void SendJoinGroupFightingReq(int id,int castle_id,int client_action,List<SoldierInfo> soldiers)
    {
        var req = new JoinGroupFightingReq();
        req.id = id;
        req.castle_id = castle_id;
        // The pet id is read from MapMarchDataCenter at send time rather than passed by the
        // caller.
        req.take_pet_id = MapMarchDataCenter.Instance.CurrentLionId;
        req.client_action = client_action;
        req.soldiers.AddRange(soldiers);
        SendRequest(req);
    }

    private void HandJoinGroupFightingResp(JoinGroupFightingResp resp)
    {
    }

    public void SendDisableSubReq()
    {
        SubscribeWarsReq req = new SubscribeWarsReq();
        // MassWnd.OnPreClose sends this, switching the war subscription off when the list closes.
        req.enable = false;
        SendRequest(req);
    }

    private void HandleSubWarsResp(SubscribeWarsResp resp)
    {
    }

    private void HandleFightingPush( UnionFightingPush push)
    {
        // Only the report is forwarded; each listener filters by its id.
        GlobalEventMgr.Instance.Broadcast<FightingReport>("MassFightPushMsg", push.report);
    }

    public void SendRecallMassReq(int MassID)
    {
        RecallGroupReq req = new RecallGroupReq();
        req.action_id = MassID;

        SendRequest(req);
    }

    private void HandleRecallMassResp(RecallGroupResp resp)
    {
        AppFacade.Instance.SendNotification("ShowMainWindow");
        UIMgr.Instance.Toast(UIUtil.XLAT("RecallSuccess"));
    }

    public void SendDisbandMassReq(int MassID)
    {
        DismissGroupReq req = new DismissGroupReq();
        req.id = MassID;

        SendRequest(req);
    }

    private void HandleDisbandMassResp(DismissGroupResp resp)
    {
        AppFacade.Instance.SendNotification("ShowMainWindow");
        UIMgr.Instance.Toast(UIUtil.XLAT("DisbandSuccess"));
    }

    public void SendKickReq(int MassID, int UserID)
    {
        GroupKickReq req = new GroupKickReq();
        req.id = MassID;
        req.pid = UserID;

        SendRequest(req);
    }

    private void HandleKickResp(GroupKickResp resp)
    {
        AppFacade.Instance.SendNotification("ShowMainWindow");
        UIMgr.Instance.Toast(UIUtil.XLAT("KickMemberSuccesss"));
    }

    public void SendFightLstReq()
    {
        UnionMemberFightingListReq req = new UnionMemberFightingListReq();
        SendRequest(req);
    }

    private void HandleFightLstResp(UnionMemberFightingListResp resp)
    {
        MassDataMgr.Instance.FightingLst = resp.reports;
        // Dict maps mass ids to row objects. Clearing it before MsgFightLstResp lets MassWnd
        // register each id again without hitting its repeated-id error.
        MassDataMgr.Instance.Dict.Clear();

        AppFacade.Instance.SendNotification("MsgFightLstResp");
    }

    public void SendFightRecordReq()
    {
        UnionFightingLogReq req = new UnionFightingLogReq();
        // The next page is the stored page plus one, e.g. with page 2 loaded this requests page 3.
        // The response's page then becomes the stored page.
        req.page = MassDataMgr.Instance.CurFightRecordPage + 1;
        SendRequest(req);
    }

    private void HandleFightRecordResp(UnionFightingLogResp resp)
    {
        MassDataMgr.Instance.CurFightRecordPage = resp.page;
        // Logs are added to the existing record data, so pages accumulate.
        MassDataMgr.Instance.AddFightRecordData(resp.logs);

        AppFacade.Instance.SendNotification("MsgFightRecordResp");
    }
}
