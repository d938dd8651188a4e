/*
 * Shows the territory overlays of a union building. Init clears the destroyed flag, registers the
 * building's manor with ManorMgr and starts async loads of a radiate prefab and, for fortresses, a
 * castle polygon prefab. The load callbacks take pooled instances, parent them under the map
 * entity root and feed them the building's manor data. Events from ManorMgr and UserDataMgr then
 * toggle the castle polygon and recolour both overlays. Destroy sets the flag, returns the
 * instances to the pool and unsubscribes.
 */
using UnityEngine;
using SoltaTo.ObjectPool;

namespace SoltaTo.Map
{
    public class UnionManorComponent : SoltaTo.Entity.IEntityComponent
    {
        private UnionBuildingEntity EntityOwner;
        private GameObject manorRadiate;
        private GameObject castleManor;

        private UnionManorPolygon castleManorPolygon;
        private UnionManorRadiate manorRadiateCom;
        /// <summary>
        /// Set by Destroy, so load callbacks that arrive after it take nothing from the pool.
        /// </summary>
        private bool isDestroyed;

        public UnionManorComponent(UnionBuildingEntity entity)
        {
            this.EntityOwner = entity;
        }

        public void Init()
        {
            isDestroyed = false;
            LoadManor();

            Singleton<ManorMgr>.Instance.OnUnionBuildingManorAdded += OnBuildingNumAdded;
            Singleton<UserDataMgr>.Instance.OnUnionIdChanged += OnManorUnionIdChanged;
        }

        public void LoadManor()
        {
            // Magic mines get neither an overlay nor a manor entry in ManorMgr.
            if (EntityOwner.EntityVO.Type == SoltaTo.PB.Table.WorldType.WorldUnion
                && EntityOwner.EntityVO.WorldProp.Child == (int)SoltaTo.Entity.UnionBuildEnum.MagicMine)
                return;

            Singleton<ManorMgr>.Instance.AddManorBuildingPolygon(EntityOwner.EntityVO.PlayerInfo.union_id,
                EntityOwner.EntityVO.UnionBuildingManor);

            if (EntityOwner.EntityVO.Type == SoltaTo.PB.Table.WorldType.WorldUnion
                && EntityOwner.EntityVO.WorldProp.Child == (int)SoltaTo.Entity.UnionBuildEnum.Fortress)
            {
                LoadCastleManor();
            }


            // The radiate prefab is loaded for every building that gets past the magic-mine check,
            // fortresses included.
            Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/Prefabs/UnionManorRadiate",
                LoadUnionManorRadiateCompelete);
        }

        private void LoadUnionManorRadiateCompelete(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                // asset may be null here, so its path is read only when it exists.
                Debuger.LogError("Entity ResLoad Error" + (asset == null ? "" : asset.path));
                return;
            }

            // The entity may have been destroyed while the prefab was loading.
            if (isDestroyed)
                return;

            manorRadiate = SingletonMB<PoolMgr>.Instance.InitPool(asset.resObj, PoolType.Entity);
            manorRadiate.transform.parent = Singleton<MapEntityMgr>.Instance.MapEntityRoot;
            manorRadiate.layer = LayerMask.NameToLayer("Default");
            manorRadiate.transform.localScale = Vector3.one;
            manorRadiateCom = ComUtil.GetSafeComponent<UnionManorRadiate>(manorRadiate);
            // The radiate's ScaleTime comes from the building's world config and is set before its
            // manor shape is applied.
            manorRadiateCom.ScaleTime = EntityOwner.EntityVO.worldBuildProp.Seep;
            manorRadiateCom.UpdateManor(EntityOwner.EntityVO.UnionBuildingManor);
        }

        public void LoadCastleManor()
        {
            Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/Prefabs/UnionManorPolygon", LoadUnionManorPolygonCompelete);
        }

        private void LoadUnionManorPolygonCompelete(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + (asset == null ? "" : asset.path));
                return;
            }

            if (isDestroyed)
                return;

            castleManor = SingletonMB<PoolMgr>.Instance.InitPool(asset.resObj, PoolType.Entity);
            castleManor.transform.parent = Singleton<MapEntityMgr>.Instance.MapEntityRoot;
            castleManor.layer = LayerMask.NameToLayer("Default");
            castleManor.transform.localScale = Vector3.one;
            castleManorPolygon = ComUtil.GetSafeComponent<UnionManorPolygon>(castleManor);
            castleManorPolygon.UpdateManor(EntityOwner.EntityVO.PlayerInfo.union_id);
            // The polygon starts with HideTop applied, and its visibility afterwards is set by
            // OnBuildingNumAdded.
            castleManorPolygon.HideTop();
        }


        public void Refresh()
        {

        }

        public void Update()
        {

        }

        public void Destroy(bool isDestroyData = true)
        {
            isDestroyed = true;
            // Either object can still be null if its load has not finished or has failed. The flag
            // set above then makes that load's callback return early.
            if (manorRadiate)
            {
                SingletonMB<PoolMgr>.Instance.ReleasePool(manorRadiate, PoolType.Entity);
            }
            if (castleManor)
            {
                SingletonMB<PoolMgr>.Instance.ReleasePool(castleManor, PoolType.Entity);
            }

            Singleton<ManorMgr>.Instance.OnUnionBuildingManorAdded -= OnBuildingNumAdded;
            Singleton<UserDataMgr>.Instance.OnUnionIdChanged -= OnManorUnionIdChanged;
        }

        private void OnBuildingNumAdded(int unionId, int buildingNum)
        {
            // Counts for other unions are ignored. For this union a count of 1 hides the castle
            // polygon and a count of 2 or more shows it, and nothing happens before the polygon
            // has loaded.
            if (unionId == EntityOwner.EntityVO.PlayerInfo.union_id)
            {
                if (castleManor)
                {
// 如果有其他王座则需要显示 没有则隐藏
                    if (buildingNum > 1)
                    castleManor.SetActive(true);
                    else
                    castleManor.SetActive(false);
                }
            }
        }

        private void OnManorUnionIdChanged(int unionId)
        {
            // Both overlays take the self-alliance colour when the given union id equals the
            // building owner's union, and the enemy colour otherwise. An overlay that has not
            // loaded yet is skipped.
            ManorType manorType = unionId == EntityOwner.EntityVO.PlayerInfo.union_id ? ManorType.SelfAlliance : ManorType.EnemyAlliance;
            if(manorRadiateCom)
            {
                manorRadiateCom.SetColor(manorType);
            }

            if(castleManorPolygon)
            {
                castleManorPolygon.SetColorWithManorType(manorType);
            }
        }
    }
}
