/*
 * Terminal state. Enter defers destroying the entity at this VO's position to the next frame, so
 * the state machine call that entered Null finishes before its owner is destroyed.
 */
using SoltaTo.FSM;

public class NullState : State<CityState,CityFSMComponent> {

	public NullState() : base(CityState.Null) {
		
	}

	CityEntityVO _vo{
		get{ return Machine.EntityOwner.EntityVO; }
	}
	
	public override void Enter(params object[] args) {
		Singleton<TimeDataMgr>.Instance.ExecuteForNextFrame( delegate (){
			CityMgr.DestroyEntityByPID( _vo.PositionID );
		});
	}

	public override void Execute(params object[] args) {
		
	}

	public override void Exit(params object[] args) {
		
	}
}
