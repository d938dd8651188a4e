/*
 * Drives a city building through its CityState states, keeping the state machine and
 * EntityVO.State in step. Init subscribes Update to the TimeDataMgr update event and starts in the
 * VO's state. Refresh moves to the VO's state when the server has changed it, and every
 * ChangeState writes the new state back to the VO. Destroy unsubscribes.
 */
using UnityEngine;
using SoltaTo.FSM;
using SoltaTo.Entity;

/// <summary>
/// 城池实体状态机组件
/// </summary> 
public class CityFSMComponent : StateMachine<CityState, CityFSMComponent>, IEntityComponent
{
    public CityFSMComponent(CityEntity entity)
    {
        this.EntityOwner = entity;
        // Every state is registered in the constructor, before Init selects the starting one.
        this.AddState<NullState>(new NullState());
        this.AddState<NormalState>(new NormalState());
        this.AddState<ConstructState>(new ConstructState());
        this.AddState<ConstructImmediateState>(new ConstructImmediateState());
        this.AddState<UpgradeState>(new UpgradeState());
        this.AddState<UpgradeImmediateState>(new UpgradeImmediateState());
        this.AddState<DismantleState>(new DismantleState());
        this.AddState<DismantleImmediateState>(new DismantleImmediateState());
        this.AddState<ProductState>(new ProductState());
        this.AddState<HarvestState>(new HarvestState());
    }

    public CityEntity EntityOwner { get; set; }     

    public void Init()
    {
        Singleton<TimeDataMgr>.Instance.OnUpdateEvent += this.Update;
        Initialize(EntityOwner.EntityVO.State, this);
    }

    public void Refresh()
    {
        if(this.CurrentState.SelfState != EntityOwner.EntityVO.State)
        {
            this.ChangeState(EntityOwner.EntityVO.State);                          
        }
    }

    public override void ChangeState(CityState state, params object[] args)
    {
        // The VO is written before the base change, so a following Refresh sees no difference and
        // does not change state again.
        EntityOwner.EntityVO.State = state;
        base.ChangeState(state, args);
    }

    public void Update()
    {
        UpdateState();
    }

    public void Destroy(bool isDestroyData = true)
    {
        Singleton<TimeDataMgr>.Instance.OnUpdateEvent -= this.Update;

        if (isDestroyData)
        {
            this.EntityOwner = null;
        }
    }
}
