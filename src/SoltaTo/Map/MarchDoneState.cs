/*
 * Final march state: on entry it removes the march from the map march manager by server ID. PVE
 * stage attacks go through the PVE path and all other marches through the map path.
 */
using UnityEngine;

namespace SoltaTo.Map
{
	public class MarchDoneState : SoltaTo.FSM.State<MarchState, MarchFSMComponent>
	{
		public MarchDoneState() : base(MarchState.Done)
		{

		}

		public override void Initialize ()
		{

		}

		public override void Enter (params object[] args)
		{
            // If the machine, its owner or the VO is missing, an error is logged and nothing is
            // removed.
            if(Machine==null||Machine.EntityOwner==null||Machine.EntityOwner.EntityVO==null)
            {
                Debuger.LogError("行军数据丢失");
                return;
            }

			Debuger.Log("进入完成状态" + Machine.EntityOwner.EntityVO.ServerID);
            if(Machine.EntityOwner.EntityVO.ActionType == MarchActionType.PVEStageAttack)
            {
                Singleton<MapMarchMgr>.Instance.DestroyPVEMarch(Machine.EntityOwner.EntityVO.ServerID);
            }else
            {
                Singleton<MapMarchMgr>.Instance.DestroyMapMarch(Machine.EntityOwner.EntityVO.ServerID);
            }

			
		}

		public override void Execute (params object[] args)
		{
		}

		public override void Exit (params object[] args)
		{
		}


	}
}
