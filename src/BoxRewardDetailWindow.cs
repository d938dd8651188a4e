/*
 * Popup that lists the items in one daily reward box and lets the player claim it. InitWindow
 * enables the receive button only when the total score reaches the box's Points and the box is not
 * yet marked received. It then builds one pooled row per reward entry inside the scroll grid. A
 * click greys the button, tells the mediator the BoxID and closes the popup. OnPreClose returns
 * the rows to the pool before it broadcasts PreClose.
 */
using UnityEngine;
using SoltaTo.PB.Table;

class BoxRewardDetailWindow : UIPopup
{

    const string titleLbl = "TitleLbl";
    const string scrollview = "ScrollView";
    const string grid = "ScrollView/Grid";
    const string recRewardBtn = "RecRewardBtn";
    const string recRewardLbl = "RecRewardBtn/RecRewardLbl";

    /// <summary>
    /// Kept so the click handler can send this box's BoxID.
    /// </summary>
    DailyTaskRewardPB rewardData;

    protected override void OnInit()
    {
        Trans.Init(titleLbl, scrollview, grid);
        Trans[recRewardBtn].onClick = () => OnRecRewardBtnClick();
    }

    public void InitWindow(DailyTaskRewardPB taskRewardData)
    {
        rewardData = taskRewardData;
        int total_score = Singleton<DailyTaskDataCenter>.Instance.GetTotalScore();
        // GetBoxState returns true for ids it has never loaded, so such a box shows as received
        // with a grey button.
        bool r_state = Singleton<DailyTaskDataCenter>.Instance.GetBoxState(taskRewardData.BoxID);

        Trans[recRewardLbl].text = UIUtil.XLAT("Receive");
        // Example: total 60, Points 50, state false gives an active button; total 40, or a box
        // already received, gives a grey one.
        if (total_score >= taskRewardData.Points && !r_state)
            UIUtil.SetBtnGray(Trans[recRewardBtn], false, false);
        else
        {
            UIUtil.SetBtnGray(Trans[recRewardBtn], true, false);
            Trans[recRewardLbl].label.effectStyle = UILabel.Effect.None;
        }
            

        if (r_state)
            Trans[recRewardLbl].text = UIUtil.XLAT("HasBeenReceived");

        Trans[titleLbl].text = UIUtil.XLAT("DailyReward") + UIUtil.GetBoldBBCodeString("" + taskRewardData.BoxID);
        // Reward is a "|"-separated list of "itemId,count" pairs; for example "1001,5|1002,3"
        // builds two rows.
        string[] strArray = taskRewardData.Reward.Split('|');
        for (int i = 0; i < strArray.Length; i++)
        {
            GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/DailyTask/DailyTaskRewardItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
            obj.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].scrollView;
            string[] strItem = strArray[i].Split(',');
            // A malformed entry stops the fill: rows already attached stay, and the grid
            // reposition below is skipped.
            if (strItem.Length < 2)
            {
                Debuger.LogError("str2 length is less than 2");
                return;
            }
            // The first field is parsed with int.Parse, so a non-numeric id throws
            // FormatException.
            ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(int.Parse(strItem[0]));
            if (itemPB == null)
            {
                Debuger.LogError("itemPB is null");
                return;
            }
            BoxRewardItem item = obj.GetComponent<BoxRewardItem>();
            if (item == null)
            {
                Debuger.LogError("component is null");
            }
            item.InitItem(itemPB, strItem[1]);
        }
        // Repositioning after all rows are attached lays them out together, and the scroll view
        // then returns to its start.
        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    private void OnRecRewardBtnClick()
    {
        Trans[recRewardLbl].text = UIUtil.XLAT("HasBeenReceived");
        UIUtil.SetBtnGray(Trans[recRewardBtn], true, false);
        AppFacade.Instance.SendNotification<int>("receive_task_reward_btn_click", rewardData.BoxID);
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }

    public override void OnPreClose()
    {
        // Rows go back to the pool before the broadcast, so the mediator clears View only after
        // the grid is emptied.
        ReleaseToPool();
        Broadcast(PreClose);
    }

    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[grid].transform, false);
    }
}
