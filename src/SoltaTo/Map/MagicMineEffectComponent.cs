/*
 * Shows the magic-mine look of a union building by switching among three child objects, Active,
 * InActive and Unfinished, and by placing a pooled effect under the buildeffect child. Init must
 * run first to find these children on the entity's object. UpdateState then maps a global state to
 * one visible child and, for UnFinished and UnderBuilding, starts an asynchronous effect load.
 * Every load and release shares the effectToken counter: each load captures its value, while
 * ReleaseEffect and Destroy raise it, so a load that finishes after a later state change or
 * teardown is ignored.
 */
using UnityEngine;
using SoltaTo.Entity;
using SoltaTo.ObjectPool;

namespace SoltaTo.Map
{
    public class MagicMineEffectComponent : IEntityComponent
    {
        UnionBuildingEntity EntityOwner;


        GameObject active;
        GameObject inactive;
        GameObject unfinished;


        Transform buildeffect;
        int effectToken;

        public MagicMineEffectComponent(UnionBuildingEntity entity)
        {
            EntityOwner = entity;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            active = EntityOwner.EntityObj.transform.Find("Active").gameObject;
            inactive = EntityOwner.EntityObj.transform.Find("InActive").gameObject;
            unfinished = EntityOwner.EntityObj.transform.Find("Unfinished").gameObject;
            buildeffect = EntityOwner.EntityObj.transform.Find("buildeffect");
        }

        /// <summary>
        /// 改变联盟魔法矿状态
        /// </summary>
        public void UpdateState(MapUnionBuildingGlobalState state)
        {
            // Each state begins by clearing the attached effect and raising the token, which
            // cancels any load still pending from the previous state; only UnFinished and
            // UnderBuilding then load a new effect.
            ReleaseEffect();
            // A state missing from the cases leaves the three children as they were, though the
            // effect has still been released above.
            switch (state)
            {
                case MapUnionBuildingGlobalState.UnFinished:
                    unfinished.SetActive(true);
                    inactive.SetActive(false);
                    active.SetActive(false);
                    LoadUnFinishedEffect();
                    break;
                case MapUnionBuildingGlobalState.Actived:
                    unfinished.SetActive(false);
                    inactive.SetActive(false);
                    active.SetActive(true);
                    break;
                case MapUnionBuildingGlobalState.DeActived:
                    unfinished.SetActive(false);
                    inactive.SetActive(true);
                    active.SetActive(false);
                    break;
                // Finished shows the same Unfinished child as UnFinished, but loads no effect.
                case MapUnionBuildingGlobalState.Finished:
                    unfinished.SetActive(true);
                    inactive.SetActive(false);
                    active.SetActive(false);
                    break;
                case MapUnionBuildingGlobalState.UnderBuilding:
                    unfinished.SetActive(true);
                    inactive.SetActive(false);
                    active.SetActive(false);
                    LoadUnderBuildingEffect();
                    break;
            }
        }


        public void LoadUnFinishedEffect()
        {
            // Example: with effectToken at 5 the callback captures 5; if UpdateState runs again
            // before the asset arrives, ReleaseEffect raises it to 6 and the asset is never
            // attached. Existing effects are not released here, so the caller must clear them
            // first, as UpdateState does.
            int token = effectToken;
            Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/BuildUnFinished", asset => { if (token == effectToken) LoadUnFinishedEffectRes(asset); }, LoadType.Resources);
        }

        public void LoadUnderBuildingEffect()
        {
            int token = effectToken;
            Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/BuildWorking", asset => { if (token == effectToken) LoadUnderBuildingEffectRes(asset); }, LoadType.Resources);
        }



        /// <summary>
        /// The pooled effect is parented under buildeffect when the load finishes; if the state
        /// changed or the building was destroyed meanwhile, the loaded effect is dropped.
        /// </summary>
        private void LoadUnFinishedEffectRes(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + (asset != null ? asset.path : string.Empty));
                return;
            }
            GameObject obj = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            ComUtil.AttachIdentity(buildeffect, obj.transform);
        }

        private void LoadUnderBuildingEffectRes(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + (asset != null ? asset.path : string.Empty));
                return;
            }
            GameObject obj = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            ComUtil.AttachIdentity(buildeffect, obj.transform);
        }

        void ReleaseEffect()
        {
            effectToken++;
            // Returns each child under buildeffect to the Entity pool.
            for (int i = 0; i < buildeffect.childCount; i++)
            {
                GameObject headChild = buildeffect.transform.GetChild(i).gameObject;
                PoolMgr.Instance.ReleasePool(headChild, PoolType.Entity);
            }
        }



        public void Destroy(bool isDestroyData = true)
        {
            // Only cancels pending loads; effect objects already under buildeffect are not
            // released here.
            effectToken++;
        }

        public void Refresh()
        {

        }

        public void Update()
        {

        }

    }
}
