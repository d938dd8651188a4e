/*
 * Pass-through state for an upgrade that finished without a timed phase. Enter sends resource
 * fields to Product and every other building to Normal. Exit plays the upgrade effect and
 * completion sound and posts the same two notices as UpgradeState's Exit.
 */
using UnityEngine;
using SoltaTo.FSM;

public class UpgradeImmediateState : State<CityState,CityFSMComponent> {

	public UpgradeImmediateState() : base(CityState.UpgradeImmediate) {
		
	}

	CityEntityVO _vo{
		get{ return Machine.EntityOwner.EntityVO; }
	}
	
	public override void Enter(params object[] args) {
		if (CityMgr.IsResField(Machine.EntityOwner.EntityVO.Type)) {
			Machine.ChangeState(CityState.Product);
		} else {
			Machine.ChangeState(CityState.Normal);
		}
	}

	public override void Execute(params object[] args) {
		
	}

	public override void Exit(params object[] args) {
		SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/CityUpgrade", _vo.EntityTrans,new Vector3(0,1,-0.02f));
		
		// 建筑升级完成
		SingletonMB<AudioManager>.Instance.PlaySound( GameSoundEnum.CITY_BUILD_COMPLETE );

		AppFacade.Instance.SendNotification<CityEntityVO>("add_modify_res_field_data", _vo );
		AppFacade.Instance.SendNotification<CityEntityVO>("BUILD_UPGRADE_COMPLETE", _vo );
	}
}
