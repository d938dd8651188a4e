/// <summary>
/// Mediator that opens the quest detail popup and turns its reward button into a claim request. A
/// show_task_detail_wnd notification with a config ID creates the popup if needed, registers
/// listeners and fills it from TaskDataCenter. The popup's msg_recv_reward broadcast closes it and
/// sends the claim. recv_reward_success plays a sound and forwards the reward items to the bag
/// reward window. OnPreClose removes the listeners and drops View, so the next show builds a fresh
/// popup.
/// </summary>
internal class TaskDetailMediator : BaseMediator<TaskDetailMediator, TaskDetailWnd>
{
    /// <summary>
    /// The quest last shown; OnRecvReward claims its config ID, so HandleShowTaskDetailWnd must
    /// have set it first.
    /// </summary>
    private TaskItemData taskItemData;
    public TaskDetailMediator() : base(null)
    {
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener(TaskDetailWnd.msg_recv_reward, OnRecvReward);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener(TaskDetailWnd.msg_recv_reward, OnRecvReward);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        System.Collections.Generic.List<string> notifyList = new System.Collections.Generic.List<string>();

        notifyList.Add("show_task_detail_wnd");
        notifyList.Add("recv_reward_success");
        return notifyList;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "show_task_detail_wnd":
                notification.Receive<int>(HandleShowTaskDetailWnd);
                break;
            case "recv_reward_success":
                notification.Receive<SoltaTo.PB.Proto.RecvTaskRewardResp>(HandleRecvRewardSuccess);
                break;
            default:
                break;
        }
    }

    void HandleRecvRewardSuccess(SoltaTo.PB.Proto.RecvTaskRewardResp Resp)
    {
        // Only a response carrying at least one reward item plays the sound and opens the reward
        // window; an empty or missing list is logged.
        if (Resp.rewards != null && Resp.rewards.items != null && Resp.rewards.items.Count != 0)
        {
            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.ITEM_GET, null);
            AppFacade.Instance.SendNotification("ShowBagRewardItemWindow", Resp.rewards.items);
        }
        else
        {
            Debuger.LogError("TaskDetailMediator HandleRecvRewardSuccess() Reward Data Error!");
        }     
    }

    void HandleShowTaskDetailWnd(int cfgID)
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<TaskDetailWnd>("Prefabs/UI/Panel/Task/TaskDetail Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            SoltaTo.PB.Table.TaskPB taskPB = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TaskTable>().GetData(cfgID);
            // Type 1 is the main quest, which TaskDataCenter keeps outside its dictionary, so it
            // is read from GetMainlineData; a mismatched ID is logged, but that record is still
            // shown.
            if (taskPB != null && taskPB.Type == 1)
            {
                taskItemData = Singleton<TaskDataCenter>.Instance.GetMainlineData();
                if (taskItemData.task.cfg_id != cfgID) {
                    Debuger.LogError("Detail cfgID != MainLineData ID!" + cfgID +" "+taskItemData.task.cfg_id);
                } 
            }
            else
            {
                taskItemData = Singleton<TaskDataCenter>.Instance.GetItemDataByCfgID(cfgID);
            }
            if (taskItemData == null)
            {
                Debuger.LogError("TaskDetailMediator HandleShowTaskDetailWnd() No Find Data! " + cfgID);
                return;
            }
            View.InitView(taskItemData);
        }
    }

    void OnRecvReward()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
        // The ID comes from the field set when the popup was shown, read after the popup is
        // popped.
        BaseProxy<TaskProxy>.Instance.SendRecvRewardReq(taskItemData.task.cfg_id);
    }
}
