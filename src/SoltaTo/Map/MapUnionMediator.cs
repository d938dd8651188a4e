/*
 * Turns union-building, rally and magic-mine notifications from the UI into window openings and
 * server requests on the world map. HandleNotification sends each name listed in
 * ListNotificationInterests to a private handler and unwraps a typed body where one is carried.
 * Most handlers read the currently clicked tile from the tile grid singleton, check its type or
 * look up its union-building entity, then open a window or call a proxy with the tile's server id.
 * Several flows take two steps: a first notification opens a window and stores context in a field
 * or a singleton, and a later Start or End notification sends the request that uses it.
 */
using SoltaTo.Entity;
using System.Linq;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;

namespace SoltaTo.Map
{

    public class MapUnionMediator : BaseMediator<MapUnionMediator, MonoBehaviour>
    {
        /// <summary>
        /// Set by HandlePlaceEntity and read by HandlePlaceEntityEnd, so MessagePlaceEntity has to
        /// arrive before MessagePlaceEntityEnd. A null TerritoryVO in the first step leaves any
        /// earlier plan in place.
        /// </summary>
        private TerritoryVO unionBuildingPlan;

        /// <summary>
        /// Built with a null view component; every handler works through singletons, proxies and
        /// notifications rather than a view.
        /// </summary>
        public MapUnionMediator() : base(null)
        {
        }

        /// <summary>
        /// Each name here also needs a case in HandleNotification; a name added only here falls to
        /// the default branch and is ignored.
        /// </summary>
        public override IList<string>  ListNotificationInterests()
        {
            return new List<string>() {
                "LauchMassSelectSoldiers",
                "JionMassSelectSoldiers",
                "MassingAttack",
                "JoinMassingAttack",
                "MessagePlaceEntity",
                "MessagePlaceEntityEnd",
                "MessageQueryUnionBuildingDetail",
                "MessageQueryUnionBuildingSoldiers",
                "MessageBuildUnionBuilding",
                "StartBuildUnionBuilding",
                "MessageGarrisonSoliders",
                "StartGarrisonSoliders",
                "MessageReinforce",
                "StartReinforce",
                "MessageDesmantleUnionBuilding",
                "StartDesmantleUnionBuilding",
                "MessageLookUnionBuilding",
                "MessageMagicMineInvest",
                "MessageMagicMineCharge",
                "MessageMagicMineActive",
                "MessageMaintainUnionBuilding",
                "MessageCheckExplain",
                "MessageCheckSuperMine",
            };
        }

        /// <summary>
        /// Cases that name a type hand Receive a handler that takes that body: an int convene time,
        /// a JoinMassVO or a TerritoryVO. The other handlers take no arguments and read their
        /// context from the clicked tile or from singletons.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "LauchMassSelectSoldiers":
                    {
                        notification.Receive<int>(this.HandleLauchMassSelectSoldiers);
                    }
                    break;
                case "JionMassSelectSoldiers":
                    {
                        notification.Receive<JoinMassVO>(this.HandleJionMassSelectSoldiers);
                    }
                    break;
                case "MassingAttack":
                    {
                        notification.Receive(this.HandleMassingAttack);
                    }
                    break;
                case "JoinMassingAttack":
                    {
                        notification.Receive(this.HandleJoinMassingAttack);
                    }
                    break;
                case "MessagePlaceEntity":
                    {
                        notification.Receive<TerritoryVO>(this.HandlePlaceEntity);
                    }
                    break;
                case "MessagePlaceEntityEnd":
                    {
                        notification.Receive(this.HandlePlaceEntityEnd);
                    }
                    break;
                case "MessageQueryUnionBuildingDetail":
                    {
                        notification.Receive(this.HandleQueryUnionBuildingDetail);
                    }
                    break;
                case "MessageQueryUnionBuildingSoldiers":
                    {
                        notification.Receive(this.HandleQueryUnionBuildingSoldiers);
                    }
                    break;
                case "MessageBuildUnionBuilding":
                    {
                        notification.Receive(this.HandleBuildUnionBuilding);
                    }
                    break;
                case "StartBuildUnionBuilding":
                    {
                        notification.Receive(this.HandleStartBuildUnionBuilding);
                    }
                    break;
                case "MessageGarrisonSoliders":
                    {
                        notification.Receive(this.HandleGarrisonSoliders);
                    }
                    break;
                case "StartGarrisonSoliders":
                    {
                        notification.Receive(this.HandleStartGarrisonSoliders);
                    }
                    break;
                case "MessageReinforce":
                    {
                        notification.Receive(this.HandleReinforce);
                    }
                    break;
                case "StartReinforce":
                    {
                        notification.Receive(this.HandleStartReinforce);
                    }
                    break;
                case "MessageDesmantleUnionBuilding":
                    {
                        notification.Receive(this.HandleDesmantleUnionBuilding);
                    }
                    break;
                case "StartDesmantleUnionBuilding":
                    {
                        notification.Receive(this.HandleStartDesmantleUnionBuilding);
                    }
                    break;
                case "MessageLookUnionBuilding":
                    {
                        notification.Receive(this.HandleLookUnionBuilding);
                    }
                    break;
                case "MessageMagicMineInvest":
                    {
                        notification.Receive(this.HandleMagicMineInvest);
                    }
                    break;
                case "MessageMagicMineCharge":
                    {
                        notification.Receive(this.HandleMagicMineCharge);
                    }
                    break;
                case "MessageMagicMineActive":
                    {
                        notification.Receive(this.HandleMagicMineActive);
                    }
                    break;
                case "MessageMaintainUnionBuilding":
                    {
                        notification.Receive(this.HandleMaintainUnionBuilding);
                    }
                    break;
                case "MessageCheckExplain":
                    {
                        notification.Receive(this.HandleCheckExplain);
                    }
                    break;
                case "MessageCheckSuperMine":
                    {
                        notification.Receive(this.HandleCheckSuperMine);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// First step of placement: the plan is kept for the End step, the normal placement window
        /// is shown, and the plan's BuildID is published so the object to place can be loaded.
        /// </summary>
        void HandlePlaceEntity(TerritoryVO vo)
        {
            if (vo == null)
            {
                return;
            }
            Debuger.Log("放置");
            unionBuildingPlan = vo;
            AppFacade.Instance.SendNotification("ShowPlaceWindow", MoveCityType.Normal);
            AppFacade.Instance.SendNotification("MessagePlaceLoadObject", unionBuildingPlan.BuildID);
        }

        /// <summary>
        /// Takes the tile grid's CurrentCenterTopPos at the moment the player confirms as the
        /// layout position. When the stored PlanID is -1, no request is sent.
        /// </summary>
        void HandlePlaceEntityEnd()
        {
            Debuger.Log("放置完成");
            Vector2 newPos = Singleton<TileGridDataMgr>.Instance.CurrentCenterTopPos;
            int planId = unionBuildingPlan.PlanID;
            if (planId != -1)
            {
                MapUnionProxy.Instance.SendLayoutBuildReq(newPos, planId);
            }
        }
        /// <summary>
        /// Only a clicked tile of type UnionBuilding triggers the detail request; other tiles and
        /// an empty selection do nothing.
        /// </summary>
        void HandleQueryUnionBuildingDetail()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData != null && tileData.Type == (int)MapEntityType.UnionBuilding)
            {
                MapUnionProxy.Instance.SendReadBuildingReq(tileData.ServerID);
            }
        }
        /// <summary>
        /// One notification serves two entity types. A union building asks for its garrisoned
        /// soldiers and a monster tile asks for its defense list; any other type does nothing.
        /// </summary>
        void HandleQueryUnionBuildingSoldiers()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("当前选中的格子信息为NULL");
                return;
            }
            if (tileData.Type == (int)MapEntityType.UnionBuilding)
            {
                MapUnionProxy.Instance.SendReadBuildSoldierReq(tileData.ServerID);
            }
            else if (tileData.Type == (int)MapEntityType.Monster)
            {
                MapUnionProxy.Instance.SendDefenseListReq(tileData.ServerID);
            }
        }
        /// <summary>
        /// Only checks that a tile is selected. The tile type is checked later, when
        /// StartBuildUnionBuilding sends the request.
        /// </summary>
        void HandleBuildUnionBuilding()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("未点中联盟建造");
                return;
            }
            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.BuildUnionBuilding);
        }
        /// <summary>
        /// Second step of building. It sends the entity's own ServerID, so the union building has
        /// to be loaded in MapEntityMgr and not merely be present on the tile.
        /// </summary>
        void HandleStartBuildUnionBuilding()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData != null && tileData.Type == (int)MapEntityType.UnionBuilding)
            {
                UnionBuildingEntity entity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tileData.ServerID);
                if (entity)
                {
                    MapUnionProxy.Instance.SendBuildingReq(entity.EntityVO.ServerID);
                }
            }
        }
        /// <summary>
        /// Opens the march window without checking the selection; StartGarrisonSoliders later
        /// requires a UnionBuilding tile.
        /// </summary>
        void HandleGarrisonSoliders()
        {
            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.GarrisonSoliders);
        }
        void HandleStartGarrisonSoliders()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData != null && tileData.Type == (int)MapEntityType.UnionBuilding)
            {
                MapUnionProxy.Instance.SendGarrisonReq(tileData.ServerID);
            }
        }
        /// <summary>
        /// Reinforcing applies to monster tiles: this step fetches defense info, and StartReinforce
        /// later joins the defense using the same tile server id.
        /// </summary>
        void HandleReinforce()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData != null && tileData.Type == (int)MapEntityType.Monster)
            {
                MapUnionProxy.Instance.SendDefenseInfoReq(tileData.ServerID);
            }
        }
        void HandleStartReinforce()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData != null && tileData.Type == (int)MapEntityType.Monster)
            {
                MapUnionProxy.Instance.SendJoinDefReq(tileData.ServerID);
            }
        }
        void HandleDesmantleUnionBuilding()
        {
            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.DesmantleUnionBuilding);
        }
        /// <summary>
        /// Dismantling is sent through MarchProxy as a conquest march with the UnionDismantle
        /// action, not through MapUnionProxy.
        /// </summary>
        void HandleStartDesmantleUnionBuilding()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData != null && tileData.Type == (int)MapEntityType.UnionBuilding)
            {
                MarchProxy.Instance.SendConquestReq(tileData.ServerID, (int)MarchActionType.UnionDismantle);
            }
        }
        /// <summary>
        /// The look window has no body and opens only when the clicked tile resolves to a loaded
        /// union building entity.
        /// </summary>
        void HandleLookUnionBuilding()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("未点中联盟建造");
                return;
            }
            UnionBuildingEntity entity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tileData.ServerID);
            if (entity)
            {
                AppFacade.Instance.SendNotification("ShowBuildLookWnd");
            }
        }
        /// <summary>
        /// The invest window notification carries no body. The build id reaches it through
        /// MagicMineDataMgr.BuildID, which is set first.
        /// </summary>
        void HandleMagicMineInvest()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("未点中联盟建造");
                return;
            }
            Singleton<MagicMineDataMgr>.Instance.BuildID = tileData.ServerID;
            AppFacade.Instance.SendNotification("ShowMagicMineInvestWin");
        }
        /// <summary>
        /// Charge and Active open the same window with the same build id and WorldProp data; they
        /// differ only in the State value.
        /// </summary>
        void HandleMagicMineCharge()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("未点中联盟建造");
                return;
            }
            UnionBuildingEntity entity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tileData.ServerID);
            if (entity)
            {
                ActiveInvestVO vo = new ActiveInvestVO();
                vo.BuildID = tileData.ServerID;
                vo.State = ActiveInvestState.PowerInto;
                vo.BuildData = entity.EntityVO.WorldProp;
                AppFacade.Instance.SendNotification("ShowActiveInvestWin", vo);
            }
        }
        void HandleMagicMineActive()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("未点中联盟建造");
                return;
            }
            UnionBuildingEntity entity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tileData.ServerID);
            if (entity)
            {
                ActiveInvestVO vo = new ActiveInvestVO();
                vo.BuildID = tileData.ServerID;
                vo.State = ActiveInvestState.Active;
                vo.BuildData = entity.EntityVO.WorldProp;
                AppFacade.Instance.SendNotification("ShowActiveInvestWin", vo);
            }
        }
        /// <summary>
        /// Opens the march window with the BuildUnionBuilding type, the same type
        /// HandleBuildUnionBuilding uses.
        /// </summary>
        void HandleMaintainUnionBuilding()
        {
            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.BuildUnionBuilding);
        }
        /// <summary>
        /// First step of launching a rally: the convene time is stored in MapMarchDataCenter, and
        /// HandleMassingAttack reads it back when MassingAttack arrives.
        /// </summary>
        void HandleLauchMassSelectSoldiers(int conveneTime)
        {
            Singleton<MapMarchDataCenter>.Instance.MassingAttackConveneTime = conveneTime;
            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.MassAttack);
        }

        /// <summary>
        /// The join context is stored for HandleJoinMassingAttack, which reads EnemyCastleID and
        /// MassID from it; a null vo leaves any earlier context in place.
        /// </summary>
        void HandleJionMassSelectSoldiers(JoinMassVO vo)
        {
            if (vo == null)
            {
                Debuger.LogError("JoinMassVO is null");
                return;
            }
            Singleton<MapMarchDataCenter>.Instance.JoinMassVo = vo;
            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.JoinMassAttack);
        }

        /// <summary>
        /// The target is the clicked tile's server id. A server id of 0 is treated as no target,
        /// and nothing is sent.
        /// </summary>
        void HandleMassingAttack()
        {
            int castleId = 0;
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("空地不能集结");
                return;
            }
            castleId = tileData.ServerID;
            if (castleId == 0)
            {
                return;
            }
            BaseProxy<MarchProxy>.Instance.SendGroupToReq(castleId, Singleton<MapMarchDataCenter>.Instance.MassingAttackConveneTime, (int)MarchActionType.LaunchRallyAttack);
        }

        /// <summary>
        /// Depends on JionMassSelectSoldiers having stored a JoinMassVO first; the chosen troops
        /// come from FlagSoldiersDic in the same data center.
        /// </summary>
        void HandleJoinMassingAttack()
        {
            int castleId = Singleton<MapMarchDataCenter>.Instance.JoinMassVo.EnemyCastleID;
            int massId = Singleton<MapMarchDataCenter>.Instance.JoinMassVo.MassID;
            // Only entries with a positive SelectNum are sent, each keyed by config id and marked
            // with state FLAG. For example, {101: 5 selected, 102: 0 selected} produces a single
            // SoldierInfo with cfg_id 101 and num 5.
            List<SoltaTo.PB.Proto.SoldierInfo> soldiers = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic.Where(x => x.Value.SelectNum > 0).Select(x => (new SoltaTo.PB.Proto.SoldierInfo { id = x.Value.ServerID, cfg_id = x.Key, num = x.Value.SelectNum, soldier_state = SoltaTo.PB.Proto.SoldierInfo.Soldier_State.FLAG })).ToList();
            MassProxy.Instance.SendJoinGroupFightingReq(massId, castleId, (int)MarchActionType.PartakeRally, soldiers);
        }
      
        void HandleCheckExplain()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("未点中联盟建造");
                return;
            }
            UnionBuildingEntity entity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tileData.ServerID);
            if (entity)
            {
                // Formats the localized ViewOthers text with the owning union's name and the
                // building's localized name, and shows it in a message box with only an OK button.
                Singleton<UIMgr>.Instance.MsgBox(string.Format(UIUtil.XLAT("ViewOthers"),entity.EntityVO.PlayerInfo.union_name,UIUtil.XLAT(entity.EntityVO.WorldProp.Name)), MsgBoxType.MBBT_OK, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Unlike the other union-building windows, the super mine window gets the clicked TileData
        /// itself as its body; the entity lookup only gates whether it opens.
        /// </summary>
        void HandleCheckSuperMine()
        {
            TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
            if (tileData == null)
            {
                Debuger.LogError("未点中联盟建造");
                return;
            }
            UnionBuildingEntity entity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tileData.ServerID);
            if (entity)
            {
                AppFacade.Instance.SendNotification<TileData>("ShowUnionSuperMine", tileData);
            }
        }

    }
}
