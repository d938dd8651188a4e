/*
 * Keeps the city's building entities in an EntityMgr, looked up by server ID, and keeps two side
 * tables in step with it. CityEntityMapping translates position IDs and build types to server IDs,
 * and AreaMgr toggles the area at each building's position. CreateCityEntity registers the entity
 * first, then deactivates its area, adds the mappings and posts UPDATE_BUILD_PUSH.
 * DestroyCityEntity undoes the mapping and area only when EntityMgr reports that the destroy
 * succeeded. Lookups by position or type go through the mapping to a server ID and then read
 * EntityMgr. Whether a build type is single-instance or multi-instance decides which mapping a
 * type lookup reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Entity;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.Util;

/// <summary>
/// 城市实体管理
/// </summary>
public class CityEntityMgr : Singleton<CityEntityMgr> {
	
	/// <summary>
	/// 实体管理类
	/// </summary>
	private EntityMgr<CityEntity, CityEntityVO> _cityEntityMgr = new EntityMgr<CityEntity, CityEntityVO>();
	
	/// <summary>
	/// 临时列表
	/// </summary>
	private List<CityEntity> _list = new List<CityEntity>();
	
	/// <summary>
	/// 创建实体
	/// </summary>
	public CityEntity CreateCityEntity(BuildInfo buildInfo){
		if (buildInfo == null) {
			Debuger.LogError("CreateCityEntity BuildInfo Is Null");
			return null;
		}

		// Without level data, creation stops here before any entity, area or mapping change is
		// made.
		CityEntityVO vo = new CityEntityVO(buildInfo);
		// 获取实体等级数据
		if (vo.LvData == null) {
			Debuger.LogError("CreateCityEntity CityEntityVO Data Error ConfigID={0}",buildInfo.config_id);
			return null;
		}
		
		// The area, mapping and notification steps run only when EntityMgr returns an entity, so a
		// failed create leaves them untouched.
		CityEntity newEntity = _cityEntityMgr.CreateEntity(vo);
		if (newEntity != null) {
			// 添加区域
			Singleton<AreaMgr>.Instance.SetAreaActive(vo.PositionID, false);
			
			// 添加实体映射
			Singleton<CityEntityMapping>.Instance.AddMapping(vo);
			
			// 推送建筑零散数据
			AppFacade.Instance.SendNotification<CityEntityVO>(CityNotifyPublic.UPDATE_BUILD_PUSH,vo);
		}
		return newEntity;
	}
	
	/// <summary>
	/// 使用服务器ID获得Entity
	/// </summary>
	public CityEntity GetCityEntityBySID(int serverID){
		return _cityEntityMgr.GetEntity(serverID);
	}
	
	/// <summary>
	/// 使用坐标ID获得Entity
	/// </summary>
	/// <param name="positionID">建筑的坐标ID</param>
	/// <returns></returns>
	public CityEntity GetCityEntityByPID(int positionID){
		// Entities are stored only by server ID, so a position lookup first translates the
		// position ID through the mapping.
		int serverID = Singleton<CityEntityMapping>.Instance.GetPositionIDMapping(positionID);
		return GetCityEntityBySID(serverID);
	}
	
	/// <summary>
	/// 获得单个Entity
	/// </summary>
	/// <returns>无多实例时使用,获得唯一的Entity实例</returns>
	public CityEntity GetCityEntitySingle(BuildType buildType){
		// A single-instance type maps to one server ID. For a multi-instance type this returns the
		// entity for the first ID in the mapping's list, or null when the list is empty.
		if (IsSingleEntity(buildType)) {// 单实体
			int serverID = Singleton<CityEntityMapping>.Instance.GetBuildTypeSingleMapping(buildType);
			return GetCityEntityBySID(serverID);
		} else {// 多实体
			// 获得第一个
			List<int> serverIDList = Singleton<CityEntityMapping>.Instance.GetBuildTypeMultiMapping(buildType);
			return serverIDList.Count > 0 ? GetCityEntityBySID(serverIDList[0]) : null;
		}
	}
	
	/// <summary>
	/// 获得单个Entity
	/// </summary>
	/// <param name="lv">传等级</param>
	/// <returns>一般为多实例 根据等级获取指定Entity实例</returns>
	public CityEntity GetCityEntitySingle(BuildType buildType, int lv){
		List<CityEntity> entityMultiList = GetCityEntityMulti(buildType);
		// Compares the level table's lv field, whereas the bool overload compares EntityVO.Level.
		return LinqExtensions.Find(entityMultiList, entity => entity.EntityVO.LvData.lv == lv );
	}
	
	/// <summary>
	/// 获得单个Entity
	/// </summary>
	/// <param name="isMaxLv">传建筑最低等级最高等级</param>
	/// <returns>一般为多实例 获得最低或者最高等级Entity实例</returns>
	public CityEntity GetCityEntitySingle(BuildType buildType, bool isMaxLv){
		// 获得按等级排序列表
		List<CityEntity> entityMultiList = GetCityEntityMulti(buildType);
		// Sorts the shared buffer in place. With levels 3, 7 and 5, isMaxLv true gives 7, 5, 3 and
		// returns the level-7 entity; false gives 3, 5, 7 and returns level 3.
		entityMultiList.Sort((entity1, entity2) => {
			if (isMaxLv) {
				return entity2.EntityVO.Level.CompareTo(entity1.EntityVO.Level);
			}
			return entity1.EntityVO.Level.CompareTo(entity2.EntityVO.Level);
		});
		// 只取第一个数据
		return entityMultiList.Count > 0 ? entityMultiList[0] : null;
	}

	/// <summary>
	/// 获得多个Entity
	/// </summary>
	public List<CityEntity> GetCityEntityMulti(BuildType buildType){
		_list.Clear();
		
		if ( IsSingleEntity(buildType) ) {// 单实体
			int serverID = Singleton<CityEntityMapping>.Instance.GetBuildTypeSingleMapping(buildType);
			CityEntity entity =GetCityEntityBySID(serverID);
			if (entity != null) {
				_list.Add(entity);
			}
			return _list;
		} else {// 多实体
			List<int> serverIDList = Singleton<CityEntityMapping>.Instance.GetBuildTypeMultiMapping(buildType);
			// Server IDs that have no live entity are skipped, so the result can be shorter than
			// the mapping list.
			for (int i = 0; i < serverIDList.Count; i++) {
				CityEntity entity = GetCityEntityBySID(serverIDList[i]);
				if (entity != null) {
					_list.Add(entity);
				}
			}
		}

		return _list;
	}

	public List<CityEntity> GetAllCityEntity() {
		return _cityEntityMgr.EntityDict.ToList();
	}

	public void ForceRefreshComponent() {
		_cityEntityMgr.ForceRefreshComponent();
	}

	/// <summary>
	/// 是否是兵营建筑
	/// </summary>
	public bool IsBarrack( BuildType buildType ){
		// Category 1 from GetEntityType covers HallOfWar, Cavalry, Infantry, Range and Chariot.
		return GetEntityType( buildType ) == 1;
	}

	/// <summary>
	/// 是否是资源建筑
	/// </summary>
	public bool IsResField( BuildType buildType ){
		// Category 2 covers Farm, Sawmill, IronMine, SilverMine and GoldMine.
		return GetEntityType( buildType ) == 2;
	}

	/// <summary>
	/// 是唯一的建筑
	/// </summary>
	public bool IsSingleEntity( BuildType buildType ){
		// GetAbortType returns 0 for MilitaryTent and the five resource types, so only those six
		// are multi-instance. Every other type is single-instance.
		return GetAbortType( buildType ) == 1;
	}

	/// <summary>
	/// 销毁实体
	/// </summary>
	public void DestroyCityEntityBySID(int serverID) {
		// Does nothing when no entity exists for the ID.
		CityEntity entity = GetCityEntityBySID(serverID);
		if (entity != null) {
			DestroyCityEntity(entity);
		}
	}
	
	public void DestroyCityEntityByPID(int positionID) {
		int serverID = Singleton<CityEntityMapping>.Instance.GetPositionIDMapping(positionID);
		DestroyCityEntityBySID(serverID);
	}
	
	public void DestroyCityEntity(CityEntity entity) {
		// The VO is read before destroying so its mapping keys and position are still available
		// for the cleanup below.
		CityEntityVO vo = entity.EntityVO;
		
		// Mappings are removed and the area is reactivated only when EntityMgr reports that the
		// entity was destroyed.
		if (_cityEntityMgr.DestroyEntity(entity)) {
			// 移除映射
			Singleton<CityEntityMapping>.Instance.RemoveMapping(vo);

			// 移除区域
			Singleton<AreaMgr>.Instance.SetAreaActive(vo.PositionID, true);
		}
	}
	
	public void DestroyAll() {
		// Clears only the entity manager. CitySceneController.Destroy clears the mapping and area
		// managers separately.
		_cityEntityMgr.DestroyAll();
	}
	
	/// <summary>
	/// 实体类型
	/// </summary>
	private int GetEntityType(BuildType buildType) {
		// Types not listed here get 0, which is neither barrack nor resource field.
		switch (buildType) {
			case BuildType.HallOfWar:
			case BuildType.Cavalry:
			case BuildType.Infantry:
			case BuildType.Range:
			case BuildType.Chariot:
				return 1;
			case BuildType.Farm:
			case BuildType.Sawmill:
			case BuildType.IronMine:
			case BuildType.SilverMine:
			case BuildType.GoldMine:
				return 2;
			default:
				return 0;
		}
	}

	private int GetAbortType(BuildType buildType) {
		switch (buildType) {
			case BuildType.MilitaryTent:
			case BuildType.Farm:
			case BuildType.Sawmill:
			case BuildType.IronMine:
			case BuildType.SilverMine:
			case BuildType.GoldMine:
				return 0;
			default:
				return 1;
		}
	}
}
