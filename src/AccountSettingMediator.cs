/*
 * Opens the account settings window when SHOW_ACCOUNT_SET_WND arrives and routes the window's
 * button events to handlers here. OpenWnd pushes the panel only while View is null, and AddEvent
 * subscribes right after. When the window broadcasts PreClose, OnPreClose unsubscribes and clears
 * View, so the next notification opens a fresh panel. All three button handlers show the same
 * toast.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PureMVC;
using SoltaTo.PB.Proto;
using UnityEngine;



public class AccountSettingMediator : BaseMediator<AccountSettingMediator, AccountSettingWindow>
{
    /// <summary>
    /// Passes null, so no window exists until the show notification opens one.
    /// </summary>
    public AccountSettingMediator() : base(null)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifys = new List<string>();
        notifys.Add(SetNotifyPublic.SHOW_ACCOUNT_SET_WND);
        return notifys;

    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case SetNotifyPublic.SHOW_ACCOUNT_SET_WND:
                Notification.Receive(OpenWnd);
                break;
        }
    }


    private void OpenWnd()
    {
        // Stops a second panel from being pushed while one is already open.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<AccountSettingWindow>("Prefabs/UI/Panel/Set/AccountSetting Panel");
            AddEvent();
        }
    }
    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("AccountSettingWindow is null!!");
            return;
        }

        View.AddListener(UIBase.PreClose, OnPreClose);
        View.AddListener(AccountSettingWindow.BIND_WND, ShowBindWnd);
        View.AddListener(AccountSettingWindow.SWITCH_ACCOUNT_WND, ShowSwitchWnd);
        View.AddListener(AccountSettingWindow.NEXT_START_BTN, InputStartBtn);
    }
    private void OnPreClose()
    {
        // Listeners are removed before View is cleared, because RemoveEvent needs View to reach
        // the window.
        RemoveEvent();
        View = null;
       
    }
    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("AccountSettingWindow is null!!");
            return;
        }

        View.RemoveListener(UIBase.PreClose, OnPreClose);
        View.RemoveListener(AccountSettingWindow.BIND_WND, ShowBindWnd);
        View.RemoveListener(AccountSettingWindow.SWITCH_ACCOUNT_WND, ShowSwitchWnd);
        View.RemoveListener(AccountSettingWindow.NEXT_START_BTN, InputStartBtn);
    }

    /// <summary>
    /// 绑定按钮
    /// </summary>
    private void ShowBindWnd()
    {
        // Shows a toast with the text UIUtil.XLAT returns for the "WishingNotOpen" key;
        // ShowSwitchWnd and InputStartBtn do the same.
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("WishingNotOpen"));
    }

    /// <summary>
    /// 切换按钮
    /// </summary>
    private void ShowSwitchWnd()
    {
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("WishingNotOpen"));
    }

    private void InputStartBtn()
    {
         Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("WishingNotOpen"));
       
    }
}
