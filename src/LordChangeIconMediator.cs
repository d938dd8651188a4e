/*
 * Links the change-icon popup to notifications. show_change_icon_win pushes the window only when
 * no window is held. click_change_icon_btn sends the change-icon request through LordDetailProxy
 * and then pops the window. The window's PreClose event unhooks the listener and clears View, so
 * the next show notification pushes a new window.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
class LordChangeIconMediator : BaseMediator<LordChangeIconMediator, LordChangeIconWindow>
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
        if (View) {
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
        list.Add(NotifyConst.show_change_icon_win);
        list.Add(NotifyConst.click_change_icon_btn);

        return list;
    }
    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name) {
            case NotifyConst.show_change_icon_win:
                Notification.Receive(HandleShowLordChangeIconWindow);
                break;
            case NotifyConst.click_change_icon_btn:
                Notification.Receive(HandleClickChangeIconBtn);
                break;
        }
    }
    public void HandleShowLordChangeIconWindow()
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<LordChangeIconWindow>("Prefabs/UI/Panel/LordDetail/LordChangeIcon Panel");
            AddEvent();
        }
    }
    void HandleClickChangeIconBtn()
    {
        BaseProxy<LordDetailProxy>.Instance.SendChangeIconReq();
        // The pop happens only while View is still held. If PreClose has already cleared it, only
        // the request is sent.
        OnCloseClick();
    }
    void OnCloseClick()
    {
        if (View)
            Singleton<UIMgr>.Instance.PopUI(View);
    }
}
