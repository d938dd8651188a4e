/*
 * PureMVC mediator for SoldierWnd. Its interest list is empty, so the framework routes it no
 * notifications and the switch has no cases.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class SoldierMediator : BaseMediator<SoldierMediator, SoldierWnd>
{
    /// <summary>
    /// Passes null as the view component to the base mediator.
    /// </summary>
    public SoldierMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>()
        {
        };
        return notifications;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
        }
    }

    private void HandleReadBuildSoldierResp(object body)
    {
    }
}
