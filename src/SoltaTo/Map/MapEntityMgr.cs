/*
 * Keeps the world map's building, monster and union-building entities, each in its own entity
 * manager keyed by server id. CreateMapEntity routes a server map entity by world type to a
 * creator, which builds the value object and has the manager create the entity. The creator places
 * the object at a tile's centre or bottom point with z 4 and a height sync, then writes a TileData
 * into TileGridDataMgr for the tiles the entity covers. DestroyMapEntity clears those tiles, and
 * the pop-up menu on them, before removing the entity. The clear methods remove either the
 * entities the camera cannot see or all of them, the latter also when the singleton is destroyed.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SoltaTo.Entity;
using SoltaTo.PB.Table;
using SoltaTo.Util;

namespace SoltaTo.Map
{
    public class MapEntityMgr : Singleton<MapEntityMgr>
    {
        #region Enity Data

        /// <summary>
        /// Each manager holds its entities in EntityDict under an int id, which GetEntity,
        /// DestroyEntity and the clear methods below all use.
        /// </summary>
        private EntityMgr<MapBuildingEntity, MapBuildingEntityVO> mapBuildingEntityMgr = new EntityMgr<MapBuildingEntity, MapBuildingEntityVO>();
        private EntityMgr<MonsterEntity, MonsterEntityVO> mapMonsterEntityMgr = new EntityMgr<MonsterEntity, MonsterEntityVO>();
        private EntityMgr<UnionBuildingEntity, UnionBuildingEntityVO> unionBuildingEntityMgr = new EntityMgr<UnionBuildingEntity, UnionBuildingEntityVO>();
        #endregion

        #region base transform cache
        private Transform mapEntityRoot;
        public Transform MapEntityRoot
        {
            get
            {
                // The roots are found by name and cached until the map scene that holds them is
                // gone; a missing scene object throws on access.
                return mapEntityRoot ? mapEntityRoot : (mapEntityRoot = GameObject.Find("MapEntityRoot").transform);
            }
        }

        private Transform mapMarchRoot;
        public Transform MapMarchRoot
        {
            get
            {
                return mapMarchRoot ? mapMarchRoot : (mapMarchRoot = GameObject.Find("MapMarchRoot").transform);
            }
        }

        private Transform mapTerrianRoot;
        public Transform MapTerrianRoot
        {
            get
            {
                return mapTerrianRoot ? mapTerrianRoot : (mapTerrianRoot = GameObject.Find("MapTerrianRoot").transform);
            }
        }

        public System.Action OnUpdateEntityCompelete;
        #endregion

        #region Jump 

        public Vector2 JumpPos;

        #endregion

        #region CreateEntity
        public void CreateMapEntity(SoltaTo.PB.Proto.MapEntity entity)
        {
            // World types not listed here create nothing.
            switch (entity.type)
            {
                case WorldType.WorldCityBuilding:
                case WorldType.WorldCastle:
                case WorldType.WorldResource:
                    CreateMapBuilding(entity);
                    break;
                case WorldType.WorldMonster:
                    CreateMonsterEntity(entity);
                    break;
                case WorldType.WorldUnion:
                    CreateUnionBuilding(entity);
                    break;
            }
        }

        /// <summary>
        /// 创建建筑
        /// </summary>
        /// <param name="entity"></param>
        public void CreateMapBuilding(SoltaTo.PB.Proto.MapEntity entity)
        {
            var vo = new MapBuildingEntityVO(entity);
            // The placement code is handed to the manager as its shared ExternalCallBack,
            // replacing whatever the previous call set, before CreateEntity runs. The entity
            // CreateEntity returns is not used afterwards.
            mapBuildingEntityMgr.ExternalCallBack = (tempMapEntity) =>
            {
                if (tempMapEntity == null)
                {
                    Debuger.LogError("CreateMapBuilding ExternalCallBack mapEntity is null");
                    return;
                }
                // Unowned buildings get a uid and a union id of 0 in their tile data.
                var uid = tempMapEntity.EntityVO.PlayerInfo == null ? 0 : tempMapEntity.EntityVO.PlayerInfo.id;
                var unionID = tempMapEntity.EntityVO.PlayerInfo == null ? 0 : tempMapEntity.EntityVO.PlayerInfo.union_id;
                var tileData = new TileData(tempMapEntity.EntityVO.ServerID, tempMapEntity.EntityVO.ConfigID, tempMapEntity.EntityVO.Type, uid, unionID, new Coordinate(0, (int)tempMapEntity.EntityVO.TilePosition.x, (int)tempMapEntity.EntityVO.TilePosition.y));

                // Castles are placed on the tile's bottom point and fill WorldProp.Range tiles
                // through SetTileData. City and resource buildings are centred on their tile and
                // write a single tile through the indexer.
                if (tempMapEntity.EntityVO.Type == WorldType.WorldCastle)
                {
                    // When the castle belongs to the current user, its config id is recorded as
                    // the player's own castle config.
                    if (tempMapEntity.EntityVO.PlayerInfo.id == Singleton<UserDataMgr>.Instance.UserID)
                    {
                        Singleton<TileGridDataMgr>.Instance.SelfCastleCfgID = tempMapEntity.EntityVO.ConfigID;
                    }
                    var tilePos = tempMapEntity.EntityVO.TilePosition;
                    var realPos = CoordinateTransformationUtil.TileButtomPostionToWorldPoint(new Vector2(tilePos.x, tilePos.y));
                    tempMapEntity.EntityObj.transform.position = new Vector3(realPos.x, realPos.y, 4f);

                    // The position is set first and then passed through SyncHeight, whose result
                    // becomes the final position.
                    tempMapEntity.EntityObj.transform.position =
                        Utils.Common.BaseUtil.SyncHeight(tempMapEntity.EntityObj.transform.position);

                    // The ownership state is computed once and stored on both the tile data and
                    // the entity's value object, so the grid and the entity agree.
                    tileData.BelongOccuyStateType = MapDataUtil.GetMapBelongOccuyState(tempMapEntity.EntityVO.PlayerInfo,
                        tempMapEntity.EntityVO.Type);

                    tempMapEntity.EntityVO.BelongOccuyStateType = tileData.BelongOccuyStateType;

                    var pos = tempMapEntity.EntityVO.TilePosition;
                    Singleton<TileGridDataMgr>.Instance.SetTileData(tileData, pos,
                        tempMapEntity.EntityVO.WorldProp.Range);
                }
                else if (tempMapEntity.EntityVO.Type == WorldType.WorldCityBuilding)
                {
                    var tilePos = tempMapEntity.EntityVO.TilePosition;
                    var realCenterPos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(tilePos);

                    tempMapEntity.EntityObj.transform.position = new Vector3(realCenterPos.x, realCenterPos.y, 4f);
                    tempMapEntity.EntityObj.transform.position =
                        Utils.Common.BaseUtil.SyncHeight(tempMapEntity.EntityObj.transform.position);
                    tileData.BelongOccuyStateType = MapDataUtil.GetMapBelongOccuyState(vo.PlayerInfo,
                        tempMapEntity.EntityVO.Type);
                    tempMapEntity.EntityVO.BelongOccuyStateType = tileData.BelongOccuyStateType;

                    Singleton<TileGridDataMgr>.Instance[tempMapEntity.EntityVO.TilePosition] = tileData;
                }
                else if (tempMapEntity.EntityVO.Type == WorldType.WorldResource)
                {
                    var tilePos = tempMapEntity.EntityVO.TilePosition;
                    var realCenterPos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(tilePos);

                    tempMapEntity.EntityObj.transform.position = new Vector3(realCenterPos.x, realCenterPos.y, 4f);
                    tempMapEntity.EntityObj.transform.position =
                        Utils.Common.BaseUtil.SyncHeight(tempMapEntity.EntityObj.transform.position);
                    tileData.BelongOccuyStateType = MapDataUtil.GetMapBelongOccuyState(tempMapEntity.EntityVO.PlayerInfo,
                        tempMapEntity.EntityVO.Type);
                    tempMapEntity.EntityVO.BelongOccuyStateType = tileData.BelongOccuyStateType;
                    Singleton<TileGridDataMgr>.Instance[tempMapEntity.EntityVO.TilePosition] = tileData;
                }
            };
            var mapEntity = mapBuildingEntityMgr.CreateEntity(vo);
        }

        /// <summary>
        /// 获取建筑
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns></returns>
        public MapBuildingEntity GetMapBuildingEntity(int serverId)
        {
            // Only the building manager is searched; monsters and union buildings are looked up
            // through their own getters.
            return mapBuildingEntityMgr.GetEntity(serverId);
        }

        /// <summary>
        /// 获取所有野地建筑
        /// </summary>
        /// <returns></returns>
        public List<MapBuildingEntity> GetMapResEntityList()
        {
            // The list holds every entity in the building manager, including castles and city
            // buildings, in the order the dictionary enumerates them.
            return LinqExtensions.ToList<int, MapBuildingEntity>(mapBuildingEntityMgr.EntityDict);
        }

        public List<MonsterEntity> GetMapMonsterEntityList()
        {
            return LinqExtensions.ToList<int, MonsterEntity>(mapMonsterEntityMgr.EntityDict);
        }

        public MonsterEntity GetMapMonsterEntity(int serverId)
        {
            return mapMonsterEntityMgr.GetEntity(serverId);
        }

        /// <summary>
        /// 创建怪物
        /// </summary>
        /// <param name="entity"></param>
        public void CreateMonsterEntity(SoltaTo.PB.Proto.MapEntity entity)
        {
            var vo = new MonsterEntityVO(entity);

            mapMonsterEntityMgr.ExternalCallBack = (tempMapEntity) =>
            {
                if (!tempMapEntity)
                {
                    Debuger.LogError("CreateMonsterEntity ExternalCallBack mapEntity is null");
                    return;
                }

                // Objects tagged MapEntity2D are anchored on the tile's bottom point and all
                // others on its centre; both cases then go through the height sync.
                if (tempMapEntity.EntityObj.tag.Equals("MapEntity2D"))
                {
                    var tilePos = tempMapEntity.EntityVO.TilePosition;
                    var realButtomPos = CoordinateTransformationUtil.TileButtomPostionToWorldPoint(tilePos);

                    tempMapEntity.EntityObj.transform.position = new Vector3(realButtomPos.x, realButtomPos.y, 4f);
                    tempMapEntity.EntityObj.transform.position =
                        Utils.Common.BaseUtil.SyncHeight(tempMapEntity.EntityObj.transform.position);
                }
                else
                {
                    var tilePos = tempMapEntity.EntityVO.TilePosition;
                    var realCenterPos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(tilePos);

                    tempMapEntity.EntityObj.transform.position = new Vector3(realCenterPos.x, realCenterPos.y, 4f);
                    tempMapEntity.EntityObj.transform.position =
                        Utils.Common.BaseUtil.SyncHeight(tempMapEntity.EntityObj.transform.position);
                }

                //写入区块
                var tileData = new TileData(tempMapEntity.EntityVO.ServerID, tempMapEntity.EntityVO.ConfigID, tempMapEntity.EntityVO.Type, new Coordinate(0, (int)tempMapEntity.EntityVO.TilePosition.x, (int)tempMapEntity.EntityVO.TilePosition.y));
                // Monster tile data carries no owner or union id and covers WorldProp.Range tiles
                // from the monster's tile position.
                Singleton<TileGridDataMgr>.Instance.SetTileData(tileData, tempMapEntity.EntityVO.TilePosition, tempMapEntity.EntityVO.WorldProp.Range);
            };

            var mapEntity = mapMonsterEntityMgr.CreateEntity(vo);
        }

        /// <summary>
        /// 创建联盟建筑
        /// </summary>
        /// <param name="entity"></param>
        public void CreateUnionBuilding(SoltaTo.PB.Proto.MapEntity entity)
        {
            var vo = new UnionBuildingEntityVO(entity);
            // Union buildings are placed straight after CreateEntity, using its return value
            // rather than a callback, and nothing happens when it returns no entity.
            var mapEntity = unionBuildingEntityMgr.CreateEntity(vo);

            if (!mapEntity)
            {
                return;
            }
            // Range 1 centres the object on its tile and range 2 puts it on the tile's bottom
            // point. Any other range keeps the position the object already had before the height
            // sync.
            if (vo.WorldProp.Range == 1)
            {
                var tilePos = vo.TilePosition;
                var realCenterPos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(tilePos);

                mapEntity.EntityObj.transform.position = new Vector3(realCenterPos.x, realCenterPos.y, 4f);
            }
            else if (vo.WorldProp.Range == 2)
            {
                var tilePos = vo.TilePosition;
                var realButtomPos = CoordinateTransformationUtil.TileButtomPostionToWorldPoint(tilePos);

                mapEntity.EntityObj.transform.position = new Vector3(realButtomPos.x, realButtomPos.y, 4f);
            }

            mapEntity.EntityObj.transform.position =
                Utils.Common.BaseUtil.SyncHeight(mapEntity.EntityObj.transform.position);

            //写入区块
            var tileData = new TileData(vo.ServerID, vo.ConfigID, vo.Type, new Coordinate(0, (int)vo.TilePosition.x, (int)vo.TilePosition.y));

            // The union id is taken from the owner in the server message.
            tileData.UnionID = entity.owner.union_id;
            tileData.ChildType = vo.WorldProp.Child;
            // Magic mines store their global state unless they are under construction. Other
            // buildings map their building state: UnderBuilding, Unopend and Damaged become
            // UnderBuilding, Unopend and Destroyed, and any other state becomes Gather.
            if (vo.WorldProp.Child == (int)UnionBuildEnum.MagicMine)
            {
                tileData.State = (int)vo.GlobalState;

                if (vo.UnionBuildingState == MapUnionBuildingState.UnderBuilding)
                {
                    tileData.State = (int)MapUnionStateType.UnderBuilding;
                }
            }
            else
            {
                tileData.State = (int)vo.UnionBuildingState;
                if (vo.UnionBuildingState == MapUnionBuildingState.UnderBuilding)
                {
                    tileData.State = (int)MapUnionStateType.UnderBuilding;
                }
                else if (vo.UnionBuildingState == MapUnionBuildingState.Unopend)//未开启
                {
                    tileData.State = (int)MapUnionStateType.Unopend;//未开启
                }
                else if (vo.UnionBuildingState == MapUnionBuildingState.Damaged)//损毁
                {
                    tileData.State = (int)MapUnionStateType.Destroyed;//损毁
                }
                else
                {
                    tileData.State = (int)MapUnionStateType.Gather;//占领中
                }
            }

            var pos = vo.TilePosition;
            // Super mines take their ownership state from a separate rule. Either way the state is
            // stored on both the tile data and the value object.
            if (!MapDataUtil.IsUnionSuperMine(vo.WorldProp.Child))
            {
                tileData.BelongOccuyStateType = MapDataUtil.GetUnionBuildingBelongOccuyState(vo);
                mapEntity.EntityVO.BelongOccuyStateType = tileData.BelongOccuyStateType;
            }
            else
            {
                tileData.BelongOccuyStateType = MapDataUtil.GetSuperMineBelongOccuyState(vo);

                mapEntity.EntityVO.BelongOccuyStateType = tileData.BelongOccuyStateType;
            }

            // The grid is written only after State and ownership are set, so all Range tiles
            // receive the finished tile data.
            Singleton<TileGridDataMgr>.Instance.SetTileData(tileData, pos, vo.WorldProp.Range);
        }

        /// <summary>
        /// 获取联盟建筑
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns></returns>
        public UnionBuildingEntity GetUnionBuildingEntity(int serverId)
        {
            return unionBuildingEntityMgr.GetEntity(serverId);
        }


        #endregion

        #region DestroyEntity
        /// <summary>
        /// The same id is looked up in all three managers, and each manager that holds it removes
        /// its entity. Before removal the entity's tiles are reset, and the pop-up menu is hidden
        /// if it sits on that tile.
        /// </summary>
        public void DestroyMapEntity(int id)
        {
            var item = mapBuildingEntityMgr.GetEntity(id);
            if (item)
            {
                Singleton<TileGridDataMgr>.Instance.ResetTileDataRef(item.EntityVO.TilePosition, item.EntityVO.WorldProp.Range);

                if (item.EntityVO.TilePosition == Singleton<UI.PopUpMenuMgr>.Instance.MenuTilePos)
                {
                    Singleton<UI.PopUpMenuMgr>.Instance.HidePopUpMenu();
                }

                // Removal comes last, so the value object is still readable while the tiles and
                // menu are handled.
                mapBuildingEntityMgr.DestroyEntity(id);
            }
            var monster = mapMonsterEntityMgr.GetEntity(id);
            if (monster)
            {
                // A monster is removed only after DelayedExecute's delay of 3. Until then its
                // entity and tiles stay in place, and the lambda acts on the entity and id
                // captured at this point.
                Singleton<TimeDataMgr>.Instance.DelayedExecute(3, delegate ()
                {
                    Singleton<TileGridDataMgr>.Instance.ResetTileDataRef(monster.EntityVO.TilePosition, monster.EntityVO.WorldProp.
                         Range);

                    if (monster.EntityVO.TilePosition == Singleton<UI.PopUpMenuMgr>.Instance.MenuTilePos)
                    {
                        Singleton<UI.PopUpMenuMgr>.Instance.HidePopUpMenu();
                    }

                    this.mapMonsterEntityMgr.DestroyEntity(id);

                });
            }

            var unionBuilding = unionBuildingEntityMgr.GetEntity(id);
            if (unionBuilding)
            {
                Singleton<TileGridDataMgr>.Instance.ResetTileDataRef(unionBuilding.EntityVO.TilePosition,
                    unionBuilding.EntityVO.WorldProp.Range);

                if (unionBuilding.EntityVO.TilePosition == Singleton<UI.PopUpMenuMgr>.Instance.MenuTilePos)
                {
                    Singleton<UI.PopUpMenuMgr>.Instance.HidePopUpMenu();
                }

                unionBuildingEntityMgr.DestroyEntity(id);
            }
        }
        #endregion

        #region Destroy AllEntity
        /// <summary>
        /// Destroys, with isDestroyData false, each entity whose object fails the camera visibility
        /// check. Entities without an object are left alone, and this method never removes anything
        /// from the dictionary.
        /// </summary>
        public void ClearInVisableEntitys<T, U>(EntityMgr<T, U> mgr) where T : Entity<U>, new() where U : IEntityVO
        {
            List<T> poolList = new List<T>();
            var dic = mgr.EntityDict;

            foreach (var item in dic)
            {
                var entity = item.Value;

                // A null entry is logged and skipped, and the remaining entries are still checked.
                if (entity == null)
                {
                    Debuger.LogError("entity is null");
                    continue;
                }

                var entityObj = entity.EntityObj;
                if (entityObj != null)
                {
                    if (!Singleton<GameCameraMgr>.Instance.IsVisablePointToPoint(entityObj.transform.position, 1f))
                    {
                        poolList.Add(entity);
                    }
                }
            }
            // Destruction waits until enumeration of the dictionary has finished.
            for (int i = 0; i < poolList.Count; i++)
            {
                poolList[i].Destroy(false);
            }
            poolList.Clear();
        }

        public void ClearAllEntitys<T, U>(EntityMgr<T, U> mgr) where T : Entity<U>, new() where U : IEntityVO
        {
            var dic = mgr.EntityDict;
            // Destroy leaves each entity in the dictionary with its data gone, so the dictionary is
            // emptied after the loop and the next visit creates the entities again.
            List<T> poolList = LinqExtensions.ToList<int, T>(dic);

            for (int i = 0; i < poolList.Count; i++)
            {
                poolList[i].Destroy();
            }
            poolList.Clear();
            dic.Clear();
        }

        /// <summary>
        /// Runs the visibility cull over buildings, then monsters, then union buildings.
        /// </summary>
        public void ClearInVisableEntity()
        {
            ClearInVisableEntitys(mapBuildingEntityMgr);
            ClearInVisableEntitys(mapMonsterEntityMgr);
            ClearInVisableEntitys(unionBuildingEntityMgr);
        }

        /// <summary>
        /// Tears down all three managers, leaving each dictionary empty.
        /// </summary>
        public void ClearAllEntitys()
        {
            ClearAllEntitys(mapBuildingEntityMgr);
            ClearAllEntitys(mapMonsterEntityMgr);
            ClearAllEntitys(unionBuildingEntityMgr);
        }

        /// <summary>
        /// Destroying the singleton clears every entity first and then runs the base teardown.
        /// </summary>
        public override void OnDestroy()
        {
            ClearAllEntitys();

            base.OnDestroy();
        }

        #endregion
    }
}
