/*
 * Shows a monster's level and localized name above it. Init reuses an object already under the
 * entity's hudInfo child, or else loads the MonsterInfoHUD prefab asynchronously; the callback
 * takes an instance from the entity pool, attaches it under hudInfo and fills in the texts.
 */
using SoltaTo;
using SoltaTo.Entity;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using SoltaTo.ObjectPool;
using UnityEngine;
using SoltaTo.Map.UI;

namespace SoltaTo.Map
{
    public class MonsterHUDComponent : IEntityComponent
    {
        private MonsterEntity EntityOwner;
        private GameObject hudObj;
        private Transform transHUDInfo;

        public MonsterHUDComponent(MonsterEntity entity)
        {
            EntityOwner = entity;
        }

        public void Init()
        {
            if (!EntityOwner)
            {
                return;
            }

            transHUDInfo = EntityOwner.EntityObj.transform.Find("hudInfo");
            if (transHUDInfo.childCount <= 0)
            {
                Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/HUD/MonsterInfoHUD", LoadResCompleteOfMonsterInfoHUD, LoadType.Resources);
            }
            else
            {
                // A reference kept from an earlier load takes precedence over the slot's first
                // child.
                hudObj = hudObj ?? transHUDInfo.transform.GetChild(0).gameObject;

                UpdateMonsterInfoHUD();
            }
        }

        public void Refresh()
        {
            
        }

        #region Info信息
        /// <summary>
        /// Looks up hudInfo again instead of using the cached transHUDInfo.
        /// </summary>
        private void LoadResCompleteOfMonsterInfoHUD(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

             hudObj = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            Transform transForHUDRoot = EntityOwner.EntityObj.transform.Find("hudInfo");
            hudObj.transform.parent = transForHUDRoot;
            hudObj.transform.localPosition = Vector3.zero;
            hudObj.transform.localScale = Vector3.one;
            hudObj.transform.localRotation = Quaternion.identity;

            UpdateMonsterInfoHUD();
        }

        /// <summary>
        /// Writes WorldProp.lv and the WorldProp.Name text passed through UIUtil.XLAT; runs only
        /// once hudObj exists.
        /// </summary>
        private void UpdateMonsterInfoHUD()
        {
            if (!hudObj)
            {
                return;
            }

            hudObj.transform.Find("MonsterLevelBg/TextLevel").GetComponent<TextMesh>().text = EntityOwner.EntityVO.WorldProp.lv.ToString();
            hudObj.transform.Find("TextName").GetComponent<TextMesh>().text = UIUtil.XLAT(EntityOwner.EntityVO.WorldProp.Name);
        }
        #endregion

        public void Update()
        {
        }

        /// <summary>
        /// Only drops the owner; the pooled HUD object stays attached under the entity.
        /// </summary>
        public void Destroy(bool isDestroyData = true)
        {
            if (isDestroyData)
            {
                EntityOwner = null;
            }
        }
    }
}
