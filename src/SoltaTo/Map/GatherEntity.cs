/*
 * Shows one animated figure for a march as a half-scale child of the march root entity, named by
 * its server id. Its animation takes its facing from the VO's world direction, which is applied
 * again when the entity starts and after each VO update.
 */
using SoltaTo.Entity;
using UnityEngine;

namespace SoltaTo.Map
{
    public class GatherEntity : NpcEntity<MarchRootVO>
    {
        NpcAnimationController<MarchRootVO> animControl;
        MarchRootEntity rootEntity;
        public GatherEntity() { }
        public GatherEntity(MarchRootEntity root) { rootEntity = root; }
        public override bool Create(MarchRootVO vo)
        {
            return Create(vo,true);
        }

        protected override string GetResPath()
        {
            return "Prefabs/Scene/Map/GatherArmy";
        }

        protected override void InitEntity()
        {
            // There is no fallback to LastTransform here, so the root's EntityObj has to exist
            // when this runs.
            EntityObj.transform.parent = rootEntity.EntityObj.transform;
            EntityObj.transform.localPosition = Vector3.zero;
            EntityObj.transform.name = EntityVO.ServerID.ToString();
            EntityObj.transform.localScale = Vector3.one * 0.5f;
            animControl = this.AddComponent<NpcAnimationController<MarchRootVO>>(new NpcAnimationController<MarchRootVO>(this));
        }

        protected override void StartEntity()
        {
            InitAnimator();
        }

        public void InitAnimator()
        {
            if (animControl == null) { return; }
            // The direction is set before ChangeAnimState so the new state plays with the current
            // facing.
            animControl.SetDir(EntityVO.WorldDir);
            animControl.ChangeAnimState();
        }

        public override void UpdateEntity(MarchRootVO vo)
        {
            base.UpdateEntity(vo);

            // Runs after the base class applies the new VO, so the facing comes from the updated
            // data.
            InitAnimator();
        }
    }
}
