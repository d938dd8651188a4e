/*
 * Opens the lion skill window on the ShowLionSkill notification and redraws it when LionProxy
 * reports skill changes. The main lion window is hidden while this one is open and shown again on
 * its PreClose.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using PureMVC.Interfaces;


public class LionSkillMediator : BaseMediator<LionSkillMediator, LionSkillWnd>
{
    public LionSkillMediator() : base()
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("ShowLionSkill");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowLionSkill":
                notification.Receive(OpenWindow);
                break;
            default:
                break;
        }
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
        LionMainMediator.Instance.HideLion(false);
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// A request while the window is open is ignored. View is set only when the asynchronous load
    /// calls back, so a second request before then starts another load.
    /// </summary>
    void OpenWindow()
    {
        if (View)
        {
            return;
        }
        LionMainMediator.Instance.HideLion(true);
        Singleton<UIMgr>.Instance.PushUIAsync<LionSkillWnd>("Prefabs/UI/Panel/Lion/LionSkill Panel", (a) =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();
                a.Refresh();
            }
        }, UIMgr.Layer.UI);
    }
    /// <summary>
    /// Skipped when no window is open.
    /// </summary>
    internal void RefreshView()
    {
        if (View)
        {
            View.Refresh();
        }
    }
}
