/*
 * Draws the status bar over one city building: a level badge, an upgrade-ready icon and a locked
 * marker with a grey tint. Init rejects buildings with no data, no model or an IsFixed value above
 * 1, then finds the HudPos anchor and gathers every SpriteRenderer under the entity object,
 * inactive ones included. It then loads the HUD prefab asynchronously and caches its parts, and
 * Refresh only has an effect once that callback has filled those fields. Refresh redraws the level
 * badge, the upgrade icon and the locked state in turn. The upgrade icon depends on CheckActive,
 * which compares the next level's required buildings and items against the city manager and the
 * server item data.
 */
using System;
using SoltaTo;
using SoltaTo.Entity;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 城市实体
/// </summary>
public class CityHUDComponent: IEntityComponent
{
    /// <summary>
    /// 建筑实体
    /// </summary>
    CityEntity _entity;
    /// <summary>
    /// HUD条GameObject
    /// </summary>
    GameObject _hudObj;
    /// <summary>
    /// 升级状态GameObject
    /// </summary>
    GameObject _upgradeObj;
    /// <summary>
    /// 锁定状态GameObject
    /// </summary>
    GameObject _lockedObj;
    /// <summary>
    /// 等级条
    /// </summary>
    SpriteRenderer _level;
    /// <summary>
    /// 建筑模型SpriteRenderer
    /// </summary>
    SpriteRenderer[] _build;
    /// <summary>
    /// 是否禁用
    /// </summary>
    bool _isDisable = false;
    /// <summary>
    /// CityHUDComponent构造函数
    /// </summary>
    public CityHUDComponent(CityEntity entity)
    {
        _entity = entity;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        CityEntityVO vo = _entity.EntityVO;
        // The flag is decided once, here; Refresh reads it and returns early for a building that
        // is disabled. Example: IsFixed 2 sets the flag, while IsFixed 0 or 1 lets Init carry on.
        _isDisable = vo == null || _entity.Model == null || vo.BuildData.IsFixed > 1;
        if (_isDisable)
        {
            return;
        }
        // When HudPos is missing, _isDisable stays false, so Refresh still runs, but every cached
        // object is null and each Refresh step does nothing.
        Transform hudPos = _entity.Model.Find("HudPos");
        if (hudPos == null)
        {
            return;
        }
        // The true argument also collects renderers on inactive children, so RefreshLocked tints
        // parts that are hidden at this moment.
        _build = _entity.EntityObj.GetComponentsInChildren<SpriteRenderer>(true);
        if (_build == null)
        {
            Debuger.LogError("CityEntity ID {0} Not Find Build->SpriteRenderer", vo.Type);
            return;
        }

        // The callback runs later and fills the fields in order. An early return leaves the later
        // fields null, and the matching Refresh step then skips itself.
        Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Scene/City/HUD/HUD", (asset) =>
        {
            if (asset == null || asset.resObj == null)
            {
                Debuger.LogError("Entity ResLoad Error Path=> {0}", asset.path);
                return;
            }
            //HUD条
            _hudObj = GameObject.Instantiate(asset.resObj) as GameObject;
            _hudObj.transform.parent = hudPos;
            // Each overlay uses its own local z offset: HUD -0.5, info -0.6, progress -0.7 and tip
            // -0.8.
            _hudObj.transform.localPosition = new Vector3(0, 0, -0.5f);

            //3.等级条缓存
            Transform level = _hudObj.transform.Find("LevelUp/Level");
            if (level == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find HUD->Level Component", vo.Type);
                return;
            }
            _level = level.GetComponent<SpriteRenderer>();
            if (_level == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find HUD->Level SpriteRenderer", vo.Type);
                return;
            }
            //4.升级等级条状态缓存
            Transform upgrade = _hudObj.transform.Find("LevelUp/Upgrade");
            if (upgrade == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find HUD->Upgrade Component", vo.Type);
                return;
            }
            _upgradeObj = upgrade.gameObject;
            //5.建筑锁定状态缓存
            Transform locked = _hudObj.transform.Find("Locked");
            if (locked == null)
            {
                Debuger.LogError("CityEntity ID {0} Not Find HUD->Locked Component", vo.Type);
                return;
            }
            _lockedObj = locked.gameObject;

            //刷新数据
            Refresh();
        }, LoadType.Resources);
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        if (_entity == null || _entity.EntityVO == null || _isDisable)
        {
            return;
        }
        RefreshLevel();
        RefreshUpgrade();
        RefreshLocked();
    }
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        
    }
    /// <summary>
    /// 刷新等级条
    /// </summary>
    private void RefreshLevel()
    {
        // The Unity object bool test is false for both a null renderer and a destroyed one.
        if (_level && _entity.EntityVO.Level > 0)
        {
            Sprite[] sprites = Singleton<CitySceneRes>.Instance.GetSprite<Sprite>("Prefabs/Scene/City/HUD/HUDRes");
            // Levels start at 1 and the sprite array starts at 0, so level 3 shows sprites[2].
            // Level 0 takes the else branch and hides the badge.
            _level.sprite = sprites[_entity.EntityVO.Level - 1];
            _level.gameObject.SetActive(true);
        }
        else if (_level)
        {
            _level.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 刷新升级Icon
    /// </summary>
    private void RefreshUpgrade()
    {
        if (_upgradeObj)
        {
            bool isActive = CheckActive();
            //显示升级状态
            _upgradeObj.SetActive(isActive);
        }
    }
    /// <summary>
    /// 刷新锁定状态
    /// </summary>
    private void RefreshLocked()
    {
        if (_lockedObj)
        {
            //是否锁定
            if (_entity.EntityVO.IsLocked)
            {
                // Renderers tagged CityTip keep their colour while the building is locked.
                // Unlocking resets every renderer to white, tagged ones included.
                for (int i = 0; i < _build.Length; i++)
                {
                    if (_build[i] != null && !_build[i].tag.Equals("CityTip"))
                    {
                        _build[i].color = Color.gray;
                    }
                }
                _lockedObj.SetActive(true);
            }
            else
            {
                for (int i = 0; i < _build.Length; i++)
                {
                    if (_build[i] != null)
                    {
                        _build[i].color = Color.white;
                    }
                }
                _lockedObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 检测建筑是否可以升级
    /// </summary>
    /// <returns>返回True可升级</returns>
    private bool CheckActive()
    {
        CityEntityVO vo = _entity.EntityVO;
        if (vo == null)
        {
            return false;
        }
        //是否满级
        if (vo.Level > 0 && vo.NextLvData != null && vo.NextLvData.NextID != 0)
        {
            //建筑状态
            if (vo.State == CityState.Normal || vo.State == CityState.Product || vo.State == CityState.Harvest)
            {
                //建筑队列
                List<int> needBuilds = vo.NextLvData.NeedBuild;
                // Each NeedBuild id is a BuildLvTable row that names a BuildType and a level.
                // Example: a row asking for level 5 fails when the found building is level 4. An
                // empty list passes.
                for (int i = 0; i < needBuilds.Count; ++i)
                {
                    int id = needBuilds[i];
                    BuildLvPB data = TableDataMgr.GetTable<BuildLvTable>().GetData(id);
                    if (data == null)
                    {
                        Debuger.LogError("BuildLvTable Not Find ID={0} Data", id);
                        return false;
                    }
                    CityEntity findEntity = CityMgr.GetEntitySingle((BuildType)data.BuildType, true);
                    if (findEntity == null || findEntity.EntityVO.Level < data.lv)
                    {
                        return false;
                    }
                }
                //消耗物品
                if (vo.NextLvData.ConItem == null || vo.NextLvData.ConItem.Items == null)
                {
                    return false;
                }
                // Every item must be owned at least in the required count. Example: needing 100
                // while holding 80 returns false. A building with no requirements and no items
                // returns true.
                List<ItemField> items = vo.NextLvData.ConItem.Items;
                if (items == null)
                {
                    return false;
                }
                for (int i = 0; i < items.Count; ++i)
                {
                    ItemField item = items[i];
                    ItemsField itemsField = Singleton<ServerDataMgr>.Instance.GetItemInfo(item.ItemID);
                    if (itemsField == null || item.Count > itemsField.count)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void Destroy(bool isDestroyData = true)
    {
        // This only drops references, and only when isDestroyData is true. No GameObject is
        // destroyed here.
        if (isDestroyData)
        {
            _entity = null;
            _level = null;
            _hudObj = null;
            _upgradeObj = null;
        }
    }
}
