/*
 * Opens the task detail popup when a "show_daily_task_detail_window" notification carries a
 * DailyTaskPB. The window is pushed once and refilled on later shows. The "PreClose" listener
 * added with it removes itself and clears View, so the next show pushes a new popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Table;

class DailyTaskDetailMediator : BaseMediator<DailyTaskDetailMediator, DailyTaskDetailWindow>
{
    public DailyTaskDetailMediator() : base(null) { }

    private void AddEvent()
    {
        if (View)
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
        result.Add("show_daily_task_detail_window");
        return result;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_daily_task_detail_window":
                notification.Receive<DailyTaskPB>(HandleShowDailyTaskDetailWindow);
                break;

            default:
                break;
        }
    }


    void HandleShowDailyTaskDetailWindow(DailyTaskPB taskData)
    {
        // A null task opens nothing.
        if (taskData == null)
            return;
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<DailyTaskDetailWindow>("Prefabs/UI/Panel/DailyTask/DailyTaskDetail Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        // An already open popup is refilled with the new task rather than stacked.
        if(View)
            View.InitWindow(taskData);

    }

}
