/*
 * Holds a map building's data, built from a server MapEntity plus config rows looked up by its
 * cfg_id. The world table row is always looked up. The resource table row is looked up only for
 * resource fields. The list of server state pairs drives the castle checks IsProtected and
 * IsBurning, which compare an entry's value with the server time. The occupy state object is
 * created with the VO, and the resource field states write into it.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Entity;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

namespace SoltaTo.Map
{
    public class MapBuildingEntityVO : IEntityVO, IMapEntityVO, IOwnerStateType, IBelongOccuyState
    {
        /// <summary>
        /// 建筑配置ID
        /// </summary>
        public int ConfigID { get; set; }
        /// <summary>
        /// 服务器ID
        /// </summary>
        public int ServerID { get; set; }
        /// <summary>
        /// 玩家信息
        /// </summary>
        public BitPlayer PlayerInfo { get; set; }
        /// <summary>
        /// 操作者信息
        /// </summary>
        public BitPlayer ExecutorPlayerInfo { get; set; }
        /// <summary>
        /// 建筑  tiled 坐标
        /// </summary>
        public Vector2 TilePosition { get; set; }
        /// <summary>
        /// 实体类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// This is the StateKVS entry id that IsProtected looks for.
        /// </summary>
        const int PROTECTEDCODE = 32;
        /// <summary>
        /// This is the StateKVS entry id that IsBurning looks for.
        /// </summary>
        const int BURNINGCODE = 15;
        /// <summary>
        /// 地块基础配置表
        /// </summary>
        public WorldPB WorldProp { get; set; }
        /// <summary>
        /// 资源建筑配置表
        /// </summary>
        public WorldResPB ResProp { get; set; }

        public EntityOwnerStateType OwnerStateType { get; set; }
        public ResFieldGatherInfo GatherInfo { get; set; }//只有地图上的资源田有gatherInfo信息
        /// <summary>
        /// This list holds the server's state pairs for the building and is searched by id. If a
        /// lookup fails in the constructor, it stays empty.
        /// </summary>
        public List<AttrKV> StateKVS = new List<AttrKV>();

        /// <summary>
        /// The state object is created here, so the collecting states can write MapOccupyState
        /// without a null check unless a caller replaces it.
        /// </summary>
        private BelongOccuyState belongOccuyState = new BelongOccuyState();
        public BelongOccuyState BelongOccuyStateType { get { return belongOccuyState; } set { belongOccuyState = value; } }
        public MapBuildingEntityVO()
        {

        }

        /// <summary>
        /// The ids, players, tile position and type are copied from the server entity first, so
        /// they are set even if a config lookup fails below.
        /// </summary>
        public MapBuildingEntityVO(MapEntity entityInfo)
        {
            ServerID = entityInfo.id;
            ConfigID = entityInfo.cfg_id;
            PlayerInfo = entityInfo.owner;
            ExecutorPlayerInfo = entityInfo.acplayer;
            TilePosition = new Vector2(entityInfo.pos.x, entityInfo.pos.y);
            Type = entityInfo.type;

            WorldPB worldBuildTable = TableDataMgr.GetTable<WorldTable>().GetData(ConfigID);
            if (worldBuildTable == null)
            {
                Debuger.LogError("id为" + ConfigID + "的建筑不存在");
                // If the world config row is missing, construction stops early. WorldProp, ResProp
                // and the state pairs are then left unset.
                return;
            }
            WorldProp = worldBuildTable;

            // Only resource fields need a WorldResTable row, keyed by the same ConfigID. If it is
            // missing, the state pairs are not copied either.
            if (Type == (int)MapEntityType.ResourceField)
            {
                WorldResPB worldResTable = TableDataMgr.GetTable<WorldResTable>().GetData(ConfigID);
                if (worldResTable == null)
                {
                    Debuger.LogError("id为" + ConfigID + "的资源田配置表不存在");
                    return;
                }
                ResProp = worldResTable;
            }
            StateKVS.Clear();
            StateKVS.AddRange(entityInfo.state_pairs);
        }

        /// <summary>
        /// Only castles can be protected. The first PROTECTEDCODE entry decides, and a missing
        /// entry means not protected.
        /// </summary>
        public bool IsProtected()
        {
            if (this.WorldProp.Type == (int)MapEntityType.Castle)
            {
                var kv = StateKVS.Find(k => k.id == PROTECTEDCODE);
                if (kv == null) { return false; }
                // A value of -1 counts as active without end. Otherwise the state is active while
                // the value is later than the server time: with ServerTime 1000 and value 1200,
                // 1000 - 1200 = -200 < 0 gives true; at ServerTime 1200 the difference is 0 and
                // the state has ended.
                if (kv.value == -1 || Singleton<TimeDataMgr>.Instance.ServerTime - kv.value < 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsBurning()
        {
            // Burning uses the same rule as protection, read from the BURNINGCODE entry, and again
            // applies to castles only.
            if (this.WorldProp.Type == (int)MapEntityType.Castle)
            {
                var kv = StateKVS.Find(k => k.id == BURNINGCODE);
                if (kv == null) { return false; }
                if (kv.value == -1 || Singleton<TimeDataMgr>.Instance.ServerTime - kv.value < 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
