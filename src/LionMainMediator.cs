using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using PureMVC.Interfaces;


/// <summary>
/// Opens the main lion window on the "shizi" notification. Proxy callbacks refresh it through
/// RefreshView, which does nothing while the window is closed or covered (hidden, so its lookups
/// in children find nothing); the window refreshes itself when shown again.
/// </summary>
public class LionMainMediator : BaseMediator<LionMainMediator, LionMainWnd>
{
    public LionMainMediator() : base()
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("shizi");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "shizi":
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

    /// <summary>
    /// Clearing View makes later refresh calls do nothing until the window is opened again.
    /// </summary>
    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// The load is async. View is assigned only in the callback, so a refresh that arrives earlier
    /// is dropped.
    /// </summary>
    void OpenWindow()
    {
        Singleton<UIMgr>.Instance.PushUIAsync<LionMainWnd>("Prefabs/UI/Panel/Lion/LionMain Panel", (a) =>
          {
              if (a != null)
              {
                  View = a;
                  AddEvent();
                  RefreshView();
              }
          }, UIMgr.Layer.UI);
    }

    internal void RefreshView()
    {
        if (View && View.gameObject.activeSelf)
        {
            View.Refresh();
        }
    }

    /// <summary>
    /// Intentionally empty. Other mediators call it with true or false around their popups.
    /// </summary>
    public void HideLion(bool hide=true)
    {
    }

    internal void RefreshCurrentRole(int character_id)
    {
        if (View == null)
        {
            return;
        }
        View.RefreshCurrentRole(character_id);
    }
}
