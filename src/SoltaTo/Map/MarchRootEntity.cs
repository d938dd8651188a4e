/*
 * Acts as the parent object of a march on the map. It loads the march prefab under the map
 * manager's march root at z = -13 and holds the state-machine and executor components that drive
 * the march. It also adds an effect component for some attack types. UpdateEntity replaces the VO,
 * detects a reversed route to start the return state, and rebuilds the object or the components
 * when they are gone. Destroy with isDestroyData false keeps the VO while releasing the object,
 * and it records LastTransform so child entities such as MarchLionEntity can still find a parent.
 */
using UnityEngine;
using System;
using SoltaTo.ObjectPool;

namespace SoltaTo.Map
{
    public class MarchRootEntity : SoltaTo.Entity.NpcEntity<MarchRootVO> {
        public MarchRootEntity() : base() { }

        /// <summary>
        /// Set by InitMarchRootComponent. It stays null until then, so the Hide, Show, OnAction and
        /// IsAction guards below matter.
        /// </summary>
        public MarchFSMComponent FSMComponent { get; set; }

        public MarchExecutorComponent ExecutorComponent { get; set; }

        public Transform LastTransform { get; set; }

        #region Init
        public override bool Create(MarchRootVO vo)
        {
            Debuger.Log("MarchRootEntity---Create");
            return Create(vo, true);
        }

        protected override string GetResPath()
        {
            return "GameMaps/Prefabs/March";
        }

        protected override void InitEntity()
        {
            EntityObj.transform.parent = Singleton<MapEntityMgr>.Instance.MapMarchRoot;
            EntityObj.transform.position = new Vector3(0, 0, -13);
            InitMarchRootComponent();
        }

        #region Update

        public override void UpdateEntity(MarchRootVO vo)
        {
            Debuger.Log("MarchRootEntity---Update" + this.EntityVO.StepType + "," + this.EntityVO.ActionType + "new:" + vo.StepType + "," + vo.ActionType);

            // The old start, target and step are captured before the VO is swapped, so the
            // reversal check below can compare the old route with the new one.
            Vector2 startPos = this.EntityVO.StartPos;
            Vector2 targetPos = this.EntityVO.TargetPos;
            MarchStepType currentStep = this.EntityVO.StepType;

            this.EntityVO=vo;
            // With no object present, the base update and Show are relied on to bring it back; the
            // reversal check is skipped in this branch.
            if (EntityObj == null)
            {
                Debuger.Log("MarchRootEntity---EntityObj Is Null");
                base.UpdateEntity(vo);
                base.Show();
            }
            else {
                // A route counts as reversed when the ends swap, e.g. old (10,20)->(30,40) and new
                // (30,40)->(10,20). The march's current world position becomes the new start, so
                // the return leg begins where the model is now.
                if (startPos == vo.TargetPos && targetPos == vo.StartPos)
                {
                    EntityVO.WorldStartPos = EntityObj.transform.position;
                    // Only a march that was moving forward is flagged as going back and switched
                    // to the return state.
                    if (currentStep == MarchStepType.Forward)
                    {
                        EntityVO.IsBack = true;
                        FSMComponent.OnReturn();
                    }
                }
            }

            // An empty component list means the components were torn down, so the root components
            // and the base components are added again. Otherwise the existing executor applies the
            // new VO.
            if (components.Count == 0)
            {
                Debuger.Log("MarchRootEntity---Component Is Null");
                InitMarchRootComponent();
                InitComponent();
            }
            else
            {
                ExecutorComponent.UpdateExecutor();
            }
        }

        #endregion Update
        #region Extern

        /// <summary>
        /// 根据data添加组件
        /// </summary>
        private void InitMarchRootComponent()
        {
            FSMComponent = AddComponent(new MarchFSMComponent(this));
            ExecutorComponent = AddComponent(new MarchExecutorComponent(this));

            // Adds the effect for the local user's own attacks, and for every rally-attack
            // participation whoever owns the march.
            if ((EntityVO.PlayerInfo.id == Singleton<UserDataMgr>.Instance.UserID && EntityVO.ActionType == MarchActionType.Attack) ||
                EntityVO.ActionType == MarchActionType.PartakeRallyAttack)
            {
                AddComponent(new MarchEffectComponent(this));
            }
        }
        #endregion Extern

        #endregion Init

        #region Event
        /// <summary>
        /// Hide and Show go through the executor instead of toggling the object directly, and they
        /// do nothing before the components exist.
        /// </summary>
        public override void Hide()
        {
            if (ExecutorComponent != null)
            {
                ExecutorComponent.Hide();
            }
        }

        public override void Show()
        {
            if (ExecutorComponent != null)
            {
                ExecutorComponent.Show();
            }
        }

        public void OnAction()
        {
            if (FSMComponent != null)
            {
                FSMComponent.OnAction();
            }
        }
        /// <summary>
        /// Reports false when no state machine has been created yet.
        /// </summary>
        public bool IsAction()
        {
            if (FSMComponent != null)
            {
                return FSMComponent.IsCurrentState(MarchState.Action);
            }
            return false;
        }

        public override void Destroy(bool isDestroyData = true)
        {
            if (EntityObj != null)
            {
                if (this.IsUsePool)
                {
                    SingletonMB<PoolMgr>.Instance.ReleasePool(this.InstanceID, this.EntityObj, PoolType.Entity);
                }
                else
                {
                    UnityEngine.Object.Destroy(EntityObj);
                }
                // The transform is recorded after release so children can still parent to it once
                // EntityObj is cleared. It is dropped only when the data is destroyed as well.
                LastTransform = EntityObj.transform;
                EntityObj = null;
            }

            DestroyAllComponent(isDestroyData);
            // When isDestroyData is false the VO survives, so a later UpdateEntity can rebuild the
            // object from it.
            if (isDestroyData)
            {
                LastTransform = null;
                AssetRes = null;
                EntityVO = null;
            }
        }

        #endregion Event

    }
}
