/*
 * Builds and refreshes the floating displays over a map building. For a castle these are an owner
 * label with a union flag, a level plate, a shield and a fire effect; for a resource field they
 * are a level plate and an occupy marker. Init looks under fixed child transforms of the entity
 * object: where a slot has no child yet it loads a prefab asynchronously and takes an instance
 * from the entity pool in a completion callback, and otherwise it reuses the child already there.
 * The callbacks place the pooled object under its slot and, except for the flag, call the matching
 * Update method, so text and visibility are set only once the object exists. Refresh re-checks the
 * castle shield and fire, ChangeResFieldOccupyStateHUD is the public switch for the occupy marker,
 * and Destroy hides that marker before it may drop the owner.
 */
using System;
using SoltaTo;
using SoltaTo.Entity;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using SoltaTo.ObjectPool;
using UnityEngine;
using SoltaTo.Map.UI;

namespace SoltaTo.Map
{
    public class MapBuildingHUDComponent : IEntityComponent  
    {
        /// <summary>
        /// Owning building, set in the constructor and cleared by Destroy(true); every load
        /// callback except the flag one stops early once it is gone, so a late async load is not
        /// attached.
        /// </summary>
        private MapBuildingEntity EntityOwner;

        //Info信息
        private GameObject hudObjInfo;
        /// <summary>
        /// Flag slot found inside the info HUD by LoadFlag; LoadFlagComplete attaches a new flag
        /// only while it is set.
        /// </summary>
        private Transform hudFlag;

        //Level信息
        private GameObject hudObjLevel;

        //OccppyState信息
        private GameObject hudResOccupyState;

        //保护罩
        private GameObject shieldObj;

        //烧伤效果
        private GameObject fireEffect;

        /// <summary>
        /// Slot transforms under the entity object; whether a slot already has children decides
        /// between loading a prefab and reusing the attached one.
        /// </summary>
        private Transform transHUDInfo;
        private Transform transHUDLevel;
        private Transform transHUDResOccupyState;
        /// <summary>
        /// Found only for castles; for resource fields they stay null, which makes UpdateShield and
        /// UpdateFire return at once.
        /// </summary>
        private Transform transShield;
        private Transform transFire;

        public MapBuildingHUDComponent(MapBuildingEntity entity)
        {
            EntityOwner = entity;
        }

        public void Init()
        {
            // Without an owner there is no entity object to search, so setup is skipped.
            if (!EntityOwner)
            {
                return;
            }
            transHUDInfo = EntityOwner.EntityObj.transform.Find("hudInfo");
            transHUDLevel = EntityOwner.EntityObj.transform.Find("hudLevel");
            // Castles get info, level, shield and fire slots, resource fields get level and occupy
            // slots, and other types get nothing beyond the two slot lookups above.
            if (EntityOwner.EntityVO.WorldProp.Type == (int)MapEntityType.Castle)
            {
                transShield = EntityOwner.EntityObj.transform.Find("shield");
                transFire = EntityOwner.EntityObj.transform.Find("fire");
                // An empty info slot means first setup, so the prefab is loaded and the callback
                // handles the flag and the name; a filled slot, as when Init runs again, is reused
                // and updated directly.
                if (transHUDInfo.childCount <= 0)
                {
                    Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/HUD/CastleInfoHUD", LoadResCompleteOfCastleInfoHUD, LoadType.Resources);
                }
                else
                {
                    // Keeps a reference held from an earlier load; otherwise takes the slot's
                    // first child.
                    hudObjInfo = hudObjInfo ?? transHUDInfo.transform.GetChild(0).gameObject;

                    LoadFlag();
                    UpdateCastleInfoHUD();
                }

                if (transHUDLevel.childCount <= 0)
                {
                    Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/HUD/CastleLevelHUD", LoadResCompleteOfCastleLevelHUD, LoadType.Resources);
                }
                else
                {
                    hudObjLevel = hudObjLevel ?? transHUDLevel.transform.GetChild(0).gameObject;
                    UpdateCastleLevelHUD();
                }

                // The else branch also covers a missing shield slot, where UpdateShield returns at
                // once. With an empty slot and no protection nothing is loaded until a later
                // Refresh finds protection.
                if (transShield != null && transShield.childCount <= 0)
                {
                    //如果保护罩在有效期
                    if (EntityOwner.EntityVO.IsProtected())
                    {
                        Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/Prefabs/ShieldBlue", LoadResCompleteOfShield, LoadType.Resources);
                    }
                }
                else
                {
                    UpdateShield();
                }

                // Same pattern as the shield: the effect is loaded only while burning; otherwise
                // UpdateFire toggles an existing effect, or returns if the slot is missing.
                if (transFire != null && transFire.childCount <= 0)
                {
                    //如果燃烧效果在有效期
                    if (EntityOwner.EntityVO.IsBurning())
                    {
                        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/EF_fireinhole",LoadResCompleteOfFire, LoadType.Resources);
                    }
                }
                else
                {
                    UpdateFire();
                }
            }
            else if (EntityOwner.EntityVO.WorldProp.Type == (int)MapEntityType.ResourceField)
            {
                transHUDResOccupyState = EntityOwner.EntityObj.transform.Find("hudOccupyState");
                // A missing occupy slot ends setup before the level plate is handled as well.
                if (!transHUDResOccupyState)
                {
                    Debuger.LogError("hudOccupyState is not found");
                    return;
                }

                if (transHUDLevel.childCount <= 0)
                {
                    Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/HUD/ResFieldLevelHUD", LoadResCompleteOfResFieldLevelHUD, LoadType.Resources);
                }
                else
                {
                    hudObjLevel = hudObjLevel ?? transHUDLevel.transform.GetChild(0).gameObject;
                    UpdateResFieldLevelHUD();
                }
                // The null test always passes here after the check above, so the else branch
                // handles only an occupied slot and resets it to the idle look.
                if (transHUDResOccupyState != null && transHUDResOccupyState.childCount <= 0)
                {
                    Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/HUD/ResFieldOccupyStateHUD", LoadResCompleteOfResFieldOccupyStateHUD, LoadType.Resources);
                }
                else
                {
                    // Unlike the other slots, this always re-reads child 0 rather than keeping an
                    // earlier reference.
                    hudResOccupyState = transHUDResOccupyState.transform.GetChild(0).gameObject;
                    ChangeResFieldOccupyStateHUD(ResFieldState.IdleState);
                }
            }
        }

        /// <summary>
        /// Only the castle shield and fire follow live state here; the name, flag, level and occupy
        /// marker are not refreshed.
        /// </summary>
        public void Refresh()
        {
            if (EntityOwner.EntityVO.WorldProp.Type == (int)MapEntityType.Castle)
            {
                UpdateShield();
                UpdateFire();
            }
        }

        #region Info信息
        /// <summary>
        /// Completion callback for the castle info prefab. It may run after Destroy, hence the
        /// owner check before attaching.
        /// </summary>
        private void LoadResCompleteOfCastleInfoHUD(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

            if (!EntityOwner)
            {
                return;
            }

            // The pooled object is reparented to the info slot and reset to the slot's origin,
            // unit scale and no rotation.
            hudObjInfo = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            hudObjInfo.transform.parent = transHUDInfo;
            hudObjInfo.transform.localPosition = Vector3.zero;
            hudObjInfo.transform.localScale = Vector3.one;
            hudObjInfo.transform.localRotation = Quaternion.identity;

            // The flag and the name can only be filled once hudObjInfo exists, so they run here
            // rather than in Init.
            LoadFlag();
            UpdateCastleInfoHUD();
        }

        /// <summary>
        /// Finds the Flag child in the info HUD, returns any flags already under it to the pool and
        /// loads the flag prefab for the owner's union_icon. A null icon leaves existing flags in
        /// place, and an icon of 0 or less clears them and loads nothing. For union_icon 3 the
        /// requested path is "GameMaps/Flag/TY_QiZhi03".
        /// </summary>
        private void LoadFlag()
        {
            if (hudObjInfo)
            {
                hudFlag = hudObjInfo.transform.Find("Flag");
                if (hudFlag && EntityOwner.EntityVO.PlayerInfo != null)
                {
                    int? flagIndex = EntityOwner.EntityVO.PlayerInfo.union_icon;
                    if (flagIndex != null)
                    {
                        if (hudFlag.childCount > 0)
                        {
                            for (int i = 0; i < hudFlag.childCount; i++)
                            {
                                GameObject obj = hudFlag.GetChild(i).gameObject;
                                PoolMgr.Instance.ReleasePool(obj, PoolType.Entity);
                            }
                        }

                        if (flagIndex > 0)
                        {
                            Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/Flag/TY_QiZhi0" + flagIndex.Value, LoadFlagComplete, LoadType.Resources);
                        } 
                    }
                }
            }
        }

        /// <summary>
        /// Attaches the loaded flag under hudFlag at its origin; if hudFlag is unset, the loaded
        /// asset is not taken from the pool.
        /// </summary>
        private void LoadFlagComplete(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

            if (hudFlag)
            {
                GameObject obj = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);

                obj.transform.parent = hudFlag;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.transform.localRotation = Quaternion.identity;
            }
        }

        /// <summary>
        /// Writes "(union)name" into the PlayerName text, using the player id when name is null and
        /// leaving out the brackets when the union name is null or empty.
        /// </summary>
        private void UpdateCastleInfoHUD()
        {
            if (!hudObjInfo)
            {
                return;
            }

            if (EntityOwner.EntityVO.PlayerInfo == null)
            {
                Debuger.LogError("玩家信息为 null");

                return;
            }

            string playerName = EntityOwner.EntityVO.PlayerInfo.name ?? EntityOwner.EntityVO.PlayerInfo.id.ToString();
            string unionName = EntityOwner.EntityVO.PlayerInfo.union_name;
            string unionInfo = string.IsNullOrEmpty(unionName) ? string.Empty : string.Format("({0})", unionName);
            string playerInfo = unionInfo + playerName;
            // Caps the label at 20 characters: a 25-character label keeps its first 17 and gains
            // "...", making 20, while a label of exactly 20 is kept whole.
            if (playerInfo.Length > 20)
            {
                playerInfo = playerInfo.Substring(0, 17) + "...";
            }
            hudObjInfo.transform.Find("PlayerName").GetComponent<TextMesh>().text = playerInfo;
        }
        #endregion

        #region Level信息
        private void LoadResCompleteOfCastleLevelHUD(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

            if (!EntityOwner)
            {
                return;
            }

            hudObjLevel = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            hudObjLevel.transform.parent = transHUDLevel;
            hudObjLevel.transform.localPosition = Vector3.zero;
            hudObjLevel.transform.localScale = Vector3.one;
            hudObjLevel.transform.localRotation = Quaternion.identity;

            UpdateCastleLevelHUD();
        }

        /// <summary>
        /// Shows WorldProp.lv on the castle level plate; does nothing until the plate has been
        /// loaded or reused.
        /// </summary>
        private void UpdateCastleLevelHUD()
        {
            if (!hudObjLevel)
            {
                return;
            }

            hudObjLevel.transform.Find("CastleLevelBg/TextLevel").GetComponent<TextMesh>().text = EntityOwner.EntityVO.WorldProp.lv.ToString();
        }
        #endregion

        #region 保护罩
        /// <summary>
        /// Attaches the loaded shield. UpdateShield then re-checks IsProtected, since protection
        /// may have ended while the load was pending.
        /// </summary>
        private void LoadResCompleteOfShield(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

            if (!EntityOwner)
            {
                return;
            }

            shieldObj = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            shieldObj.transform.parent = transShield;
            shieldObj.transform.localPosition = Vector3.zero;
            shieldObj.transform.localRotation = Quaternion.identity;
            // A zero z scale flattens the shield; UpdateShield applies the same scale again
            // whenever it shows it.
            shieldObj.transform.localScale = new Vector3(1, 1, 0);

            UpdateShield();
        }
        #endregion

        #region 烧伤
        private void LoadResCompleteOfFire(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

            if (!EntityOwner)
            {
                return;
            }

            fireEffect = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            fireEffect.transform.parent = transFire;
            // UpdateFire re-applies this same offset each time the effect is shown, so the two
            // places must change together.
            fireEffect.transform.localPosition = new Vector3(0, 0, -25);
            fireEffect.transform.localRotation = Quaternion.identity;

            UpdateFire();
        }
        #endregion

        /// <summary>
        /// Matches the shield to IsProtected: with no slot it returns, with an empty slot it loads
        /// the prefab only while protected, and with an existing child it shows and resets it or
        /// hides it. A hidden shield stays attached for reuse and is not returned to the pool.
        /// </summary>
        private void UpdateShield()
        {
            if (transShield == null)
            {
                return;
            }

            if (transShield.childCount <= 0)
            {
                if (EntityOwner.EntityVO.IsProtected())
                {
                    Singleton<ResourceMgr>.Instance.LoadAsync("GameMaps/Prefabs/ShieldBlue", LoadResCompleteOfShield, LoadType.Resources);
                }
                return;
            }

            // The slot's first child is taken as the shield, so nothing else may sit under this
            // slot.
            shieldObj = transShield.GetChild(0).gameObject;
            if (!shieldObj)
            {
                return;
            }

            if (EntityOwner.EntityVO.IsProtected())
            {
                shieldObj.SetActive(true);
                shieldObj.transform.localPosition = Vector3.zero;
                shieldObj.transform.localScale = new Vector3(1, 1, 0);
            }
            else
            {
                shieldObj.SetActive(false);
            }
        }

        /// <summary>
        /// Same matching as UpdateShield, driven by IsBurning and restoring the fire offset instead
        /// of the scale.
        /// </summary>
        private void UpdateFire()
        {
            if (transFire == null)
            {
                return;
            }

            if (transFire.childCount <= 0)
            {
                if (EntityOwner.EntityVO.IsBurning())
                {
                    Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Effect/Scene/Map/EF_fireinhole", LoadResCompleteOfFire, LoadType.Resources);
                }
                return;
            }

            fireEffect = transFire.transform.GetChild(0).gameObject;
            if (!fireEffect)
            {
                return;
            }

            if (EntityOwner.EntityVO.IsBurning())
            {
                fireEffect.SetActive(true);
                fireEffect.transform.localPosition = new Vector3(0, 0, -25);
            }
            else
            {
                fireEffect.SetActive(false);
            }
        }

        #region Level信息
        /// <summary>
        /// Resource-field version of the castle level callback, sharing hudObjLevel and
        /// transHUDLevel; Init sends each building down only one of the two paths.
        /// </summary>
        private void LoadResCompleteOfResFieldLevelHUD(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

            if (!EntityOwner)
            {
                return;
            }

            hudObjLevel = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            hudObjLevel.transform.parent = transHUDLevel;
            hudObjLevel.transform.localPosition = Vector3.zero;
            hudObjLevel.transform.localScale = Vector3.one;
            hudObjLevel.transform.localRotation = Quaternion.identity;

            UpdateResFieldLevelHUD();
        }

        /// <summary>
        /// Same as UpdateCastleLevelHUD, but in this prefab the text sits under ResFieldLevelBg.
        /// </summary>
        private void UpdateResFieldLevelHUD()
        {
            if (!hudObjLevel)
            {
                return;
            }

            hudObjLevel.transform.Find("ResFieldLevelBg/TextLevel").GetComponent<TextMesh>().text = EntityOwner.EntityVO.WorldProp.lv.ToString();
        }
        #endregion

        #region OccuyState信息
        private void LoadResCompleteOfResFieldOccupyStateHUD(AssetResource asset)
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error" + asset.path);
                return;
            }

            if (!EntityOwner)
            {
                return;
            }

            // Unlike the other HUD parts, the scale is left as the pooled object's own.
            hudResOccupyState = PoolMgr.Instance.InitPool(asset.resObj, PoolType.Entity);
            hudResOccupyState.transform.parent = transHUDResOccupyState;
            hudResOccupyState.transform.localPosition = Vector3.zero;
            hudResOccupyState.transform.localRotation = Quaternion.identity;

            // A newly attached marker starts idle, with both the self and enemy indicators hidden.
            ChangeResFieldOccupyStateHUD(ResFieldState.IdleState);
        }

        /// <summary>
        /// Maps a resource-field state onto two indicators: idle hides both, SelfCollecting and
        /// FriendCollecting show only the self one, and EnemyCollecting shows only the enemy one.
        /// Calls for other building types, or made before the marker exists, are ignored, and any
        /// other state leaves both indicators as they were.
        /// </summary>
        public void ChangeResFieldOccupyStateHUD(ResFieldState state)
        {
            if (EntityOwner.EntityVO.WorldProp.Type != (int)MapEntityType.ResourceField || !hudResOccupyState)
            {
                return;
            }
            GameObject selfOccupy = hudResOccupyState.transform.Find("SelfResFieldOccupyed").gameObject;
            if (!selfOccupy)
            {
                Debuger.LogError("selfOccupy is not found");
                return;
            }

            GameObject enemyOccupy = hudResOccupyState.transform.Find("EnemyResFieldOccupyed").gameObject;
            if (!enemyOccupy)
            {
                Debuger.LogError("enemyOccupy is not found");
                return;
            }

            if (state == ResFieldState.IdleState)
            {
                selfOccupy.SetActive(false);
                enemyOccupy.SetActive(false);
            }
            else if (state == ResFieldState.SelfCollecting)
            {
                selfOccupy.SetActive(true);
                enemyOccupy.SetActive(false);
            }
            else if (state == ResFieldState.EnemyCollecting)
            {
                selfOccupy.SetActive(false);
                enemyOccupy.SetActive(true);
            }
            else if (state == ResFieldState.FriendCollecting)
            {
                selfOccupy.SetActive(true);
                enemyOccupy.SetActive(false);
            }
        }
        #endregion

        public void Destroy(bool isDestroyData = true)
        {
            // Runs before the owner is cleared, because ChangeResFieldOccupyStateHUD reads the
            // owner's type.
            ChangeResFieldOccupyStateHUD(ResFieldState.IdleState);

            if (isDestroyData)
            {
                EntityOwner = null;
            }
        }

        public void Update()
        {
            
        }
    }
}
