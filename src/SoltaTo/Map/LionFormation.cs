/*
 * Controls the single lion entity of a march as a formation, so ArmyExecutor can handle it like
 * the troop formations. The lion sits on the march axis, DistanceToHead behind the head, with no
 * sideways offset because columnInterval is 0. Visibility, update and destroy calls go to the
 * entity, and Action triggers its attack while ignoring the offset and radius. FadeIn and FadeOut
 * do nothing.
 */
using UnityEngine;

namespace SoltaTo.Map
{
    public class LionFormation : MarchFormation
    {
        MarchLionEntity lionEntity;

        public LionFormation()
        {

        }

        public LionFormation(MarchRootEntity entity, ArmyFormationData data)
        {
            this.m_formationData = data;
            this.rootEntity = entity;
            this.m_rootVo = rootEntity.EntityVO;
        }

        public override void Init()
        {
            // The position is computed before Create and applied in the callback once the entity
            // exists.
            lionEntity = new MarchLionEntity(rootEntity, m_formationData.ArmyUnitData);
            float columnInterval = 0;
            var unitoffset = MathUtiExtensions.VerticalNormalize(m_rootVo.WorldDir);
            var DirN = m_rootVo.WorldDir.normalized;
            Vector2 startPos = unitoffset * columnInterval - DirN * m_formationData.DistanceToHead;
            lionEntity.ExternalCallBack = delegate (object obj) {
                MarchLionEntity entity = obj as MarchLionEntity;
                if (entity != null)
                {
                    entity.SetPosition(startPos);
                }
            };
            lionEntity.Create(m_rootVo);
        }

        public override void Action(Vector2 deltaPos, float radius)
        {
            Attack();
        }

        public void Attack()
        {
            lionEntity.Attack();
        }

        public override void Destroy()
        {
            if (lionEntity)
                lionEntity.Destroy(true);
        }

        public override void FadeIn(float dealy = 0)
        {
        }

        public override void FadeOut(float dealy = 0)
        {
        }

        public override void Hide()
        {
            if (lionEntity)
                lionEntity.Hide();
        }

        public override void ResetPosition(MarchRootVO vo)
        {
            // Same position formula as Init, using the new VO's direction.
            float columnInterval = 0;
            var unitoffset = MathUtiExtensions.VerticalNormalize(vo.WorldDir);
            var DirN = vo.WorldDir.normalized;
            Vector2 startPos = unitoffset * columnInterval - DirN * m_formationData.DistanceToHead;

            lionEntity.SetPosition(startPos);
        }

        public override void Show()
        {
            if (lionEntity)
                lionEntity.Show();
        }

        public override void UpdateFormation(MarchRootVO vo)
        {
            if (lionEntity)
                lionEntity.UpdateEntity(vo);
        }
    }
}
