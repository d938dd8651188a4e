/*
 * Drives a march entity's sprite animation from a table lookup. Init caches the Animator and
 * SpriteRenderer, looking first on the entity's object and then among its children.
 * PlayAnimatorByDir turns a direction vector into a direction type and finds the
 * AnimationTypeTable row for that direction, the march state and group 2. It then hands that row's
 * clip name and flip flag to PlayAnimator. StartAnimator and Attack feed in the entity's current
 * world direction.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;


namespace SoltaTo.Map
{
    public class ArmyAnimationComponent : SoltaTo.Entity.IEntityComponent
    {
        private ArmyEntity EntityOwner;
        private MarchFSMComponent fsm;

        private Animator m_animator;
        private SpriteRenderer m_sprite;

        private DirectionType m_directionType;

        public ArmyAnimationComponent(ArmyEntity entity)
        {
            EntityOwner = entity;
            fsm = entity.rootEntity.GetComponent<MarchFSMComponent>();
        }

        public void Init()
        {
            // Without an owner or its object, both cached references stay unset. The play methods
            // below use them directly, so they need Init to have found both first.
            if (!EntityOwner || !EntityOwner.EntityObj)
                return;

            m_animator = EntityOwner.EntityObj.GetComponent<Animator>();
            if (!m_animator)
            {
                m_animator = EntityOwner.EntityObj.GetComponentInChildren<Animator>();
            }

            m_sprite = EntityOwner.EntityObj.GetComponent<SpriteRenderer>();
            if (!m_sprite)
            {
                m_sprite = EntityOwner.EntityObj.GetComponentInChildren<SpriteRenderer>();
            }
        }

        public void Refresh()
        {

        }

        public void StartAnimator(MarchState state)
        {
            PlayAnimatorByDir(EntityOwner.EntityVO.WorldDir, state);
        }

        public void PlayAnimatorByDir(Vector2 dir, MarchState state)
        {
            m_directionType = AIUtil.GetDirection(dir);
            // Flips are reset before each lookup; the table's FlipX is passed on, and PlayAnimator
            // applies it before calling Play with the name.
            m_sprite.flipX = false;
            m_sprite.flipY = false;

            List<AnimationTypePB> data = TableDataMgr.GetTable<AnimationTypeTable>().GetAllData();
            // Find returns the first row that matches all three keys. With no match v is null and
            // nothing is played, and both flips are left cleared.
            AnimationTypePB v = data.Find(x => x.Direction == (int)m_directionType && x.State == (int)state && x.Group == 2);
            if (v == null)
            {
                Debuger.Log("动画配置表错误");
                return;
            }

            PlayAnimator(v.Animation, v.FlipX != 0);
        }

        public void PlayAnimator(string animationName, bool isFlipX)
        {
            m_sprite.flipX = isFlipX;
            m_animator.Play(animationName);
        }

        /// <summary>
        /// 攻击行进状态
        /// </summary>
        public void Attack()
        {
            // The Action state is played facing the entity's stored WorldDir rather than a
            // direction passed in.
            StartAnimator(MarchState.Action);
        }

        public void Update()
        {

        }

        public void Destroy(bool isDestroyData = true)
        {

        }
    }
}
