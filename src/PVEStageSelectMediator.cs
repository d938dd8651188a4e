/*
 * Drives the PVE stage select window through two notifications. Showing only sends a stage list
 * request; the later update notification pushes the window if none is held and then fills it. The
 * mediator keeps the window in View until its PreClose event unregisters the listener and clears
 * it, so the next update pushes a fresh window.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class PVEStageSelectMediator : BaseMediator<PVEStageSelectMediator, PVEStageSelectWindow>
{
    public PVEStageSelectMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        return new System.Collections.Generic.List<string>()
        {
            "ShowPVESelectWindow",
            "UpdatePVESelectData"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowPVESelectWindow":
                notification.Receive(HandleShowPveStageSelectWindow);
                break;
            case "UpdatePVESelectData":
                notification.Receive(HandleUpdatePVESelectData);
                break;
            default:
                break;
        }
    }


    void HandleShowPveStageSelectWindow()
    {
        // No window is opened here; the window appears only when the update notification arrives.
        BaseProxy<PVEStageProxy>.Instance.SendPVEStageListReq();
    }

    void HandleUpdatePVESelectData()
    {
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<PVEStageSelectWindow>("Prefabs/UI/Panel/PVEStage/PVEStageSelect Panel", UIMgr.Layer.UI);
            // The listener is added only right after a push, so an already open window is not
            // subscribed twice.
            AddEvent();
        }

        if (View)
        {
            View.InitWindow();
        }
    }

    #region 界面更新和事件 

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnCloseWin);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
        }
    }

    void OnCloseWin()
    {
        RemoveEvent();
        View = null;
    }

    #endregion
}
