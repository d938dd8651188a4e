/*
 * Connects the role creation window to the rest of the app: on SHOW_ROLE_CREATE_WND it loads the
 * window asynchronously, then listens for its confirm message. A confirmed name is validated
 * through RoleCreateMgr and, if it passes, sent to the server via RoleCreateProxy along with the
 * chosen icon ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class RoleCreateMediator : BaseMediator<RoleCreateMediator, RoleCreateWnd>
{
    public RoleCreateMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> NotificationList = new List<string>();
        NotificationList.Add("SHOW_ROLE_CREATE_WND");
        return NotificationList;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch(Notification.Name)
        {
            case "SHOW_ROLE_CREATE_WND":
                Notification.Receive(new System.Action(HandleShowWnd));
                break;
        }
    }

    private void AddEvent()
    {
        if(null == View)
        {
            Debuger.LogError("RoleCreateMediator AddEvent() View Is Null");
            return;
        }

        View.AddListener<string, int>(RoleCreateWnd.msg_confirm, OnConfirm);
    }

    private void RemoveEvent()
    {
    }

    private void HandleShowWnd()
    {
        // View is only set once the prefab has loaded, so AddEvent must run inside this callback.
        Singleton<UIMgr>.Instance.PushUIAsync<RoleCreateWnd>("Prefabs/UI/Panel/RoleCreate/RoleCreate Panel", (RoleCreateWnd Wnd) =>
        {
            View = Wnd;

            AddEvent();
        }, UIMgr.Layer.UI);
    }

    private void OnConfirm(string Name, int IconID)
    {
        // Validate shows its own toast on failure, so a rejected name just sends nothing.
        if(Singleton<RoleCreateMgr>.Instance.Validate(Name))
        {
            BaseProxy<RoleCreateProxy>.Instance.SendRoleCreateReq(IconID, Name);
        }
    }

    private void OnPreClose()
    {
        View = null;
    }
}
