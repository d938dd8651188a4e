using UnityEngine;
using SoltaTo.FSM;
using SoltaTo.Entity;

namespace SoltaTo.Map
{
    //枚举实体状态
    public enum MapBuildingState
    {
        IdleState,//闲置状态
        ReadyState,//就绪状态
        ActionState,//动作状态
        InjuredState,//受伤状态
        DeathState,//死亡状态
        Length
    }

    /// <summary>
    /// 状态管理器组件
    /// 其中状态同样实行组件逻辑
    /// </summary>
    public class MapBuildingFSMComponent : StateMachine<MapBuildingState, MapBuildingFSMComponent>, IEntityComponent
    {
        /// <summary>
        /// 所属建筑实体
        /// </summary>
        private MapBuildingEntity EntityOwner;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="entity"></param>
        public MapBuildingFSMComponent(MapBuildingEntity entity)
        {
            this.EntityOwner = entity;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Must be paired with Destroy. Otherwise the tick handler keeps the component alive
            // and keeps ticking it.
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent += this.Update;
        }
        /// <summary>
        /// 无用
        /// </summary>
        public void Refresh()
        {

        }
        /// <summary>
        /// 帧数据刷新
        /// </summary>
        public void Update()
        {
            UpdateState();
        }
        /// <summary>
        /// 管理器进入无用状态
        /// </summary>
        public void Destroy(bool isDestroyData = true)
        {
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent -= this.Update;
            if (isDestroyData)
            {
                this.EntityOwner = null;
            }
        }

    }
}
