/*
 * Drives an NPC's Animator and SpriteRenderer, both taken from the owner's GameObject in Init.
 * SetDir stores a tile direction, and ChangeAnimState turns it into a DirectionType, finds the
 * matching row in AnimationTypeTable and plays that clip with its flip setting. Left-facing cases
 * reuse right-facing clips mirrored on X.
 */
using UnityEngine;
using SoltaTo.Util;

namespace SoltaTo.Entity
{
    public class NpcAnimationController<T> : IEntityComponent where T : IEntityVO
    {
        #region Member
        NpcEntity<T> EntityOwner;
        private Animator m_animator;
        private SpriteRenderer m_sprite;
        private Vector2 m_tileDir;
        private DirectionType m_directionType;
        #endregion

        #region IEntityComponent
        public NpcAnimationController(NpcEntity<T> entity)
        {
            EntityOwner = entity;
        }

        public void Destroy(bool isDestroyData=true)
        {
        }

        public void Init()
        {
            // This uses the owner's bool conversion and Unity's GameObject check. On an early
            // return both cached references stay null, and the methods below that use them depend
            // on Init having found them.
            if (!EntityOwner || !EntityOwner.EntityObj)
            {                
                return;
            }
            m_animator = EntityOwner.EntityObj.GetComponent<Animator>();
            m_sprite = EntityOwner.EntityObj.GetComponent<SpriteRenderer>();

        }
        public void Refresh() { }

        //获取转换过的方向
        public Vector2 SetDir(Vector2 dir)
        {
            // The direction is stored unchanged and returned; ChangeAnimState reads it.
            m_tileDir = dir;
            return m_tileDir;
        }

        public void ChangeAnimState()
        {
            m_directionType = AIUtil.GetDirection(m_tileDir);

            // Flips are reset first, so a row with FlipX 0, or no matching row at all, leaves the
            // sprite unmirrored.
            m_sprite.flipX = false; // 去掉翻转
            m_sprite.flipY = false;
            var list = PB.Table.TableDataMgr.GetTable<PB.Table.AnimationTypeTable>().GetAllData();

            // List.Find returns the first row matching the direction with State 1 and Group 1, or
            // null, in which case nothing plays.
            var result = list.Find(x=> x.Direction == (int)m_directionType && x.State == 1 && x.Group == 1);
            if (result == null)
                return;

            // Any non-zero FlipX mirrors the sprite.
            this.PlayAnimator(result.Animation, result.FlipX == 0 ? false : true);

        }

        private void ChangeAnimStateWithDirType(DirectionType dirType)
        {
            switch (dirType)
            {
                case DirectionType.forward:
                    m_animator.Play(AIUtil.Forward);
                    break;
                case DirectionType.back:
                    m_animator.Play(AIUtil.Back);
                    break;
                case DirectionType.left:
                    // Left-side directions play the right-side clip and set flipX; the right-side
                    // cases leave flipX unchanged.
                    m_animator.Play(AIUtil.Right);
                    m_sprite.flipX = true;
                    break;
                case DirectionType.right:
                    m_animator.Play(AIUtil.Right);
                    break;
                case DirectionType.leftForward:
                    m_animator.Play(AIUtil.RightForward);
                    m_sprite.flipX = true;
                    break;
                case DirectionType.leftback:
                    m_animator.Play(AIUtil.RightBack);
                    m_sprite.flipX = true;
                    break;
                case DirectionType.rightForward:
                    m_animator.Play(AIUtil.RightForward);
                    break;
                case DirectionType.rightback:
                    m_animator.Play(AIUtil.RightBack);
                    break;
            }
        }

        public void PlayAnimator(string animationName, bool isFlipX) 
        {
            m_animator.Play(animationName);
            m_sprite.flipX = isFlipX;
        }
        
        public void Update() { }
        #endregion
    }
}
