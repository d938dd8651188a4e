/*
 * State-machine state for instant construction. Enter moves straight on to Product for resource
 * fields or to Normal for other buildings. Exit plays the completion effect and sound, then sends
 * the same two completion notifications as ConstructState.
 */
using SoltaTo;
using SoltaTo.FSM;

/// <summary>
/// ConstructImmediateState
/// </summary>
public class ConstructImmediateState : State<CityState, CityFSMComponent>
{
    public ConstructImmediateState() : base(CityState.ConstructImmediate) { }
    /// <summary>
    /// Entity数据
    /// </summary>
    private CityEntityVO _vo
    {
        get
        {
            // The data is read through the machine's owner on each access and is not cached.
            return Machine.EntityOwner.EntityVO;
        }
    }
    /// <summary>
    /// 进入状态
    /// </summary>
    public override void Enter(params object[] args)
    {
        // CityMgr.IsResField decides whether the finished building starts producing at once.
        if (CityMgr.IsResField(_vo.Type))
        {
            Machine.ChangeState(CityState.Product);
        }
        else
        {
            Machine.ChangeState(CityState.Normal);
        }
    }
    /// <summary>
    /// 执行状态
    /// </summary>
    public override void Execute(params object[] args)
    {
    }
    /// <summary>
    /// 退出状态
    /// </summary>
    public override void Exit(params object[] args)
    {
        // The upgrade effect is placed 1 unit up and slightly forward of the building transform.
        SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/CityUpgrade", _vo.EntityTrans, new UnityEngine.Vector3(0, 1f, -0.02f));
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_BUILD_COMPLETE, null);
        AppFacade.Instance.SendNotification<CityEntityVO>("add_modify_res_field_data", _vo);
        AppFacade.Instance.SendNotification<CityEntityVO>("BUILD_CONSTRUCT_COMPLETE", _vo);
    }
}
