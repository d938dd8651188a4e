/*
 * Pass-through state for a dismantle with no duration. Entering it switches straight to Null. When
 * the machine leaves this state, Exit plays the completion sound and posts the "nav_to_chengbao"
 * and "remove_res_field_data" notices. NullState then destroys the entity.
 */
using SoltaTo.FSM;

public class DismantleImmediateState : State<CityState,CityFSMComponent> {

	public DismantleImmediateState() : base(CityState.DismantleImmediate) {
		
	}

	CityEntityVO _vo{
		get{ return Machine.EntityOwner.EntityVO; }
	}
	
	public override void Enter(params object[] args) {
		Machine.ChangeState(CityState.Null);
	}

	public override void Execute(params object[] args) {
		
	}

	public override void Exit(params object[] args) {
		// 建筑拆除完成
		SingletonMB<AudioManager>.Instance.PlaySound( GameSoundEnum.CITY_BUILD_COMPLETE );
		AppFacade.Instance.SendNotification<CityEntityVO>("nav_to_chengbao", _vo );
		AppFacade.Instance.SendNotification<CityEntityVO>("remove_res_field_data", _vo );
	}
}
