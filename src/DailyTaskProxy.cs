/*
 * Network side of daily tasks. It maps the list and reward requests to their responses and listens
 * for the score increase push. A list response fills DailyTaskDataCenter and then sends the VO
 * that opens the main window. A reward response marks the box received, shows the items and asks
 * the window to refresh its boxes.
 */
using SoltaTo.PB.Proto;

public class DailyTaskVO
{
    /// <summary>
    /// Times are raw ints from the response; the window uses end_time minus open_time as the
    /// countdown length.
    /// </summary>
    public int total_score;
    public int open_time;
    public int end_time;
}

public class DailyTaskProxy : BaseProxy<DailyTaskProxy>
{
    /// <summary>
    /// The reward response handler uses this stored id, so it refers to the most recent request
    /// sent.
    /// </summary>
    int rewardID; //礼包id

    public override void OnRegister()
    {
        base.OnRegister();
        //查询任务列表
        AddMapping<DailyTaskListReq, DailyTaskListResp>(HandleQueryDailyTaskListResp);
        //点击领取礼包
        AddMapping<RecvDailyTaskRewardReq, RecvDailyTaskRewardResp>(HandleRecvDailyTaskRewardResp);
        //服务端推送达成任务数量推送
        AddPushListen<DailyTaskScoreIncreasePush>(HandleDailyTaskScoreIncreasePush);
    }

    /// <summary>
    /// 进入每日任务界面
    /// </summary>
    public void SendQueryDailyTaskListReq()
    {
        DailyTaskListReq req = new DailyTaskListReq();
        SendRequest(req, ConnectType.Game,true);
    }

    /// <summary>
    /// 进入界面获取到的总分数据
    /// </summary>
    void HandleQueryDailyTaskListResp(DailyTaskListResp resp)
    {

        // A null item list leaves the data center untouched and opens no window.
        if (resp.item == null)
            return;
        //获取数据后再打开页面
        DailyTaskVO dailyVO = new DailyTaskVO();
        dailyVO.total_score = resp.total_score;
        dailyVO.open_time = resp.open_time;
        dailyVO.end_time = resp.end_time;

        // The data center is filled before the notification, because InitWindow reads finished
        // counts and box states from it.
        Singleton<DailyTaskDataCenter>.Instance.ResetData(resp.item);
        Singleton<DailyTaskDataCenter>.Instance.ResetBoxState(resp.stateItem);
        Singleton<DailyTaskDataCenter>.Instance.UpdateTotalScore(resp.total_score);

        AppFacade.Instance.SendNotification<DailyTaskVO>("update_daily_task_data", dailyVO);
    }

    /// <summary>
    /// 领取礼包
    /// </summary>
    public void SendQueryRecvDailyTaskRewardReq(int id)
    {
        RecvDailyTaskRewardReq req = new RecvDailyTaskRewardReq();
        rewardID = id;
        req.id = id;
        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// 领取礼包的响应
    /// </summary>
    void HandleRecvDailyTaskRewardResp(RecvDailyTaskRewardResp resp)
    {
        // A null item list skips marking the box, showing the items and refreshing the buttons.
        if (resp.item == null)
            return;
        Singleton<DailyTaskDataCenter>.Instance.UpdateBoxState(rewardID);
        AppFacade.Instance.SendNotification<System.Collections.Generic.List<ItemsField>>("ShowBagRewardItemWindow", resp.item);
        AppFacade.Instance.SendNotification("update_box_btn_state");
    }

    /// <summary>
    /// 服务端推送达成任务数量推送
    /// </summary>
    /// <param name="push"></param>
    void HandleDailyTaskScoreIncreasePush(DailyTaskScoreIncreasePush push)
    {
        // Only the increase amount is forwarded; the stored total score is not changed here.
        AppFacade.Instance.SendNotification<int>("daily_task_score_increase_tips", push.increase_score);
    }
}
