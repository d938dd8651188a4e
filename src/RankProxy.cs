/*
 * Wraps the three rank requests. OnRegister pairs each request type with its response handler.
 * Each handler first stores the reply in RankDataCenter and then sends a notification, so
 * listeners read data that is already updated. Info replies raise UPDATE_RANK_MAIN_WIN; lord and
 * union chart replies both raise SHOW_RANK_DETAIL_WIN.
 */
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

/// <summary>
/// Notification names shared between this proxy and the rank mediators.
/// </summary>
class RankNotifypublic
{
    public const string UPDATE_RANK_MAIN_WIN = "update_rank_main_win";
    public const string SHOW_RANK_MAIN_WIN = "show_rank_main_win";
    public const string SHOW_RANK_DETAIL_WIN = "show_rank_detail_win";
}

public class RankProxy : BaseProxy<RankProxy>
{
    public RankProxy()
    {

    }

    public override void OnRegister()
    {
        // The base registration runs before the three response mappings are added.
        base.OnRegister();
        AddMapping<RankChartLordReq, RankChartLordResp>(HandleRankChartLordResp);
        AddMapping<RankChartUnionReq, RankChartUnionResp>(HandleRankChartUnionResp);
        AddMapping<RankChartInfoReq, RankChartInfoResp>(HandleRankChartInfoResp);
    }

    public void SendRankChartInfoReq()
    {
        RankChartInfoReq req = new RankChartInfoReq();
        SendRequest(req);
    }

    void HandleRankChartInfoResp(RankChartInfoResp resp)
    {
        Singleton<RankDataCenter>.Instance.UpdateRankInfo(resp);
        AppFacade.Instance.SendNotification(RankNotifypublic.UPDATE_RANK_MAIN_WIN);
    }

    public void SendRankChartLordReq(int type)
    {
        RankChartLordReq r = new RankChartLordReq();
        // type carries the LordRankType value that RankMainMediator casts to int.
        r.type = type;
        SendRequest(r);
    }

    void HandleRankChartLordResp(RankChartLordResp resp)
    {
        Singleton<RankDataCenter>.Instance.AdaptLordRank(resp);
        AppFacade.Instance.SendNotification(RankNotifypublic.SHOW_RANK_DETAIL_WIN);
    }

    public void SendRankChartUnionReq(int type)
    {
        RankChartUnionReq r = new RankChartUnionReq();
        // Here type carries a UnionRankType value, cast the same way.
        r.type = type;
        SendRequest(r);
    }

    public void HandleRankChartUnionResp(RankChartUnionResp resp)
    {
        Singleton<RankDataCenter>.Instance.AdaptUnionRank(resp);
        AppFacade.Instance.SendNotification(RankNotifypublic.SHOW_RANK_DETAIL_WIN);
    }



}
