/*
 * Opens and closes the aid detail popup through three notifications. Each show pushes a new
 * SoldierAidDetailWindow, subscribes to its PreClose and fills it from the given ReinForceVO; a
 * hide pops the window and drops the reference. The reset notification is the one
 * SoldierAidDetailItem sends when a row expands or collapses, and it repositions the table.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

public class SoldierAidDetailMediator : BaseMediator<SoldierAidDetailMediator, SoldierAidDetailWindow>
{
    public SoldierAidDetailMediator()
        : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> interestList = new List<string>();
        interestList.Add("ShowSoliderAidDetailWindow");
        interestList.Add("HideSoliderAidDetailWindow");
        interestList.Add("ResetSoliderAidDetailTablePos");
        return interestList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowSoliderAidDetailWindow":
                notification.Receive<ReinForceVO>(HandleShowSoliderAidDetailWindow);
                break;
            case "HideSoliderAidDetailWindow":
                notification.Receive(HandleHideSoliderAidDetailWindow);
                break;
            case "ResetSoliderAidDetailTablePos":
                notification.Receive(HandleResetSoliderAidDetailTablePos);
                break;
        }
    }

    void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("SoldierAidDetailWnd is null!!");
            return;
        }
        View.AddListener("PreClose", OnPreClose);
    }

    /// <summary>
    /// Listeners are removed before View is cleared, because RemoveEvent needs View to reach them.
    /// </summary>
    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("SoldierAidDetailWnd is null!!");
            return;
        }
        View.RemoveListener("PreClose", OnPreClose);
    }

    void HandleShowSoliderAidDetailWindow(ReinForceVO vo)
    {
        // Unlike ReinforceInfoMediator, this pushes a window on every show without checking for an
        // open one; a null vo is logged by the window.
        View = UIMgr.Instance.PushUI<SoldierAidDetailWindow>("Prefabs/UI/Panel/Embassy/SoldierAidDetail Panel", UIMgr.Layer.UI);
        AddEvent();
        if (View)
        {
            View.InitAidDetailInfos(vo);
        }
    }

    void HandleHideSoliderAidDetailWindow()
    {
        if (View)
        {
            UIMgr.Instance.PopUI(View, UIMgr.Layer.UI);
        }
        // View is cleared even when no window was open.
        View = null;
    }

    /// <summary>
    /// Runs when "ResetSoliderAidDetailTablePos" is received, as listed in the interest list above.
    /// </summary>
    void HandleResetSoliderAidDetailTablePos()
    {
        if (View)
        {
            View.ResetTablePos();
        }
    }
}
