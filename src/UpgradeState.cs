/*
 * Timed upgrade state. Enter attaches the per-type build effect, plays the begin sound, shows the
 * progress bar and posts BUILD_UPGRADE. Exit clears the tip, removes that effect, adds the finish
 * effect, plays the completion sound, hides the bar and posts the resource-field and
 * upgrade-complete notices.
 */
using UnityEngine;
using SoltaTo.FSM;

public class UpgradeState : State<CityState,CityFSMComponent> {

	public UpgradeState() : base(CityState.Upgrade) {
		
	}

	CityEntityVO _vo{
		get{ return Machine.EntityOwner.EntityVO; }
	}
	
	public override void Enter(params object[] args) {
		SingletonMB<EffectMgr>.Instance.AddEffect( CityUtil.GetBuildEffect(_vo.Type), _vo.EntityTrans,new Vector3(0,0,-0.01f));
		
		// 建筑升级开始
		SingletonMB<AudioManager>.Instance.PlaySound( GameSoundEnum.CITY_BUILD_BEGIN );

		if( Machine.EntityOwner.Progress != null){
			Machine.EntityOwner.Progress.ShowView();
		}

		AppFacade.Instance.SendNotification<CityEntityVO>("BUILD_UPGRADE", _vo );
	}

	public override void Execute(params object[] args) {
		
	}

	public override void Exit(params object[] args) {
		Machine.EntityOwner.Tip.SetActive( TipType.Null );
		
		// Uses the same GetBuildEffect path as Enter so the removal finds the effect that was
		// added. This relies on the building type staying the same during the upgrade.
		SingletonMB<EffectMgr>.Instance.RemoveEffect(CityUtil.GetBuildEffect(_vo.Type), _vo.EntityTrans);
		SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/CityUpgrade",_vo.EntityTrans,new Vector3(0,1,-0.02f));
		
		// 建筑升级完成
		SingletonMB<AudioManager>.Instance.PlaySound( GameSoundEnum.CITY_BUILD_COMPLETE );
		
		if( Machine.EntityOwner.Progress != null){
			Machine.EntityOwner.Progress.HideView();
		}
		AppFacade.Instance.SendNotification<CityEntityVO>("add_modify_res_field_data", _vo );
		AppFacade.Instance.SendNotification<CityEntityVO>("BUILD_UPGRADE_COMPLETE", _vo );
	}
}
