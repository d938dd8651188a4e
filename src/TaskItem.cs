/*
 * One row of the quest list's recycled scroll view, showing a side quest from TaskDataCenter by
 * position. OnInit wires the row and its two buttons to notifications that TaskMainMediator
 * handles: claim, go and detail. Init binds the row to the data for an index and draws it. While
 * enabled, the row listens for update_task_item and redraws when the changed quest is its own.
 */
using UnityEngine;

internal class TaskItem : LoopItem
{
    private const string desc_lbl = "taskDescLbl";
    private const string progress_lbl = "progressBar/progressLbl";

    private const string recv_award_btn = "recvRewardBtn";
    private const string go_btn = "goBtn";
    private const string go_lbl = "goBtn/viewLbl";

    private const string progress_bar = "progressBar";

    private const string cntr_reward = "containerReward";

    private const string reward_lbl = "rewardLbl";

    private const string recv_lbl = "recvRewardBtn/recvRewardLbl";

    private TaskItemData taskItemData;

    protected override void OnInit()
    {
        Trans.Init(desc_lbl, progress_bar, progress_lbl, recv_award_btn, go_btn);
        Trans[recv_award_btn].onClick = () => {
            AppFacade.Instance.SendNotification("click_task_recv_reward",taskItemData.task.cfg_id);
        };
        Trans[go_btn].onClick = () => {
            // Sends the quest's Jump text, which TaskMainMediator parses as an integer target.
            AppFacade.Instance.SendNotification("TASK_GO", taskItemData.taskPB.Jump);
        };
        Trans.Root.onClick = () => {
            AppFacade.Instance.SendNotification("click_task_detail", taskItemData.task.cfg_id);
        };
    }

    public override void Init(int index)
    {
        _index = index;
        _size = Vector2.zero;
        // The row index is offset by one into the side-quest data, so row 1 shows the entry at
        // position 0.
        taskItemData = Singleton<TaskDataCenter>.Instance.GetItemDataByIndex(index - 1);
        if (taskItemData == null)
        {
            Debuger.LogError("TaskItem Init() taskItemData is null!");
            return;
        }
        UpdateItemView();
        UpdateBaseWidget();
    }

    void UpdateItemView()
    {
        Trans[desc_lbl].text = UIUtil.XLAT(taskItemData.taskPB.ShortNote);

        Trans[reward_lbl].text = UIUtil.XLAT("Reward") + ":";
        Trans[go_lbl].text = UIUtil.XLAT("Skip", true);
        Trans[recv_lbl].text = UIUtil.XLAT("Receive", true);
        int currentAmt = 0;
        // Progress is capped at max_times, so 7 done of 5 reads 5/5.
        if (taskItemData.task.times > taskItemData.task.max_times)
        {
            currentAmt = taskItemData.task.max_times;
        }
        else
        {
            currentAmt = taskItemData.task.times;
        }
        Trans[progress_lbl].text = UIUtil.GetBoldBBCodeString(currentAmt + "/" + taskItemData.task.max_times);
        Trans[progress_bar].progressBar.value = (float)currentAmt / taskItemData.task.max_times;
        // A non-positive maximum stops here, after the label and bar are set, leaving the buttons
        // and rewards as they were.
        if(taskItemData.task.max_times <= 0)
        {
            Debuger.LogError("TaskItem UpdateItemView() max time less equal than 0!");
            return;
        }
        // Exactly one of claim and go is visible: claim for finished quests, go for every other
        // state.
        if (taskItemData.task.state == SoltaTo.PB.Proto.Task.TaskState.FINISHED)
        {
            Trans[recv_award_btn].gameObject.SetActive(true);
            Trans[go_btn].gameObject.SetActive(false);
        }
        else
        {
            Trans[recv_award_btn].gameObject.SetActive(false);
            Trans[go_btn].gameObject.SetActive(true);
        }

        // Reward icons come from the config row; TaskHelper shows the first three rewards and the
        // overflow marker.
        Singleton<TaskHelper>.Instance.CtrlRewardView(Trans[cntr_reward], taskItemData.taskPB.Reward);
    }

    protected override void OnEnable()
    {
        // The listener's lifetime follows the row's active state, so inactive recycled rows do not
        // redraw.
        Singleton<GlobalEventMgr>.Instance.AddListener<int>("update_task_item", OnUpdateTaskItem);
    }

    protected override void OnDisable()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int>("update_task_item", OnUpdateTaskItem);
    }

    /// <summary>
    /// Refreshes this row's data when the given quest is the one the row shows.
    /// </summary>
    void OnUpdateTaskItem(int cfgID)
    {
        if (taskItemData == null || taskItemData.task.cfg_id != cfgID)
        {
            return;
        }
        // The current record is fetched again by config ID instead of reusing the held reference.
        TaskItemData itemData = Singleton<TaskDataCenter>.Instance.GetItemDataByCfgID(cfgID);
        if(itemData == null)
        {
            Debuger.LogError("TaskItem OnUpdateTaskItem() data is null!");
            return;
        }
        taskItemData = itemData;
        UpdateItemView();
    }
}
