/*
 * Opens the lion rename popup on the ShowLionChangeName notification and closes it when LionProxy
 * reports a rename response. The main lion window is told to hide while the popup is open and to
 * show again when the popup's PreClose fires.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using PureMVC.Interfaces;


public class LionRenameMediator : BaseMediator<LionRenameMediator, LionRenamePopup>
{
    public LionRenameMediator() : base()
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("ShowLionChangeName");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowLionChangeName":
                notification.Receive(OpenWindow);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// An open popup is reused, but InitWindow runs on every request, so its contents are reset
    /// each time.
    /// </summary>
    void OpenWindow()
    {
        LionMainMediator.Instance.HideLion(true);
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<LionRenamePopup>("Prefabs/UI/Panel/Lion/LionRename Popup", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            View.InitWindow();
        }
    }
    void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("LionRenamePopup is null!!");
            return;
        }
        View.AddListener("PreClose", OnPreClose);
    }

    /// <summary>
    /// The listener is removed before View is cleared, because RemoveEvent needs the view in order
    /// to unsubscribe.
    /// </summary>
    void OnPreClose()
    {
        RemoveEvent();
        View = null;
        LionMainMediator.Instance.HideLion(false);
    }

    void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("LionRenamePopup is null!!");
            return;
        }
        View.RemoveListener("PreClose", OnPreClose);
    }

    /// <summary>
    /// Does nothing when no popup is open.
    /// </summary>
    public void OnRenameResp()
    {
        if (View != null)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }
}
