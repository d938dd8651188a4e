/*
 * Requests VIP status from the game server and applies both the reply and unsolicited pushes to
 * VIPDataMgr. It then sends update_vip_data carrying the shared VIPInfo. OnRegister maps
 * QueryVipResp and VipInfoPush to these handlers.
 */
using SoltaTo.PB;
using SoltaTo.PB.Proto;


/// <summary>
/// VIP代理
/// </summary>
public class VIPProxy : BaseProxy<VIPProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<QueryVipReq, QueryVipResp>(HandleQueryVipResp);
        AddPushListen<VipInfoPush>(HandleVipInfoPush);
    }

    /// <summary>
    /// 获取
    /// </summary>
    public void SendQueryVipReq()
    {
        QueryVipReq req = new QueryVipReq();
        SendRequest(req, ConnectType.Game, true);
    }

    void HandleQueryVipResp(QueryVipResp resp)
    {
        Singleton<VIPDataMgr>.Instance.UpdateVipInfo(resp);
        // The notification carries the stored VIPInfo instance, not the response message.
        AppFacade.Instance.SendNotification(UIStringDefine.update_vip_data, Singleton<VIPDataMgr>.Instance.VipInfo);
    }

    void HandleVipInfoPush(VipInfoPush push)
    {
        Singleton<VIPDataMgr>.Instance.UpdateVipInfo(push);
        AppFacade.Instance.SendNotification(UIStringDefine.update_vip_data, Singleton<VIPDataMgr>.Instance.VipInfo);
    }
}
