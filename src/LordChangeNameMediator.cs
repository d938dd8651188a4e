/*
 * Links the change-name popup to notifications. show_change_name_win pushes the window if none is
 * held, then calls InitWindow on every show, including when a window is already open.
 * click_change_name_btn sends the change-name request through LordDetailProxy and pops the window.
 * The window's PreClose clears View, so the next show builds a new window.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
class LordChangeNameMediator : BaseMediator<LordChangeNameMediator, LordChangeNameWindow>
{
    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(NotifyEvent.PreClose, OnPreClose);
        }
    }
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(NotifyEvent.PreClose, OnPreClose);
        }
    }
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(NotifyConst.show_change_name_win);
        list.Add(NotifyConst.click_change_name_btn);

        return list;
    }
    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case NotifyConst.show_change_name_win:
                Notification.Receive(HandleShowChangeNameWin);
                break;
            case NotifyConst.click_change_name_btn:
                Notification.Receive(HandleClickChangeNameBtn);
                break;
            default:
                break;
        }

    }
    private void HandleShowChangeNameWin()
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<LordChangeNameWindow>("Prefabs/UI/Panel/LordDetail/LordChangeName Panel");
            AddEvent();
        }
        // Checked again because PushUI may yield no window. In that case AddEvent did nothing, and
        // InitWindow is skipped as well.
        if (View)
        {
            View.InitWindow();
        }
    }
    void HandleClickChangeNameBtn()
    {
        BaseProxy<LordDetailProxy>.Instance.SendChangeNameReq();
        if (View)
            Singleton<UIMgr>.Instance.PopUI(View);

    }
}
