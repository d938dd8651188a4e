/*
 * Renders one unit of a march as a child of a MarchRootEntity, configured from an ArmyData. The
 * constructor records the prefab path and picks a missile system from the missile type. After the
 * base class loads the prefab, InitEntity parents, scales and names the object and attaches the
 * animation component, and StartEntity and UpdateEntity restart the Move animation. Show and Hide
 * set the sprite alpha at once, while FadeIn and FadeOut tween it over 0.2 s; Show kills a running
 * fade so the fade cannot overwrite it. Attack slides the unit to a point and then faces the
 * target, and MissileAttack fires missiles and clears them after 3 s.
 */
using System;
using SoltaTo.Entity;
using UnityEngine;
using DG.Tweening;

namespace SoltaTo.Map
{
    public class ArmyEntity : NpcEntity<MarchRootVO>
    {
        ArmyAnimationComponent animControl;
        ArmyData armydata;
        /// <summary>
        /// Stays null for MissileType.None, so MissileAttack and Destroy check it before use.
        /// </summary>
        MissileSystem missileSystem;
        /// <summary>
        /// Holds the most recent fade tween so that Show can stop it.
        /// </summary>
        Tweener faderTweener;
        string m_prefabPath = string.Empty;
        public ArmyEntity() { }
        /// <summary>
        /// Reads data.PrefabPath at once, so a null ArmyData throws here.
        /// </summary>
        public ArmyEntity(MarchRootEntity entity, ArmyData data)
        {
            rootEntity = entity;
            armydata = data;
            m_prefabPath = data.PrefabPath;
            if (data.ArmyMissile == MissileType.Arrow)
            {
                missileSystem = new ArrowMissileSystem();
            }
            else if (data.ArmyMissile == MissileType.Rock)
            {
                missileSystem = new RockMissileSystem();
            }
        }

        public MarchRootEntity rootEntity { get; private set; }

        public ArmyData MarchArmyData { get { return armydata; } }

        public override bool Create(MarchRootVO vo)
        {
            return Create(vo, true);
        }
        
        protected override string GetResPath()
        {
            return m_prefabPath;
        }

        protected override void InitEntity()
        {
            // Uses the root's object when it exists and falls back to the root's LastTransform
            // otherwise.
            EntityObj.transform.parent = rootEntity.EntityObj == null ? rootEntity.LastTransform : rootEntity.EntityObj.transform;
            EntityObj.transform.localPosition = Vector3.zero;
            // The z scale stays 1, so only the sprite's width and height change.
            EntityObj.transform.localScale = new Vector3(armydata.UnitLocalScale, armydata.UnitLocalScale, 1f);
            EntityObj.transform.name = EntityVO.ServerID.ToString();
            // animControl stays null until this runs, which is why Rotate, Attack and InitAnimator
            // return early without it.
            animControl = this.AddComponent<ArmyAnimationComponent>(new ArmyAnimationComponent(this));
        }

        protected override void StartEntity()
        {
            InitAnimator();
        }

        public override void Hide()
        {
            if (EntityObj)
            {
                SpriteRenderer sprite;
                // A unit whose prefab has children takes the first SpriteRenderer found under it;
                // otherwise the root's own renderer is used.
                if (EntityObj.transform.childCount > 0)
                { sprite = EntityObj.GetComponentInChildren<SpriteRenderer>(); }
                else
                { sprite = EntityObj.GetComponent<SpriteRenderer>(); }

                if (sprite)
                {
                    var old = sprite.color;
                    // Only alpha changes; the RGB values are kept, so Show can restore full
                    // visibility without knowing the colour.
                    sprite.color = new Color(old.r, old.g, old.b, 0);
                }
            }
        }

        public override void Show()
        {
            // Without this, a fade still running would reapply its own alpha on its next update
            // after Show sets alpha to 1.
            if (faderTweener != null)
            {
                faderTweener.Kill();
            }

            if (EntityObj)
            {
                SpriteRenderer sprite;
                if (EntityObj.transform.childCount > 0)
                { sprite = EntityObj.GetComponentInChildren<SpriteRenderer>(); }
                else
                { sprite = EntityObj.GetComponent<SpriteRenderer>(); }

                if (sprite)
                {
                    var old = sprite.color;
                    sprite.color = new Color(old.r, old.g, old.b, 1);
                }
            }
        }

        public void FadeIn(float delay = 0f)
        {
            if (EntityObj)
            {
                // Only the root object's SpriteRenderer is read here; if the root has none,
                // nothing fades.
                var sprite = EntityObj.GetComponent<SpriteRenderer>();
                if (sprite)
                {
                    var oldColor = sprite.color;
                    // The tween drives this captured local from 0 to 1 over 0.2 s, and the
                    // OnUpdate callback copies it into the sprite colour using the RGB captured at
                    // the start.
                    float alpha = 0;
                    faderTweener = DOTween.To(() => { return alpha; },
                                                                   (x) => { alpha = x; }, 1, 0.2f);
                    faderTweener.SetDelay(delay)
                                              .OnUpdate(() =>
                                              {
                                                  sprite.color = new Color(oldColor.r, oldColor.g, oldColor.b, alpha);
                                              })
                                              .Delay();

                }
            }
        }

        public void FadeOut(float delay = 0f)
        {
            if (EntityObj)
            {
                var sprite = EntityObj.GetComponent<SpriteRenderer>();
                if (sprite)
                {
                    var oldColor = sprite.color;
                    // Starts at 1 whatever the current alpha is, so a half-faded sprite jumps to
                    // opaque before it fades out.
                    float alpha = 1;
                    faderTweener = DOTween.To(() => { return alpha; },
                                                                   (x) => { alpha = x; }, 0, 0.2f);
                    faderTweener.SetDelay(delay)
                                              .OnUpdate(() =>
                                              {
                                                  sprite.color = new Color(oldColor.r, oldColor.g, oldColor.b, alpha);
                                              })
                                              .Delay();

                }
            }
        }

        public void SetPosition(Vector2 pos)
        {
            if (EntityObj)
            {
                // The value is a local position, so it is relative to the march root the unit is
                // parented to.
                EntityObj.transform.localPosition = pos;
            }
        }

        public void Rotate(Vector2 dir, MarchState state)
        {
            if (animControl == null) { return; }
            animControl.PlayAnimatorByDir(dir, state);
        }

        public void Attack(Vector2 deltaPos, float radius)
        {
            if (animControl == null) { return; }
            // Both the current position and deltaPos are in the parent's local space; dir points
            // from the unit to the destination, and the unit is turned to face it in Move state.
            Vector2 cur = new Vector2(EntityObj.transform.localPosition.x, EntityObj.transform.localPosition.y);
            Vector2 dir = deltaPos - cur;
            Rotate(dir, MarchState.Move);
            // After a linear 0.5 s move, the callback switches to world space and faces the unit
            // from its world position toward the VO's world target in Action state.
            EntityObj.transform.DOLocalMove(deltaPos, 0.5f, false).SetEase(Ease.Linear).OnComplete(delegate
            {
                Vector2 curr = new Vector2(EntityObj.transform.position.x, EntityObj.transform.position.y);
                Vector2 dird = EntityVO.WorldTargetPos - curr;
                Rotate(dird, MarchState.Action);
            });
        }

        public void MissileAttack()
        {
            // The unit faces the VO's world direction before firing, even when it has no missile
            // system.
            Rotate(EntityVO.WorldDir, MarchState.Action);

            Vector2 start = new Vector2(EntityObj.transform.position.x, EntityObj.transform.position.y);
            Vector2 end = EntityVO.WorldTargetPos;
            if (missileSystem != null)
            {
                // Missiles start at the unit's world position and end at the VO's world target.
                missileSystem.Shoot(start, end, 0.2f);
                // The missiles are cleared 3 s after each shot on a timer; Destroy also clears
                // them right away.
                Singleton<TimeDataMgr>.Instance.DelayedExecute(3f, delegate
                {
                    missileSystem.Clear();
                });
            }
        }

        public void InitAnimator()
        {
            if (animControl == null) { return; }
            animControl.StartAnimator(MarchState.Move);
        }

        public override void UpdateEntity(MarchRootVO vo)
        {
            // The base class applies the new VO first, so the animator restarts from the updated
            // data.
            base.UpdateEntity(vo);

            InitAnimator();
        }

        public override void Destroy(bool isDestroyData = true)
        {
            if (missileSystem != null)
            {
                // Missiles are cleared before the base class tears down the entity.
                missileSystem.Clear();
            }
            base.Destroy(isDestroyData);
        }
    }
}
