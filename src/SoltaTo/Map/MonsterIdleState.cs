/*
 * Idle state for a monster: entering it plays the Idle animation when the machine has an Animator,
 * which only 3D-tagged monsters get, and its other hooks do nothing.
 */
using SoltaTo;
using SoltaTo.FSM;
using SoltaTo.PB.Table;
using UnityEngine;

namespace SoltaTo.Map
{
    public class MonsterIdleState : State<MonsterState, MonsterFSMComponent>
    {
        public MonsterIdleState()
            : base(MonsterState.IdleState) { }

        public override void Initialize()
        {
        }

        public override void Enter(params object[] args)
        {
            if(Machine.MonsterAnimator)
            {
                Machine.MonsterAnimator.Play("Idle");
            }
        }

        public override void Execute(params object[] args)
        {
        }

        public override void Exit(params object[] args)
        {
        }
    }
}
