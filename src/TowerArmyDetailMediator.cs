/*
 * Mediator that opens and feeds the tower army detail window. A show_tower_army_detail
 * notification carrying a WarnPlayer opens the window once, requests its detail from TowerProxy
 * and records that id as CurProgressId on TowerMediator. A tower_army_detail_refresh notification
 * passes the server reply to the window. UpdateProgress refreshes the shown entry from a newer
 * list, and the window's PreClose event tears this state down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

public class TowerArmyDetailMediator : BaseMediator<TowerArmyDetailMediator, TowerArmyDetailWindow>
{
    private WarnPlayer data;

    public TowerArmyDetailMediator() : base(null)
    {
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// Listeners are removed before View is nulled because RemoveEvent reads View. Resetting
    /// CurProgressId to 0 clears the id recorded when the window opened.
    /// </summary>
    private void OnPreClose()
    {
        this.RemoveEvent();
        this.View = null;
        this.data = null;
        TowerMediator.Instance.CurProgressId = 0;
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("show_tower_army_detail");
        list.Add("tower_army_detail_refresh");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_tower_army_detail":
                notification.Receive<WarnPlayer>(this.HandleOpenWnd);
                break;
            case "tower_army_detail_refresh":
                notification.Receive<WarnDetailResp>(this.HandleRefreshWnd);
                break;
            default:
                break;
        }
    }

    private void HandleRefreshWnd(WarnDetailResp detail)
    {
        if (detail == null)
        {
            return;
        }
       
        if (View)
        {
            View.DrawDetail(detail);
        }
    }

    private void HandleOpenWnd(WarnPlayer _data)
    {
        // Only one detail window is allowed at a time; a second open request is logged and
        // dropped.
        if (this.View != null)
        {
            Debuger.LogError("window TowerArmyDetailWindow allready exist!!");
            return;
        }

        this.data = _data;
        // The detail request and CurProgressId are set only after the window has loaded; a null
        // view leaves View unset.
        Singleton<UIMgr>.Instance.PushUIAsync<TowerArmyDetailWindow>("Prefabs/UI/Panel/Tower/TowerArmyDetail Panel", (view)=> 
        {
            if (view != null)
            {
                this.View = view;
                this.AddEvent();
                BaseProxy<TowerProxy>.Instance.SendWarnDetailReq(_data.id);
                TowerMediator.Instance.CurProgressId = _data.id;
                view.ProcessSpyItem(_data);
            }
        }, UIMgr.Layer.UI);
    }

    internal void UpdateProgress(List<WarnPlayer> list)
    {
        if (this.View == null)
        {
            return;
        }
        // Matches entries by id against the one currently shown. If the list no longer holds it,
        // the window keeps its last data.
        WarnPlayer target = null;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == this.data.id)
            {
                target = list[i];
                break;
            }
        }
        if (target != null)
        {
            this.data = target;
            this.View.ProcessSpyItem(this.data);
        }
    }
}
