/*
 * Opens the box reward detail popup when a reward row is broadcast, and passes the popup's receive
 * clicks on to DailyTaskProxy as a reward request. The view is created on the first show and
 * reused while it stays open. The "PreClose" listener added at creation removes itself and clears
 * View, so the next show pushes a new popup.
 */
using UnityEngine;
using System.Collections;
using SoltaTo.PB.Table;
using System.Collections.Generic;
using PureMVC.Interfaces;

class BoxRewardDetailMediator : BaseMediator<BoxRewardDetailMediator, BoxRewardDetailWindow>
{
    public BoxRewardDetailMediator() : base(null) { }

    private void AddEvent()
    {
        if(View)
            View.AddListener("PreClose", OnPreClose);
    }

    private void RemoveEvent()
    {
        if (View)
            View.RemoveListener("PreClose", OnPreClose);
    }

    void OnPreClose()
    {
        RemoveEvent();

        View = null;
    }


    public override IList<string> ListNotificationInterests()
    {
        List<string> result = new List<string>();
        result.Add("show_box_reward_detail_window");
        result.Add("receive_task_reward_btn_click");
        return result;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_box_reward_detail_window":
                notification.Receive<DailyTaskRewardPB>(HandleShowBoxRewardDetailWindow);
                break;

            case "receive_task_reward_btn_click":
                notification.Receive<int>(HandleReceiveTaskRewardBtnClick);
                break;

            default:
                break;
        }

    }

    void HandleShowBoxRewardDetailWindow(DailyTaskRewardPB taskRewardData)
    {
        // A null row opens nothing, and an open popup is left as it is.
        if (taskRewardData == null)
            return;
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<BoxRewardDetailWindow>("Prefabs/UI/Panel/DailyTask/BoxRewardDetail Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
            View.InitWindow(taskRewardData);
    }

    void HandleReceiveTaskRewardBtnClick(int id)
    {
        // The id is the BoxID that BoxRewardDetailWindow sends when its receive button is clicked.
        BaseProxy<DailyTaskProxy>.Instance.SendQueryRecvDailyTaskRewardReq(id);
    }
}
