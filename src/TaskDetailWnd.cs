/*
 * Quest detail popup: it shows a quest's notes, a capped progress bar, one cloned row per reward
 * item, and a claim button that is enabled only for finished quests. OnInit binds the fixed texts
 * and turns the button click into the msg_recv_reward broadcast. InitView then fills everything
 * from a TaskItemData supplied by its mediator.
 */
using UnityEngine;
using SoltaTo.PB.Table;

internal class TaskDetailWnd : UIPopup
{
    private const string title_lbl = "bgSpr/containerTop/titleLbl";
    private const string desc_lbl = "bgSpr/containerTop/taskNoteLbl";
    private const string detail_desc_lbl = "bgSpr/containerTop/taskDescLbl";
    private const string progress_bar = "bgSpr/containerTop/progressBar";
    private const string progress_lbl = "bgSpr/containerTop/progressBar/progressLbl";

    private const string recv_reward_btn = "bgSpr/btn";
    private const string recv_reward_lbl = "bgSpr/btn/lbl";
    private const string task_lbl = "bgSpr/containerTop/rewardLbl";

    private const string uigrid = "bgSpr/containerSV/scrollview/grid";
    private const string sv = "bgSpr/containerSV/scrollview";
    private const string item_path = "bgSpr/containerSV/scrollview/grid/item";

    public const string msg_recv_reward = "msg_recv_reward";

    protected override void OnInit()
    {
        Trans.Init();
        Trans[recv_reward_btn].onClick = () => { Broadcast(msg_recv_reward); };
        Trans[task_lbl].text = UIUtil.XLAT("TaskReward", true);
        Trans[recv_reward_lbl].text = UIUtil.XLAT("GetReward", true, true);
        Trans[title_lbl].text = UIUtil.XLAT("TaskDetail", true);
    }

    public void InitView(TaskItemData taskItemData)
    {
        Trans[desc_lbl].text = UIUtil.XLAT(taskItemData.taskPB.ShortNote);
        Trans[detail_desc_lbl].text = UIUtil.XLAT(taskItemData.taskPB.Note);
        InitRecvRewardBtn(taskItemData);
        int currentAmt = 0;
        // Progress is capped at max_times: 7 done of 5 shows 5/5 and a full bar.
        if (taskItemData.task.times > taskItemData.task.max_times)
        {
            currentAmt = taskItemData.task.max_times;
        }
        else
        {
            currentAmt = taskItemData.task.times;
        }
        // With no positive maximum, the bar, label and reward rows are skipped, though the claim
        // button was already set above.
        if (taskItemData.task.max_times <= 0)
        {
            Debuger.LogError("TaskDetailWnd InitView() max times equal less than 0!");
            return;
        }
        Trans[progress_bar].progressBar.value = (float)currentAmt / taskItemData.task.max_times;
        Trans[progress_lbl].text = UIUtil.GetBoldBBCodeString(currentAmt + "/" + taskItemData.task.max_times);

        for (int i=0;i< taskItemData.taskPB.Reward.Count;i++)
        {
            // Each reward clones the template row, attaches it under the grid and activates it
            // before InitItem fills it.
            GameObject obj = GameObject.Instantiate(Trans[item_path].gameObject);
            ComUtil.AttachIdentity(Trans[uigrid].grid.transform, obj.transform);
            obj.SetActive(true);
            InitItem(taskItemData.taskPB.Reward[i],obj);
        }
        // Runs after all rows exist, so the grid lays them out and the scroll view resets to its
        // start.
        Repositon();       
    }

    void Repositon()
    {
        Trans[uigrid].grid.Reposition();
        Trans[sv].scrollView.ResetPosition();
    }

    void InitItem(ItemField itemField,GameObject obj)
    {
        int id = itemField.ItemID;
        int amt = itemField.Count;
        ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(id);
        // A reward whose item is missing from ItemTable, or a row without iconBgSpr/iconSpr, stays
        // as it was cloned from the template.
        if (itemPB == null)
        {
            Debuger.LogError("TaskDetailWnd InitItem() No Find prop Item Data!"+id);
            return;
        }
        Transform spr_trans = obj.transform.Find("iconBgSpr/iconSpr");
        if (null == spr_trans)
        {
            Debuger.LogError("TaskDetailWnd InitItem() No Find iconSpr");
            return;
        }
        UISprite spr = spr_trans.GetComponent<UISprite>();
        spr.spriteName = itemPB.Icon;

        obj.transform.Find("descLbl").GetComponent<UILabel>().text = UIUtil.XLAT(itemPB.Name);
        // Count gets an x prefix, so 20 becomes "x20".
        obj.transform.Find("amtLbl").GetComponent<UILabel>().text = "x"+amt;
    }

    /// <summary>
    /// Finished quests get a normal, clickable button; any other state disables both its look and
    /// its collider, so clicks cannot broadcast msg_recv_reward.
    /// </summary>
    void InitRecvRewardBtn(TaskItemData taskItemData)
    {
        if (taskItemData.task.state == SoltaTo.PB.Proto.Task.TaskState.FINISHED)
        {
            Trans[recv_reward_btn].button.state = UIButtonColor.State.Normal;
            Trans[recv_reward_btn].boxcollider.enabled = true;
        }
        else
        {
            Trans[recv_reward_btn].button.state = UIButtonColor.State.Disabled;
            Trans[recv_reward_btn].boxcollider.enabled = false;
        }
    }

    /// <summary>
    /// Broadcasts PreClose as the popup starts closing; TaskDetailMediator listens for a "PreClose"
    /// message to detach itself.
    /// </summary>
    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
}
