/*
 * Picks the MarchExecutor for a march root from its action type, owns it, and forwards update,
 * show, hide, action and destroy calls to it. Init has to run before the forwarding methods,
 * because they call marchExecutor without a null check. Destroy always destroys the executor, and
 * with isDestroyData it also drops the references to the owner and the executor.
 */
using System;
using SoltaTo.Entity;

namespace SoltaTo.Map
{
    public class MarchExecutorComponent : IEntityComponent
    {
        public MarchExecutorComponent(MarchRootEntity entity)
        {
            EntityOwner = entity;
        }

        public MarchRootEntity EntityOwner { get; private set; }

        public MarchExecutor marchExecutor { get; private set; }

        public void Init()
        {
            // Attack, rally, reinforce, occupy, garrison, construct, dismantle and PVE actions use
            // ArmyExecutor; Collection, Trade and any unlisted type use GatherExecutor; Recon uses
            // InvestgateExecutor.
            switch (EntityOwner.EntityVO.ActionType)
            {
                case MarchActionType.Attack:
                case MarchActionType.LaunchRallyAttack:
                case MarchActionType.PartakeRally:
                case MarchActionType.PartakeRallyAttack:
                case MarchActionType.Reinforce:
                case MarchActionType.Occupy:
                case MarchActionType.UnionGarrison:
                case MarchActionType.MagicMineGarrison:
                case MarchActionType.MagicMineInvestment:
                case MarchActionType.UnionConstruct:
                case MarchActionType.UnionDismantle:
                case MarchActionType.PVEStageAttack:
                    marchExecutor = new ArmyExecutor(EntityOwner);
                    break;
                case MarchActionType.Collection:
                case MarchActionType.Trade:
                    marchExecutor = new GatherExecutor(EntityOwner);
                    break;
                case MarchActionType.Recon:
                    marchExecutor = new InvestgateExecutor(EntityOwner);
                    break;
                default:
                    marchExecutor = new GatherExecutor(EntityOwner);
                    break;
            }
            // Every switch branch assigns an executor, so this check passes after the switch.
            if (marchExecutor != null)
            {
                marchExecutor.Init();
            }
        }

        public void Refresh()
        {
            
        }

        public void UpdateExecutor()
        {
            Debuger.Log("March UpdateExecutor");
            // Passes the owner's current VO, so the owner must be updated before this is called.
            marchExecutor.UpdateExecutor(EntityOwner.EntityVO);
        }

        public void Hide()
        {
            marchExecutor.Hide();
        }

        public void Show()
        {
            marchExecutor.Show();
        }

        public void Action()
        {
            marchExecutor.Action();
        }

        public void Update()
        {
            
        }

        private void AddEventHandler()
        {
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent += Process;
        }

        private void RemoveEventHanlder()
        {
            Singleton<TimeDataMgr>.Instance.OnUpdateEvent -= Process;
        }

        private void Process()
        {

        }

        public void Destroy(bool isDestroyData = true)
        {
            if (marchExecutor != null)
            {
                marchExecutor.Destroy();
            }
            // With false, the owner and executor references stay set after the executor is
            // destroyed.
            if (isDestroyData)
            {
                Clear();
            }
        }

        private void Clear()
        {
            EntityOwner = null;
            marchExecutor = null;
        }
    }
}
