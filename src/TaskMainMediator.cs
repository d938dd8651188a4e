/*
 * Mediator for the main quest window that routes quest notifications. show_task_main_wnd sets
 * TaskDataCenter.IsOpenWnd and queries the quest list. Each update_task_data then opens the window
 * if needed and redraws the main quest and the list, but only while that flag is set; OnPreClose
 * clears it. Row clicks become reward claims, detail popups or jumps, and building jumps are
 * forwarded as BUILD_DEMAND_JUMP.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

internal class TaskMainMediator : BaseMediator<TaskMainMediator, TaskMainWnd>
{
    public TaskMainMediator() : base(null)
    {
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);

        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        // Clearing the flag stops later update_task_data notifications from reopening the closed
        // window.
        Singleton<TaskDataCenter>.Instance.IsOpenWnd = false;
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifyList = new List<string>();

        notifyList.Add("show_task_main_wnd");
        notifyList.Add("click_task_recv_reward");
        notifyList.Add("click_task_detail");
        notifyList.Add("update_task_data");
        notifyList.Add("task_jump_to_building");
        notifyList.Add("TASK_GO");
        return notifyList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_task_main_wnd":
                notification.Receive(HandleShowTaskMainWnd);
                break;
            case "click_task_recv_reward":
                notification.Receive<int>(HandleClickTaskRecvReward);
                break;
            case "click_task_detail":
                notification.Receive<int>(HandleClickTaskDetail);
                break;
            case "update_task_data":
                notification.Receive(HandleUpdateTaskData);
                break;
            case "task_jump_to_building":
                notification.Receive<int>(HandleTaskJumpToBuilding);
                break;
            case "TASK_GO":
                notification.Receive<string>(HandleTaskGo);
                break;
            default:
                break;
        }
    }

    void HandleTaskGo(string Directive)
    {
        int Index = 0;
        // The Jump text must be an integer; anything else is only logged.
        if (int.TryParse(Directive, out Index))
        {
            SceneType sceneType = Singleton<SceneMgr>.Instance.CurrSceneType;
            //城内必需的功能建筑标识不能跳转，仅回城后点击跳转
            if (Index < DefaultConstantsValue.taskBorder && sceneType == SceneType.Map)
            {
                // In this case only BackToCity is sent; the window stays open and no position jump
                // follows.
                AppFacade.Instance.SendNotification("BackToCity");
            }
            else
            {
                if (View)
                {
                    // Other targets close the window before asking the main window to move to the
                    // target position.
                    Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
                }
                AppFacade.Instance.SendNotification("jump_to_main_window_pos", Index);
            }
        }
        else
        {
            Debuger.LogError("TaskMainMediator HandleTaskGo() Can Not Convert {0}", Directive);
        }
    }

    void HandleTaskJumpToBuilding(int buildType)
    {
        // The int from the notification is cast to BuildType unchanged.
        AppFacade.Instance.SendNotification("BUILD_DEMAND_JUMP", (BuildType)buildType);
    }

    void HandleUpdateTaskData()
    {
        if (Singleton<TaskDataCenter>.Instance.IsOpenWnd)
        {
            if (View == null)
            {
                // View is set only inside the load callback, so the listeners and the first redraw
                // wait until the prefab has loaded.
                Singleton<UIMgr>.Instance.PushUIAsync<TaskMainWnd>("Prefabs/UI/Panel/Task/TaskMain Panel", p => 
                {
                    View = p;
                    AddEvent();
                    View.UpdateMainlineView();
                    View.UpdateItemView();
                }, UIMgr.Layer.UI); 
            }
            else
            {
                View.UpdateMainlineView();
                View.UpdateItemView();
            } 
        }
    }

    void HandleClickTaskRecvReward(int cfgID)
    {
        BaseProxy<TaskProxy>.Instance.SendRecvRewardReq(cfgID);
    }

    void HandleClickTaskDetail(int cfgID)
    {
        AppFacade.Instance.SendNotification("show_task_detail_wnd", cfgID);
    }

    void HandleShowTaskMainWnd()
    {
        Singleton<TaskDataCenter>.Instance.IsOpenWnd = true;
        // The window is not opened here; it appears when update_task_data arrives while the flag
        // is set.
        BaseProxy<TaskProxy>.Instance.SendQueryTaskListReq();
    }
}
