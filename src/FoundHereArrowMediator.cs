/*
 * Shows and hides a scene-layer arrow window that marks a map tile, in response to the show and
 * hide found-here-arrow notifications. The window is created on the first show and reused
 * afterwards. Its PreClose event drops the mediator's reference, so the next show builds a fresh
 * window.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class FoundHereArrowMediator : BaseMediator<FoundHereArrowMediator, FoundHereArrowWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        var lst = new List<string>();
        lst.Add(NotificationName.SHOW_FOUND_HERE_ARROW);
        lst.Add(NotificationName.HIDE_FOUND_HERE_ARROW);
        return lst;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotificationName.SHOW_FOUND_HERE_ARROW:
                notification.Receive<Vector2>(HandleShowFoundHereArrow);
                break;
            case NotificationName.HIDE_FOUND_HERE_ARROW:
                notification.Receive(HandleHideFoundHereArrow);
                break;
        }
    }
    
    private void HandleShowFoundHereArrow(Vector2 tilePos)
    {
        if (View == null)
        {
            // The window is created lazily here, and AddEvent must follow so that a later close
            // clears View instead of keeping a reference to a closed window.
            View = UIMgr.Instance.PushUI<FoundHereArrowWindow>("Prefabs/UI/Panel/SearchWorld/FoundHereArrow", UIMgr.Layer.Scene);
            AddEvent();
        }
        if (View)
        {
            // Scale is reset and ArrowTile is overwritten on every show, so repeated shows just
            // move the arrow to the newest tile.
            View.transform.localScale = Vector3.one;
            View.ArrowTile = tilePos;
        }
    }

    private void HandleHideFoundHereArrow()
    {
        if (View)
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.Scene);
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }
}
