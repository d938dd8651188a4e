/*
 * Shows the lion level-up prompt when LionProxy announces a new level through OnLionLvUp. An open
 * prompt is reused and given the new level. The confirm button closes it, and PreClose drops both
 * listeners and the view.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;


public class LionUpgradeMediator : BaseMediator<LionUpgradeMediator, LionUpgradePromptPopup>
{
    public LionUpgradeMediator() : base()
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("OnLionLvUp");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "OnLionLvUp":
                notification.Receive<int>((level)=>{OpenWnd(level);});
                break;
        }
    }

    /// <summary>
    /// PushUI returns the popup directly, so the listeners are added at once. If a popup is already
    /// open, only its level is updated.
    /// </summary>
    void OpenWnd(int level)
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<LionUpgradePromptPopup>("Prefabs/UI/Panel/Lion/LionUpgradePrompt Popup", UIMgr.Layer.UI);
            AddEvent();
        }
        if (View)
        {
            View.UpdateView(level);
        }
    }


    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener("confirmBtn", OnConfirmBtn);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("confirmBtn", OnConfirmBtn);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void OnConfirmBtn()
    {
        if (View != null)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }

}
