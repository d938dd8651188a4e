/*
 * Runs the occupy state machine of a resource field. The constructor registers the idle, self,
 * enemy and friend collecting states and starts in idle. Init then picks the state from the
 * field's player compared with the current user. Every state change is passed on to the building's
 * HUD, so that the display follows the occupy state.
 */
using SoltaTo.Entity;
using SoltaTo.FSM;
using SoltaTo.PB.Proto;

namespace SoltaTo.Map
{
    /// <summary>
    /// The order matches the states registered in the constructor, and each state class passes its
    /// own value to the State base.
    /// </summary>
    public enum ResFieldState
    {
        IdleState,//闲置状态
        SelfCollecting,//自己正在收集
        EnemyCollecting,//敌人正在收集
        FriendCollecting,//友军正在收集
    }

    public class MapResFieldFSMComponent : StateMachine<ResFieldState, MapResFieldFSMComponent>, IEntityComponent
    {
        private MapBuildingEntity EntityOwner;
        public MapResFieldFSMComponent(MapBuildingEntity entity)
        {
            this.EntityOwner = entity;
            // Each state is registered once, so ChangeState can reach any of the four values.
            AddState<ResFieldIdleState>(new ResFieldIdleState());
            AddState<SelfCollectingState>(new SelfCollectingState());
            AddState<EnemyCollectingState>(new EnemyCollectingState());
            AddState<FriendCollectingState>(new FriendCollectingState());

            // The machine starts idle with this component as its owner, which the states reach
            // through Machine.Owner.
            Initialize(ResFieldState.IdleState, this);
        }

        public MapBuildingEntity Owner
        {
            get
            {
                return EntityOwner;
            }
        }
        public MapBuildingHUDComponent HUD { get; private set; }

        #region IEntityComponent
        public void Init()
        {
            // The HUD must be fetched before ChangeState below, because the override uses it.
            // MapBuildingEntity adds the HUD before this component for resource fields.
            HUD = EntityOwner.GetComponent<MapBuildingHUDComponent>();
            // A field with no player stays in the idle state.
            if (EntityOwner.EntityVO.PlayerInfo != null)
            {
                // A player with the user's id is "self". Otherwise a player sharing a non-zero
                // union id with the user is "friend", and anyone else is "enemy". For example, if
                // the user's union id and the player's union id are both 0, the player counts as
                // an enemy.
                if (Singleton<UserDataMgr>.Instance.UserID == EntityOwner.EntityVO.PlayerInfo.id)
                {
                    ChangeState(ResFieldState.SelfCollecting, EntityOwner.EntityVO.PlayerInfo);
                }
                else if (Singleton<UserDataMgr>.Instance.UnionID == EntityOwner.EntityVO.PlayerInfo.union_id && Singleton<UserDataMgr>.Instance.UnionID != 0 && EntityOwner.EntityVO.PlayerInfo.union_id != 0)
                {
                    ChangeState(ResFieldState.FriendCollecting, EntityOwner.EntityVO.PlayerInfo);
                }
                else
                {
                    ChangeState(ResFieldState.EnemyCollecting, EntityOwner.EntityVO.PlayerInfo);
                }
            }
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// The new keyword hides the StateMachine's Update, so calls through this component's type
        /// run this empty method and no state is executed per frame from here.
        /// </summary>
        public new void Update()
        {
        }

        public void Destroy(bool isDestroyData = true)
        {
            if (isDestroyData)
            {
                this.EntityOwner = null;
            }
        }

        /// <summary>
        /// The base switches the state first, and then the HUD is told the new state. HUD must
        /// already be set by Init.
        /// </summary>
        public override void ChangeState(ResFieldState state, params object[] args)
        {
            base.ChangeState(state, args);
            HUD.ChangeResFieldOccupyStateHUD(state);
        }
        #endregion
    }
}
