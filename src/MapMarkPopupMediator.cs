/*
 * Opens the mark popup for a map tile and turns its widget/ensureBtn event into a mark request.
 * The open notification carries the tile position as a Vector2. That position is described through
 * MapDataUtil and passed with it to the window once the window loads. Listeners are added on load
 * and removed on PreClose, which also drops the View reference.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;


public class MapMarkPopupMediator : BaseMediator<MapMarkPopupMediator, MapMarkPopupWindow>
{

    public MapMarkPopupMediator() : base(null)
    {

    }

    /// <summary>
    /// Payload for the popup window's Review call; the open handler always sets serverId to 0.
    /// </summary>
    public class MapMarkInfo
    {
        public int serverId = 0;
        public Vector2 tilePos = Vector2.zero;
        public string describe = string.Empty;
    }


    #region 生命周期

    public override IList<string> ListNotificationInterests()
    {
        List<string> interests = new List<string>();
        interests.Add(MapMarkPublic.OpenMapMarkPopupWindow);

        return interests;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case MapMarkPublic.OpenMapMarkPopupWindow:
                notification.Receive<Vector2>(HandleOpenMapMarkWindow);
                break;
            default:
                break;
        }
    }

    #endregion

    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("view is null!");
            return;
        }

        View.AddListener<MapLabel>("widget/ensureBtn", OnFavorite);
        View.AddListener("PreClose", OnCloseWindow);
    }

    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("view is null!");
            return;
        }

        View.RemoveListener<MapLabel>("widget/ensureBtn", OnFavorite);
        View.RemoveListener("PreClose", OnCloseWindow);
    }

    private void OnCloseWindow()
    {
        RemoveEvent();
        View = null;
    }

    // 收藏位置
    private void OnFavorite(MapLabel info)
    {
        // The request is sent and the success toast shown at once, without waiting for the reply;
        // the cache changes later when MarkLocationResp arrives.
        BaseProxy<MapMarkProxy>.Instance.SendMarkLocationReq(info);
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Mark_Success"));
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }
    
    /// <param name="pos"> 二维</param>
    private void HandleOpenMapMarkWindow(Vector2 pos)
    {
        string describe = SoltaTo.Map.MapDataUtil.HandlePosInfo(pos);

        MapMarkInfo info = new MapMarkInfo()
        {
            serverId = 0,
            tilePos = pos,
            describe = describe
        }; 
        // View is assigned before AddEvent, since AddEvent logs and returns when View is null.
        Singleton<UIMgr>.Instance.PushUIAsync<MapMarkPopupWindow>("Prefabs/UI/Panel/MapMark/MapMarkPop Panel", (win) =>
        {
            if (win != null)
            {
                View = win;
                AddEvent();
                win.Review(info);
            }
        }, UIMgr.Layer.UI);
    }
}
