/*
 * Opens the privacy and service terms window when show_privacy_service_terms_wnd arrives. It hands
 * the window the notification's integer and then subscribes to the window's close event. On
 * PreClose it detaches that single listener and drops its reference to the view.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

public class PrivacyServiceTermsMediator : BaseMediator<PrivacyServiceTermsMediator, PrivacyServiceTermsWnd>
{
    #region --Function--
    public PrivacyServiceTermsMediator() : base(null) { }
    #endregion

    #region --NotificationInterests--
    public override IList<string> ListNotificationInterests()
    {
        List<string> tempList = new List<string>();
        tempList.Add("show_privacy_service_terms_wnd");
        return tempList;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case "show_privacy_service_terms_wnd":  //--展示界面
                // The notification must carry an int, which OpenWnd passes on to the window's
                // UpdateView.
                Notification.Receive<int>(OpenWnd);
                break;
        }

    }
    #endregion

    #region --Open/Close--
    private void OpenWnd(int i)
    {
        // When a window is already held, the new int is ignored and the open window keeps its
        // current content.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<PrivacyServiceTermsWnd>("Prefabs/UI/Panel/Set/PrivacyServiceTerms Panel", UIMgr.Layer.UI);
            View.UpdateView(i);
            AddEvent();
        }
    }

    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("PrivacyServiceTermsWnd is null!!");
            return;
        }
        View.AddListener("PreClose", OnPreClose);
    }

    private void OnPreClose()
    {
        // RemoveEvent runs first because it returns without detaching anything once View is null.
        RemoveEvent();
        ViewComponent = null;
    }


    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("PrivacyServiceTermsWnd is null!!");
            return;
        }
        View.RemoveListener("PreClose", OnPreClose);
    }
    #endregion
}
