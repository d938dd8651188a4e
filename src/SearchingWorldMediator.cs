/*
 * Shows a searching indicator window while a world search is pending, and hides it when the search
 * ends or a network error is reported.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

public class SearchingWorldMediator : BaseMediator<SearchingWorldMediator, SearchingWorldWindow>
{

    public override IList<string> ListNotificationInterests()
    {
        var lst = new List<string>();
        lst.Add("StartSearching");
        lst.Add(NotificationName.HIDE_SEARCHING);
        lst.Add(NotificationName.NET_ERROR_TIPS);
        return lst;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "StartSearching":
                notification.Receive(HandleStartSearching);
                break;
            case NotificationName.HIDE_SEARCHING:
            // Both notifications share one handler, so a network error also dismisses the
            // indicator.
            case NotificationName.NET_ERROR_TIPS:
                notification.Receive(HandleHideSearching);
                break;
        }
    }

    private void HandleStartSearching()
    {
        // View is assigned in the load callback, and InitLanguage runs only after the PreClose
        // listener has been attached.
        UIMgr.Instance.PushUIAsync<SearchingWorldWindow>("Prefabs/UI/Panel/SearchWorld/SearchingWorld Panel", a => {
            if (a != null)
            {
                View = a;
                AddEvent();
                View.InitLanguage();
            }
        }, UIMgr.Layer.UI);
    }

    private void HandleHideSearching()
    {
        if (View)
            Singleton<UIMgr>.Instance.PopUI(View,UIMgr.Layer.UI);
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnCloseWin);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
        }
    }

    /// <summary>
    /// PreClose handler: it removes the listener and then clears View, so the next StartSearching
    /// stores a fresh window.
    /// </summary>
    private void OnCloseWin()
    {
        RemoveEvent();
        View = null;
    }
}
