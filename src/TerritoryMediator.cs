/*
 * Opens the union territory window in two steps. A show request only sends the build list request.
 * The window is pushed when the territory response notification arrives, and then TerritoryMgr
 * text data is initialised and the view filled. Placing an entity closes the window, and a refresh
 * notification repositions its items. The window's PreClose detaches the listener and clears View,
 * so later notifications are ignored.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using SoltaTo.Map;

public class TerritoryMediator : BaseMediator<TerritoryMediator,TerritoryWindow>
{
    public TerritoryMediator() : base(null)
    {
    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        var list = new System.Collections.Generic.List<string>();
        list.Add("ShowTerritoryWnd");
        list.Add("MsgUnionTerritoryResp");
        list.Add("MessagePlaceEntity");
        list.Add("RefreshTerritoryItem");
        return list;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case "ShowTerritoryWnd":
                Notification.Receive(HandleShowUnionTerritoryWin);
                break;
            case "MsgUnionTerritoryResp":
                Notification.Receive(HandleMsgUnionTerritoryResp);
                break;
            case "MessagePlaceEntity":
                Notification.Receive(HandleMessagePlaceEntity);
                break;
            case "RefreshTerritoryItem":
                Notification.Receive(HandleRefreshItem);
                break;
            default:
                break;
        }
    }

    private void AddEvent()
    {
        if (null != View)
        {
            View.AddListener(TerritoryWindow.PreClose, OnPreClose);
        }
    }

    private void RemoveEvent()
    {
        if (null != View)
        {
            View.RemoveListener(TerritoryWindow.PreClose, OnPreClose);
        }
    }

    private void OnPreClose()
    {
        // Removal must run before View is cleared, since RemoveEvent skips a null View.
        RemoveEvent();
        View = null;
    }

    private void HandleMessagePlaceEntity()
    {
        // A list entry's place button sends this in the map scene, so the window closes when an
        // entry is placed from the map.
        if (null != View)
            UIMgr.Instance.PopUI(View, UIMgr.Layer.UI);
    }

    private void HandleRefreshItem()
    {
        if (null != View)
            View.RepositionItem();
    }

    private void HandleMsgUnionTerritoryResp()
    {
        UIMgr.Instance.PushUIAsync<TerritoryWindow>("Prefabs/UI/Panel/WorldMap/BuildList/UnionTerritory Panel", (TerritoryWindow p) =>
        {
            View = p;
            AddEvent();
            TerritoryMgr.Instance.InitTxtData();
            View.UpdateView();
        }, UIMgr.Layer.UI);
    }

    private void HandleShowUnionTerritoryWin()
    {
        // The window is not opened here; it opens when MsgUnionTerritoryResp arrives.
        BaseProxy<MapUnionProxy>.Instance.SendUnionBuildListReq();
    }
}
