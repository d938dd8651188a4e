/*
 * Drives the union super mine window from notifications. A ShowUnionSuperMine notification opens
 * SuperMineWnd asynchronously, and once it exists the selected tile is stored in SuperMineMgr. The
 * window's load-complete signal then starts the server reads. Mine data refreshes the info view
 * and starts the per-second timer, and troop data refreshes the troop panel. View is set only
 * inside the open callback and cleared when the window reports PreClose, so the handlers that use
 * it check it first. Dismantle and quit-entity both close the window, and dismantle also asks the
 * server to destroy the clicked building.
 */
using UnityEngine;
using System.Collections;
using SoltaTo.PB.Proto;
using SoltaTo.Map;
using PureMVC.Interfaces;

public class SuperMineMediator : BaseMediator<SuperMineMediator,SuperMineWnd>
{
    public SuperMineMediator() : base(null)
    {
    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        var list = new System.Collections.Generic.List<string>();
        list.Add("ShowUnionSuperMine");
        list.Add("MessageQuitEntity");
        list.Add("MsgReadSuperMineResp");
        list.Add("MsgReadBuildSoldierResp");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowUnionSuperMine" :
                notification.Receive<TileData>(HandleShowUnionSuperMine);
                break;
            case "MsgReadSuperMineResp" :
                notification.Receive<ReadSuperMineResp>(HandleReadSuperMineResp);
                break;
            case "MsgReadBuildSoldierResp" :
                notification.Receive<ReadBuildSoldierResp>(HandleReadBuildSoldierResp);
                break;
            case "MessageQuitEntity" :
                notification.Receive(HandleQuitEntity);
                break;
            default :
                break;
        }
    }

    /// <summary>
    /// Subscribes to the window's four signals. It is called only after View is assigned in the
    /// open callback.
    /// </summary>
    private void AddEvent()
    {
        if(null != View)
        {
            View.AddListener(SuperMineWnd.PreClose, OnPreClose);
            View.AddListener(SuperMineWnd.msg_load_complete, OnLoadComplete);
            View.AddListener(SuperMineWnd.msg_dismantle, OnDismantle);
            View.AddListener(SuperMineWnd.msg_buff, OnBuff);
        }
    }

    private void RemoveEvent()
    {
        if(null != View)
        {
            View.RemoveListener(SuperMineWnd.PreClose, OnPreClose);
            View.RemoveListener(SuperMineWnd.msg_load_complete, OnLoadComplete);
            View.RemoveListener(SuperMineWnd.msg_dismantle, OnDismantle);
            View.RemoveListener(SuperMineWnd.msg_buff, OnBuff);
        }
    }
    
    private void OnPreClose()
    {
        // Listeners are removed while View is still set, because RemoveEvent does nothing once
        // View is null. Clearing View afterwards makes later responses skip the closed window.
        RemoveEvent();
        View = null;
    }

    private void HandleReadBuildSoldierResp(ReadBuildSoldierResp resp)
    {
        if(null == resp)
        {
            return ;
        }

        // Troop data is requested only after the troop panel has loaded and broadcast
        // msg_load_complete, so the window's soldier panel exists when this refresh runs.
        if(null != View)
        {
            View.RefreshTroopView(resp);
        }
    }

    private void HandleReadSuperMineResp(ReadSuperMineResp resp)
    {
        if(null == resp)
        {
            return ;
        }

        if(null != View)
        {
            View.RefreshInfoView(resp);
            // The timer starts here rather than on open, because RefreshInfoView has just seeded
            // the counters it steps.
            View.RegisterTimer();
            SendCollectMemberNetReq(resp);
        }
    }

    private void SendCollectMemberNetReq(ReadSuperMineResp resp)
    {
        bool isSelfCollect = SuperMineMgr.Instance.IsCollect;
        // For a player who is not collecting, troop data is fetched only when someone is gathering
        // (non-zero total speed). A collecting player already asked for it in SendNetReq, so each
        // mine response leads to at most one troop read.
        if(!isSelfCollect
        && resp.total_produce_speed != 0)
        {
            BaseProxy<MapUnionProxy>.Instance.SendReadBuildSoldierReq(SuperMineMgr.Instance.CurTileData.ServerID);
        }
    }

    private void HandleShowUnionSuperMine(TileData tileData)
    {
        // The attribute type is set before the null check, so it changes even when no tile
        // arrives.
        SoldierDataMgr.Instance.CurLionAttrType = LionAttrType.Resource;
        if(null == tileData)
        {
            return ;
        }

        UIMgr.Instance.PushUIAsync<SuperMineWnd>("Prefabs/UI/Panel/WorldMap/SuperMine Panel", (view) => {
            if(null != view)
            {
                // The shared selection is written only once the window exists. IsCollect must be
                // set here because SendNetReq, HandleReadSuperMineResp and the window timer read
                // it later.
                SuperMineMgr.Instance.CurTileData = tileData;
                SuperMineMgr.Instance.CurClickBuildID = SuperMineMgr.Instance.CurTileData.ServerID;
                SuperMineMgr.Instance.IsCollect
                    = TileGridDataMgr.Instance.IsSelfCollectingSuperMine(SuperMineMgr.Instance.CurTileData);
                View = view;
                AddEvent();
                // RefreshResIcon reads CurClickBuildID, so it must follow the assignments above.
                // LoadTroopPanel ends by broadcasting msg_load_complete, which leads to
                // SendNetReq.
                View.RefreshResIcon();
                View.LoadTroopPanel();
            }
        }, UIMgr.Layer.UI);
    }

    private void HandleQuitEntity()
    {
        if(null != View)
        {
            UIMgr.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }

    private void OnDismantle()
    {
        if(null != View)
        {
            UIMgr.Instance.PopUI(View, UIMgr.Layer.UI);
        }

        // The destroy request uses the id held in SuperMineMgr, which stays set after the window
        // is popped.
        BaseProxy<MapUnionProxy>.Instance.SendUnForceDestoryBuildReq(SuperMineMgr.Instance.CurClickBuildID);
    }

    private void OnLoadComplete()
    {
        SendNetReq();
    }

    private void OnBuff()
    {
        AppFacade.Instance.SendNotification<BuffType>("showCityGainSubWin", BuffType.ResGatherup);
    }

    private void SendNetReq()
    {
        // The mine read is always sent, and the troop read is added only for a collecting player.
        BaseProxy<MapUnionProxy>.Instance.SendReadSuperMineReq(SuperMineMgr.Instance.CurTileData.ServerID);
        if(SuperMineMgr.Instance.IsCollect)
        {
            BaseProxy<MapUnionProxy>.Instance.SendReadBuildSoldierReq(SuperMineMgr.Instance.CurTileData.ServerID);
        }
    }
}
