/*
 * Drives the aid capacity popup: a show pushes a SoldierAidWindow, subscribes to PreClose and the
 * dispatch button, and passes the SoldierAidVO for display. The dispatch button sends
 * "ShowMarchWindow" with the Reinforce window type. A hide pops the window and clears View;
 * PreClose removes both listeners and then clears ViewComponent.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.Map.UI;

public class SoldierAidMediator:BaseMediator<SoldierAidMediator, SoldierAidWindow>
{
    public SoldierAidMediator()
        : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> interestList = new List<string>();
        interestList.Add("ShowSoliderAidWindow");
        interestList.Add("HideSoliderAidWindow");
        return interestList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowSoliderAidWindow":
                notification.Receive<SoldierAidVO>(HandleShowSoliderAidWindow);
                break;
            case "HideSoliderAidWindow":
                notification.Receive(HandleHideSoliderAidWindow);
                break;
        }
    }

    void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("SoldierAidWnd is null!!");
            return;
        }
        View.AddListener("PreClose", OnPreClose);
        // SoldierAidWindow.ButtonDispatch is both the button path and the event name the window
        // broadcasts.
        View.AddListener(SoldierAidWindow.ButtonDispatch, OnButtonDispatch);
    }

    void OnButtonDispatch() 
    {
        AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.Reinforce);
    }

    void HandleShowSoliderAidWindow(SoldierAidVO vo)
    {
        View = UIMgr.Instance.PushUI<SoldierAidWindow>("Prefabs/UI/Panel/Embassy/SoldierAid Panel", UIMgr.Layer.UI);
        // AddEvent only logs when the push gives no window, so the null check below still guards
        // UpdateAidNum.
        AddEvent();
        if (View)
        {
            View.UpdateAidNum(vo);
        }
    }

    void HandleHideSoliderAidWindow()
    {
        if (View)
        {
            UIMgr.Instance.PopUI(View, UIMgr.Layer.UI);
        }
        View = null;
    }

    void OnPreClose()
    {
        RemoveEvent();
        // Cleared after RemoveEvent, which needs the view to remove both listeners.
        ViewComponent = null;
    }

    void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("SoldierAidWnd is null!!");
            return;
        }
        View.RemoveListener("PreClose", OnPreClose);
        View.RemoveListener(SoldierAidWindow.ButtonDispatch, OnButtonDispatch);
    }
}
