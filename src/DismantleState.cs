/*
 * Timed dismantle state. Enter plays the begin sound and shows the progress bar. Exit plays the
 * completion sound, hides the bar and posts the same two notices as DismantleImmediateState.
 */
using SoltaTo.FSM;

public class DismantleState : State<CityState,CityFSMComponent> {

	public DismantleState() : base(CityState.Dismantle) {
		
	}

	CityEntityVO _vo{
		get{ return Machine.EntityOwner.EntityVO; }
	}
	
	public override void Enter(params object[] args) {
		SingletonMB<AudioManager>.Instance.PlaySound( GameSoundEnum.CITY_BUILD_BEGIN );

		// Progress is optional on an entity, so every access to it is guarded.
		if ( Machine.EntityOwner.Progress != null) {
			Machine.EntityOwner.Progress.ShowView();
		}
	}

	public override void Execute(params object[] args) {
		
	}

	public override void Exit(params object[] args) {
		// 建筑拆除完成
		SingletonMB<AudioManager>.Instance.PlaySound( GameSoundEnum.CITY_BUILD_COMPLETE );

		if ( Machine.EntityOwner.Progress != null) {
			Machine.EntityOwner.Progress.HideView();
		}
		AppFacade.Instance.SendNotification<CityEntityVO>("nav_to_chengbao", _vo );
		AppFacade.Instance.SendNotification<CityEntityVO>("remove_res_field_data", _vo );
	}
}
