/*
 * Runs the search options window and handles the search outcome. A search click announces
 * StartSearching, asks SearchWorldProxy for matching entities, updates the search timer in
 * SearchWorldDataMgr and closes the window. The answer arrives as QUERY_FIND_ENTITY_RESP or
 * COULD_NOT_FIND, and both hide the searching window. A found result also moves the map coordinate
 * to the tile and shows the found-here arrow there.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;

public class SearchWorldOptionsMediator : BaseMediator<SearchWorldOptionsMediator, SearchWorldOptionsWindow>
{
    public override IList<string> ListNotificationInterests()
    {
        var lst = new List<string>();
        lst.Add(NotificationName.OpenSearchWorldOptionsWindow);
        lst.Add(NotificationName.QUERY_FIND_ENTITY_RESP);
        lst.Add(NotificationName.COULD_NOT_FIND);
        return lst; 
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotificationName.OpenSearchWorldOptionsWindow:
                notification.Receive(HandleOpenSearchWorldOptionsWindow);
                break;
            case NotificationName.QUERY_FIND_ENTITY_RESP:
                notification.Receive<FoundEntityVO>(HandleQueryFindEntityResp);
                break;
            case NotificationName.COULD_NOT_FIND:
                notification.Receive(HandleCouldNotFind);
                break;
        }
    }

    private void HandleOpenSearchWorldOptionsWindow()
    {
        // The window loads asynchronously, so View and its listeners are set only in the callback,
        // and only when loading succeeded.
        UIMgr.Instance.PushUIAsync<SearchWorldOptionsWindow>("Prefabs/UI/Panel/SearchWorld/SearchWorldOptions Panel", ui =>
        {
            if (ui != null)
            {
                View = ui;
                AddEvent();
            }

        }, UIMgr.Layer.UI);
    }

    private void HandleQueryFindEntityResp(FoundEntityVO vo)
    {
        // Empty or missing results are logged and dropped before anything else happens.
        if (vo == null || vo.positions == null || vo.positions.Count == 0)
        {
            Debuger.LogError("SearchWorldOptionsMediator HandleQueryFindEntityResp() vo is null!");
            return;
        }

        AppFacade.Instance.SendNotification(NotificationName.HIDE_SEARCHING);

        CurrentCoordinateVO coordinate = new CurrentCoordinateVO();
        // Only the first position is used, and its coordinates are truncated to int, so (12.7,
        // 3.2) gives X 12 and Y 3.
        coordinate.X = (int)vo.positions[0].x;
        coordinate.Y = (int)vo.positions[0].y;
        AppFacade.Instance.SendNotification<CurrentCoordinateVO>(NotificationName.TransmitCoordinate, coordinate);

        AppFacade.Instance.SendNotification<Vector2>(NotificationName.SHOW_FOUND_HERE_ARROW, vo.positions[0]);
    }

    private void HandleCouldNotFind()
    {
        AppFacade.Instance.SendNotification(NotificationName.HIDE_SEARCHING);
        var tip = UIUtil.XLAT("CouldNotFind");
        // The message text comes from the CouldNotFind localization key, shown in an MBBT_OK box.
        UIMgr.Instance.MsgBox(tip, MsgBoxType.MBBT_OK, string.Empty, string.Empty);
    }

    #region  Event
    

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener<int>("msgSearchWorld", OnSearchBtnClick);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<int>("msgSearchWorld", OnSearchBtnClick);
        }
    }

    /// <summary>
    /// Called when the window is about to close. Listeners are removed before View is cleared,
    /// because RemoveEvent needs View to unregister them.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    private void OnSearchBtnClick(int cfgId)
    {
        AppFacade.Instance.SendNotification("StartSearching");
        BaseProxy<SearchWorldProxy>.Instance.SendFindEntityReq(cfgId);
        SearchWorldDataMgr.Instance.UpdateSearchTime();
        if (View)
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
    }

    #endregion
}
