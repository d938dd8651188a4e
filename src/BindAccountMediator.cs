/*
 * Opens the account binding window on SHOW_BIND_ACCOUNT_WND and routes its three platform buttons
 * to handlers here. The panel is pushed only while View is null, and listeners are added right
 * after. The window's PreClose broadcast triggers their removal. Each platform handler reads its
 * own flag from SetDataMgr.Instance.systemSetInfo. Only when that flag equals 1 does it show a
 * message box with localized text and attach a confirm callback.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PureMVC;
using SoltaTo.PB.Proto;
using UnityEngine;
using System.Collections;


public class BindAccountMediator : BaseMediator<BindAccountMediator, BindAccountWindow>
{
    public BindAccountMediator() : base(null)
    {

    }
    public override IList<string> ListNotificationInterests()
    {
        List<string> notifys = new List<string>();
        notifys.Add(SetNotifyPublic.SHOW_BIND_ACCOUNT_WND);
        return notifys;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case SetNotifyPublic.SHOW_BIND_ACCOUNT_WND:
                Notification.Receive(OpenWnd);
                break;
        }

    }


    private void OpenWnd()
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<BindAccountWindow>("Prefabs/UI/Panel/Set/BindAccount Panel");
            // Subscribing right after PushUI lets this panel's PreClose reach OnPreClose.
            AddEvent();
        }
    }
    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("BindAccountWindow is null!!");
            return;
        }

        View.AddListener(UIBase.PreClose, OnPreClose);
        View.AddListener(BindAccountWindow.FACEBOOK_BTN, FaceBookBtn);
        View.AddListener(BindAccountWindow.GOOGLEPLAY_BTN, GooglePlayBtn);
        View.AddListener(BindAccountWindow.WECHAT_BTN, WeChatBtn);

    }
    private void OnPreClose()
    {
        // Unhooks all four listeners from the window before the component reference is cleared.
        RemoveEvent();
        ViewComponent = null;
    }
    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("BindAccountWindow is null!!");
            return;
        }

        View.RemoveListener(UIBase.PreClose, OnPreClose);
        View.RemoveListener(BindAccountWindow.FACEBOOK_BTN, FaceBookBtn);
        View.RemoveListener(BindAccountWindow.GOOGLEPLAY_BTN, GooglePlayBtn);
        View.RemoveListener(BindAccountWindow.WECHAT_BTN, WeChatBtn);
    }

    #region 绑定按钮
    /// <summary>
    /// facebook绑定
    /// </summary>
    private void FaceBookBtn()
    {
        // Any value other than 1 in the facebook flag makes the button do nothing; the Google Play
        // and WeChat handlers apply the same test to their own flags.
        if (SetDataMgr.Instance.systemSetInfo.facebook != 1)
        {
            return;
        }
        else
        {
            // MsgBox gets the localized "DangerousTips" and "Caveat" texts and the MB.COMMON
            // option, and OnConfirm attaches the callback for the confirm action.
            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("DangerousTips"), UIUtil.XLAT("Caveat"), MB.COMMON).OnConfirm(() =>
            {

            });

        }

    }

    /// <summary>
    /// googlePlay绑定
    /// </summary>
    private void GooglePlayBtn()
    {
        if (SetDataMgr.Instance.systemSetInfo.googleplay != 1)
        {
            return;
        }
        else
        {
            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("DangerousTips"), UIUtil.XLAT("Caveat"), MB.COMMON).OnConfirm(() =>
            {

            });
        }

    }
    /// <summary>
    /// weChat绑定
    /// </summary>
    private void WeChatBtn()
    {
        if (SetDataMgr.Instance.systemSetInfo.wechat != 1)
        {
            return;
        }
        else
        {
            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("DangerousTips"), UIUtil.XLAT("Caveat"), MB.COMMON).OnConfirm(() =>
            {

            });
        }
    }

    #endregion 



    //绑定个人信息，来更新界面
    private void UpdateView()
    {
        // Asks the open window to redraw itself and does nothing when no window is open.
        if (View)
        {
            View.UpdateView();
        }
    }
}
