/*
 * Opens the notification settings window on SHOW_INFORM_SET_WND and connects its close button to a
 * handler that pops the panel through UIMgr. PreClose unhooks both listeners and clears View. A
 * later notification then pushes a new panel instead of being ignored.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PureMVC;
using SoltaTo.PB.Proto;
using UnityEngine;


public class MsgInformSetMediator : BaseMediator<MsgInformSetMediator, MsgInformSetWindow>
{
    public MsgInformSetMediator() : base(null)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifys = new List<string>();
        notifys.Add(SetNotifyPublic.SHOW_INFORM_SET_WND);
        return notifys;

    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case SetNotifyPublic.SHOW_INFORM_SET_WND:
                Notification.Receive(OpenWnd);
                break;
           
        }
    }


    private void OpenWnd()
    {
        // A second show notification is ignored while the panel is open.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<MsgInformSetWindow>("Prefabs/UI/Panel/Set/MsgInformSet Panel");
            AddEvent();
        }
    }
    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("MsgInformSetWindow is null!!");
            return;
        }

        View.AddListener(UIBase.PreClose, OnPreClose);
        View.AddListener(MsgInformSetWindow.CLOSE_WND, OnCloaeWnd);
    }

    private void OnCloaeWnd()
    {
        // Passes the current window to PopUI; View is still set here because only OnPreClose
        // clears it.
        Singleton<UIMgr>.Instance.PopUI(View);
    }

    private void OnPreClose()
    {
        RemoveEvent();
        // Clearing View after RemoveEvent is what lets OpenWnd push a panel again.
        View = null;

    }
    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("MsgInformSetWindow is null!!");
            return;
        }

        View.RemoveListener(UIBase.PreClose, OnPreClose);
        View.RemoveListener(MsgInformSetWindow.CLOSE_WND, OnCloaeWnd);
    }
}
