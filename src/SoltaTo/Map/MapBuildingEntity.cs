/*
 * Builds the scene object for a map building from its VO. The object's prefab path and name come
 * from the world config's Model. On creation the object is placed under the map entity root and
 * given the components that match its type. On each server update, a castle whose tile changed is
 * moved to the new tile.
 */
using UnityEngine;
using SoltaTo.Entity;

namespace SoltaTo.Map
{
    /// <summary>
    /// 地图建筑实体
    /// </summary>
    public class MapBuildingEntity : Entity<MapBuildingEntityVO>
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public MapBuildingEntity()
        {
        }
        #endregion

        /// <summary>
        /// 重载创建实体
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        public override bool Create(MapBuildingEntityVO vo)
        {
            return base.Create(vo, true);
        }
        /// <summary>
        /// 重载路径
        /// </summary>
        /// <returns></returns>
        protected override string GetResPath()
        {
            // For example, a Model of "Mine" loads "GameMaps/Buildings/Mine".
            return "GameMaps/Buildings/" + this.EntityVO.WorldProp.Model;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void InitEntity()
        {
            this.EntityObj.name = this.EntityVO.WorldProp.Model;
            // Each building is parented to the shared map entity root.
            this.EntityObj.transform.parent = Singleton<MapEntityMgr>.Instance.MapEntityRoot;
            // Every building gets the logic component.
            this.AddComponent<MapBuildingLogicComponent>(new MapBuildingLogicComponent(this));
            // Resource fields and castles get a HUD, and resource fields alone also get the occupy
            // state machine. The HUD is added first because the state machine's Init looks it up.
            if (this.EntityVO.Type == (int)MapEntityType.ResourceField || this.EntityVO.Type == (int)MapEntityType.Castle)
            {
                this.AddComponent<MapBuildingHUDComponent>(new MapBuildingHUDComponent(this));
            }
            if (this.EntityVO.Type == (int)MapEntityType.ResourceField)
            {
                this.AddComponent<MapResFieldFSMComponent>(new MapResFieldFSMComponent(this));
            }
        }

        /// <summary>
        /// 更新实体数据
        /// </summary>
        /// <param name="vo"></param>
        public override void UpdateEntity(MapBuildingEntityVO vo)
        {
            // The previous VO is kept so that its tile can be compared with the one set by
            // base.UpdateEntity.
            MapBuildingEntityVO oldVO = this.EntityVO;
            base.UpdateEntity(vo);
            // Only castles are repositioned, and only when their tile changed; other buildings
            // keep their world position.
            if (this.EntityVO.Type == (int)MapEntityType.Castle && oldVO.TilePosition != this.EntityVO.TilePosition)
            {
                // The tile coordinates are turned into the world point that
                // TileButtomPostionToWorldPoint gives for that tile.
                Vector2 worldPos = CoordinateTransformationUtil.TileButtomPostionToWorldPoint(new Vector2(this.EntityVO.TilePosition.x, this.EntityVO.TilePosition.y));
                this.EntityObj.transform.position = worldPos;
            }
        }
    }
}
