/*
 * Opens the soldier selection window on its notification and links it to the selection data
 * manager. Each amount change broadcast by a list row updates the manager's selection and
 * refreshes the window's totals and button. Pressing the window's confirm button closes the window
 * and sends the soldier request.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class PvtSelMediator : BaseMediator<PvtSelMediator, PvtSelWnd>
{
    public PvtSelMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        return new System.Collections.Generic.List<string>()
        {
            "show_private_select_win"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_private_select_win":
                notification.Receive(HandleShowWnd);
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
            View.AddListener(PvtSelWnd.msg_private, OnPvtBtnClick);
        }

        // The global amount listener is added even when View is null, and RemoveEvent removes it
        // the same way.
        Singleton<GlobalEventMgr>.Instance.AddListener<PvtItemVO>("update_private_soldier_amt", OnUpdateItem);
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener(PvtSelWnd.msg_private, OnPvtBtnClick);
        }

        Singleton<GlobalEventMgr>.Instance.RemoveListener<PvtItemVO>("update_private_soldier_amt", OnUpdateItem);
    }

    void HandleShowWnd()
    {
        // Manager data is updated before the window is pushed, since RefreshView builds the rows
        // from it.
        Singleton<PvtSoldierMgr>.Instance.UpdateDict();

        Singleton<UIMgr>.Instance.PushUIAsync<PvtSelWnd>("Prefabs/UI/Panel/PvtSoldier/PvtSelect Panel",
            (PvtSelWnd a) => {

            // Listeners are attached only after the asynchronous push delivers the window.
            View = a;

            AddEvent();

            View.RefreshView();

        }, UIMgr.Layer.UI);
    }

    void OnUpdateItem(PvtItemVO VO)
    {
        Singleton<PvtSoldierMgr>.Instance.UpdateSelAmt(VO);

        if (View)
        {
            View.RefreshPropView();
            View.RefreshBtnState();
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    void OnPvtBtnClick()
    {
        if (View)
        {
            // The window is popped before the request is sent; the request goes out even if no
            // window is held.
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }

        BaseProxy<PvtSoldierProxy>.Instance.SendPvtSoldierReq();
    }
}
