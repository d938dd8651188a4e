/*
 * Acts as the hub for the system settings window, which opens when show_system_set_wnd arrives. It
 * forwards each sub-window button event as a further notification for account, language, inform,
 * options or forum. The terms entry goes to AIHelpMgr instead. On PreClose it first sends the
 * current systemSetInfo to the server through SetProxy, so changes made in the sub-windows are
 * submitted when this window closes, and then it detaches its listeners and drops the view.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// 系统设置界面
/// </summary>
public class SystemSettingMediator : BaseMediator<SystemSettingMediator, SystemSettingWindow>
{

    public SystemSettingMediator() : base(null) { }

    #region --NotificationInterests--
    public override IList<string> ListNotificationInterests()
    {
        List<string> tempList = new List<string>();
        tempList.Add("show_system_set_wnd");
        return tempList;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case "show_system_set_wnd":  //--展示界面
                Notification.Receive(OpenWnd);
                break;
        }

    }
    #endregion

    #region --Open/Close--
    private void OpenWnd()
    {
        // The window is created and subscribed only while no view is held, so a repeat
        // notification does nothing.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<SystemSettingWindow>("Prefabs/UI/Panel/Set/SystemSetting Panel", UIMgr.Layer.UI);
            AddEvent();
        }

    }

    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("SystemSettingWindow is null!!");
            return;
        }
        View.AddListener("PreClose", OnPreClose);
        View.AddListener("account_wnd", AccountSetWnd);
        View.AddListener("language_wnd", LanguageSetWnd);
        View.AddListener("inform_wnd", InformSetWnd);
        View.AddListener("options_wnd", OptionsSetWnd);
        View.AddListener("forum_wnd", ForumSetWnd);
        View.AddListener("system_service_wnd", TermsServiceWnd);
    }

    private void OnPreClose()
    {
        // The settings request goes out before teardown, and it reads SetDataMgr directly, so it
        // does not depend on the view still existing.
        BaseProxy<SetProxy>.Instance.SendSystemSetReq();
        RemoveEvent();
        View = null;
    }


    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("SystemSettingWindow is null!!");
            return;
        }
        View.RemoveListener("PreClose", OnPreClose);
    }
    #endregion

    #region --公共接口--
    private void AccountSetWnd()
    {
        AppFacade.Instance.SendNotification("show_account_set_wnd");
    }

    private void LanguageSetWnd()
    {
        AppFacade.Instance.SendNotification("show_language_set_wnd");
    }

    private void InformSetWnd()
    {
        AppFacade.Instance.SendNotification("show_inform_set_wnd");

    }

    private void OptionsSetWnd()
    {
        // This notification is the one that OptionsSetMediator listens for to open its window.
        AppFacade.Instance.SendNotification("show_options_set_wnd");
    }

    private void ForumSetWnd()
    {
        AppFacade.Instance.SendNotification("show_forum_set_wnd");
    }

    private void TermsServiceWnd()
    {
        // This entry skips the notification route and hands the SystemService path straight to
        // AIHelpMgr.
        Singleton<AIHelpMgr>.Instance.ProcessUIPath("SystemService");
    }

    #endregion
}
