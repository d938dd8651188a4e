/*
 * Opens the switch-account window when show_switch_account_wnd arrives and handles the window's
 * three provider button events. OpenWnd refreshes the cached info from SetDataMgr.systemSetInfo on
 * every notification, and the handlers read binding state from that cache. Each handler first
 * requires a castle entity and, if there is none, logs a line and returns. It then shows a
 * NotTiedTips warning box when none of facebook, googleplay or wechat equals 1.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// 切换账号界面
/// </summary>
public class SwitchAccountMediator : BaseMediator<SwitchAccountMediator, SwitchAccountWindow>
{
    /// <summary>
    /// This cache is set in OpenWnd and read by the button handlers, so the handlers depend on
    /// OpenWnd having run first.
    /// </summary>
    private SoltaTo.PB.Proto.SystemSetInfo info;
    public SwitchAccountMediator() : base(null) { }

    #region --NotificationInterests--
    public override IList<string> ListNotificationInterests()
    {
        List<string> tempList = new List<string>();
        tempList.Add("show_switch_account_wnd");
        return tempList;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case "show_switch_account_wnd":  //--展示界面
                Notification.Receive(OpenWnd);
                break;
        }

    }
    #endregion

    #region --Open/Close--
    private void OpenWnd()
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<SwitchAccountWindow>("Prefabs/UI/Panel/Set/SwitchAccount Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        // This line sits outside the null check, so a repeat notification refreshes the cached
        // settings even while the window is already open.
        info = Singleton<SetDataMgr>.Instance.systemSetInfo;
       
    }

    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("SwitchAccountWindow is null!!");
            return;
        }
        View.AddListener("PreClose", OnPreClose);
        View.AddListener("faceBook_btn", FaceBookBtn);
        View.AddListener("googlePlay_btn", GoogleplayBtn);
        View.AddListener("weChat_btn", WeChatBtn);
    }

    /// <summary>
    /// RemoveEvent needs the view, so it runs before View is cleared.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }


    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("SwitchAccountWindow is null!!");
            return;
        }
        View.RemoveListener("PreClose", OnPreClose);
        View.RemoveListener("faceBook_btn", FaceBookBtn);
        View.RemoveListener("googlePlay_btn", GoogleplayBtn);
        View.RemoveListener("weChat_btn", WeChatBtn);
    }
    #endregion

    #region --公共接口--
    private void FaceBookBtn()
    {
        CityEntity entity = CityMgr.GetEntitySingle(BuildType.Castle);
        if (entity == null)
        {
            Debuger.Log("==>FaceBookBtn Entity Is Null");
            return;
        }
        // The warning appears only when all three fields differ from 1. A single bound provider
        // suppresses it, and the handler then does nothing further.
        if (info.facebook != 1 && info.googleplay != 1 && info.wechat != 1)
        {
            // 没绑定任何认证
            Singleton<UIMgr>.Instance.MsgBox(
                UIUtil.XLAT("NotTiedTips"),
                UIUtil.XLAT("Caveat"), (byte)EditKeys.AlertEditModeKeys.ClearMsg, string.Empty, string.Empty)
                .OnConfirm(() =>
                {
                    
                });

            
        }

    }

    /// <summary>
    /// Runs the same castle check and the same unbound warning as FaceBookBtn, for the Google Play
    /// button event.
    /// </summary>
    private void GoogleplayBtn()
    {
        CityEntity entity = CityMgr.GetEntitySingle(BuildType.Castle);
        if (entity == null)
        {
            Debuger.Log("==>GoogleplayBtn Entity Is Null");
            return;
        }
        if (info.facebook != 1 && info.googleplay != 1 && info.wechat != 1)
        {
            // 没绑定任何认证
            Singleton<UIMgr>.Instance.MsgBox(
               UIUtil.XLAT("NotTiedTips"),
               UIUtil.XLAT("Caveat"), (byte)EditKeys.AlertEditModeKeys.ClearMsg, string.Empty, string.Empty)
               .OnConfirm(() =>
               {
                   return;
               });




        }
    }

    /// <summary>
    /// Runs the same castle check and the same unbound warning as FaceBookBtn, for the WeChat
    /// button event.
    /// </summary>
    private void WeChatBtn()
    {
        CityEntity entity = CityMgr.GetEntitySingle(BuildType.Castle);
        if (entity == null)
        {
            Debuger.Log("==>WeChatBtn Entity Is Null");
            return;
        }
        if (info.facebook != 1 && info.googleplay != 1 && info.wechat != 1)
        {
            // 没绑定任何认证
            Singleton<UIMgr>.Instance.MsgBox(
               UIUtil.XLAT("NotTiedTips"),
               UIUtil.XLAT("Caveat"), (byte)EditKeys.AlertEditModeKeys.ClearMsg, string.Empty, string.Empty)
               .OnConfirm(() =>
               {
                   return;
               });
        }
    }



    #endregion
}
