/*
 * Drives a union building's map display through a state machine keyed by MapUnionBuildingState,
 * with one state object per value. The entity's EntityVO holds the state: RefreshState reads its
 * UnionBuildingState and switches the machine to it. The overridden ChangeState then passes the
 * new state to the effect component that matches the building type and to the HUD. Init must run
 * after the entity's effect and HUD components exist, because it fetches them by type and
 * subscribes Update to the TimeDataMgr update event, which Destroy removes. Only the Active state
 * has behaviour: once its end time has passed, it marks the data Finished and switches the machine
 * to Finished.
 */
using UnityEngine;

using SoltaTo.FSM;


using WorldPB = SoltaTo.PB.Table.WorldPB;
using WorldTable = SoltaTo.PB.Table.WorldTable;
using TableDataMgr = SoltaTo.PB.Table.TableDataMgr;
using SoltaTo.Entity;

namespace SoltaTo.Map
{
    /// <summary>
    /// 联盟建筑FSM
    /// </summary>
    public class MapUnionBuildingFSMComponent : StateMachine<MapUnionBuildingState, MapUnionBuildingFSMComponent>, IEntityComponent
    {

        public UnionBuildingEntity EntityOwner { get; private set; }
        public UnionBuildingEffectComponent EffectComponent { get; private set; }

        public MagicMineEffectComponent MagicMineEffect { get; private set; }

        public UnionSuperMineEffectComponent SuperMineEffect { get; private set; }

        public UnionBuildingHUDComponent HudComponent { get; private set; }

        /// <summary>
        /// Registers one state object for each of the eight values handled here and starts the
        /// machine in UnFinished.
        /// </summary>
        public MapUnionBuildingFSMComponent(UnionBuildingEntity entity)
        {
            this.EntityOwner = entity;
            this.AddState<MapUnionBuildingUnFinishedState>(new MapUnionBuildingUnFinishedState());
            this.AddState<MapUnionBuildingUnderBuildingState>(new MapUnionBuildingUnderBuildingState());
            this.AddState<MapUnionBuildingDamagedState>(new MapUnionBuildingDamagedState());
            this.AddState<MapUnionBuildingGarrisonState>(new MapUnionBuildingGarrisonState());
            this.AddState<MapUnionDismantlingState>(new MapUnionDismantlingState());
            this.AddState<MapUnionRepairingState>(new MapUnionRepairingState());
            this.AddState<MapUnionBuildingFinishedState>(new MapUnionBuildingFinishedState());
            this.AddState<MapUnionBuildingActiveState>(new MapUnionBuildingActiveState());

            Initialize(MapUnionBuildingState.UnFinished, this);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Exactly one effect component is fetched, chosen by building type: magic mine first,
            // then super mine, otherwise the general union building effect. The other two
            // properties stay null.
            if (EntityOwner.EntityVO.WorldProp.Child == (int)UnionBuildEnum.MagicMine) //魔法矿
            {
                MagicMineEffect = EntityOwner.GetComponent<MagicMineEffectComponent>();
            }
            else if (MapDataUtil.IsUnionSuperMine(EntityOwner.EntityVO.WorldProp.Child))
            {
                SuperMineEffect = EntityOwner.GetComponent<UnionSuperMineEffectComponent>();
            }
            else
            {
                EffectComponent = EntityOwner.GetComponent<UnionBuildingEffectComponent>();
            }
            HudComponent = EntityOwner.GetComponent<UnionBuildingHUDComponent>();

            // Update runs on each TimeDataMgr update from here until Destroy unsubscribes; each
            // Init call adds the handler once more.
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent += Update;

            //根据形象设置状态
            RefreshState();
        }

        public void Refresh()
        {
            RefreshState();
        }

        public void RefreshState()
        {
            // Active goes through ChangeToActiveState so the Active state receives its end time as
            // an argument; every other value is passed to ChangeState with no arguments.
            if (EntityOwner.EntityVO.UnionBuildingState == MapUnionBuildingState.Active)
            {
                this.ChangeToActiveState();
            }
            else
            {
                ChangeState(EntityOwner.EntityVO.UnionBuildingState);
            }

        }

        public void ChangeToActiveState()
        {
            // Falls back to the current server time when StateKVS has no entry under key 4, so
            // Active then ends once server time moves past it. Example: ServerTime 1000 and no key
            // give endtime 1000; at 1000 the check 1000 - 1000 > 0 fails, and at 1001 it passes
            // and the building becomes Finished.
            int endtime = Singleton<TimeDataMgr>.Instance.ServerTime;
            if (EntityOwner.EntityVO.StateKVS.ContainsKey(4))
            {
                endtime = EntityOwner.EntityVO.StateKVS[4];
            }
            ChangeState(MapUnionBuildingState.Active, endtime);
        }

        public void Update()
        {
            UpdateState();
        }

        public void Destroy(bool isDestroyData = true)
        {
            // Always unsubscribes, even when isDestroyData is false; only a true value clears
            // EntityOwner, after which ChangeState and RefreshState would fail on the null owner.
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent -= Update;
            //移除数据
            if (isDestroyData)
            {
                EntityOwner = null;
            }
        }

        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="state">State.</param>
        public override void ChangeState(MapUnionBuildingState state, params object[] args)
        {
            base.ChangeState(state, args);

            // The type checks match Init. General buildings show the given state, super mines show
            // it with Garrison relabelled, and magic mines ignore the argument and show
            // EntityVO.GlobalState instead.
            if (EntityOwner.EntityVO.WorldProp.Child != (int)UnionBuildEnum.MagicMine) //魔法矿
            {
                if (!MapDataUtil.IsUnionSuperMine(EntityOwner.EntityVO))
                {
                    // EffectComponent is null when no UnionBuildingEffectComponent was added to
                    // the entity. The effect update is then skipped with a logged error, while the
                    // HUD still changes.
                    if (EffectComponent != null)
                    {
                        EffectComponent.UpdateState(state);
                    }
                    else
                    {
                        Debuger.LogError("EffectComponent is not found");
                    }
                    HudComponent.UpdateHUDState(state);
                }
                else
                {
                    if (SuperMineEffect != null)
                    {
                        SuperMineEffect.UpdateState(state);
                    }
                    else
                    {
                        Debuger.LogError("SuperMineEffect is not found");
                    }
                    MapUnionBuildingState changeState = state;
                    // For super mines the HUD shows Garrison as Collecting, while the effect
                    // component still receives Garrison.
                    if (state == MapUnionBuildingState.Garrison)
                    {
                        changeState = MapUnionBuildingState.Collecting;
                    }
                    HudComponent.UpdateHUDState(changeState);
                }
            }
            else
            {
                // Magic mines take their look from GlobalState, so a ChangeState call changes
                // their display only if GlobalState was updated first, as the Active state's
                // timeout does.
                HudComponent.UpdateMaginMineState(EntityOwner.EntityVO.GlobalState);
                if (MagicMineEffect != null)
                {
                    MagicMineEffect.UpdateState(EntityOwner.EntityVO.GlobalState);
                }
            }


        }



    }

    /// <summary>
    ///未建造完成状态 
    /// </summary>
    public class MapUnionBuildingUnFinishedState : State<MapUnionBuildingState, MapUnionBuildingFSMComponent>
    {
        /// <summary>
        /// This state and all the others below except Active have empty hooks; they serve only to
        /// register their value with the machine in the constructor above.
        /// </summary>
        public MapUnionBuildingUnFinishedState()
            : base(MapUnionBuildingState.UnFinished)
        {

        }

        /// <summary>
        /// 初始化时调用
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// 切换进入此状态时调用
        /// </summary>
        public override void Enter(params object[] args)
        {
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        public override void Execute(params object[] args)
        {
        }

        /// <summary>
        /// 切换此状态时调用
        /// </summary>
        public override void Exit(params object[] args)
        {
        }
    }

    /// <summary>
    ///建造中状态 
    /// </summary>
    public class MapUnionBuildingUnderBuildingState : State<MapUnionBuildingState, MapUnionBuildingFSMComponent>
    {
        public MapUnionBuildingUnderBuildingState()
            : base(MapUnionBuildingState.UnderBuilding)
        {

        }

        /// <summary>
        /// 初始化时调用
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// 切换进入此状态时调用
        /// </summary>
        public override void Enter(params object[] args)
        {
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        public override void Execute(params object[] args)
        {
        }

        /// <summary>
        /// 切换此状态时调用
        /// </summary>
        public override void Exit(params object[] args)
        {
        }
    }

    /// <summary>
    /// 建造完成状态
    /// </summary>
    public class MapUnionBuildingFinishedState : State<MapUnionBuildingState, MapUnionBuildingFSMComponent>
    {
        public MapUnionBuildingFinishedState()
            : base(MapUnionBuildingState.Finished)
        {

        }

        /// <summary>
        /// 初始化时调用
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// 切换进入此状态时调用
        /// </summary>
        public override void Enter(params object[] args)
        {
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        public override void Execute(params object[] args)
        {
        }

        /// <summary>
        /// 切换此状态时调用
        /// </summary>
        public override void Exit(params object[] args)
        {
        }
    }

    /// <summary>
    ///建筑损坏状态 
    /// </summary>
    public class MapUnionBuildingDamagedState : State<MapUnionBuildingState, MapUnionBuildingFSMComponent>
    {
        public MapUnionBuildingDamagedState()
            : base(MapUnionBuildingState.Damaged)
        {
        }

        /// <summary>
        /// 初始化时调用
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// 切换进入此状态时调用
        /// </summary>
        public override void Enter(params object[] args)
        {
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        public override void Execute(params object[] args)
        {
        }

        /// <summary>
        /// 切换此状态时调用
        /// </summary>
        public override void Exit(params object[] args)
        {
        }
    }

    /// <summary>
    ///建筑激活状态 
    /// </summary>
    public class MapUnionBuildingActiveState : State<MapUnionBuildingState, MapUnionBuildingFSMComponent>
    {

        /// <summary>
        /// End time in server-time units, kept between entries; Enter called with null args leaves
        /// the previous value in place.
        /// </summary>
        private int endtime;
        public MapUnionBuildingActiveState()
            : base(MapUnionBuildingState.Active)
        {
        }

        /// <summary>
        /// 初始化时调用
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// 切换进入此状态时调用
        /// </summary>
        public override void Enter(params object[] args)
        {
            if (args == null)
            {
                return;
            }

            if (args.Length >= 1)
            {
                // The first argument must be a boxed int, which is what ChangeToActiveState
                // passes; any other type makes this cast throw.
                int endtime = (int)args[0];
                this.endtime = endtime;
            }
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        public override void Execute(params object[] args)
        {
            //超时改变状态
            if (Singleton<TimeDataMgr>.Instance.ServerTime - endtime > 0)
            {
                // Runs once server time is strictly past endtime. The data moves to Finished in
                // both UnionBuildingState and GlobalState first, so that a later RefreshState and
                // the magic-mine branch of ChangeState read Finished; power is reset to 0.
                Machine.EntityOwner.EntityVO.UnionBuildingState = MapUnionBuildingState.Finished;
                Machine.EntityOwner.EntityVO.GlobalState = MapUnionBuildingGlobalState.Finished;
                Machine.EntityOwner.EntityVO.PowerPoint = 0;
                Vector2 tilePos = Machine.EntityOwner.EntityVO.TilePosition;
                // If the tile under the building is loaded, its State is set to 1; a missing tile
                // is skipped.
                TileData data = Singleton<TileGridDataMgr>.Instance[tilePos];
                if (data != null)
                {
                    data.State = 1;
                }
                // Any open popup menu is hidden, whichever object it was opened for.
                if (Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.IsPopUpMenuOpened)
                {
                    Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.HidePopUpMenu();
                }
                // Switching the machine comes last and goes through the overridden ChangeState,
                // which refreshes the effect and HUD for Finished.
                Machine.ChangeState(MapUnionBuildingState.Finished);
            }
        }

        /// <summary>
        /// 切换此状态时调用
        /// </summary>
        public override void Exit(params object[] args)
        {
        }
    }


    /// <summary>
    /// 联盟建筑驻防状态
    /// </summary>
    public class MapUnionBuildingGarrisonState : State<MapUnionBuildingState, MapUnionBuildingFSMComponent>
    {
        public MapUnionBuildingGarrisonState()
            : base(MapUnionBuildingState.Garrison)
        { }

        /// <summary>
        /// 初始化时调用
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// 切换进入此状态时调用
        /// </summary>
        public override void Enter(params object[] args)
        {
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        public override void Execute(params object[] args)
        {
        }

        /// <summary>
        /// 切换此状态时调用
        /// </summary>
        public override void Exit(params object[] args)
        {
        }
    }

    /// <summary>
    ///拆卸状态 
    /// </summary>
    public class MapUnionDismantlingState : State<MapUnionBuildingState, MapUnionBuildingFSMComponent>
    {
        public MapUnionDismantlingState()
            : base(MapUnionBuildingState.Dismantling)
        { }

        /// <summary>
        /// 初始化时调用
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// 切换进入此状态时调用
        /// </summary>
        public override void Enter(params object[] args)
        {
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        public override void Execute(params object[] args)
        {
        }

        /// <summary>
        /// 切换此状态时调用
        /// </summary>
        public override void Exit(params object[] args)
        {
        }
    }

    /// <summary>
    ///维修状态 
    /// </summary>
    public class MapUnionRepairingState : State<MapUnionBuildingState, MapUnionBuildingFSMComponent>
    {
        public MapUnionRepairingState()
            : base(MapUnionBuildingState.Repairing)
        { }

        /// <summary>
        /// 初始化时调用
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// 切换进入此状态时调用
        /// </summary>
        public override void Enter(params object[] args)
        {
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        public override void Execute(params object[] args)
        {
        }

        /// <summary>
        /// 切换此状态时调用
        /// </summary>
        public override void Exit(params object[] args)
        {
        }
    }
}
