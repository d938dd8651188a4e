/*
 * Drives the main daily task screen. "meirirenwu" does not open a window; it only requests the
 * task list. The window is pushed when DailyTaskProxy answers with "update_daily_task_data".
 * "update_box_btn_state" plays a sound and refreshes the boxes, but only while the window is open.
 * "close_daily_task_window" pops the window. View is created on first data and cleared by the
 * window's PreClose broadcast.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

class DailyTaskMediator : BaseMediator<DailyTaskMediator, DailyTaskWindow>
{
    public DailyTaskMediator() : base(null) { }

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

        result.Add("meirirenwu");
        result.Add("close_daily_task_window");
        result.Add("update_daily_task_data");
        result.Add("update_box_btn_state");

        return result;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "meirirenwu":
                notification.Receive(HandleShowDailyTaskWindow);
                break;

            case "close_daily_task_window":
                notification.Receive(HandleCloseDailyTaskWindow);
                break;

            case "update_daily_task_data":
                notification.Receive<DailyTaskVO>(HandleUpdateDailyTaskData);
                break;

            case "update_box_btn_state":
                notification.Receive(HandleUpdateBoxBtnState);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 发送每日任务请求，打开每日任务主界面
    /// </summary>
    void HandleShowDailyTaskWindow()
    {
        BaseProxy<DailyTaskProxy>.Instance.SendQueryDailyTaskListReq();
    }

    void HandleUpdateDailyTaskData(DailyTaskVO vo)
    {
        if (vo == null)
            return;
        // If the window is already open, new data re-runs InitWindow on the same window.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<DailyTaskWindow>("Prefabs/UI/Panel/DailyTask/DailyTask Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        if (View)
            View.InitWindow(vo);

    }

    void HandleUpdateBoxBtnState()
    {
        // With no window open, neither the sound nor the refresh happens.
        if (View)
        {
            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_DAILY_ACTIVITY_REWARD);
            View.UpdateBoxButtonState();
        }
    }

    void HandleCloseDailyTaskWindow()
    {
        OnCloseBtnClick();
    }


    /// <summary>
    /// 每日任务主界面右上角关闭按钮
    /// </summary>
    void OnCloseBtnClick()
    {
        // Popping the window runs its OnPreClose, which broadcasts PreClose and so clears View
        // here.
        if (View)
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
    }

}
