/*
 * Mediator for the lion attribute popup. A SHOW_LION_ATTR_WND notification carrying a pid and a
 * category sends an attribute request through LionProxy and remembers the category. OnResp takes a
 * LionAttrResp, opens the window asynchronously and fills it for that category. While a window is
 * held, both new requests and responses are ignored until the window's PreClose clears the
 * reference.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo;
using SoltaTo.PB.Table;

public class LionAttrMediator : BaseMediator<LionAttrMediator, LionAttrWindow>
{
    LionAttrType curShowType;
    public LionAttrMediator() : base(null)
    {
    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add(NotiConst.SHOW_LION_ATTR_WND);
        return lst;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case NotiConst.SHOW_LION_ATTR_WND:
                {
                    notification.Receive((int pid,LionAttrType type)=> 
                    {
                        SendLionAttrReq(pid,type);
                    });
                }
                break;
            default:
                break;
        }
    }

    void SendLionAttrReq(int pid,LionAttrType type)
    {
        if (View)
        {
            return;
        }

        // Kept for OnResp, which opens the window later and needs the category the request was
        // made with.
        curShowType = type;

        BaseProxy<LionProxy>.Instance.SendLionAttrReq(pid);
    }

    void AddEvent()
    {
        if (View)
        {
            View.AddListener(LionAttrWindow.PreClose, OnPreClose);
        }
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(LionAttrWindow.PreClose, OnPreClose);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        // Clearing View here is what lets the next SHOW_LION_ATTR_WND request and its response go
        // through.
        View = null;
    }


    void HandleShowLionAttrWnd(LionAttrType type)
    {

    }

    internal void OnResp(SoltaTo.PB.Proto.LionAttrResp resp)
    {
        if (View)
        {
            return;
        }
        
        // A character ID of 0 marks the response as invalid: a toast is shown and no window opens.
        if (resp.character_id == 0)
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT(UIUtil.XLAT("Invalid_req")));
            return;
        }
        Singleton<UIMgr>.Instance.PushUIAsync<LionAttrWindow>("Prefabs/UI/Panel/WorldMap/LionAttr Panel", (a) =>
        {
            if (a != null)
            {
                View = a;
                AddEvent();
                a.RefreshView(resp, curShowType);
            }
            return;
        },
        UIMgr.Layer.UI);
    }
}
