/*
 * Ties the monster's state machine to its entity. An Animator is captured only for objects tagged
 * MapEntity3D, so 2D monsters have none and states must check for it. Init hooks Update onto the
 * shared time tick and Destroy unhooks it, so the two calls must stay paired.
 */
using SoltaTo;
using SoltaTo.Entity;
using SoltaTo.FSM;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using UnityEngine;
using SoltaTo.Map.UI;

namespace SoltaTo.Map
{
    /// <summary>
    /// Monster state machine with idle, free, attack and dead states, starting in idle.
    /// </summary>
    public class MonsterFSMComponent : StateMachine<MonsterState, MonsterFSMComponent>, IEntityComponent
    {
        public MonsterFSMComponent(MonsterEntity entity)
        {
            EntityOwner = entity;
            if(EntityOwner.EntityObj.tag == "MapEntity3D")
            {
                MonsterAnimator = EntityOwner.EntityObj.GetComponentInChildren<Animator>();
            }
            
            AddState(new MonsterIdleState());
            AddState(new MonsterFreeState());
            AddState(new MonsterAttackState());
            AddState(new MonsterDeadState());
            // Initialize comes after every AddState call, and the idle state it starts in is among
            // those registered.
            Initialize(MonsterState.IdleState, this);
        }

        public MonsterEntity EntityOwner { get; private set; }

        public Animator MonsterAnimator { get; private set; }

        public void Init()
        {
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent += Update;
        }

        public void Refresh()
        {
            
        }

        public void Update()
        {
        }

        public void Destroy(bool isDestroyData = true)
        {
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent -= Update;
            if (isDestroyData)
            {
                EntityOwner = null;
            }
        }
    }
}
