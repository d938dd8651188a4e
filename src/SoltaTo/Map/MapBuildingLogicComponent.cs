/*
 * Handles player clicks and server events for a map building. Init subscribes OnClick to the
 * global tile-click event for every building, and resource fields also listen for field queries,
 * map events and quit notices, which drive the resource-field state machine taken from the same
 * entity. Destroy removes exactly these listeners using the same type test. Each handler receives
 * every event of its kind and ignores those whose server id differs from this building's.
 */
using SoltaTo;
using SoltaTo.Entity;
using UnityEngine;
using SoltaTo.Map.UI;
using SoltaTo.PB.Table;

namespace SoltaTo.Map
{
    public class MapBuildingLogicComponent : IEntityComponent
    {
        private MapBuildingEntity EntityOwner;

        /// <summary>
        /// State machine of a resource field, looked up in Init. It stays null for other types or
        /// when the entity has none, and the map-event and quit handlers then do nothing.
        /// </summary>
        private MapResFieldFSMComponent fieldFsm;

        public MapBuildingLogicComponent(MapBuildingEntity entity)
        {
            EntityOwner = entity;
        }

        public void Init()
        {
            Singleton<GlobalEventMgr>.Instance.AddListener<TileData>("MessageOnClickTile", OnClick);

            // This type test must match the one in Destroy, or listeners stay registered after the
            // component is destroyed.
            if (EntityOwner.EntityVO.Type == (int)MapEntityType.ResourceField)
            {
                fieldFsm = EntityOwner.GetComponent<MapResFieldFSMComponent>();
                Singleton<GlobalEventMgr>.Instance.AddListener<ResFieldProductionInfo>("MessageQueryResField", OnQueryResField);
                Singleton<GlobalEventMgr>.Instance.AddListener<SoltaTo.PB.Proto.MapEvent>("MessageMapEvent", OnMapEvent);
                Singleton<GlobalEventMgr>.Instance.AddListener<int>("MessageQuitEntity", OnQuitEntity);
            }
        }

        public void Refresh()
        {
            
        }

        public void Update()
        {
            
        }

        /// <summary>
        /// Opens the building's popup menu when the clicked tile carries this building's server id:
        /// castles use a four-grid area, march tents a one-grid area, and resource fields first
        /// pass a level gate.
        /// </summary>
        private void OnClick(TileData tileData)
        {
            if (tileData == null || EntityOwner == null || EntityOwner.EntityVO == null)
            {
                Debuger.LogError("建筑数据丢失");
                return;
            }
            if (tileData.ServerID != EntityOwner.EntityVO.ServerID)
            {
                return;
            }
            Vector2 tilePos = new Vector2();
            if (EntityOwner.EntityVO.Type == (int)MapEntityType.Castle)
            {
                // The castle menu is anchored half a tile further on each axis, so tile (10, 4)
                // becomes (10.5, 4.5).
                tilePos = EntityOwner.EntityVO.TilePosition + Vector2.one / 2;
                Singleton<PopUpMenuMgr>.Instance.OpenPopUpMenu(tilePos, FloorAreaType.FourGrid, true);
            }
            else if (EntityOwner.EntityVO.Type == (int)MapEntityType.MarchTent)
            {
                tilePos = EntityOwner.EntityVO.TilePosition;
                Singleton<PopUpMenuMgr>.Instance.OpenPopUpMenu(tilePos, FloorAreaType.OneGrid, true);
            }
            else if (EntityOwner.EntityVO.Type == (int)MapEntityType.ResourceField)
            {
                // limitLv stays 0 when ResProp is null. With a limit of 5 and castle level 4, a
                // toast shows the required level; at castle level 5 or above, the field is read
                // and the menu opens.
                int limitLv = 0;
                if (EntityOwner.EntityVO.ResProp != null)
                {
                    limitLv = EntityOwner.EntityVO.ResProp.LevelLimit;
                }
                if (limitLv <= Singleton<UserDataMgr>.Instance.CastleLv)
                {
                    // The read request and the menu opening happen together; the yield data
                    // reaches the menu later through OnQueryResField, when a matching
                    // MessageQueryResField event arrives.
                    BaseProxy<MapProxy>.Instance.SendReadFieldReq(EntityOwner.EntityVO.ServerID);

                    tilePos = EntityOwner.EntityVO.TilePosition;
                    Singleton<PopUpMenuMgr>.Instance.OpenPopUpMenu(tilePos, FloorAreaType.OneGrid, true); 
                }
                else
                {
                    Singleton<UIMgr>.Instance.Toast(string.Format(UIUtil.XLAT("ResourceTileOpenLv"), limitLv));
                }
            }
        }

        /// <summary>
        /// Builds gather info from the production report, the item row for ResProp.Type and this
        /// building's VO, caches it on the VO and sends it to the popup menu. Missing VO data or an
        /// unknown item id logs an error and stops.
        /// </summary>
        private void OnQueryResField(ResFieldProductionInfo info)
        {
            if (EntityOwner == null || EntityOwner.EntityVO == null)
            {
                Debuger.LogError("资源田数据丢失");
                return;
            }

            if (info.ServerID != EntityOwner.EntityVO.ServerID)
            {
                return;
            }

            if (EntityOwner.EntityVO.ResProp == null)
            {
                Debuger.LogError("资源田数据丢失");
                return;
            }

            ItemPB itemPbData = TableDataMgr.GetTable<ItemTable>().GetData(EntityOwner.EntityVO.ResProp.Type);
            if(itemPbData == null)
            {
                Debuger.LogError("不存在id为" + EntityOwner.EntityVO.ResProp.Type + "的道具资源");
                return;
            }

            ResFieldGatherInfo gatherInfo = new ResFieldGatherInfo()
            {
                itemPB = itemPbData,
                ProductionInfo = info,
                ResVO = EntityOwner.EntityVO
            };

            EntityOwner.EntityVO.GatherInfo = gatherInfo;
            AppFacade.Instance.SendNotification("UpdateWorldMapPopUpMenuResYield", gatherInfo);
        }

        /// <summary>
        /// Reacts to marches arriving at and leaving this field. Any event aimed here first hides
        /// the popup menu and the occupy description window, even when the march lookup then fails.
        /// </summary>
        private void OnMapEvent(SoltaTo.PB.Proto.MapEvent mapEvent)
        {
            if(mapEvent.dest_id != EntityOwner.EntityVO.ServerID || fieldFsm == null)
            {
                return;
            }
            Singleton<PopUpMenuMgr>.Instance.HidePopUpMenu();
            AppFacade.Instance.SendNotification("HideResourceFieldOccupyDescriptionWindow");

            if(mapEvent.type == SoltaTo.PB.Proto.MapEvent.MapEventType.ENTER)
            {
                March march = Singleton<MapMarchMgr>.Instance.GetMapMarch(mapEvent.src_id);
                if(march == null)
                {
                    return;
                }
                // Own march gives SelfCollecting. A different union, or both sides with union 0,
                // gives EnemyCollecting; the same nonzero union gives FriendCollecting. For
                // example, user union 7 with owner union 7 is friendly, while 0 with 0 is enemy.
                if(march.FootPrint.EntityVO.PlayerInfo.id == Singleton<UserDataMgr>.Instance.UserID)
                {
                    fieldFsm.ChangeState(ResFieldState.SelfCollecting,march.FootPrint.EntityVO.PlayerInfo);
                }
                else if (Singleton<UserDataMgr>.Instance.UnionID != march.FootPrint.EntityVO.PlayerInfo.union_id || (Singleton<UserDataMgr>.Instance.UnionID == 0 && march.FootPrint.EntityVO.PlayerInfo.union_id == 0))
                {
                    fieldFsm.ChangeState(ResFieldState.EnemyCollecting, march.FootPrint.EntityVO.PlayerInfo);
                }
                else
                {
                    fieldFsm.ChangeState(ResFieldState.FriendCollecting, march.FootPrint.EntityVO.PlayerInfo);
                }
            }
            else if(mapEvent.type == SoltaTo.PB.Proto.MapEvent.MapEventType.QUIT)
            {
                fieldFsm.ChangeState(ResFieldState.IdleState);
            }
        }

        /// <summary>
        /// Returns the field to idle when a quit message names this field's server id.
        /// </summary>
        private void OnQuitEntity(int serverId)
        {
            if (serverId != EntityOwner.EntityVO.ServerID || fieldFsm == null)
            {
                return;
            }

            fieldFsm.ChangeState(ResFieldState.IdleState);
        }


        /// <summary>
        /// Unsubscribes before it may drop the owner, because the type test reads the owner's VO.
        /// </summary>
        public void Destroy(bool isDestroyData = true)
        {
            Singleton<GlobalEventMgr>.Instance.RemoveListener<TileData>("MessageOnClickTile", OnClick);
            if (EntityOwner.EntityVO.Type == (int)MapEntityType.ResourceField)
            {
                Singleton<GlobalEventMgr>.Instance.RemoveListener<ResFieldProductionInfo>("MessageQueryResField", OnQueryResField);
                Singleton<GlobalEventMgr>.Instance.RemoveListener<SoltaTo.PB.Proto.MapEvent>("MessageMapEvent", OnMapEvent);
                Singleton<GlobalEventMgr>.Instance.RemoveListener<int>("MessageQuitEntity", OnQuitEntity);
            }
            if (isDestroyData)
            {
                EntityOwner = null;
            }
        }
    }
}
