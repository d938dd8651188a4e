/*
 * Action state of a march: on entry it moves the march root near the target, starts the executor's
 * action, and schedules a switch to Done after a delay of 3.
 */
using UnityEngine;

namespace SoltaTo.Map
{
	public class MarchActionState : SoltaTo.FSM.State<MarchState, MarchFSMComponent>
	{
		MarchRootEntity entity;
		public MarchActionState() : base(MarchState.Action)
		{

		}

		public override void Initialize ()
		{
			base.Initialize ();
			// The owner entity is cached here, and Enter relies on it.
			entity = Machine.EntityOwner;

		}

		public override void Enter (params object[] args)
		{
			Debuger.Log("进入动作状态" + entity.EntityVO.ServerID);

			float totalDistance = Vector2.Distance(entity.EntityVO.WorldStartPos,entity.EntityVO.WorldTargetPos);
			// The Lerp fraction leaves the root 0.45 short of the target. Example: a distance of 2
			// gives 1.55/2 = 0.775. Vector2.Lerp clamps, so marches shorter than 0.45 sit at the
			// start.
			Vector2 currentPos = Vector2.Lerp(entity.EntityVO.WorldStartPos,entity.EntityVO.WorldTargetPos,(totalDistance-0.45f)/totalDistance);
			Vector3 rootPos = new Vector3(currentPos.x,currentPos.y,-13f);
			entity.EntityObj.transform.position = rootPos;

			entity.ExecutorComponent.Action();
			Singleton<TimeDataMgr>.Instance.DelayedExecute(3, delegate {Machine.ChangeState(MarchState.Done);});
		}

		public override void Execute (params object[] args)
		{
		}

		public override void Exit (params object[] args)
		{
		}


	}
}
