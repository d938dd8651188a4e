/*
 * Keeps a wall model under the building model that matches BuildModel in the building's current
 * level data. Init always checks, and Refresh checks only for buildings of type Walls.
 * CheckCityDress starts an asynchronous load when the model name differs from the last one loaded.
 * The load callback destroys the previous wall instance, instantiates the new prefab at the model
 * origin, names it by PositionID and records the model name.
 */
using System;
using SoltaTo;
using SoltaTo.Entity;
using UnityEngine;

/// <summary>
/// 城市实体
/// </summary>
public class CityWallsComponent : IEntityComponent
{
    /// <summary>
    /// 建筑实体
    /// </summary>
    CityEntity _entity;
    /// <summary>
    /// 城墙
    /// </summary>
    GameObject _wallsObj;
    /// <summary>
    /// 城墙模型名
    /// </summary>
    string name = string.Empty;
    /// <summary>
    /// CityWallsComponent构造函数
    /// </summary>
    public CityWallsComponent(CityEntity entity)
    {
        _entity = entity;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        CheckCityDress();
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        if (_entity.EntityVO.Type == BuildType.Walls)
        {
            CheckCityDress();
        }
    }
    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void Destroy(bool isDestroyData = true)
    {
        if (isDestroyData)
        {
            _entity = null;
            _wallsObj = null;
        }
    }
    /// <summary>
    /// 城墙涂装
    /// </summary>
    private void CheckCityDress()
    {
        // The name is recorded only after a successful load, so calls made before the load
        // finishes each start a load of their own.
        if (name != _entity.EntityVO.LvData.BuildModel)
        {
            Singleton<ResourceMgr>.Instance.LoadAsync("Prefabs/Scene/City/Build/" + _entity.EntityVO.LvData.BuildModel, (asset) =>
            {
                if (asset == null || asset.resObj == null)
                {
                    Debuger.LogError("Entity ResLoad Error Path=> {0}", asset.path);
                    return;
                }
                // The old wall is destroyed only once the new prefab is in hand, so a failed load
                // keeps the current wall.
                UnityEngine.Object.Destroy(_wallsObj);
                _wallsObj = GameObject.Instantiate(asset.resObj) as GameObject;
                _wallsObj.transform.parent = _entity.Model;
                _wallsObj.transform.localPosition = Vector3.zero;
                _wallsObj.name = _entity.EntityVO.PositionID.ToString();
                this.name = _entity.EntityVO.LvData.BuildModel;
            }, LoadType.Resources);
        }
    }
}
