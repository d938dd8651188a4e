/*
 * Shows one daily task as a list row: title, progress bar and "current/target" text, a description
 * with the task's single points, and an icon. OnInit binds the child widgets by path and wires two
 * clicks, and InitItem fills them from a task record. InitItem must run before either click is
 * used, because both handlers read the stored task. Clicking the row sends the task to a detail
 * window. The button closes the daily task window and then asks for a jump to a main-window
 * position or a building.
 */
using UnityEngine;
using SoltaTo.PB.Table;

class ItemDailyTask : UIBase
{
    const string titleLbl = "titleLbl";
    const string progressBar = "progressBar";
    const string progressLbl = "progressBar/progressLbl";
    const string recvRewardBtn = "recvRewardBtn";
    const string recvRewardLbl = "recvRewardBtn/recvRewardLbl";
    const string taskDescLbl = "taskDescLbl";
    const string iconSpr = "iconSpr";

    DailyTaskPB taskData;

    protected override void OnInit()
    {
        Trans.Init(titleLbl, progressBar, progressLbl, recvRewardBtn, recvRewardLbl, taskDescLbl, iconSpr);
        Trans[recvRewardBtn].onClick = (() => { OnRecvRewardBtn(); });
        Trans.Root.onClick = () => { AppFacade.Instance.SendNotification<DailyTaskPB>("show_daily_task_detail_window", taskData); };
    }

    public void InitItem(DailyTaskPB data)
    {
        taskData = data;

        Trans[titleLbl].text = UIUtil.XLAT(data.Name);

        int curValue = Singleton<DailyTaskDataCenter>.Instance.GetDicData(data.ID);
        // The float cast avoids integer division. For example, 3 of 5 gives 0.6, where int
        // division would give 0.
        Trans[progressBar].progressBarValue = (float)curValue / data.Num;
        Trans[progressLbl].text = curValue + "/" + data.Num;

        // 领奖按钮
        if (curValue >= data.Num)
        {
            // A finished task shows "Finished" on a grayed button. Any other state shows "Go" on a
            // normal one.
            Trans[recvRewardLbl].text = UIUtil.XLAT("Finished");
            UIUtil.SetButtonGray(Trans[recvRewardBtn], true);
        }
        else
        {
            Trans[recvRewardLbl].text = UIUtil.XLAT("Go");
            UIUtil.SetButtonGray(Trans[recvRewardBtn], false);
        }

        Trans[taskDescLbl].text = string.Format(UIUtil.XLAT("DailyTask_Txt03"), data.SinglePoints);
        Trans[iconSpr].spriteName = data.Icon;
    }

    void OnRecvRewardBtn()
    {
        AppFacade.Instance.SendNotification("close_daily_task_window");

        int jumpPos;
        // The window is already closed at this point, so a JumpPosition that is not an integer
        // leaves the player with no jump.
        if (!int.TryParse(taskData.JumpPosition, out jumpPos))
            return;

        // Values above 100 go to a main-window position and 100 or below go to a building. For
        // example, 150 goes to the main window and 12 goes to a building.
        if (jumpPos > 100)
            AppFacade.Instance.SendNotification<int>("jump_to_main_window_pos", jumpPos);
        else
            AppFacade.Instance.SendNotification<int>("task_jump_to_building", jumpPos);
    }
}
