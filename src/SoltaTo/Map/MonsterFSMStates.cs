/*
 * Defines three monster states for the generic state machine, each keyed by a MonsterState value
 * and bound to MonsterFSMComponent. Their only behaviour is on entry: each plays, by name, the
 * animator state Free, Attack or Dead on the machine's MonsterAnimator. Execute, Exit and
 * Initialize do nothing, so the animation changes only when the machine switches state, not on
 * each tick.
 */
using UnityEngine;
using SoltaTo.FSM;

namespace SoltaTo.Map
{
    /// <summary>
    ///空闲状态 
    /// </summary>
    public class MonsterFreeState : State<MonsterState, MonsterFSMComponent>
    {
        public MonsterFreeState()
            : base(MonsterState.FreeState)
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
            // The check uses Unity's object truth test, so a missing or destroyed animator skips
            // the animation instead of throwing.
            if (Machine.MonsterAnimator)
            {
                Machine.MonsterAnimator.Play("Free");
            }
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
    ///攻击 
    /// </summary>
    public class MonsterAttackState : State<MonsterState, MonsterFSMComponent>
    {
        public MonsterAttackState()
            : base(MonsterState.AttackState)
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
            if (Machine.MonsterAnimator)
            {
                Machine.MonsterAnimator.Play("Attack");
            }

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
    ///死亡 
    /// </summary>
    public class MonsterDeadState : State<MonsterState, MonsterFSMComponent>
    {
        public MonsterDeadState()
            : base(MonsterState.DeadState)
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
            // Same guard as the other states: with no animator the switch to Dead happens with no
            // animation.
            if (Machine.MonsterAnimator)
            {
                Machine.MonsterAnimator.Play("Dead");
            }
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
