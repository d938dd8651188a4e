/*
 * A static facade that forwards each call to one of three singletons and holds no state of its
 * own. CityEntityMgr owns building entities, which can be looked up by server ID, by position ID
 * or by building type. AreaMgr owns buildable foundations keyed by position ID, and AreaGroupMgr
 * owns foundation groups keyed by name. Callers such as CityMediator go through these static
 * methods instead of reaching the singletons themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class CityMgr
{
    #region 城市实体

    /// <summary>
    /// 创建城市实体
    /// </summary>
    public static CityEntity CreateEntity(BuildInfo info)
    {
        return Singleton<CityEntityMgr>.Instance.CreateCityEntity(info);
    }

    public static void UpdateEntity(BuildInfo info)
    {
        // Updating goes through the same call as creation; how an existing entity with this info
        // is handled is decided by CityEntityMgr.CreateCityEntity.
        CreateEntity(info);
    }

    /// <summary>
    /// 强制刷新所有城市实体组件
    /// </summary>
    public static void ForceRefreshComponent()
    {
        Singleton<CityEntityMgr>.Instance.ForceRefreshComponent();
    }

    /// <summary>
    /// 根据建筑实体
    /// </summary>
    public static CityEntity GetEntityBySID(int serverID)
    {
        // Server IDs come from server messages, for example the harvest-over list, while position
        // IDs come from tapped object names.
        return Singleton<CityEntityMgr>.Instance.GetCityEntityBySID(serverID);
    }

    /// <summary>
    /// 根据建筑实体
    /// </summary>
    public static CityEntity GetEntityByPID(int positionID)
    {
        return Singleton<CityEntityMgr>.Instance.GetCityEntityByPID(positionID);
    }

    /// <summary>
    /// 获取城市实体
    /// </summary>
    public static CityEntity GetEntitySingle(BuildType buildType)
    {
        return Singleton<CityEntityMgr>.Instance.GetCityEntitySingle(buildType);
    }

    /// <summary>
    /// 获取城市实体
    /// </summary>
    public static CityEntity GetEntitySingle(BuildType buildType, int lv)
    {
        // With a literal argument, an int picks this level overload and a bool picks the isMaxLv
        // overload below.
        return Singleton<CityEntityMgr>.Instance.GetCityEntitySingle(buildType, lv);
    }

    /// <summary>
    /// 获取城市实体
    /// </summary>
    public static CityEntity GetEntitySingle(BuildType buildType, bool isMaxLv)
    {
        return Singleton<CityEntityMgr>.Instance.GetCityEntitySingle(buildType, isMaxLv);
    }

    /// <summary>
    /// 获取城市实体
    /// </summary>
    public static List<CityEntity> GetEntityMulti(BuildType buildType)
    {
        return Singleton<CityEntityMgr>.Instance.GetCityEntityMulti(buildType);
    }

    public static List<CityEntity> GetAllEntity()
    {
        return Singleton<CityEntityMgr>.Instance.GetAllCityEntity();
    }

    public static bool IsBarrack(BuildType buildType)
    {
        return Singleton<CityEntityMgr>.Instance.IsBarrack(buildType);
    }

    public static bool IsResField(BuildType buildType)
    {
        return Singleton<CityEntityMgr>.Instance.IsResField(buildType);
    }

    /// <summary>
    /// 销毁城市实体
    /// </summary>
    public static void DestroyEntityBySID(int serverID)
    {
        Singleton<CityEntityMgr>.Instance.DestroyCityEntityBySID(serverID);
    }

    /// <summary>
    /// 销毁城市建筑实体
    /// </summary>
    public static void DestroyEntityByPID(int positionID)
    {
        Singleton<CityEntityMgr>.Instance.DestroyCityEntityByPID(positionID);
    }

    /// <summary>
    /// 销毁城市实体
    /// </summary>
    public static void DestroyEntity(CityEntity entity)
    {
        Singleton<CityEntityMgr>.Instance.DestroyCityEntity(entity);
    }

    #endregion

    #region 可建造的地基

    public static void AddArea(int positionID, Area area)
    {
        Singleton<AreaMgr>.Instance.AddArea(positionID, area);
    }

    public static void SetAreaActive(int positionID, bool isActive)
    {
        Singleton<AreaMgr>.Instance.SetAreaActive(positionID, isActive);
    }

    public static Area GetArea(int positionID)
    {
        return Singleton<AreaMgr>.Instance.GetArea(positionID);
    }

    public static Vector3 GetAreaPosition(int positionID)
    {
        Area area = GetArea(positionID);
        // A missing area yields Vector3.zero, so callers cannot tell a missing area from one
        // placed at the origin.
        return area == null ? Vector3.zero : area.transform.position;
    }

    public static Area GetAreaActive(int about)
    {
        // CityMediator passes a building's table About value here to find a foundation where that
        // building can be placed; a null result means none is active.
        return Singleton<AreaMgr>.Instance.GetAreaActive(about);
    }

    #endregion

    #region 建造组

    public static void AddAreaGroup(string name, AreaGroup areaGroup)
    {
        // Groups are keyed by name, the same name a forest-group tap sends as its notification
        // body.
        Singleton<AreaGroupMgr>.Instance.AddAreaGroup(name, areaGroup);
    }

    public static void SetAreaGroupActive(string name, bool isActive)
    {
        Singleton<AreaGroupMgr>.Instance.SetAreaGroupActive(name, isActive);
    }

    public static AreaGroup GetAreaGroup(string name)
    {
        return Singleton<AreaGroupMgr>.Instance.GetAreaGroup(name);
    }

    #endregion
}
