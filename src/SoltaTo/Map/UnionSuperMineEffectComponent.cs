/*
 * Switches a union super mine's visuals to match its building state. Init caches the buildeffect
 * child, which holds loaded effects, and every Animator under the Animator child. UpdateState then
 * enables or disables those animators and swaps the effect under buildeffect. Each effect load
 * captures a version counter that ReleaseEffect bumps, so a load that finishes after a later
 * release or state change is dropped.
 */
using UnityEngine;
using SoltaTo.Map;

namespace SoltaTo.Map
{
    public class UnionSuperMineEffectComponent : SoltaTo.Entity.IEntityComponent
    {
        private UnionBuildingEntity EntityOwner;

        public UnionSuperMineEffectComponent(UnionBuildingEntity entity)
        {
            EntityOwner = entity;
        }

        private Transform buildeffect;
        private Animator[] animators;
        /// <summary>
        /// Bumped on every release, and a load callback runs only if the value it captured still
        /// matches.
        /// </summary>
        private int effectVersion;


        public void UpdateState(MapUnionBuildingState state)
        {
            // Unopend and UnderBuilding freeze the animators and show an effect, while Finished
            // and Garrison run the animators with no effect. Damaged only clears the effect and
            // leaves the animators as they were, and any other state changes nothing.
            if (state == MapUnionBuildingState.Unopend)
            {
                StopAnimators();
                LoadUnFinishedEffect();
            }
            else if (state == MapUnionBuildingState.Damaged)
            {
                ReleaseEffect();
            }
            else if (state == MapUnionBuildingState.UnderBuilding)
            {
                StopAnimators();
                LoadBuildingEffect();
            }
            else if (state == MapUnionBuildingState.Finished)
            {
                StartAnimators();
                ReleaseEffect();
            }
            else if (state == MapUnionBuildingState.Garrison)
            {
                StartAnimators();
                ReleaseEffect();
            }
        }

        public void Init()
        {
            //特效
            buildeffect = EntityOwner.EntityObj.transform.Find("buildeffect");

            // Find expects both the buildeffect and Animator children to exist on the entity
            // object, and every animator found beneath Animator is collected.
            animators = EntityOwner.EntityObj.transform.Find("Animator")
                .GetComponentsInChildren<Animator>();
        }

        private void StartAnimators()
        {
            if (animators != null)
            {
                for (int i = 0; i < animators.Length; i++)
                {
                    animators[i].enabled = true;
                }
            }
        }

        private void StopAnimators()
        {
            if (animators != null)
            {
                for (int i = 0; i < animators.Length; i++)
                {
                    animators[i].enabled = false;
                }
            }
        }

        public void LoadBuildingEffect()
        {
            ReleaseEffect();
            // ReleaseEffect has just bumped the counter, so this is the newest value. If it is 4
            // and UpdateState(Finished) releases again before the asset arrives, the counter
            // becomes 5 and the callback discards the asset.
            int version = effectVersion;
            Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/BuildWorking", asset =>
            {
                if (version == effectVersion)
                {
                    LoadBuildingEffectRes(asset);
                }
            });
        }

        public void LoadUnFinishedEffect()
        {
            ReleaseEffect();
            // The load is asynchronous, so a result that arrives after a later release is dropped.
            int version = effectVersion;
            Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/BuildUnFinished", asset =>
            {
                if (version == effectVersion)
                {
                    LoadUnFinishedEffectRes(asset);
                }
            });
        }


        void LoadBuildingEffectRes(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

            GameObject go = SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.InitPool(asset.resObj, SoltaTo.ObjectPool.PoolType.Entity);
            // The pooled effect is attached under buildeffect, where ReleaseEffect later finds it
            // and returns it to the pool.
            ComUtil.AttachIdentity(buildeffect.transform, go.transform);
        }

        void LoadUnFinishedEffectRes(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

            GameObject go = SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.InitPool(asset.resObj, SoltaTo.ObjectPool.PoolType.Entity);
            ComUtil.AttachIdentity(buildeffect.transform, go.transform);
        }


        void ReleaseEffect()
        {
            // The counter is bumped first, so any load still in flight is invalidated before the
            // current children go back to the pool.
            effectVersion++;
            for (int i = 0; i < buildeffect.childCount; ++i)
            {
                var go = buildeffect.transform.GetChild(i).gameObject;
                SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.ReleasePool(go, SoltaTo.ObjectPool.PoolType.Entity);
            }
           
        }

        public void Refresh()
        {

        }

        public void Update()
        {

        }

        public void Destroy(bool isDestroyData = true)
        {
            // This also bumps the version, so loads still pending do nothing once the component is
            // destroyed.
            ReleaseEffect();
        }
    }
}
