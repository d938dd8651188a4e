/*
 * Shows the investigation marker for a march. It loads a fixed prefab and attaches it under the
 * owning march root's object at the local origin and 0.6 scale. It also adds an NPC animation
 * controller, which it points along the march's start-to-target direction when the entity starts
 * and again on every update. The root must come through the second constructor before InitEntity
 * runs, because InitEntity reads rootEntity.EntityObj.
 */
using UnityEngine;

namespace SoltaTo.Map
{
    public class InvestgateEntity : Entity.NpcEntity<MarchRootVO>
    {
        #region Field

        private Entity.NpcAnimationController<MarchRootVO> animControl = null;
        MarchRootEntity rootEntity = null;

        #endregion Field

        #region Init

        public InvestgateEntity()
            : base() { }
        public InvestgateEntity(MarchRootEntity entity)
            : base() {
            rootEntity = entity;
        }

        public override bool Create(MarchRootVO vo)
        {
            return Create(vo, true);
        }

        protected override string GetResPath()
        {
            return "Prefabs/Scene/Map/MapInvestigation";
        }

        protected override void InitEntity()
        {
            // Precondition: rootEntity and its object exist. With the parameterless constructor
            // rootEntity stays null and this dereference throws.
            EntityObj.transform.parent = rootEntity.EntityObj.transform;
            EntityObj.transform.localPosition = Vector3.zero;
            EntityObj.transform.name = EntityVO.ServerID.ToString();
            EntityObj.transform.localScale = Vector3.one * 0.6f;

            animControl = AddComponent(new Entity.NpcAnimationController<MarchRootVO>(this));
        }

        protected override void StartEntity()
        {
            InitAnimator();
        }

        /// <summary>
        /// Returns early until InitEntity has added the controller. The direction uses tile-center
        /// world points rather than raw tile coordinates, so it matches the map's world axes.
        /// </summary>
        public void InitAnimator() {
            if (animControl == null)
                return;

            Vector2 m_targetWorldPos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(EntityVO.TargetPos);
            Vector2 m_startWorldPos = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(EntityVO.StartPos);
            Vector2 dir = m_targetWorldPos - m_startWorldPos;

            animControl.SetDir(dir);
            animControl.ChangeAnimState();
        }
        #endregion Init

        #region Update

        public override void UpdateEntity(MarchRootVO vo)
        {
            base.UpdateEntity(vo);
            InitAnimator();
        }
        #endregion Update
    }
}
