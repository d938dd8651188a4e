/*
 * Turns map UI commands into server requests and follow-up notifications. HandleNotification
 * routes each message name to a handler. Most handlers read shared selection state from singleton
 * managers, such as the clicked tile, the selected march root and the player's castle config,
 * rather than the notification payload. Coordinate jumps either switch from the city with GoToMap
 * or broadcast GlobalTransmitCoordinate with a follow-up callback. Move-city flows first open the
 * place window and send the request only when a later end message arrives, using the position
 * chosen there.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.Map.UI;
using UnityEngine;
using SoltaTo.Entity;

namespace SoltaTo.Map
{
    /// <summary>
    /// Built with a null view component; unlike MapEntityMediator, it handles messages in any
    /// scene.
    /// </summary>
    public class MapMediator : BaseMediator<MapMediator, MonoBehaviour>
    {
        public MapMediator() : base(null)
        {
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                "TransmitCoordinate",
                "CallBackMarchArmy",
                "CallBackMarchArmyInQueue",
                "MessageAttackEntity",
                "MessageMassingAttackEntity",
                "SendUpdateViewReq",
                "ShowLordDetailWindow",
                "MessageMoveCity",
                "MessageMapInvitedMoveCity",
                "MessageMapMoveCityEnd",
                "MessageMoveCityToTerritoryEnd",
                "MessageMapRandMoveCity",
                "MessageQueryMarchSoliderDetail",
            };
        }

        /// <summary>
        /// There is no scene check here, so these commands also run outside the map; only
        /// HandleTransmitCoordinate branches on the scene.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "TransmitCoordinate":
                    notification.Receive<CurrentCoordinateVO>(HandleTransmitCoordinate);
                    break;

                case "CallBackMarchArmy":
                    notification.Receive(HandleCallBackMarchArmy);
                    break;

                case "CallBackMarchArmyInQueue":
                    notification.Receive<MapMarchQueueVO>(HandleCallBackMarchArmyInQueue);
                    break;

                case "MessageAttackEntity":
                    notification.Receive(HandleAttackEntity);
                    break;

                case "MessageMassingAttackEntity":
                    notification.Receive(HandleMassingAttackEntity);
                    break;

                case "SendUpdateViewReq":
                    notification.Receive<Vector2>(HandleSendUpdateViewReq);
                    break;

                case "ShowLordDetailWindow":
                    notification.Receive(HandleShowLordDetailWindow);
                    break;

                case "MessageMoveCity":
                    notification.Receive(HandleMapMoveCity);
                    break;

                case "MessageMapInvitedMoveCity":
                    notification.Receive(HandleInvitedMapMoveCity);
                    break;

                case "MessageMapMoveCityEnd":
                    notification.Receive(HandleMapMoveCityEnd);
                    break;

                case "MessageMoveCityToTerritoryEnd":
                    notification.Receive(HandleMoveCityToTerritoryEnd);
                    break;

                case "MessageMapRandMoveCity":
                    notification.Receive(HandleMapRandMoveCity);
                    break;

                case "MessageQueryMarchSoliderDetail":
                    notification.Receive(HandleMessageQueryMarchSoliderDetail);
                    break;
            }
        }

        private void HandleTransmitCoordinate(CurrentCoordinateVO vo)
        {
            if (vo == null)
            {
                return;
            }

            // Invalid coordinates show a message box and stop before any scene change.
            if (!Singleton<TileGridDataMgr>.Instance.IsTilePosValid(vo.X, vo.Y))
            {
                Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("InvalidCoordinates"), MsgBoxType.MBBT_OK, string.Empty, string.Empty);
                return;
            }

            // From the city, the payload is handed to GoToMap. Any other scene shows the main
            // window and jumps directly.
            if(Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City)
            {
                AppFacade.Instance.SendNotification<CurrentCoordinateVO>("GoToMap", vo);
            }
            else
            {
                AppFacade.Instance.SendNotification("ShowMainWindow");
                TransmitCoordinate(vo);
            }
        }

        // 处理地图行军界面召回图标按钮
        private void HandleCallBackMarchArmy()
        {
            // A selected march root takes priority and routes recall through the recall window;
            // without one, the clicked tile decides the request.
            if (Singleton<MapMarchMgr>.Instance.CurrentMarchRoot)
            {
                AppFacade.Instance.SendNotification("ShowRecallWindow");
            }
            else
            {
                TileData tile = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
                if (tile != null)
                {
                    MapBuildingEntity mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(tile.ServerID);
                    if (mapBuildingEntity)
                    {
                        // A map building whose type is UnionBuilding recalls defenders by the
                        // building's own server id; other buildings send a quit request with the
                        // tile's server id.
                        if (mapBuildingEntity.EntityVO.Type == (int)MapEntityType.UnionBuilding)
                        {
                            int uid = mapBuildingEntity.EntityVO.ServerID;
                            BaseProxy<MapUnionProxy>.Instance.SendRecallDefenseReq(uid);
                        }
                        else
                        {
                            BaseProxy<MarchProxy>.Instance.SendQuitEntityReq(tile.ServerID);
                        }
                    }

                    // This check is independent of the one above, so a tile matching both lookups
                    // sends two requests.
                    UnionBuildingEntity unionBuildingEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tile.ServerID);
                    if (unionBuildingEntity)
                    {
                        BaseProxy<MarchProxy>.Instance.SendQuitEntityReq(tile.ServerID);
                    }
                }
            }
        }

        // 处理地图行军界面召回队列图标按钮
        private void HandleCallBackMarchArmyInQueue(MapMarchQueueVO queueObj)
        {
            if (Singleton<MapMarchMgr>.Instance.CurrentMarchRoot)
            {
                AppFacade.Instance.SendNotification("ShowRecallWindow");
            }
            else
            {
                // A null queue entry with no selected march does nothing. Defense recall is sent
                // only for a reinforce march to a union building; every other case quits by target
                // id.
                if (queueObj != null)
                {
                    MapBuildingEntity mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(queueObj.TargetID);
                    if (mapBuildingEntity && mapBuildingEntity.EntityVO.Type == (int)MapEntityType.UnionBuilding
                        && queueObj.ActionType == MarchActionType.Reinforce)
                    {
                        BaseProxy<MapUnionProxy>.Instance.SendRecallDefenseReq(queueObj.TargetID);
                    }
                    else
                    {
                        BaseProxy<MarchProxy>.Instance.SendQuitEntityReq(queueObj.TargetID);
                    }
                }
            }
        }

        private void HandleAttackEntity()
        {
            // Attacks on a protected castle stop at a message box; otherwise the march window
            // opens with MarchWindowType.None.
            if (Singleton<TileGridDataMgr>.Instance.IsCurrentClickCastleProtected())
            {
                Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("ProtectTips"), MsgBoxType.MBBT_OK, string.Empty, string.Empty);
                return;
            }
			AppFacade.Instance.SendNotification<MarchWindowType>("ShowMarchWindow", MarchWindowType.None);
        }

        private void HandleMassingAttackEntity()
        {
            // Uses the same protection check as a single attack, but starts a mass instead of
            // opening the march window.
            if (Singleton<TileGridDataMgr>.Instance.IsCurrentClickCastleProtected())
            {
                Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("ProtectTips"), MsgBoxType.MBBT_OK, string.Empty, string.Empty);
                return;
            }
            AppFacade.Instance.SendNotification("StartMass");
        }

        private void HandleSendUpdateViewReq(Vector2 pos)
        {
            // Vector2.zero is treated as no position, so a request for tile (0,0) is never sent.
            if(pos != Vector2.zero)
            {
                BaseProxy<MapProxy>.Instance.SendUpdateViewReq(pos);
            }
        }

        /// <summary>
        /// 传送到特定的地图坐标
        /// </summary>
        /// <param name="vo"></param>
        private void TransmitCoordinate(CurrentCoordinateVO vo)
        {
            if (vo == null)
            {
                Debuger.LogError("地图坐标传送过程错误");
                return;
            }
            // 确认传送之后的广播
            Action callback = delegate()
            {
                // IsSimulateClickTile alone is not enough; a QueueType of 0 falls through to the
                // later checks.
                if (vo.IsSimulateClickTile && vo.QueueType != 0)  // 需要模拟点击那片地
                {
                    Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
                    Singleton<MapScenceController>.Instance.SimulateClickTile(new Vector2(vo.X, vo.Y));
                }
                else if (vo.IsInvitedMoveCity)
                {
                    AppFacade.Instance.SendNotification("MessageMapInvitedMoveCity");
                }else if (vo.IsPlaceEntity && vo.TerritoryVO != null)
                {
                    AppFacade.Instance.SendNotification<TerritoryVO>("MessagePlaceEntity", vo.TerritoryVO);
                }
            };
            Singleton<GlobalEventMgr>.Instance.Broadcast<int, int, Action>("GlobalTransmitCoordinate", vo.X, vo.Y, callback);
        }

        /// <summary>
        /// 显示玩家的联盟详情
        /// </summary>
        private void HandleShowLordDetailWindow()
        {
            // A uid of 0 means no player is selected, and nothing opens; otherwise IsSelf chooses
            // between the own-lord and other-lord windows.
            int uid = MapDataUtil.GetCurrentClickedPalyerID();
            if (uid != 0)
            {
                bool isSelf = Singleton<UserDataMgr>.Instance.IsSelf(uid);
                if (isSelf)
                {
                    AppFacade.Instance.SendNotification<int>("show_lord_detail_win", uid);
                }
                else
                {
                    AppFacade.Instance.SendNotification<int>("show_other_lord_detail_win", uid);
                }
            }
        }

        /// <summary>
        /// 使用道具迁城
        /// </summary>
        private void HandleMapMoveCity()
        {
            Debuger.Log("迁城");
            int configID = Singleton<TileGridDataMgr>.Instance.SelfCastleCfgID;
            // With a castle config id of 0, the place window is not opened and no object is
            // loaded.
            if (configID != 0)
            {
                AppFacade.Instance.SendNotification<MoveCityType>("ShowPlaceWindow", MoveCityType.Normal);
                AppFacade.Instance.SendNotification<int>("MessagePlaceLoadObject", configID);
            }
        }


        /// <summary>
        /// 地图盟主邀请迁城
        /// </summary>
        private void HandleInvitedMapMoveCity()
        {
            Debuger.Log("邀请迁城");
            int configID = Singleton<TileGridDataMgr>.Instance.SelfCastleCfgID;
            if (configID != 0)
            {
                // Same flow as the item move, but opens the place window in Invited mode.
                AppFacade.Instance.SendNotification<MoveCityType>("ShowPlaceWindow", MoveCityType.Invited);
                AppFacade.Instance.SendNotification<int>("MessagePlaceLoadObject", configID);
            }
        }

        /// <summary>
        /// 使用道具迁城处理
        /// </summary>
        private void HandleMapMoveCityEnd()
        {
            Debuger.Log("迁城结束");
            
            // The item move sends CurrentCenterTopPos, while the territory move below sends
            // CurrentCenterPos.
            Vector2 selectPos = Singleton<TileGridDataMgr>.Instance.CurrentCenterTopPos;
            BaseProxy<MapProxy>.Instance.SendMoveCityReq(selectPos);
        }

        /// <summary>
        /// 回应盟主邀请迁城
        /// </summary>
        private void HandleMoveCityToTerritoryEnd()
        {
            Debuger.Log("盟主邀请迁城结束");
            Vector2 pos = Singleton<TileGridDataMgr>.Instance.CurrentCenterPos;
            BaseProxy<MapProxy>.Instance.SendMoveCityToTerritoryReq(pos);
        }

        /// <summary>
        /// 使用随机迁城
        /// </summary>
        private void HandleMapRandMoveCity()
        {
            Debuger.Log("使用随机迁城");
            BaseProxy<MapProxy>.Instance.SendRandMoveCityReq();
        }

        /// <summary>
        /// 打开行军兵种详情
        /// 1.已经出征，点击已经出征的行军单位
        /// 2.正在盟军集结的单位
        /// </summary>
        private void HandleMessageQueryMarchSoliderDetail()
        {
            // A selected march root opens the troop detail window; otherwise only a clicked union
            // building tile sends a read request, and other tiles do nothing.
            if (Singleton<MapMarchMgr>.Instance.CurrentMarchRoot)
            {
                AppFacade.Instance.SendNotification("ShowMarchTroopDetailWindow");
            }
            else
            {
                TileData tile = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;

                if (tile != null && tile.Type == (int)MapEntityType.UnionBuilding)
                {
                    BaseProxy<MapUnionProxy>.Instance.SendReadBuildSoldierReq(tile.ServerID);
                }
            }
        }
    }
}
