/*
 * Full-screen task window that shows the mainline task (description, clamped progress, reward, and
 * either a receive or a go button) above a looping list. OnInit binds the buttons, finds the
 * LoopTool and sets the localized labels. UpdateMainlineView and UpdateItemView redraw from
 * TaskDataCenter whenever they are called. UpdateItemView depends on loopTool having been found in
 * OnInit. OnPreClose broadcasts PreClose so a mediator can detach its listeners.
 */
using UnityEngine;

internal class TaskMainWnd : UIFullScreen
{
    const string name_lbl = "Top/NameLabel";
    const string close_btn = "Top/CloseButton";

    const string mainline_desc_lbl = "middleBtn/taskDescLbl";
    const string progress_lbl = "middleBtn/progressBar/progressLbl";
    const string progress_bar = "middleBtn/progressBar";
    const string recv_btn = "middleBtn/recvRewardBtn";
    const string recv_lbl = "middleBtn/recvRewardBtn/recvRewardLbl";
    const string go_btn = "middleBtn/goBtn";
    const string go_lbl = "middleBtn/goBtn/viewLbl";

    const string main_task_lbl = "middleBtn/ribbonMainSpr/ribbonLbl";
    const string branch_task_lbl = "middleBtn/ribbonBranchSpr/ribbonLbl";

    private LoopTool loopTool;
    const string loop_tool_path = "scrollview/LoopTool";

    protected override void OnInit()
    {
        Trans.Init();

        Trans[close_btn].onClick = OnCloseBtnClick;
       
        // Each handler fetches the mainline data at click time rather than capturing it here, so
        // it always acts on the current task, and it does nothing when there is no task.
        Trans[go_btn].onClick = () =>
        { 
            TaskItemData data = Singleton<TaskDataCenter>.Instance.GetMainlineData();
            if (data == null || data.task == null) return;
            AppFacade.Instance.SendNotification<string>("TASK_GO", data.taskPB.Jump);
        };

        Trans[recv_btn].onClick = ()=> 
        { 
            TaskItemData data = Singleton<TaskDataCenter>.Instance.GetMainlineData();
            if (data == null || data.task == null) return;
            AppFacade.Instance.SendNotification("click_task_recv_reward", data.task.cfg_id); 
        };

        // main_task_detail_btn is declared further down; C# constants may be used before their
        // textual declaration. It points at the whole middle panel, so clicks anywhere on it that
        // miss the inner buttons open the details.
        Trans[main_task_detail_btn].onClick = ()=>
            {
                TaskItemData data = Singleton<TaskDataCenter>.Instance.GetMainlineData();
                if (data == null || data.task == null) return;
                AppFacade.Instance.SendNotification("click_task_detail", data.task.cfg_id);
            };

        loopTool = Trans[loop_tool_path].transform.GetComponent<LoopTool>();
        // A missing LoopTool stops OnInit here, so the title and the button and ribbon labels
        // below stay unset.
        if (null == loopTool)
        {
            Debuger.LogError("TaskMainWnd OnInit() No Find loopTool!");
            return;
        }

        SetTitleName(name_lbl, "Task");

        Trans[recv_lbl].text = UIUtil.XLAT("Receive", true);
        Trans[go_lbl].text = UIUtil.XLAT("Skip", true);
        Trans[main_task_lbl].text = UIUtil.XLAT("MainTask", true);
        Trans[branch_task_lbl].text = UIUtil.XLAT("BranchTask", true);
        Trans[reward_lbl].text = UIUtil.XLAT("Reward") + ":";
    }

    const string main_task_detail_btn = "middleBtn";
    public void UpdateMainlineView()
    {
        TaskItemData data = Singleton<TaskDataCenter>.Instance.GetMainlineData();
        if (data == null || data.task == null)
        {
            Debuger.LogError("TaskMainWnd UpdateMainlineView() No Mainline data!");
            return;
        }

        Trans[mainline_desc_lbl].text = UIUtil.XLAT(data.taskPB.ShortNote);
        // Progress is clamped to max_times, so times 7 against max 5 shows "5/5" and a full bar
        // instead of overshooting.
        int num = 0;
        if (data.task.times > data.task.max_times)
        {
            num = data.task.max_times;
        }
        else
    	{
            num = data.task.times;
        }
        Trans[progress_lbl].text = UIUtil.GetBoldBBCodeString(num + "/" + data.task.max_times);
        // The float cast keeps the fraction: 3 of 5 gives 0.6, whereas integer division would give
        // 0.
        Trans[progress_bar].progressBar.value = (float)num / data.task.max_times;
        // Exactly one of the two buttons is visible. A finished task offers receive, and any other
        // state offers go.
        if (data.task.state == SoltaTo.PB.Proto.Task.TaskState.FINISHED)
        {
            Trans[recv_btn].gameObject.SetActive(true);
            Trans[go_btn].gameObject.SetActive(false);
        }
        else
        {
            Trans[recv_btn].gameObject.SetActive(false);
            Trans[go_btn].gameObject.SetActive(true);
        }

        // A non-positive max_times is logged and the reward container is left as it was.
        if (data.task.max_times <= 0)
        {
            Debuger.LogError("TaskMainWnd UpdateMainlineView() max times equal less than 0!" + data.task.cfg_id + " " + data.task.max_times);
            return;
        }

        Singleton<TaskHelper>.Instance.CtrlRewardView(Trans[cntr_reward], data.taskPB.Reward);
    }
    const string cntr_reward = "middleBtn/containerReward";
    const string reward_lbl = "middleBtn/rewardLbl";

    public void UpdateItemView()
    {
        // Rebuilds the looping list from the current task count in TaskDataCenter.
        loopTool.Init(Singleton<TaskDataCenter>.Instance.GetDataCount(), null);
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        // Listeners such as a mediator hear PreClose only after the base close handling has run.
        Broadcast(PreClose);
    }
}
