/*
 * Network side of tasks. It maps the task-list and reward-claim requests to their response
 * handlers and listens for server task pushes. Every handler writes into TaskDataCenter first and
 * then sends "update_task_data", so views refresh against data that has already changed.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

internal class TaskProxy : BaseProxy<TaskProxy> 
{
    public override void OnRegister() 
    {
        base.OnRegister();

        AddMapping<TaskListReq, TaskListResp>(HandleQueryTaskListResp);
        AddMapping<RecvTaskRewardReq, RecvTaskRewardResp>(HandleRecvRewardResp);

        AddPushListen<TaskPush>(HandleTaskPush);
    }

    public void SendQueryTaskListReq()
    {
        TaskListReq req = new TaskListReq();
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleQueryTaskListResp(TaskListResp resp)
    {
        // A response without items leaves the stored tasks untouched and sends no update.
        if (resp.items == null)
            return;

        Singleton<TaskDataCenter>.Instance.ResetData(resp.items);
        AppFacade.Instance.SendNotification("update_task_data");
    }

    public void SendRecvRewardReq(int id)
    {
        RecvTaskRewardReq req = new RecvTaskRewardReq();
        req.id = id;
        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleRecvRewardResp(RecvTaskRewardResp resp)
    {
        // The claimed task is removed before any notification goes out, so update_task_data
        // listeners already see the list without it.
        Singleton<TaskDataCenter>.Instance.RemoveData(resp.id);
        AppFacade.Instance.SendNotification("update_task_data");
        AppFacade.Instance.SendNotification("recv_reward_success", resp);
        AppFacade.Instance.SendNotification("TASK_NEWBIEGUIDE", resp.id);
    }

    private void HandleTaskPush(TaskPush push)
    {
        Singleton<TaskDataCenter>.Instance.UpdateItems(push.items);
        AppFacade.Instance.SendNotification("update_task_data");
        // A push reports the guide step with id 0, whereas a reward claim reports the claimed task
        // id.
        AppFacade.Instance.SendNotification("TASK_NEWBIEGUIDE", 0);
    }
}
