/*
 * Subscribes to the server's march queue push when registered. On each push it rebuilds the data
 * manager's march list first and only then sends the update notification, so the mediator's window
 * reads the new list.
 */
using SoltaTo;
using SoltaTo.PB.Proto;

class OverviewProxy : BaseProxy<OverviewProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();

        AddPushListen<PushMarchQueueInfo>(HandlePushMarchQueueInfo);
    }

    private void HandlePushMarchQueueInfo(PushMarchQueueInfo push)
    {
        // Must come before the notification; the reverse order would make the window refresh from
        // stale queues.
        Singleton<OverviewDataMgr>.Instance.UpdateMarchQueue(push.queue);
        AppFacade.Instance.SendNotification("update_march_queue_data");
    }
}
