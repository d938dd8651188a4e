/*
 * Sends the activity-center and gold-activity requests over the game connection. Each response
 * becomes data in ActivityDataMgr plus a notification for the mediators. OnRegister binds each
 * request type to the handler for its response. Handlers store their data before notifying, so
 * listeners read the new values; box draw states are the one exception.
 */
using UnityEngine;
using PureMVC.Interfaces;
using ProtoBuf;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class ActivityCneterProxy : BaseProxy<ActivityCneterProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<ActivityListReq, ActivityListResp>(HandActivityListResp);
        AddMapping<GoldActivityReq, GoldActivityResp>(HandGoldActivityResp);
        AddMapping<GoldActivityBoxDrawReq, GoldActivityBoxDrawResp>(HandGoldActivityBoxDrawResp);

        AddMapping<GoldIntegralRankReq, GoldIntegralRankResp>(HandGoldIntegralRankResp);
        AddMapping<GoldUnionRankReq, GoldUnionRankResp>(HandGoldUnionRankResp);
    }

    #region 活动列表

    public void SendActivityListReq()
    {
        ActivityListReq req = new ActivityListReq();
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandActivityListResp(ActivityListResp resp)
    {
        // Both lists are replaced, not merged. ActivityListSort then reorders them by table
        // priority before the window is told to rebuild its items.
        Singleton<ActivityDataMgr>.Instance.StartActivitList = resp.start_activity_list;
        Singleton<ActivityDataMgr>.Instance.NotStartActivityList = resp.quiet_activity_list;
        Singleton<ActivityDataMgr>.Instance.ActivityListSort();

        AppFacade.Instance.SendNotification(ActivityNotifyPublic.UPDATE_ACTIVITY_CENTER_WIN);
    }
    #endregion

    //金币活动
    #region 金币活动

    public void SendGoldActivityReq()
    {
        GoldActivityReq req = new GoldActivityReq();
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandGoldActivityResp(GoldActivityResp resp)
    {
        Singleton<ActivityDataMgr>.Instance.MyGoldActivityInfo = resp;

        // The notification goes out before BoxDrawState is written below. A handler that reads
        // BoxDrawState during this send sees the previous states.
        AppFacade.Instance.SendNotification(ActivityNotifyPublic.UPDATE_GOLD_ACTIVITY_WIN);

        // Box ids 1001, 1002 and 1003 map to slots 0, 1 and 2. An id found in box_draw_info sets
        // its slot to 3, and an absent id leaves its slot unchanged. Example: box_draw_info {1002}
        // sets only BoxDrawState[1] to 3.
        if (resp.box_draw_info.Contains(1001))
            Singleton<ActivityDataMgr>.Instance.BoxDrawState[0] = 3;
        if (resp.box_draw_info.Contains(1002))
            Singleton<ActivityDataMgr>.Instance.BoxDrawState[1] = 3;
        if (resp.box_draw_info.Contains(1003))
            Singleton<ActivityDataMgr>.Instance.BoxDrawState[2] = 3;
    }

    public void SendGoldActivityBoxDrawReq(int box_id)
    {
        GoldActivityBoxDrawReq req = new GoldActivityBoxDrawReq();
        // BoxAwardShowMediator keeps this same id, and its BOX_AWARD_RESP handler uses it to look
        // up the rewards to show.
        req.box_id = box_id;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandGoldActivityBoxDrawResp(GoldActivityBoxDrawResp resp)
    {
        AppFacade.Instance.SendNotification(ActivityNotifyPublic.BOX_AWARD_RESP);
    }
    #endregion

    //个人积分排行
    #region 排行榜

    public void SendGoldIntegralRankReq()
    {
        GoldIntegralRankReq req = new GoldIntegralRankReq();
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandGoldIntegralRankResp(GoldIntegralRankResp resp)
    {
        Singleton<ActivityDataMgr>.Instance.MyGoldRank = resp.integral_rank;       
        Singleton<ActivityDataMgr>.Instance.MyIntegral = resp.my_integral;

        // The list is sorted in place, ascending by rank, before it is stored, so the first row
        // shows the lowest rank number. Ranks 3, 1, 2 are stored as 1, 2, 3.
        resp.rangk_info.Sort((x, y) => x.rank.CompareTo(y.rank));
        Singleton<ActivityDataMgr>.Instance.MyGoldActivityRankInfo = resp.rangk_info;

        AppFacade.Instance.SendNotification(ActivityNotifyPublic.GOLD_INTEGRAL_RANK_RESP);
    }
    #endregion
    //公会积分排行
    public void SendGoldUnionRankReq()
    {
        GoldUnionRankReq req = new GoldUnionRankReq();
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandGoldUnionRankResp(GoldUnionRankResp resp)
    {
        Singleton<ActivityDataMgr>.Instance.MyGoldUNionRank = resp.integral_rank;
        Singleton<ActivityDataMgr>.Instance.MyUnionIntegral = resp.union_integral;

        // Uses the same ascending sort as the personal list. AllianceRankItem reads this list by
        // row index.
        resp.rank_info.Sort((x, y) => x.rank.CompareTo(y.rank));
        Singleton<ActivityDataMgr>.Instance.UnionGoldActivityRankInfo = resp.rank_info;

        AppFacade.Instance.SendNotification(ActivityNotifyPublic.UNION_GOLD_INTEGRAL_RANK_RESP);
    }
}
