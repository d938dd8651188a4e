/*
 * Shows a text HUD above a union building. Init finds the hud child and loads the UnionBuildingHUD
 * prefab asynchronously, first releasing anything already under it. The name line shows the owning
 * union and the building's translated name. The state machine writes the state line through
 * UpdateHUDState or, for magic mines, UpdateMaginMineState. Each update checks hudObj first, so
 * calls made before the prefab arrives do nothing, and only the name is filled in when the load
 * completes.
 */
using UnityEngine;
using SoltaTo.Entity;
using SoltaTo.ObjectPool;
using SoltaTo.PB.Proto;

namespace SoltaTo.Map
{
    public class UnionBuildingHUDComponent : IEntityComponent
    {
        Transform hud;
        UnionBuildingEntity EntityOwner;
        GameObject hudObj;

        public UnionBuildingHUDComponent(UnionBuildingEntity entity)
        {
            EntityOwner = entity;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            hud = EntityOwner.EntityObj.transform.Find("hud");
            LoadHUD();

            // hudObj is loaded asynchronously and may not exist yet, in which case this call does
            // nothing and the name is set when the load completes.
            UpdateHUDName();

        }

        private void LoadHUD()
        {
            ReleaseHUD();
            // No token guards this callback, so the loaded HUD is attached whenever it arrives.
            Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/HUD/UnionBuildingHUD", LoadHUDResComplete, LoadType.Resources);
        }

        private void LoadHUDResComplete(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + (asset != null ? asset.path : string.Empty));
                return;
            }
            // hudObj is set only here, and every update method tests it.
            hudObj = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            ComUtil.AttachIdentity(this.hud, hudObj.transform);
            UpdateHUDName();
        }

        private void ReleaseHUD()
        {
            // Returns each child of hud to the Entity pool; hudObj itself is not cleared here.
            for (int i = 0; i < hud.childCount; i++)
            {
                GameObject headChild = hud.transform.GetChild(i).gameObject;
                PoolMgr.Instance.ReleasePool(headChild, PoolType.Entity);
            }
        }

        public void UpdateHUDName()
        {
            if (hudObj)
            {
                TextMesh name = hudObj.transform.Find("Name").GetComponent<TextMesh>();
                BitPlayer bitPlayer = EntityOwner.EntityVO.PlayerInfo;
                // An empty union name falls back to the numeric union id. Example: union_id 12
                // with no name gives (12) followed by the translated building name.
                string unionname = string.IsNullOrEmpty(bitPlayer.union_name) ? bitPlayer.union_id.ToString() : bitPlayer.union_name;
                name.text = string.Format("({0}){1}", unionname, UIUtil.XLAT(EntityOwner.EntityVO.WorldProp.Name));
            }
        }


        public void UpdateHUDState(MapUnionBuildingState state)
        {
            if (hudObj)
            {
                TextMesh name = hudObj.transform.Find("State").GetComponent<TextMesh>();
                // The state text is written only while hudObj exists; a state set before the HUD
                // finishes loading is not written again once it does.
                name.text = string.Format("({0})", MapDataUtil.GetUnionBuildingStateStr(state));
            }
        }


        public void UpdateMaginMineState(MapUnionBuildingGlobalState state)
        {
            if (hudObj)
            {
                TextMesh name = hudObj.transform.Find("State").GetComponent<TextMesh>();

                // Writes into the same State text as UpdateHUDState, but formats a magic-mine
                // global state.
                name.text = string.Format("({0})", MapDataUtil.GetUnionBuildingGlobalStateStr(state));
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
            // Teardown only returns the pooled HUD objects.
            ReleaseHUD();
        }

    }
}
