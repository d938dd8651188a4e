/*
 * Links the watchtower network messages to TowerMediator. It registers the list and detail
 * request/response pairs and the remind push, and forwards each reply or push to the mediator. It
 * also exposes the two send methods used by the mediators to request data.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class TowerProxy : BaseProxy<TowerProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<WarnReq, WarnResp>(HandleWarnResp);
        AddMapping<WarnDetailReq, WarnDetailResp>(HandleWarnDetailResp);
        AddPushListen<PushWarnRemind>(HandlePushWarnRemind);
    }

    void HandlePushWarnRemind(PushWarnRemind resp)
    {
        // Visitor ids are handled before ally ids, so the enemy notification and alert effects go
        // out first.
        TowerMediator.Instance.NetWarnRemindPush(resp.visitor_ids);
        TowerMediator.Instance.NetAllyIdsPush(resp.ally_ids);
    }
    #region 敌人情报
    public void SendWarnReq()
    {
        WarnReq _req = new WarnReq();
        SendRequest(_req, ConnectType.Game, true);
    }
    void HandleWarnResp(WarnResp resp)
    {
        TowerMediator.Instance.NetWarnResp(resp.warn_players);
    }
    #endregion
    #region 详情
    public void SendWarnDetailReq(int id)
    {
        WarnDetailReq _req = new WarnDetailReq();
        _req.id = id;
        SendRequest(_req, ConnectType.Game, true);
    }
    void HandleWarnDetailResp(WarnDetailResp resp)
    {
        TowerMediator.Instance.NetWarnDetailResp(resp);
    }
    #endregion
}
