/*
 * Shows a general union building's look by switching between its normal and damaged child objects
 * and by placing a pooled effect under the buildeffect child. Init must run first to find these
 * children. UpdateState then maps each MapUnionBuildingState to one visible child and either
 * releases the effect or starts an asynchronous load of one. An effectToken counter, raised on
 * each release, lets a load that finishes after a later change be dropped, and Destroy releases
 * whatever effect is attached.
 */
using UnityEngine;
using SoltaTo.Entity;
using SoltaTo.ObjectPool;

namespace SoltaTo.Map
{
    public class UnionBuildingEffectComponent : IEntityComponent
    {
        UnionBuildingEntity EntityOwner;
        GameObject normal;
        GameObject damaged;



        Transform buildeffect;
        int effectToken;

        public UnionBuildingEffectComponent(UnionBuildingEntity entity)
        {
            EntityOwner = entity;
        }

        /// <summary>
        /// 改变联盟建筑形象
        /// </summary>
        public void UpdateState(MapUnionBuildingState state)
        {
            // Damaged, Dismantling and Repairing show the damaged model. UnderBuilding and
            // Repairing both load the working effect, and UnFinished loads its own. A value not
            // listed, such as Active, changes nothing and keeps the current effect.
            switch (state)
            {
                case MapUnionBuildingState.UnFinished:
                    normal.SetActive(true);
                    damaged.SetActive(false);
                    LoadUnFinishedEffect();
                    break;
                case MapUnionBuildingState.Damaged:
                    normal.SetActive(false);
                    damaged.SetActive(true);
                    ReleaseEffect();
                    break;
                case MapUnionBuildingState.UnderBuilding:
                    normal.SetActive(true);
                    damaged.SetActive(false);
                    LoadBuildingEffect();
                    break;
                case MapUnionBuildingState.Finished:
                    normal.SetActive(true);
                    damaged.SetActive(false);
                    ReleaseEffect();
                    break;
                case MapUnionBuildingState.Garrison:
                    normal.SetActive(true);
                    damaged.SetActive(false);
                    ReleaseEffect();
                    break;
                case MapUnionBuildingState.Dismantling:
                    normal.SetActive(false);
                    damaged.SetActive(true);
                    ReleaseEffect();
                    break;
                case MapUnionBuildingState.Repairing:
                    normal.SetActive(false);
                    damaged.SetActive(true);
                    LoadBuildingEffect();
                    break;
            }

        }

        public void Init()
        {
            normal = EntityOwner.EntityObj.transform.Find("normal").gameObject;
            damaged = EntityOwner.EntityObj.transform.Find("damaged").gameObject;

            buildeffect = EntityOwner.EntityObj.transform.Find("buildeffect");
        }


        public void LoadBuildingEffect()
        {
            // The load method releases first, so each call clears the attached effect and cancels
            // any earlier load still pending by raising the token.
            ReleaseEffect();
            int token = effectToken;
            // Example: UnderBuilding starts a load with token 2; if Finished arrives before the
            // asset, ReleaseEffect raises the token to 3 and the asset is not attached.
            Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/BuildWorking", asset => { if (token == effectToken) LoadBuildingEffectRes(asset); }, LoadType.Resources);
        }

        public void LoadUnFinishedEffect()
        {
            ReleaseEffect();
            int token = effectToken;
            Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/BuildUnFinished", asset => { if (token == effectToken) LoadUnFinishedEffectRes(asset); }, LoadType.Resources);
        }

        private void LoadBuildingEffectRes(AssetResource asset)
        {
            // A failed load is logged with the asset path when there is one and leaves buildeffect
            // empty.
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + (asset != null ? asset.path : string.Empty));
                return;
            }
            GameObject obj = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            ComUtil.AttachIdentity(buildeffect, obj.transform);
        }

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

        void ReleaseEffect()
        {
            // Raising the token first also cancels pending loads when there is no child to
            // release.
            effectToken++;
            for (int i = 0; i < buildeffect.childCount; i++)
            {
                GameObject headChild = buildeffect.transform.GetChild(i).gameObject;
                PoolMgr.Instance.ReleasePool(headChild, PoolType.Entity);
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
            // Releasing here also raises the token, so a load that finishes after destruction is
            // not attached.
            ReleaseEffect();
        }
    }
}
