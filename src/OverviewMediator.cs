/*
 * Connects the overview window to the notification system. A show notification creates the window
 * once, loads the table data and initializes the window. Reposition and march update notifications
 * are passed to the window only while it exists. A queue item click carries the item ID, which is
 * cast to OverviewType and turned into a notification for another screen or a building jump. When
 * the window fires PreClose, its listener is removed and the reference dropped, so the next show
 * builds it again.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo;

class OverviewMediator : BaseMediator<OverviewMediator, OverviewWindow>
{
    /// <summary>
    /// No view exists at construction; HandleShowOverviewWindow creates it on first use.
    /// </summary>
    public OverviewMediator() : base(null)
    {

    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// Removes the listener before dropping View, because RemoveEvent needs View to still be set.
    /// After this, every handler's View check skips its work.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    /// <summary>
    /// These names must match the switch cases in HandleNotification; a name missing here never
    /// reaches the handler.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("show_overview_window");
        list.Add("reposition_overview_window");
        list.Add("on_overview_queue_item_click");
        list.Add("update_march_queue_data");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_overview_window":
                notification.Receive(HandleShowOverviewWindow);
                break;

            case "reposition_overview_window":
                notification.Receive(HandleRepositionOverviewWindow);
                break;

            case "on_overview_queue_item_click":
                // Only the click notification carries a payload: the clicked row's ItemID.
                notification.Receive<int>(HandleOnOverviewQueueItemClick);
                break;

            case "update_march_queue_data":
                notification.Receive(HandleUpdateMarchQueueData);
                break;

            default:
                break;
        }
    }

    private void HandleShowOverviewWindow()
    {
        // The window is pushed only when none is open, so a repeated show notification reuses the
        // same window and listener.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<OverviewWindow>("Prefabs/UI/Panel/Overview/Overview Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        // Loads the table before InitWindow, so rows can be found by ID during initialization.
        Singleton<OverviewDataMgr>.Instance.InitTableData();
        if (View)
        {
            View.InitWindow();
        }
    }

    private void HandleUpdateMarchQueueData()
    {
        if (View)
        {
            View.UpdateMarchQueueData();
        }
    }

    private void HandleOnOverviewQueueItemClick(int type)
    {
        if (View)
        {
            // The window's open-button action runs first for every click, whatever the type; types
            // with no case below do nothing else.
            View.OnOpenButtonClick();
            switch ((OverviewType)type)
            {
                case OverviewType.WorkerManage:
                    {
                        AppFacade.Instance.SendNotification("SHOW_WORKER");
                    }
                    break;
                // Each barracks-style type passes a fixed position number to JumpToBuilding.
                case OverviewType.BuBingYing:
                    {
                        int pos = 10;
                        JumpToBuilding(pos);
                    }
                    break;
                case OverviewType.QiBingYing:
                    {
                        int pos = 9;
                        JumpToBuilding(pos);
                    }
                    break;
                case OverviewType.GongBingYing:
                    {
                        int pos = 11;
                        JumpToBuilding(pos);
                    }
                    break;
                case OverviewType.ZhanChe:
                    {
                        int pos = 12;
                        JumpToBuilding(pos);
                    }
                    break;
                case OverviewType.XianJing:
                    {
                        int pos = 8;
                        JumpToBuilding(pos);
                    }
                    break;
                case OverviewType.TechnologyQueue:
                    {
                        int pos = 14;
                        JumpToBuilding(pos);
                    }
                    break;
                case OverviewType.MarchQueue:
                    {
                        // Switches to the map only from the city scene, with no target coordinate;
                        // in any other scene the click has no further effect.
                        if(Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City)
                        {
                            AppFacade.Instance.SendNotification<CurrentCoordinateVO>("GoToMap", null);
                        }
                    }
                    break;
                case OverviewType.OnlineGiftItem:
                    {
                        AppFacade.Instance.SendNotification("show_gift_bag_main_wnd");
                    }
                    break;
                case OverviewType.UnionDonate:
                    {
                        // A UnionID of 0 means the player has no union; a localized message is
                        // shown instead, and its confirm callback does nothing.
                        if (Singleton<UserDataMgr>.Instance.UnionID == 0)
                        {
                            string str = UIUtil.XLAT("OverView_Message1");
                            Singleton<UIMgr>.Instance.MsgBox(str, RightButtonType.NO_SHOW_TIP, string.Empty, string.Empty).OnConfirm(() => { });
                        }
                        else
                        {
                            AppFacade.Instance.SendNotification("show_union_tech_tree_wnd");
                        }
                    }
                    break;
                case OverviewType.UnionGift:
                    {
                        if (Singleton<UserDataMgr>.Instance.UnionID == 0)
                        {
                            string str = UIUtil.XLAT("OverView_Message1");
                            Singleton<UIMgr>.Instance.MsgBox(str, RightButtonType.NO_SHOW_TIP, string.Empty, string.Empty).OnConfirm(() => { });
                        }
                        else
                        {
                            AppFacade.Instance.SendNotification("show_union_gift_window");
                        }
                    }
                    break;
                case OverviewType.FreeWishItem:
                    {
                        AppFacade.Instance.SendNotification("xuyuan");
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Values above DefaultConstantsValue.taskBorder (100) go to the main window position handler
    /// and the rest to the building jump.
    /// Every value passed here is 100 or less.
    /// </summary>
    private void JumpToBuilding(int jumpPos)
    {
        if (jumpPos > DefaultConstantsValue.taskBorder)
        {
            AppFacade.Instance.SendNotification("jump_to_main_window_pos", jumpPos);
        }
        else
        {
            AppFacade.Instance.SendNotification("task_jump_to_building", jumpPos);
        }
    }

    /// <summary>
    /// Queue items send this when a timer ends and their layout changes.
    /// </summary>
    private void HandleRepositionOverviewWindow()
    {
        if (View)
        {
            View.Reposition();
        }
    }
}
