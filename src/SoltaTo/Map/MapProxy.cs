/*
 * Bridges map messages from the game server and the PureMVC notification bus for the world map.
 * OnRegister pairs each request type with the handler for its response and subscribes to server
 * pushes. The Send methods build a request packet, turning Unity Vector2 coordinates into integer
 * protocol positions, and send it on the game connection. Most handlers republish the response
 * unchanged as a named notification for mediators. The three city-relocation handlers update the
 * shared tile grid singleton themselves: they clear the castle's footprint at its old tile, stamp
 * the same tile data at the new position and record SelfCastlePos.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using SoltaTo.PB.Proto;
using PureMVC.Interfaces;

namespace SoltaTo.Map
{

    public class MapProxy : BaseProxy<MapProxy>
    {
        public Action OnUpdateEntityCompelete;

        /// <summary>
        /// Must run before any Send call so that responses find their handlers. AddMapping ties a
        /// request type to the handler for its response, while AddPushListen handles messages the
        /// server sends without a request.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();

            AddMapping<UpdateViewReq, UpdateViewResp>(HandleUpdateViewResp);
            AddMapping<RemoveViewReq, RemoveViewResp>(HandleRemoveViewResp);
            AddMapping<ReadFieldReq, ReadFieldResp>(HandleReadFieldResp);
            AddMapping<MoveCityReq, MoveCityResp>(HandleMoveCityResp);
            AddMapping<RandMoveCityReq, RandMoveCityResp>(HandleRandMoveCityResp);// 瞬移返回
            AddMapping<MoveCityToTerritoryReq, MoveCityToTerritoryResp>(HandleMoveCityToTerritoryResp);
            AddPushListen<MapEventResp>(HandleMapEventResp);
            AddPushListen<NewEntityResp>(HandleNewEntityResp);
            AddPushListen<DestoryEntityResp>(HandleDestoryEntityResp);
            AddPushListen<PushUpdateViewEntity>(HandlePushUpdateViewEntity);
            AddPushListen<PushUpdateViewLine>(HandlePushUpdateViewLine);
        }

        public void SendUpdateViewReq(Vector2 pos)
        {
            // Casting to int truncates toward zero, so (3.9, -1.7) becomes (3, -1); the move-city
            // requests below convert positions the same way.
            SendUpdateViewReq(new SoltaTo.PB.Proto.Position { x = (int)pos.x, y = (int)pos.y });
        }
        public void SendUpdateViewReq(SoltaTo.PB.Proto.Position pos)
        {
            // The answer arrives as UpdateViewResp, and HandleUpdateViewResp republishes it as
            // MsgEventUpdateViewResp.
            UpdateViewReq package = new UpdateViewReq();
            package.center = pos;
            SendRequest(package, ConnectType.Game);
            Debuger.Log("=====SendUpdateViewReq===>>>>>>" + pos.x + ":" + pos.y);
        }
        void HandleUpdateViewResp(UpdateViewResp resp)
        {
            AppFacade.Instance.SendNotification("MsgEventUpdateViewResp", resp);
        }
        public void SendRemoveViewReq()
        {
            RemoveViewReq package = new RemoveViewReq();
            SendRequest(package, ConnectType.Game);
        }
        void HandleRemoveViewResp(RemoveViewResp resp)
        {

        }
        /// <summary>
        /// The response echoes this id along with production speed, current output and start time,
        /// which HandleReadFieldResp logs and republishes.
        /// </summary>
        public void SendReadFieldReq(int id)
        {
            ReadFieldReq package = new ReadFieldReq();
            package.id = id;
            SendRequest(package, ConnectType.Game);
        }
      
        public void SendMoveCityReq(Vector2 pos)
        {
            MoveCityReq package = new MoveCityReq();
            package.pos = new SoltaTo.PB.Proto.Position { x = (int)pos.x, y = (int)pos.y };
            SendRequest(package, ConnectType.Game);
        }
        /// <summary>
        /// No position is sent: the destination comes back in RandMoveCityResp and is applied by
        /// HandleRandMoveCityResp.
        /// </summary>
        public void SendRandMoveCityReq()
        {
            RandMoveCityReq package = new RandMoveCityReq();
            SendRequest(package, ConnectType.Game);
        }

        public void SendMoveCityToTerritoryReq(Vector2 pos)
        {
            MoveCityToTerritoryReq package = new MoveCityToTerritoryReq();
            package.pos = new SoltaTo.PB.Proto.Position { x = (int)pos.x, y = (int)pos.y };
            SendRequest(package, ConnectType.Game);
        }
      
        void HandleReadFieldResp(ReadFieldResp resp)
        {
            Debuger.Log("<color=green>HandleReadFieldResp======>资源田ID:" + resp.id + "=======资源田采集速度:" + resp.produce_speed + "=========当前产量:" + resp.produce_value + "========起始时间:" + resp.time + "</color>");
            AppFacade.Instance.SendNotification("MsgEventReadFieldResp", resp);
        }
        /// <summary>
        /// Server pushes are forwarded unchanged under fixed notification names, so any mediator
        /// listening for these names receives the raw protocol object.
        /// </summary>
        void HandleMapEventResp(MapEventResp resp)
        {
            AppFacade.Instance.SendNotification("MsgEventMapEventResp", resp);
        }
        void HandleNewEntityResp(NewEntityResp resp)
        {
            AppFacade.Instance.SendNotification("MsgEventNewEntityResp", resp);
        }
        void HandleDestoryEntityResp(DestoryEntityResp resp)
        {
            AppFacade.Instance.SendNotification("MsgEventDestoryEntityResp", resp);
        }

        /// <summary>
        /// Relocation order matters: the old tile data is read before ResetTileData clears the old
        /// footprint, then reapplied at the new position with the same range. If the castle entity
        /// is not loaded, only SelfCastlePos changes.
        /// </summary>
        void HandleMoveCityResp(MoveCityResp resp)
        {
            // A null response or position stops here, before any grid state is touched.
            if(resp == null || resp.pos == null)
            {
                Debuger.LogError("HandleMoveCityResp is null");
                return;
            }
            Vector2 pos = new Vector2(resp.pos.x, resp.pos.y);
            Debuger.Log("迁完城之后位置["+pos.x+","+pos.y+"]");
            
            int selfID = Singleton<TileGridDataMgr>.Instance.SelfCastleID;
            MapBuildingEntity selfEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(selfID);
            if (selfEntity)
            {
                Vector2 oldTilePos = selfEntity.EntityVO.TilePosition;
                // Captured before the reset below, because the reset clears the tiles around
                // oldTilePos.
                TileData tileData = Singleton<TileGridDataMgr>.Instance[oldTilePos];
                Singleton<TileGridDataMgr>.Instance.ResetTileData(oldTilePos, selfEntity.EntityVO.WorldProp.Range);
                Singleton<TileGridDataMgr>.Instance.SetTileData(tileData, pos, selfEntity.EntityVO.WorldProp.Range);
            }
            Singleton<TileGridDataMgr>.Instance.SelfCastlePos = pos;
            
            // After each successful move, an empty list is passed to the tower mediator's
            // warning-reminder push.
            BaseMediator<TowerMediator, MonoBehaviour>.Instance.NetWarnRemindPush(new List<int>());
        }
        void HandleRandMoveCityResp(RandMoveCityResp resp)
        {
            if(resp == null || resp.pos == null)
            {
                Debuger.LogError("HandleRandMoveCityResp is null");
                return;
            }
            Vector2 pos = new Vector2(resp.pos.x, resp.pos.y);
            // The grid footprint moves only while the map scene is current; SelfCastlePos below is
            // updated in every scene.
            if(Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map)
            {
                int selfID = Singleton<TileGridDataMgr>.Instance.SelfCastleID;
                MapBuildingEntity selfEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(selfID);
                if(selfEntity)
                {
                    Vector2 oldTilePos = selfEntity.EntityVO.TilePosition;
                    TileData tileData = Singleton<TileGridDataMgr>.Instance[oldTilePos];
                    Singleton<TileGridDataMgr>.Instance.ResetTileData(oldTilePos, selfEntity.EntityVO.WorldProp.Range);
                    Singleton<TileGridDataMgr>.Instance.SetTileData(tileData, pos, selfEntity.EntityVO.WorldProp.Range);
                }
            }         
            Singleton<TileGridDataMgr>.Instance.SelfCastlePos = pos;

            // Runs after the grid and castle position are already updated, and publishes the
            // destination as TransmitCoordinate with IsSimulateClickTile set.
            CurrentCoordinateVO vo = new CurrentCoordinateVO();
            vo.X = resp.pos.x;
            vo.Y = resp.pos.y;
            vo.IsSimulateClickTile = true;
            AppFacade.Instance.SendNotification("TransmitCoordinate", vo);
        }


        /// <summary>
        /// Same footprint move and SelfCastlePos update as HandleMoveCityResp, with no notification
        /// or reminder push afterwards.
        /// </summary>
        void HandleMoveCityToTerritoryResp(MoveCityToTerritoryResp resp)
        {
            Vector2 pos = new Vector2(resp.pos.x, resp.pos.y);
            
            int selfID = Singleton<TileGridDataMgr>.Instance.SelfCastleID;
            MapBuildingEntity selfEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(selfID);
            if (selfEntity)
            {
                Vector2 oldTilePos = selfEntity.EntityVO.TilePosition;
                TileData tileData = Singleton<TileGridDataMgr>.Instance[oldTilePos];
                Singleton<TileGridDataMgr>.Instance.ResetTileData(oldTilePos, selfEntity.EntityVO.WorldProp.Range);
                Singleton<TileGridDataMgr>.Instance.SetTileData(tileData, pos, selfEntity.EntityVO.WorldProp.Range);
            }
            Singleton<TileGridDataMgr>.Instance.SelfCastlePos = pos;
        }
        void HandlePushUpdateViewEntity(PushUpdateViewEntity resp)
        {
            AppFacade.Instance.SendNotification("MsgPushUpdateViewEntity", resp);
        }

        void HandlePushUpdateViewLine(PushUpdateViewLine resp)
        {
            AppFacade.Instance.SendNotification("MsgPushUpdateViewLine", resp);
        }

    }
}
