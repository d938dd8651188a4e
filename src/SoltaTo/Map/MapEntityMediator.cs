/*
 * Turns map-related server responses and pushes into changes to the client map. HandleNotification
 * drops every notification unless the current scene is the map, then routes each message name to a
 * typed handler. Entities are created or destroyed through MapEntityMgr, marches through
 * MapMarchMgr, and resource-field and map-event data are rebroadcast on GlobalEventMgr. Full view
 * updates create lines directly. Incremental line messages go through CreateLines, which first
 * removes or adjusts existing rally and return marches, then creates the new march and may hide it
 * for three seconds. DestroyLine decides, per march kind, whether to trigger the march's action,
 * keep it, or remove it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.Entity;
using SoltaTo.Map.UI;

namespace SoltaTo.Map
{
	/// <summary>
	/// Built with a null view component; it keeps no map state of its own and works only through
	/// singleton managers.
	/// </summary>
	public class MapEntityMediator : BaseMediator<MapEntityMediator, MonoBehaviour>
	{
		public Action OnUpdateEntityCompelete;

		public MapEntityMediator()
			: base(null)
		{
		}

        /// <summary>
        /// Each name listed here needs a matching case in HandleNotification; a name present in
        /// only one of the two is either never delivered or never handled.
        /// </summary>
        public override IList<string> ListNotificationInterests()
		{
			return new List<string>
		{
			"MsgEventUpdateViewResp",
            "MsgEventReadFieldResp",
			"MsgEventNewEntityResp",
			"MsgEventDestoryEntityResp",
            "MsgEventMapEventResp",
			"MsgEventNewLineResp",
			"MsgEventDestoryLineResp",
            "MessageWorldEntityDetail",

            "MsgPushUpdateViewEntity",
            "MsgPushUpdateViewLine"
		};
		}

		public override void HandleNotification(INotification notification)
		{
			// Responses that arrive while another scene such as the city is active are dropped,
			// not queued.
			if (Singleton<SceneMgr>.Instance.CurrSceneType != SceneType.Map)
			{
				return;
			}
			switch (notification.Name)
			{
				case "MsgEventUpdateViewResp":
					notification.Receive<UpdateViewResp>(HandleUpdateView);
					break;
                case "MsgEventReadFieldResp":
                    notification.Receive<ReadFieldResp>(HandleReadFieldResp);
                    break;
				case "MsgEventMapEventResp":
					notification.Receive<MapEventResp>(HandleMapEventResp);
					break;
				case "MsgEventNewEntityResp":
					notification.Receive<NewEntityResp>(HandleNewEntityResp);
					break;
				case "MsgEventDestoryEntityResp":
					notification.Receive<DestoryEntityResp>(HandleDestoryEntityResp);
					break;
				case "MsgEventNewLineResp":
					notification.Receive<NewLineResp>(HandleNewLineResp);
					break;
				case "MsgEventDestoryLineResp":
					notification.Receive<DestoryLineResp>(HandleDestoryLineResp);
					break;
                case "MessageWorldEntityDetail":
                    // This message carries no payload; the handler reads the currently clicked
                    // tile instead.
                    notification.Receive(HandleWorldEntityDetail);
                    break;

                case "MsgPushUpdateViewEntity":
                    notification.Receive<PushUpdateViewEntity>(HandleMsgPushUpdateViewEntity);
                    break;
                case "MsgPushUpdateViewLine":
                    notification.Receive<PushUpdateViewLine>(HandleMsgPushUpdateViewLine);
                    break;
			}
		}

        // 处理地图实体视角更新协议
        private void HandleUpdateView(UpdateViewResp resp)
        {
            if (resp == null)
            {
                Debuger.LogError("UpdateViewResp Is Null");
                return;
            }

            // 实体
            for (int i = 0; i < resp.entitys.Count; ++i)
            {
                MapEntity entity = resp.entitys[i];
                if (entity != null)
                {
                    Singleton<MapEntityMgr>.Instance.CreateMapEntity(entity);
                }
            }

            // 行军线
            for (int i = 0; i < resp.lines.Count; ++i)
            {
                ArmyLine line = resp.lines[i];
                if (line != null)
                {
                    // Lines in a full view update go straight to CreateMapMarch, bypassing the
                    // rally and return handling that CreateLines applies to incremental line
                    // messages.
                    Singleton<MapMarchMgr>.Instance.CreateMapMarch(line);
                }
            }

            // Territories are only logged, with their center and two corner positions; nothing
            // here stores them.
            for (int i = 0; i < resp.territories.Count; ++i)
            {
                MapTerritory home = resp.territories[i];
                Debuger.Log("<color=red>连萌令弟性息:(" + home.center.x + "," + home.center.y + ")====(" + home.ltpos.x + "," + home.ltpos.y + ")====(" + home.rbpos.x + "," + home.rbpos.y + ")</color>");
            }

            // Runs once after both creation loops, so it sees the updated set of entities and
            // marches.
            Singleton<MapScenceController>.Instance.ClearInVisable();
        }

        // 处理查询资源田生产信息协议
        private void HandleReadFieldResp(ReadFieldResp resp)
        {
            if (resp == null)
            {
                return;
            }

            // The raw response is wrapped in ResFieldProductionInfo before it is broadcast, so
            // listeners receive the wrapper, not the protocol object.
            Singleton<GlobalEventMgr>.Instance.Broadcast<ResFieldProductionInfo>("MessageQueryResField", new ResFieldProductionInfo(resp));
        }

		// 地图事件
		private void HandleMapEventResp(MapEventResp resp)
		{
			if (resp == null)
			{
				return;
			}
			// Each event is broadcast separately as MessageMapEvent, in server order; an empty
			// list broadcasts nothing.
			for (int i = 0; i < resp.events.Count; ++i)
			{
				MapEvent me = resp.events[i];
                Debuger.Log("======HandleMapEventResp====>>>>>>:::"+me.type);
                Singleton<GlobalEventMgr>.Instance.Broadcast<MapEvent>("MessageMapEvent", me);
			}
		}

        // 处理地图实体视角新增协议
		private void HandleNewEntityResp(NewEntityResp resp)
		{
			if (resp == null)
			{
				return;
			}

			for (int i = 0; i < resp.entitys.Count; ++i)
			{
				MapEntity entity = resp.entitys[i];
                if (entity != null)
                {
                    Singleton<MapEntityMgr>.Instance.CreateMapEntity(entity);
                }
			}
		}

        // 处理地图实体视角删除协议
		private void HandleDestoryEntityResp(DestoryEntityResp resp)
		{
			if (resp == null)
			{
				return;
			}

			// Ids go straight to DestroyMapEntity; nothing here checks that an entity with that id
			// exists.
			for (int i = 0; i < resp.ids.Count; ++i)
			{
				int id = resp.ids[i];
				Singleton<MapEntityMgr>.Instance.DestroyMapEntity(id);
			}
		}

        // 处理地图实体行军线视角新增协议
		private void HandleNewLineResp(NewLineResp resp)
		{
			if (resp == null)
			{
				Debuger.LogError("NewLineResp Is Null");
				return;
			}

			// Unlike full view updates, new lines pass through CreateLines for the rally and
			// return handling.
			CreateLines(resp.lines);
		}

        // 处理地图实体行军线视角删除协议
		private void HandleDestoryLineResp(DestoryLineResp resp)
		{
			if (resp == null)
			{
				Debuger.LogError("DestoryLineResp Is Null");
				return;
			}

			for (int i = 0; i < resp.ids.Count; ++i)
			{
				// Each id goes through DestroyLine, which may keep the march alive or trigger its
				// action instead of removing it.
				DestroyLine(resp.ids[i]);
			}
		}

		/// <summary>
		/// 创建行军线
		/// </summary>
        private void CreateLines(List<ArmyLine> armyLines)
		{
			for (int i = 0; i < armyLines.Count; ++i)
			{
				ArmyLine line = armyLines[i];
				if (line != null)
				{
					// The VO is built from the raw line only to test the rally conditions before
					// creation; the later checks read march.EntityVO from the created march.
					MarchRootVO vo = new MarchRootVO(line);

                    //发起集结进攻返回
                    if (vo.ActionType == MarchActionType.LaunchRallyAttack &&
                        vo.IsBack.Value == true &&
                        vo.Progress.pass_time <= 0 && vo.Progress.line_pos_rate > 0 && vo.Progress.speed <= 1)
                    {
                        March rallyMarch = Singleton<MapMarchMgr>.Instance.GetMapMarch(vo.ServerID);
                        // The return flag is cleared only when the march already exists.
                        if (rallyMarch != null)
                        {
                            rallyMarch.EntityVO.IsBack = false;
                        }
                        DestroyLine(vo.ServerID);
                    }

                    //发起集结时 发起者主的返回线
                    if (vo.ActionType == MarchActionType.LaunchRallyAttack &&
                        vo.IsBack.Value == true &&
                        vo.Progress.pass_time > 0 && vo.Progress.line_pos_rate > 0 &&
                        vo.Progress.speed <= 1)
                    {
                        Singleton<MapMarchMgr>.Instance.DestroyMapMarch(vo.ServerID);
                    }

                    //集结行军时  参与者主的返回线
                    if (vo.ActionType == MarchActionType.PartakeRallyAttack
                        && vo.IsBack.Value == true)
                    {
                        if (vo.Progress.pass_time <= 0
                            || (vo.Progress.pass_time > 0 && vo.Progress.line_pos_rate > 0))
                        {
                            Singleton<MapMarchMgr>.Instance.DestroyMapMarch(vo.ServerID);
                        }
                    }

                    // PartakeRally returns follow the same removal rule as participant rally
                    // attack returns.
                    if (vo.ActionType == MarchActionType.PartakeRally
                        && vo.IsBack.Value == true)
                    {
                        if (vo.Progress.pass_time <= 0
                            || (vo.Progress.pass_time > 0 && vo.Progress.line_pos_rate > 0))
                        {
                            Singleton<MapMarchMgr>.Instance.DestroyMapMarch(vo.ServerID);
                        }
                    }

					// 创建行军线
					March march = Singleton<MapMarchMgr>.Instance.CreateMapMarch(line);

					// 点击实体造成行军到战斗后会有行军线的返回
                    if (march != null && march.EntityVO.ActionType == MarchActionType.Attack 
                        && march.EntityVO.StepType == MarchStepType.Return
                        && march.EntityVO.Progress.pass_time <= 0 && march.EntityVO.Progress.total_time > 0)
                    {
                        Debuger.Log("战斗时创建的返回的行军线:" + march.EntityVO.ServerID);
                        // 点击其他玩家实体
                        Vector2 pos = march.EntityVO.StartPos;
                        // The march's StartPos selects the tile whose occupant is checked.
                        TileData tile = Singleton<TileGridDataMgr>.Instance[pos];
                        if (tile != null)
                        {
                            MapBuildingEntity mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(tile.ServerID);
                            // The three lookups are independent, so a tile matching more than one
                            // kind schedules more than one delayed Show; each Hide is paired with
                            // its own.
                            if (mapBuildingEntity)
                            {
                                march.Hide();
                                Singleton<TimeDataMgr>.Instance.DelayedExecute(3.0f, () =>
                                {
                                    march.Show();
                                });
                            }

                            UnionBuildingEntity unionBuildingEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tile.ServerID);
                            if (unionBuildingEntity)
                            {
                                march.Hide();
                                Singleton<TimeDataMgr>.Instance.DelayedExecute(3.0f, () =>
                                {
                                    march.Show();
                                });
                            }

                            // 点击怪兽
                            MonsterEntity monsterEntity = Singleton<MapEntityMgr>.Instance.GetMapMonsterEntity(tile.ServerID);
                            if (monsterEntity)
                            {
                                march.Hide();
                                Singleton<TimeDataMgr>.Instance.DelayedExecute(3.0f, () =>
                                {
                                    march.Show();
                                });
                            }
                        }
                    }

                    //当发起者的集结行军 行军结束战斗之后返回的状态 返回线
                    if (march != null &&
                        march.EntityVO.ActionType == MarchActionType.LaunchRallyAttack &&
                        march.EntityVO.IsBack.Value == true &&
                        vo.Progress.pass_time <= 0 && vo.Progress.line_pos_rate > 0 && vo.Progress.speed <= 1)
                    {
                        Vector2 pos = march.EntityVO.StartPos;
                        TileData tile = Singleton<TileGridDataMgr>.Instance[pos];
                        if (tile != null)
                        {
                            MapBuildingEntity mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(tile.ServerID);
                            if (mapBuildingEntity)
                            {
                                march.Hide();
                                Singleton<TimeDataMgr>.Instance.DelayedExecute(3.0f, () =>
                                {
                                    march.Show();
                                });
                            }

                            UnionBuildingEntity unionBuildingEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tile.ServerID);
                            if (unionBuildingEntity)
                            {
                                march.Hide();
                                Singleton<TimeDataMgr>.Instance.DelayedExecute(3.0f, () =>
                                {
                                    march.Show();
                                });
                            }

                            // 点击怪兽
                            MonsterEntity monsterEntity = Singleton<MapEntityMgr>.Instance.GetMapMonsterEntity(tile.ServerID);
                            if (monsterEntity)
                            {
                                march.Hide();
                                Singleton<TimeDataMgr>.Instance.DelayedExecute(3.0f, () =>
                                {
                                    march.Show();
                                });
                            }
                        }
                    }
				}
				// Runs once per loop iteration, null lines included, rather than once after the
				// loop.
				Singleton<MapScenceController>.Instance.ClearInVisable();
			}
		}

        /// <summary>
        /// 销毁行军线
        /// </summary>
        /// <param name="id"></param>
		private void DestroyLine(int id)
		{
			March march = Singleton<MapMarchMgr>.Instance.GetMapMarch(id);
            if (march != null)
            {
                Debuger.Log("<color=red>玩家的返回状态:" + (march.EntityVO.IsBack ?? false) + "</color>");
            }
            else
            {
                // When no march has the given id, the same id plus 1000000000 is tried; march can
                // still be null after this, and the later branches then fall to plain removal by
                // id.
                march = Singleton<MapMarchMgr>.Instance.GetMapMarch(id + 1000000000);
            }


			// 是否镜头在观察
            March currentCameraLookAtMarch = Singleton<MapScenceController>.Instance.CurrentCameraLookAtMarch;
			// If the camera is following this march, its popup menu is hidden before the march is
			// acted on or removed.
			if (currentCameraLookAtMarch != null && currentCameraLookAtMarch.EntityVO != null 
                && march != null && march.EntityVO != null)
			{
                if (currentCameraLookAtMarch.EntityVO.ServerID == march.EntityVO.ServerID)
				{
					Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
				}
			}

            // Forward attacks are never removed in this branch. OnAction is called once per
            // matching occupant of the target tile, and with no match nothing happens to the
            // march.
            if (march != null
                && march.EntityVO.ActionType == MarchActionType.Attack 
                && march.EntityVO.StepType == MarchStepType.Forward) // 如果是进攻
            {
                // 攻占万人巢的直接触发战斗
                Vector2 pos = march.EntityVO.TargetPos;
                TileData tile = Singleton<TileGridDataMgr>.Instance[pos];
                if (tile != null)
                {
                    MapBuildingEntity mapBuildingEntity = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(tile.ServerID);
                    if (mapBuildingEntity)
                    {
                        march.OnAction();
                    }

                    UnionBuildingEntity unionBuildingEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tile.ServerID);
                    if (unionBuildingEntity)
                    {
                        march.OnAction();
                    }

                    // 攻击怪兽触发战斗
                    MonsterEntity monsterEntity = Singleton<MapEntityMgr>.Instance.GetMapMonsterEntity(tile.ServerID);
                    if (monsterEntity)
                    {
                        march.OnAction();
                    }
                }
            }
            else if (march != null && march.EntityVO.ActionType == MarchActionType.LaunchRallyAttack 
                && march.EntityVO.IsBack.Value == false) // 如果是发起者集结
            {
                    // 销毁发起者集结的行军线不销毁。让它继续走
                    march.OnAction();
            }
            else if (march != null && march.EntityVO.ActionType == MarchActionType.LaunchRallyAttack
                && march.EntityVO.IsBack.Value == true) // 如果是发起者集结的返回
            {
                // Removal uses the offset id even when the march was found under the plain id.
                Singleton<MapMarchMgr>.Instance.DestroyMapMarch(id + 1000000000);
            }
            else if (march != null && march.EntityVO.ActionType == MarchActionType.Reinforce 
                && march.EntityVO.StepType == MarchStepType.Forward) // 如果是联盟驻守
            {
                if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map)
                {
                    Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("AidArrived"));
                }
                Debuger.Log("收到销毁行军线的消息:" + id + "时间:" + DataUtil.ConvertUnixTime(Singleton<TimeDataMgr>.Instance.ServerTime));
                Singleton<MapMarchMgr>.Instance.DestroyMapMarch(id);
            }
            else
            {
                Debuger.Log("收到销毁行军线的消息:" + id + "时间:" + DataUtil.ConvertUnixTime(Singleton<TimeDataMgr>.Instance.ServerTime));
                Singleton<MapMarchMgr>.Instance.DestroyMapMarch(id);
            }
		}


        /// <summary>
        /// 世界点位详细信息消息
        /// </summary>
        private void HandleWorldEntityDetail()
        {
            // Reads the tile last clicked, so the result depends on the selection at the moment
            // the message arrives.
            TileData pTileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;

            if (pTileData == null)
            {
                Debuger.LogError("未点中实体");
                return;
            }

            // Resource fields open the occupy description window. Union buildings open the magic
            // mine window only when the building is loaded and its child kind is MagicMine; the
            // tile's server id is stored in MagicMineDataMgr before the notification is sent.
            // Other types do nothing.
            if (pTileData.Type == (int)MapEntityType.ResourceField)
            {
                AppFacade.Instance.SendNotification("ShowResourceFieldOccupyDescriptionWindow");
        }
            else if (pTileData.Type == (int)MapEntityType.UnionBuilding)
            {
                UnionBuildingEntity unionBuildEntity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(pTileData.ServerID);

                if (unionBuildEntity && unionBuildEntity.EntityVO.WorldProp.Child == (byte)SoltaTo.Entity.UnionBuildEnum.MagicMine)
                {
                    Singleton<MagicMineDataMgr>.Instance.BuildID = pTileData.ServerID;

                    AppFacade.Instance.SendNotification("ShowMagicMineNoActiveWin");
                }
            }
        }
      
        // 处理地图实体视角更新协议
        private void HandleMsgPushUpdateViewEntity(PushUpdateViewEntity resp)
        {
            if (resp == null)
            {
                Debuger.LogError("PushUpdateViewEntity Is Null");
                return;
            }

            // 实体
            for (int i = 0; i < resp.entitys.Count; ++i)
            {
                MapEntity entity = resp.entitys[i];
                if (entity != null)
                {
                    Singleton<MapEntityMgr>.Instance.CreateMapEntity(entity);
                }
            }

            // 行军线
            for (int i = 0; i < resp.lines.Count; ++i)
            {
                ArmyLine line = resp.lines[i];
                if (line != null)
                {
                    Singleton<MapMarchMgr>.Instance.CreateMapMarch(line);
                }
            }

            for (int i = 0; i < resp.territories.Count; ++i)
            {
                MapTerritory home = resp.territories[i];
                Debuger.Log("<color=red>连萌令弟性息:(" + home.center.x + "," + home.center.y + ")====(" + home.ltpos.x + "," + home.ltpos.y + ")====(" + home.rbpos.x + "," + home.rbpos.y + ")</color>");
            }

            Singleton<MapScenceController>.Instance.ClearInVisable();
        }

        // 处理地图实体行军线视角更新协议
        private void HandleMsgPushUpdateViewLine(PushUpdateViewLine resp)
        {
            if (resp == null)
            {
                Debuger.LogError("PushUpdateViewLine Is Null");
                return;
            }

            CreateLines(resp.lines);
        }

	}
}
