/*
 * Connects MassWnd to the notification bus. ShowMassWnd loads the panel asynchronously, keeps the
 * window as View, and only then asks MassProxy for the fight list. The proxy's reply fires
 * MsgFightLstResp, which builds the rows, while RefreshMassPanel, sent when a row expires, only
 * relayouts the table.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;

public class MassMediator : BaseMediator<MassMediator, MassWnd>
{
    public MassMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add("MsgFightLstResp");
        lst.Add("ShowMassWnd");
        lst.Add("RefreshMassPanel");
        return lst;
    }

    public override void HandleNotification (INotification Notification)
    {
        switch (Notification.Name)
        {
            case "MsgFightLstResp":
                Notification.Receive(HandleFightLstResp);
                break;
            case "ShowMassWnd":
                Notification.Receive(HandleShowMassWnd);
                break;
            case "RefreshMassPanel":
                Notification.Receive(HandleRefreshPanel);
                break;
        }
    }

    private void RegViewEvent()
    {
        if (View == null)
        {
            Debuger.LogError("MassWnd is null!!");
            return;
        }
    }

    private void HandleRefreshPanel()
    {
        // The Unity object check skips the work while the window is not yet loaded or has been
        // destroyed.
        if (View)
        {
            View.Reposition();
        }
    }

    private void HandleShowMassWnd()
    {
        UIMgr.Instance.PushUIAsync<MassWnd>( "Prefabs/UI/Panel/WorldMap/Mass/Mass Panel", (MassWnd WndScript) =>
        {
            View = WndScript;
            // Sending the request inside the callback ensures the reply finds a View to fill.
            MassProxy.Instance.SendFightLstReq();
        }, UIMgr.Layer.UI);
    }

    private void HandleFightLstResp()
    {
        if (View)
        {
            View.RefreshView();
        }
    }
}
