/*
 * Holds the client-side data for one union building, built from a server MapEntity message and the
 * World, WorldBuild and WorldRes config tables. The constructor copies ids, owner, position and
 * power, and finds config rows by ConfigID. It turns the server state pairs into StateKVS and
 * derives UnionBuildingState, plus GlobalState for magic mines and UnionresPB for super mines. It
 * then subscribes to march-queue changes, so each change recomputes the building's belong/occupy
 * state and writes it to the tile grid; Dispose and the finalizer remove that subscription.
 * Components such as the state machine read and write its properties directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using SoltaTo.Entity;
using BitPlayer = SoltaTo.PB.Proto.BitPlayer;
using WorldPB = SoltaTo.PB.Table.WorldPB;
using WorldBuildPB = SoltaTo.PB.Table.WorldBuildPB;
using TableDataMgr = SoltaTo.PB.Table.TableDataMgr;
using WorldTable = SoltaTo.PB.Table.WorldTable;
using WorldBuildTable = SoltaTo.PB.Table.WorldBuildTable;
using WorldResTable = SoltaTo.PB.Table.WorldResTable;
using WorldResPB = SoltaTo.PB.Table.WorldResPB;
using SoltaTo.PB.Proto;
namespace SoltaTo.Map
{
    /// <summary>
    /// 联盟建筑实体数据
    /// </summary>
    public class UnionBuildingEntityVO : IEntityVO, IMapEntityVO, IOwnerStateType, IBelongOccuyState
    {
        #region 公共属性


        public int ConfigID { get; set; }

        /// <summary>
        ///唯一ID 
        /// </summary>
        public int ServerID { get; set; }

        /// <summary>
        /// 所有者信息
        /// </summary>
        public BitPlayer PlayerInfo { get; set; }

        /// <summary>
        /// 执行者信息（创建着魔法矿）区分魔法矿的所有权归属有冲突
        /// </summary>
        public BitPlayer ExecutorPlayerInfo { get; set; }
        /// <summary>
        /// 地图网格位置
        /// </summary>
        public Vector2 TilePosition { get; set; }

        #endregion

        #region 联盟建筑属性
        /// <summary>
        /// 联盟建筑类型 0:未知 1: 地图 2: 关卡
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 建筑配置
        /// </summary>
        public WorldPB WorldProp { get; set; }

        /// <summary>
        /// 建筑配置
        /// </summary>
        public WorldBuildPB worldBuildProp { get; private set; }

        WorldResPB unionresPB;

        /// <summary>
        /// 联盟仓库配置表
        /// </summary>
        public WorldResPB UnionresPB
        {
            get
            {
                return unionresPB;
            }
            private set
            {
                unionresPB = value;
            }
        }


        /// <summary>
        /// 归属信息状态
        /// </summary>
        public BelongOccuyState BelongOccuyStateType { get; set; }


        /// <summary>
        /// 战斗力
        /// </summary>
        public int? PowerPoint { get; set; }

        /// <summary>
        /// 当前所有者权限
        /// </summary>
        public EntityOwnerStateType OwnerStateType { get; set; }

        /// <summary>
        /// 领地相关
        /// </summary>
        public UnionBuildingManorVO UnionBuildingManor { get; set; }

        /// <summary>
        /// 领地拥有状态
        /// </summary>
        public MapUnionBuildingState UnionBuildingState { get; set; }



        /// <summary>
        /// 联盟魔法矿状态
        /// </summary>
        public MapUnionBuildingGlobalState GlobalState { get; set; }

        /// <summary>
        /// 原始状态键值对
        /// </summary>
        public Dictionary<int, int> StateKVS  = new Dictionary<int, int>();
        #endregion

        #region 构造

        /// <summary>
        /// Leaves every config property null and StateKVS empty, and subscribes to nothing.
        /// </summary>
        public UnionBuildingEntityVO()
        {
        }

        public UnionBuildingEntityVO(MapEntity entityInfo)
        {
            ServerID = entityInfo.id;
            ConfigID = entityInfo.cfg_id;
            PlayerInfo = entityInfo.owner;
            ExecutorPlayerInfo = entityInfo.acplayer;
            // The server x/y become the tile position used for tile-grid lookups.
            TilePosition = new Vector2(entityInfo.pos.x, entityInfo.pos.y);
            Type = entityInfo.type;
            PowerPoint = entityInfo.pp;

            WorldPB worldPB = TableDataMgr.GetTable<WorldTable>().GetData(ConfigID);
            // A missing World or WorldBuild row logs an error and returns early, so WorldProp and
            // the later derived state stay unset and no march-queue subscription is made.
            if (worldPB == null)
            {
                Debuger.LogError(string.Format("id为{0}的建筑不存在", ConfigID));
                return;
            }

            WorldBuildPB worldBuildPB = TableDataMgr.GetTable<WorldBuildTable>().GetData(ConfigID);

            if (worldBuildPB == null)
            {
                Debuger.LogError(string.Format("id为{0}的建筑不存在", ConfigID));
                return;
            }

            WorldProp = worldPB;
            this.worldBuildProp = worldBuildPB;

            this.StateKVS.Clear();
            // ToDictionary throws on a repeated id in state_pairs; the new dictionary replaces the
            // one created by the field initializer.
            this.StateKVS = entityInfo.state_pairs.ToDictionary(k => k.id, v => v.value);


            // Called only after WorldProp and StateKVS are set on this object.
            UnionBuildingState = MapDataUtil.GetUnionBuildingState(this);

            // GlobalState keeps its default value for anything that is not a magic mine.
            if (WorldProp.Child == (int)UnionBuildEnum.MagicMine)  //魔法矿
            {
                GlobalState = MapDataUtil.GetMagicMineGlobalState(this);
            }


            if (MapDataUtil.IsUnionSuperMine(WorldProp.Child))
            {
                // Only super mines need a WorldRes row; if it is missing, the constructor returns
                // before creating the manor data and subscribing.
                WorldResPB unionres = TableDataMgr.GetTable<WorldResTable>().GetData(ConfigID);
                if (unionres == null)
                {
                    Debuger.LogError(string.Format("id为{0}的建筑不存在", ConfigID));
                    return;
                }
                this.UnionresPB = unionres;
            }


            // The manor data receives this object once its config fields are set.
            this.UnionBuildingManor = new UnionBuildingManorVO(this);

            Debuger.Log("建筑ID：" + worldPB.ID + "====建筑等级:" + worldPB.lv);
            foreach (var kv in this.StateKVS)
            {
                Debuger.Log(kv.Key + "==" + kv.Value);
            }
            Debuger.Log(UnionBuildingState);

            // The event holds a reference to this object until Dispose or the finalizer removes
            // the handler.
            Singleton<MapMarchQueueMgr>.Instance.OnMarchQueueChanged += OnMarchQueueChangedEvent;
        }
        #endregion


        ~UnionBuildingEntityVO()
        {
            Singleton<MapMarchQueueMgr>.Instance.OnMarchQueueChanged -= OnMarchQueueChangedEvent;
        }

        #region 方法
        private void OnMarchQueueChangedEvent(List<MapMarchQueueVO> marchQueues)
        {
            // The passed list is not read here; the helpers receive only this object.
            TileData data = Singleton<TileGridDataMgr>.Instance[TilePosition];
            if (data == null)
            {
                return;
            }
            // Super mines use their own belong/occupy helper. Either way the result is stored both
            // on the tile and here, so IsSelfCollecting sees the latest value.
            if (!MapDataUtil.IsUnionSuperMine(WorldProp.Child))
            {
                data.BelongOccuyStateType = MapDataUtil.GetUnionBuildingBelongOccuyState(this);
                BelongOccuyStateType = data.BelongOccuyStateType;
            }
            else
            {
                data.BelongOccuyStateType = MapDataUtil.GetSuperMineBelongOccuyState(this);
                BelongOccuyStateType = data.BelongOccuyStateType;
            }
            // Writes the updated tile back across the building's Range.
            Singleton<TileGridDataMgr>.Instance.SetTileData(data, TilePosition, WorldProp.Range);

        }

        public bool IsSelfCollecting()
        {
            // True only for a super mine whose occupy state is SelfOccupy. BelongOccuyStateType is
            // set by the march-queue handler and by any caller of its public setter.
            if (MapDataUtil.IsUnionSuperMine(WorldProp.Child) && BelongOccuyStateType.MapOccupyState == MapOccupy.SelfOccupy)
            {
                return true;
            }

            return false;
        }



        public void Dispose()
        {
            Singleton<MapMarchQueueMgr>.Instance.OnMarchQueueChanged -= OnMarchQueueChangedEvent;
        }
        #endregion
    }
}
