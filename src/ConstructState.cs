/*
 * State-machine state for a timed construction. Enter starts the type-specific build effect and
 * the begin sound, shows the progress bar when the entity has one, and sends BUILD_CONSTRUCT. Exit
 * clears the tip and removes that same build effect. It then adds the completion effect and plays
 * the completion sound, hides the progress bar and sends the same two completion notifications as
 * ConstructImmediateState.
 */
using System;
using SoltaTo;
using SoltaTo.FSM;

/// <summary>
/// ConstructState
/// </summary>
public class ConstructState : State<CityState, CityFSMComponent>
{
    public ConstructState() : base(CityState.Construct) { }
    /// <summary>
    /// Entity数据
    /// </summary>
    private CityEntityVO _vo
    {
        get
        {
            return Machine.EntityOwner.EntityVO;
        }
    }
    /// <summary>
    /// 进入状态
    /// </summary>
    public override void Enter(params object[] args)
    {
        SingletonMB<EffectMgr>.Instance.AddEffect(CityUtil.GetBuildEffect(_vo.Type), _vo.EntityTrans, new UnityEngine.Vector3(0, 0, -0.01f));
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_BUILD_BEGIN, null);
        // Progress is optional on the entity, so it is null-checked both here and in Exit.
        if (Machine.EntityOwner.Progress != null)
        {
            // ShowView makes the bar follow BuildTimeInfo, because the state is already Construct
            // when SetIcon reads it.
            Machine.EntityOwner.Progress.ShowView();
        }
        AppFacade.Instance.SendNotification<CityEntityVO>("BUILD_CONSTRUCT", _vo);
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
        // Resetting the tip to Null hides any Free tip raised during construction and stops its
        // swing.
        Machine.EntityOwner.Tip.SetActive(TipType.Null);
        // The effect path comes from the same CityUtil call as in Enter, so the effect that was
        // added is the one removed.
        SingletonMB<EffectMgr>.Instance.RemoveEffect(CityUtil.GetBuildEffect(_vo.Type), _vo.EntityTrans);
        SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/CityUpgrade", _vo.EntityTrans, new UnityEngine.Vector3(0, 1f, -0.02f));
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_BUILD_COMPLETE, null);
        if (Machine.EntityOwner.Progress != null)
        {
            Machine.EntityOwner.Progress.HideView();
        }
        AppFacade.Instance.SendNotification<CityEntityVO>("add_modify_res_field_data", _vo);
        AppFacade.Instance.SendNotification<CityEntityVO>("BUILD_CONSTRUCT_COMPLETE", _vo);
    }
}
