/*
 * Switches a resource building between its Normal and Harvest child objects so that only one is
 * shown. Init caches both children, shows Harvest when the state is Harvest, and later callers use
 * UpdateResState.
 */
using SoltaTo;
using SoltaTo.Entity;
using UnityEngine;

/// <summary>
/// 城市实体
/// </summary>
public class CityResComponent: IEntityComponent
{
    /// <summary>
    /// 建筑实体
    /// </summary>
    CityEntity _entity;
    /// <summary>
    /// 默认显示面板
    /// </summary>
    GameObject _normalObj;
    /// <summary>
    /// 操作显示面板
    /// </summary>
    GameObject _harvestObj;
    /// <summary>
    /// CityResComponent构造函数
    /// </summary>
    public CityResComponent(CityEntity entity)
    {
        _entity = entity;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        CityEntityVO vo = _entity.EntityVO;
        if (vo == null || _entity.Model == null)
        {
            return;
        }
        Transform normal = _entity.Model.Find("Normal");
        Transform harvest = _entity.Model.Find("Harvest");
        // Both children are required. If either is missing, neither is cached and UpdateResState
        // does nothing for this building.
        if (normal == null || harvest == null)
        {
            return;
        }
        _normalObj = normal.gameObject;
        _harvestObj = harvest.gameObject;
        UpdateResState(vo.State == CityState.Harvest);
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        
    }
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        
    }
    /// <summary>
    /// 刷新显示状态
    /// </summary>
    /// <param name="isHarvest"></param>
    public void UpdateResState(bool isHarvest)
    {
        if (_normalObj != null && _harvestObj != null)
        {
            // The two objects always receive opposite active values.
            _normalObj.SetActive(!isHarvest);
            _harvestObj.SetActive(isHarvest);
        }
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void Destroy(bool isDestroyData = true)
    {
        if (isDestroyData)
        {
            _entity = null;
            _normalObj = null;
            _harvestObj = null;
        }
    }
}
