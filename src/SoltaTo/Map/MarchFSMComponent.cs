/*
 * Runs a march through its Move, Action and Done states. Init registers the three states, enters
 * Move, and hooks Update to the global per-frame event so the current state updates each frame;
 * Destroy unhooks it. OnAction switches from Move to Action after calling QuitLookAtMarchRoot, and
 * OnReturn asks the current Move state to return. Both do nothing when the march is not in Move.
 */
using System;
using SoltaTo;
using SoltaTo.FSM;
using SoltaTo.Entity;


namespace SoltaTo.Map
{
    /// <summary>
    /// 行军组件FSM
    /// </summary>
    public class MarchFSMComponent : StateMachine<MarchState, MarchFSMComponent>, IEntityComponent
    {
        public MarchFSMComponent(MarchRootEntity entity)
        {
            EntityOwner = entity;
        }
        public MarchRootEntity EntityOwner { get; private set; }

        public void Init()
        {
            //添加状态
            AddState<MarchMoveState>(new MarchMoveState());
            AddState<MarchActionState>(new MarchActionState());
            AddState<MarchDoneState>(new MarchDoneState());
            //初始化状态
            Initialize(MarchState.Move, this);
            // The subscription stays in place until Destroy removes it, and until then the state
            // machine keeps updating every frame.
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent += Update;
        }

        public void Refresh()
        {

        }

        /// <summary>
        /// 行军到达目标点
        /// </summary>
        public void OnAction()
        {
            if (IsCurrentState(MarchState.Move))
            {
                // QuitLookAtMarchRoot is called before the state switches to Action.
                Singleton<MapScenceController>.Instance.QuitLookAtMarchRoot();
                ChangeState(MarchState.Action);
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        public void OnReturn()
        {
            if (IsCurrentState(MarchState.Move))
            {
                // The cast guards against a current-state object that is not a MarchMoveState.
                var moveState = CurrentState as MarchMoveState;
                if (moveState != null)
                {
                    moveState.Return();
                }
            }
        }

        public void Update()
        {
            UpdateState();
        }

        public void Destroy(bool isDestroyData = true)
        {
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent -= Update;
            // With false, EntityOwner stays set after the update hook is removed.
            if (isDestroyData)
            {
                EntityOwner = null;
            }
        }
    }
}
