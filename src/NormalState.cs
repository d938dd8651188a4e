/*
 * Idle state. When BuildData.IsProducting is 1 and the building has a level above 0, Enter
 * attaches an idle effect. A Hospital gets the heal spark while the user owns hurt soldiers; every
 * other case gets the generic idle effect.
 */
using UnityEngine;
using SoltaTo.FSM;

public class NormalState : State<CityState,CityFSMComponent> {

	public NormalState() : base(CityState.Normal) {
		
	}

	CityEntityVO _vo {
		get { return Machine.EntityOwner.EntityVO; }
	}
	
	public override void Enter(params object[] args) {
		if (_vo.BuildData.IsProducting == 1 && _vo.Level > 0) {
			if (_vo.Type == BuildType.Hospital && Singleton<UserDataMgr>.Instance.IsOwnHurtSoldier) {
				SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/EF_healspark_1",
					_vo.EntityTrans, new Vector3(0, 0, -0.01f));
			} else {
				SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/Scene/City/BuildIdle",
					_vo.EntityTrans, new Vector3(0, 0, -1f));
			}
		}
	}

	public override void Execute(params object[] args) {
		
	}

	public override void Exit(params object[] args) {
		if (_vo.BuildData.IsProducting == 1 && _vo.Level > 0) {
			SingletonMB<EffectMgr>.Instance.RemoveEffect("Prefabs/Effect/Scene/City/BuildIdle",
				_vo.EntityTrans);
		}
		
		// The heal spark is removed for every Hospital, regardless of the condition used in Enter,
		// so the spark is cleared even if that condition has changed since.
		if (_vo.Type == BuildType.Hospital) {
			SingletonMB<EffectMgr>.Instance.RemoveEffect("Prefabs/Effect/Scene/City/EF_healspark_1",
				_vo.EntityTrans);
		}
	}
}
