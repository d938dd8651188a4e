/*
 * Controls the resource trade window for one spotted player. A "show_tower_res_trade" notification
 * opens it unless it is already open. Once the window loads, the mediator hooks its PreClose
 * event, requests the detail for that player's id, records the id as CurProgressId and fills the
 * header. Later detail responses and list updates are pushed into the open window; closing clears
 * the view, the data and CurProgressId.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

using PureMVC.Interfaces;

public class TowerResTradeMediator : BaseMediator<TowerResTradeMediator, TowerResTradeWnd>
{
    WarnPlayer data;

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// The listener is removed before View is cleared, because RemoveEvent needs View to
    /// unsubscribe.
    /// </summary>
    void OnPreClose()
    {
        RemoveEvent();
        View = null;
        data = null;
        TowerMediator.Instance.CurProgressId = 0;
    }

    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }


    public override IList<string> ListNotificationInterests()
    {
        IList<string> list = new List<string>();
        list.Add("show_tower_res_trade");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_tower_res_trade":
                notification.Receive<WarnPlayer>(HandleOpenWnd);
                break;
            default:
                break;
        }
    }

	public void HandleRefreshWnd(WarnDetailResp detail)
    {
        if (detail == null) { return; }
        
        if (View)
        {
            View.DrawDetail(detail);
        }
    }

    void HandleOpenWnd(WarnPlayer _data)
    {
        // Only one instance of the window can be open; a second request is logged and ignored.
        if (View != null)
        {
            Debuger.LogError("window TowerResTradeWnd allready exist!!");
            return;
        }
        data = _data;
        // The window loads asynchronously, so the detail request and CurProgressId are set only
        // after the view exists. This lets the detail response find View set.
        Singleton<UIMgr>.Instance.PushUIAsync<TowerResTradeWnd>("Prefabs/UI/Panel/Tower/TowerResTrade Panel", view =>
        {
            if (view != null)
            {
                View = view;
                AddEvent();
                TowerProxy.Instance.SendWarnDetailReq(_data.id);
                TowerMediator.Instance.CurProgressId = _data.id;
            view.ProcessSpyItem(_data);
            }
        }, UIMgr.Layer.UI);
    }

    internal void UpdateProgress(List<WarnPlayer> list)
    {
        if(View == null)
        {
            return;
        }
        WarnPlayer temp = null;
        // Looks for the entry with the tracked id in a new list and refreshes the header with it.
        // If the id is not in the list, the old data stays.
        for (int i = 0; i < list.Count; i++)
        {
            if(list[i].id == data.id)
            {
                temp = list[i];
                break;
            }
        }
        if (temp != null)
        {
            data = temp;
            View.ProcessSpyItem(data);
        }
    }
}
