/*
 * Sends the map mark requests on the game connection and routes each response into
 * MapMarkDataCenter. OnRegister binds the delete, fetch and mark responses to their handlers. Only
 * the delete handler also sends RefreshMapMarkMainView so that the open list redraws.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using UnityEngine;

public class MapMarkProxy : BaseProxy<MapMarkProxy>
{

    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<DeleteMarkReq, DeleteMarkResp>(HandleDeleteMarkResp);
        AddMapping<FetchMarkReq, FetchMarkResp>(HandleFetchMarkResp);
        AddMapping<MarkLocationReq, MarkLocationResp>(HandleMarkLocationResp);
    }

    #region 删除收藏

    /// <summary>
    /// Vector2 components are cast to int, which truncates toward zero: (3.7, -1.5) is sent as (3,
    /// -1).
    /// </summary>
    public void SendDeleteMarkReq(List<Vector2> poses)
    {
        DeleteMarkReq req = new DeleteMarkReq();

        List<Position> posList = new List<Position>();
        for (int i = 0; i < poses.Count; i++)
        {
            Position pos = new Position()
            {
                x = (int)poses[i].x,
                y = (int)poses[i].y
            };
            posList.Add(pos);
        }

        req.ids.AddRange(posList);
        SendRequest(req, ConnectType.Game, true);
    }

    public void SendDeleteMarkReq(List<Position> poses)
    {
        DeleteMarkReq req = new DeleteMarkReq();
        req.ids.AddRange(poses);
        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// The cache changes before the refresh notification, so the main window re-reads lists that no
    /// longer hold the deleted marks.
    /// </summary>
    private void HandleDeleteMarkResp(DeleteMarkResp resp)
    {
        Singleton<MapMarkDataCenter>.Instance.DeleteMark(resp);
        AppFacade.Instance.SendNotification(MapMarkPublic.RefreshMapMarkMainView);
    }

    #endregion

    #region 拉取收藏

    public void SendFetchMarkReq()
    {
        FetchMarkReq req = new FetchMarkReq();
        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// Seeds the cache that the list window reads on its next tab switch.
    /// </summary>
    private void HandleFetchMarkResp(FetchMarkResp resp)
    {
        Singleton<MapMarkDataCenter>.Instance.NetMarkListInit(resp);
    }

    #endregion

    #region 发送标记

    public void SendMarkLocationReq(string name, int type, Vector2 pos)
    {
        // The float position is truncated to int, as in SendDeleteMarkReq.
        MapLabel label = new MapLabel()
        {
            name = name,
            type = type,
            position = new Position()
            {
                x = (int)pos.x,
                y = (int)pos.y
            }
        };

        MarkLocationReq req = new MarkLocationReq()
        {
            mark = label
        };

        SendRequest(req, ConnectType.Game, true);
    }

    public void SendMarkLocationReq(MapLabel info)
    {
        MarkLocationReq req = new MarkLocationReq()
        {
            mark = info
        };

        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleMarkLocationResp(MarkLocationResp resp)
    {
        // Responses without a mark are dropped; no refresh notification follows the add.
        if (resp == null || resp.mark == null)
        {
            return;
        }

        Singleton<MapMarkDataCenter>.Instance.AddNewMark(resp);
    }

    #endregion
}
