/*
 * Turns the shared map singletons (the Tiled map, tile-grid data, the entity managers, the march
 * queue and the logged-in user's ids) into the small values the map view needs. These include
 * terrain ids, click-info text, entity types, march phases, ownership and occupation states, union
 * building and magic mine states, footprint colours, localized state labels and a tilt for the
 * lion march model. The only state kept here is the mine's maximum charge, read once from the args
 * table and then cached. Ownership methods compare a BitPlayer's id and union_id with
 * UserDataMgr's UserID and UnionID, so that data must be loaded before they run. Several methods
 * also scan the whole march queue for marches aimed at an entity's ServerID.
 */
using UnityEngine;
using SoltaTo;
using TiledSharp;
using SoltaTo.Util;
using SoltaTo.PB.Table;
using SoltaTo.Entity;
using SoltaTo.PB.Proto;

namespace SoltaTo.Map
{
	/// <summary>
	///  数据格子的工具类
	/// </summary>
	public static class MapDataUtil
	{
		#region Data base

		/// <summary>
		/// 获得地图块的类型根据x，y
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static int GetMapTileTerrianTypeId(int x, int y)
		{
			TmxMap _mainMap = Singleton<MapScenceDataCenter>.Instance.MainMap;
			// Only the first layer is read, and its tiles are used as one flat list.
			var _tileArray =  _mainMap.Layers [0].Tiles;
			// The flat index is x * Width + y. For a map 100 tiles wide, (3, 7) reads element 307.
			int _count = x * _mainMap.Width + y;
			// An index at or past the list length returns 0 instead of throwing. In TMX, gid 0 is
			// also the value of an empty cell, so callers cannot tell the two cases apart.
			if (_tileArray.Count <= _count) 
			{ 
				return 0;
			}
			return _tileArray [_count].Gid;
		}

		/// <summary>
		/// 获取地图块的类型根据 X Y
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static int GetMapTileTerrianTypeId2(int x, int y)
		{
			// Coordinates outside 0..1200 return 0 before the loader's indexer is reached. Both
			// ends are inclusive, so (1200, 1200) is still looked up.
			if (x < 0 || x > 1200 || y < 0 || y > 1200) {
				return 0;
			}
			return Singleton<MapTileDataJsonLoader>.Instance [x, y];
		}

		#endregion

		#region view	
		/// <summary>
		/// 获取点击信息显示字符串
		/// </summary>
		/// <param name="tilePos"></param>
		/// <returns></returns>
		public static string HandlePosInfo(Vector2 tilePos)
		{
			// Starting from an empty string means a tile whose entity is missing, or whose type is
			// not handled below, yields "" rather than null.
			string _str = string.Empty;
			// A null tile means nothing stands on it, and that is shown with the localized
			// "EmptyArea" text.
			TileData _td = TileGridDataMgr.Instance [tilePos];
			if (_td == null) {
				// 空地
				_str = UIUtil.XLAT ("EmptyArea");
			} else if (_td.Type == (int)MapEntityType.ResourceField) {
				// 资源田
				var _ent = MapEntityMgr.Instance.GetMapBuildingEntity (_td.ServerID);
				// The tile can carry a server id that the entity manager no longer resolves. In
				// that case the text stays empty.
				if (_ent) {
					var _name = _ent.EntityVO.WorldProp.Name;
					_name = LocalizationMgr.GetLanguage (_name);
					var _lv = _ent.EntityVO.WorldProp.lv;
					// The name is localized before formatting. A field named "Farm" at level 5
					// becomes "Farm (Lv:5)".
					_str = string.Format ("{0} ({1}:{2})", _name,"Lv", _lv);
				}
			} else if (_td.Type == (int)MapEntityType.Castle) 
			{
				// 野外城主城显示 ～～+ 名字
				var _ent = MapEntityMgr.Instance.GetMapBuildingEntity (_td.ServerID);
				if (_ent) {
					// Castles show only the owner's player name, with no level and no
					// localization.
					var _name = _ent.EntityVO.PlayerInfo.name;
					_str = _name;
				}
			} else if(_td.Type == (int)MapEntityType.MarchTent)
			{
				// 营帐显示"野外的某某部队"
				var _ent = MapEntityMgr.Instance.GetMapBuildingEntity (_td.ServerID);
				if (_ent) {
					// Tents use the same text as castles: the owning player's name as stored.
					var _name = _ent.EntityVO.PlayerInfo.name;
					_str = _name;
				}
			}
			else if (_td.Type == (int)MapEntityType.Monster)
			{
				// 野外怪物,显示怪物等级
				var _ent = MapEntityMgr.Instance.GetMapMonsterEntity (_td.ServerID);
				// Monsters come from their own lookup in the entity manager, not from the building
				// lookup used above.
				if (_ent) {
					var _name = _ent.EntityVO.WorldProp.Name;
					_name = LocalizationMgr.GetLanguage (_name);
					var _lv = _ent.EntityVO.WorldProp.lv;
					// This is the same "name (Lv:n)" layout as resource fields, built from the
					// monster's localized name and its level.
					_str = string.Format ("{0} ({1}:{2})", _name, "Lv", _lv);
				}
			}
			else if(_td.Type == (int)MapEntityType.UnionBuilding)
			{
				// 联盟建筑显示工会建筑名称
				var _ent = MapEntityMgr.Instance.GetUnionBuildingEntity (_td.ServerID);
				if (_ent) {
					// Union buildings show WorldProp.Name directly, without passing it through
					// LocalizationMgr as fields and monsters do.
					var _name = _ent.EntityVO.WorldProp.Name;
					_str = _name;
				}
			}
			return _str;
		}
		#endregion

		#region tile type
		/// <summary>
		///  处理地图格子Type
		/// </summary>
		/// <param name="tilePos"></param>
		public static MapEntityType HandleTileType(Vector2 tilePos)
		{
			// Turns the tile's raw int Type back into the enum for the five handled types. An
			// empty tile or any other type value gives None.
			MapEntityType _et = MapEntityType.None;
			TileData _td = TileGridDataMgr.Instance [tilePos];
			if (_td == null) {
				_et = MapEntityType.None;
			} else if (_td.Type == (int)MapEntityType.ResourceField) 
			{
				// 资源田
				_et = MapEntityType.ResourceField;
			} else if (_td.Type == (int)MapEntityType.Castle) 
			{
				_et = MapEntityType.Castle;
			} else if(_td.Type == (int)MapEntityType.MarchTent)
			{
				_et = MapEntityType.MarchTent;
			}
			else if (_td.Type == (int)MapEntityType.Monster)
			{
				
				// 野外怪物
				_et = MapEntityType.Monster;
			}
			else if(_td.Type == (int)MapEntityType.UnionBuilding)
			{
				// 联盟建筑
				_et = MapEntityType.UnionBuilding;
			}
			return _et;
		}

		/// <summary>
		/// 点击的类型处理
		/// </summary>
		/// <param name="tileData"></param>
		public static void HandleClickType(TileData tileData)
		{
		}
		#endregion

		#region MapStepType how to  show 

		/// <summary>
		/// 获得当前行军的阶段类型
		/// </summary>
		/// <param name="vo"></param>
		/// <returns></returns>
		public static MarchStepType GetMarchStepType(MapMarchQueueVO vo)
		{
			MarchStepType _st = MarchStepType.None;
			// Only FootPrint targets are split into going out and coming back. Every other target
			// type counts as Execute.
			if (vo.TargetType == MarchTargetType.FootPrint) {
				Vector2 _castlePos = TileGridDataMgr.Instance.SelfCastlePos;
				// A footprint ending on the castle's tile, or on the tile one step further in both
				// x and y, is treated as heading home. With the castle at (10,20), both (10,20)
				// and (11,21) give Return, but (11,20) gives Forward.
				if (vo.TargetTilePos == _castlePos || vo.TargetTilePos == _castlePos + Vector2.one) {
					_st = MarchStepType.Return;
				} else {
					_st = MarchStepType.Forward;
				}
			} else {
				_st = MarchStepType.Execute;
			}
			return _st;
		}

		/// <summary>
		/// 获得当前行军的阶段类型
		/// </summary>
		/// <param name="vo"></param>
		/// <returns></returns>
		public static MarchStepType GetMarchStepType(MarchRootVO vo)
		{
			MarchStepType _st = MarchStepType.None;
			// A missing IsBack is treated like false, so only an explicit true gives Return. This
			// overload never returns None.
			if (vo.IsBack.HasValue) {
				if (vo.IsBack.Value) {
					_st = MarchStepType.Return;
				} else {
					_st = MarchStepType.Forward;
				}
			} else {
				_st = MarchStepType.Forward;
			}
			return _st;
		}

		#endregion

		#region occpy stateing

		/// <summary>
		/// 获得当前实体对应占领状态
		/// </summary>
		/// <param name="player"></param>
		/// <param name="type"> 1,获得野地对象的占领状态(用来显示驻扎地向导) 2 首则根据occp state</param>
		/// <returns></returns>
		public static EntityOwnerStateType GetOwnerStateFromPlayerInfo(BitPlayer player,int type)
		{
			EntityOwnerStateType _st = EntityOwnerStateType.None;
			int _myId = Singleton<UserDataMgr>.Instance.UserID;
			// With type 1, a null player means the spot is unoccupied. Otherwise the player's id
			// decides between own and enemy occupation.
			if (type == 1) {
				if (player == null) {
					_st = EntityOwnerStateType.NoOccu;
				} else  if (player.id != _myId) {
					_st = EntityOwnerStateType.EnemyOccu;
				} else if (player.id == _myId) {
					_st = EntityOwnerStateType.OwnOccu;
				}
			} else if (type == 2) {
				if (player == null || player.id != _myId) {
					_st = EntityOwnerStateType.Enemy;
				} else if (player.id == _myId) {
					_st = EntityOwnerStateType.Own;
				}
			}
			return _st;
		}

		/// <summary>
		/// 获得地图实体己方敌方状态
		/// </summary>
		/// <param name="player"></param>
		/// <param name="type">块类降多余相同代码 1 地块 2 联盟大本营 5 军营</param>
		/// <returns></returns>
		public static BelongOccuyState GetMapBelongOccuyState(BitPlayer player, int type)
		{
			BelongOccuyState _st = new BelongOccuyState ();
			int _myId = Singleton<UserDataMgr>.Instance.UserID;
			int _myUnionId = Singleton<UserDataMgr>.Instance.UnionID;
			// Type 1 fixes belonging as Neutrality and works out occupation. Types 2 and 5 fix
			// occupation as UnOccupy and work out belonging. Other type values leave both fields
			// as the new BelongOccuyState has them.
			if (type == 1) 
			{
				// 资源田常规处理
				_st.MapBelongState = MapBelong.Neutrality;
				if (player == null) {
					_st.MapOccupyState = MapOccupy.UnOccupy;
				} else if (player.id == _myId) {
					_st.MapOccupyState = MapOccupy.SelfOccupy;
				} else if (player.union_id == _myUnionId && _myUnionId != 0 && player.union_id != 0) {
					_st.MapOccupyState = MapOccupy.AllyOccupy;
				} else if (player.union_id != _myUnionId || (_myUnionId == 0 && player.union_id == 0)) {
					_st.MapOccupyState = MapOccupy.EnemyOccupy;
				}
			} else if (type == 2 || type == 5) {
				// 野外城主城常规 军营的玩家常规
				_st.MapOccupyState = MapOccupy.UnOccupy;
				if (player == null) {
					_st.MapBelongState = MapBelong.Neutrality;
				} else if (player.id == _myId) {
					_st.MapBelongState = MapBelong.Self;
				} else if (player.union_id == _myUnionId && _myUnionId != 0 && player.union_id != 0) {
					_st.MapBelongState = MapBelong.Ally;
				} else if (player.union_id != _myUnionId || (_myUnionId == 0 && player.union_id == 0)) {
					_st.MapBelongState = MapBelong.Enemy;
				}
			}
			return _st;
		}

		/// <summary>
		/// 野外城主城的占领状态处理
		/// </summary>
		/// <param name="vo"></param>
		/// <returns></returns>
		public static BelongOccuyState GetMapCastleBelongOccuyState(MapBuildingEntityVO vo)
		{
			// Belonging follows the same ladder as types 2 and 5 of GetMapBelongOccuyState.
			// Occupation is decided separately, from the march queue.
			var _player = vo.PlayerInfo;
			BelongOccuyState _st = new BelongOccuyState ();
			int _myId = Singleton<UserDataMgr>.Instance.UserID;
			int _myUnionId = Singleton<UserDataMgr>.Instance.UnionID;
			// 野外城主城常规 军营的玩家常规
			_st.MapOccupyState = MapOccupy.UnOccupy;
			if (_player == null) {
				_st.MapBelongState = MapBelong.Neutrality;
			} else if (_player.id == _myId) {
				_st.MapBelongState = MapBelong.Self;
			} else if (_player.union_id == _myUnionId && _myUnionId != 0 && _player.union_id != 0) {
				_st.MapBelongState = MapBelong.Ally;
			} else if (_player.union_id != _myUnionId || (_myUnionId == 0 && _player.union_id == 0)) {
				_st.MapBelongState = MapBelong.Enemy;
			}
			// 单独判定驻扎部分
			// 去当前行军队列里 找是否有驻扎行为 如果有就是驻扎啦
			var _list = MapMarchQueueMgr.Instance.GetMarchQueueAll();
			// Any queued Reinforce march whose TargetID matches this castle's ServerID marks it
			// SelfOccupy. Without one, occupation stays UnOccupy.
			if (_list.Exists(x => x.TargetID == vo.ServerID && x.ActionType == MarchActionType.Reinforce)) {
				_st.MapOccupyState = MapOccupy.SelfOccupy;
			} else {
				_st.MapOccupyState = MapOccupy.UnOccupy;
			}

			return _st;
		}

		/// <summary>
		/// 野外军营队伍
		/// </summary>
		/// <param name="player"></param>
		/// <returns></returns>
		public static BelongOccuyState GetMapArmyBelongOccuyState(BitPlayer player)
		{
			BelongOccuyState _st = new BelongOccuyState ();
			int _myId = Singleton<UserDataMgr>.Instance.UserID;
			int _myUnionId = Singleton<UserDataMgr>.Instance.UnionID;
			// Armies never carry an occupation, only a belonging.
			_st.MapOccupyState = MapOccupy.UnOccupy;
			if (player == null) {
				_st.MapBelongState = MapBelong.Neutrality;
			} else if (player.id == _myId) {
				_st.MapBelongState = MapBelong.Self;
			} else if (player.id != _myId && player.union_id == _myUnionId && _myUnionId != 0 && player.union_id != 0) {
				_st.MapBelongState = MapBelong.Ally;
			} else if (player.id != _myId && player.union_id != _myUnionId || (_myUnionId == 0 && player.union_id == 0)) {
				_st.MapBelongState = MapBelong.Enemy;
			}

			return _st;
		}
		#endregion

		#region union building state
		/// <summary>
		/// 获得联盟建筑的占领状态
		/// </summary>
		/// <param name="vo"></param>
		/// <returns></returns>
		public static BelongOccuyState GetUnionBuildingBelongOccuyState(UnionBuildingEntityVO vo)
		{
			// Belonging depends only on the builder (PlayerInfo). Occupation depends only on the
			// executor (ExecutorPlayerInfo).
			BelongOccuyState _st = new BelongOccuyState ();
			var _player = vo.PlayerInfo;
			var _statePlayer = vo.ExecutorPlayerInfo;
			int _myId = Singleton<UserDataMgr>.Instance.UserID;
			int _myUnionId = Singleton<UserDataMgr>.Instance.UnionID;
			//con 规则指挥中心相关
			_st.MapOccupyState = MapOccupy.UnOccupy;
			// 常规只和 建造者有关系 pb
			_st.MapBelongState = MapBelong.Allied;
			// Unlike the other belonging checks, this one has no non-zero test. A builder in union
			// 0 counts as Allied for a user who is also in union 0. A null builder counts as
			// NonAllied.
			if (_player != null && _player.union_id == _myUnionId) {
				_st.MapBelongState = MapBelong.Allied;
			} else {
				_st.MapBelongState = MapBelong.NonAllied;
			}

			// 占领状态只和占领者有关做什么
			if (_statePlayer == null) {
				_st.MapOccupyState = MapOccupy.UnOccupy;
				// 检查当前行军队列里是否有前往该联盟建筑的行军
				var _list = MapMarchQueueMgr.Instance.GetMarchQueueAll();
				if (_list.Exists (x => x.TargetID  == vo.ServerID)) {
					_st.MapOccupyState = MapOccupy.AllyOccupyAndSelfStationed;
				}
			} else if (_statePlayer.union_id == _myUnionId && _myId == _statePlayer.id) {
				_st.MapOccupyState = MapOccupy.SelfOccupy;
			} else if (_statePlayer.union_id == _myUnionId && _myId != _statePlayer.id) {
				_st.MapOccupyState = MapOccupy.AllyOccupy;
				// 检查当前行军队列里是否有前往该联盟建筑的行军
				var _list = MapMarchQueueMgr.Instance.GetMarchQueueAll();
				if (_list.Exists (x => x.TargetID  == vo.ServerID)) {
					_st.MapOccupyState = MapOccupy.AllyOccupyAndSelfStationed;
				}
			} else if (_statePlayer.union_id != _myUnionId) {
				_st.MapOccupyState = MapOccupy.EnemyOccupy;
			}
			return _st;
		}

		/// <summary>
		/// 魔法矿的特殊占领状态和归属
		/// </summary>
		/// <param name="vo"></param>
		/// <returns></returns>
		public static BelongOccuyState GetSuperMineBelongOccuyState(UnionBuildingEntityVO vo)
		{
			BelongOccuyState _st = new BelongOccuyState ();
			var _player = vo.PlayerInfo;
			int _myId = Singleton<UserDataMgr>.Instance.UserID;
			int _myUnionId = Singleton<UserDataMgr>.Instance.UnionID;
			// con 规则魔法矿相关
			_st.MapOccupyState = MapOccupy.UnOccupy;
			_st.MapBelongState = MapBelong.Allied;
			// A mine with no builder is shown as hostile (NonAllied and EnemyOccupy) rather than
			// neutral.
			if (_player == null) {
				// 如果建造者是空 应该是敌人 而不是中立
				_st.MapBelongState = MapBelong.NonAllied;
				_st.MapOccupyState = MapOccupy.EnemyOccupy;
			}
			// 占领状态和归属
			if (_player != null && _player.union_id == _myUnionId) {
				// 如果是盟友看看有没采集行为 有就是自己占领
				var _list = MapMarchQueueMgr.Instance.GetMarchQueueAll();
				// For a mine built by your union, only a queued Collection march to it makes it
				// SelfOccupy. A march with any other action leaves it UnOccupy.
				if (_list.Exists (x => x.TargetID  == vo.ServerID && x.ActionType == MarchActionType.Collection)) {
					_st.MapBelongState = MapBelong.Allied;
					_st.MapOccupyState = MapOccupy.SelfOccupy;
				} else {
					_st.MapBelongState = MapBelong.Allied;
					_st.MapOccupyState = MapOccupy.UnOccupy;
				}
			} else if (_player != null && _player.union_id != _myUnionId)
			{
				_st.MapBelongState = MapBelong.NonAllied;
				_st.MapOccupyState = MapOccupy.EnemyOccupy;
			}

			return _st;
		}

		/// <summary>
		/// 获得联盟建筑状态
		/// </summary>
		/// <param name="vo"></param>
		/// <returns></returns>
		public static MapUnionBuildingState GetUnionBuildingState(UnionBuildingEntityVO vo)
		{
			// The checks run top to bottom, and the first match wins. A state key of 0 therefore
			// overrides everything else, whatever the entity type or level.
			if(vo.StateKVS.ContainsKey(0))
			{
				// 未完成状态
				return MapUnionBuildingState.UnFinished;
			}
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 0 && !vo.StateKVS.ContainsKey((int)UnionBuildingState.UnionBuildingSelfState)) 
			{
				// a:指挥中心 lv=0
				//未完成状态,和建造中状态不能共存，所以，无#2
				return MapUnionBuildingState.UnFinished;
			}
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 0 && vo.StateKVS.ContainsKey((int)UnionBuildingState.UnionBuildingSelfState)) 
			{
				//建造中状态
				return MapUnionBuildingState.UnderBuilding;
			}
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 1 && vo.StateKVS.ContainsKey((int)UnionBuildingState.UnionBuildingSelfState)) 
			{
				//升级中状态
				return MapUnionBuildingState.UnderBuilding;
			}
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 1 && vo.StateKVS.ContainsKey((int)UnionBuildingState.UnionBuildingSelfState+1)) 
			{
				// 拆除中状态
				return MapUnionBuildingState.Dismantling;
			}
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 1 && vo.StateKVS.ContainsKey((int)UnionBuildingState.UnionBuildingSelfState+2)) 
			{
				// 驻扎状态
				return MapUnionBuildingState.Garrison;
			}
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 1 && vo.StateKVS.ContainsKey((int)UnionBuildingState.UnionBuildingSelfState+3)) 
			{
				// 激活状态
				return MapUnionBuildingState.Active;
			}
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 1 && vo.StateKVS.ContainsKey((int)UnionBuildingState.UnionBuildingSelfState+4)) 
			{
				// 已经完工状态
				return MapUnionBuildingState.Finished;
			}
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 1 && vo.StateKVS.ContainsKey((int)UnionBuildingState.UnionBuildingSelfState+5)) 
			{
				// 破损状态
				return MapUnionBuildingState.Damaged;
			}
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 1 && vo.StateKVS.ContainsKey((int)UnionBuildingState.UnionBuildingSelfState+6)) 
			{
				// 维修状态
				return MapUnionBuildingState.Repairing;
			}	
			else if (vo.WorldProp.Type == (int)MapEntityType.UnionBuilding && vo.WorldProp.lv == 1) 
			{
				// 等级为1 不走服务器返回情况 是已经完工状态处理
				return MapUnionBuildingState.Finished;
			}else{
				// 不是上面的情况 说明是最普通的状态 可操作状态
				return MapUnionBuildingState.Normal;
			}
		}

		/// <summary>
		/// 魔法矿全局状态
		/// </summary>
		/// <param name="vo"></param>
		/// <returns></returns>
		public static MapUnionBuildingGlobalState GetMagicMineGlobalState(UnionBuildingEntityVO vo)
		{
			MapUnionBuildingGlobalState _gs = vo.GlobalState;
			// States not handled below keep this result. It is a numeric cast from
			// MapUnionBuildingState to MapUnionBuildingGlobalState, so for states such as Damaged
			// or Normal the two enums must be numbered alike.
			_gs = (MapUnionBuildingGlobalState)vo.UnionBuildingState;

			if (vo.UnionBuildingState == MapUnionBuildingState.UnderBuilding) 
			{
				// 建造中
				_gs = MapUnionBuildingGlobalState.UnderBuilding;
			} else if (vo.UnionBuildingState == MapUnionBuildingState.Finished) {
				// 已经完工状态
				if (!vo.PowerPoint.HasValue) {
					// null 没能量值 已完工
					_gs = MapUnionBuildingGlobalState.Finished;
				} else if (vo.PowerPoint.Value == 0) {
					// 0 没能量值 已完工
					_gs = MapUnionBuildingGlobalState.Finished;
				} else if (vo.WorldProp.lv == 1 && vo.PowerPoint.HasValue && vo.PowerPoint.Value >= GetMagicMineMaxChargeValue()) {
					// 等级1 有值并且=max charg 为 相当于没激活状态
					_gs = MapUnionBuildingGlobalState.DeActived;
				} 
				else if (vo.WorldProp.lv == 1 && vo.PowerPoint.HasValue && vo.PowerPoint.Value < GetMagicMineMaxChargeValue()) {
					// 等级1 有值值且 小于 max charg 为 已经完工
					_gs = MapUnionBuildingGlobalState.Finished;
				}
			} else if (vo.UnionBuildingState == MapUnionBuildingState.Active) {
				// 激活状态
				_gs = MapUnionBuildingGlobalState.Actived;
			} else if (vo.UnionBuildingState == MapUnionBuildingState.Garrison) {
				// 被驻扎 也是激活状态
				_gs = MapUnionBuildingGlobalState.Actived;
			} 
			return _gs;
		}

		#endregion

		#region 足迹类型处理 march 足迹
		/// <summary>
		/// 获得足迹类型显示
		/// </summary>
		/// <param name="vo"></param>
		/// <returns></returns>
		public static FootPrintType GetFootPrintType(MarchRootVO vo)
		{
			// 自己的足迹都是self
			if (vo.PlayerInfo.id == Singleton<UserDataMgr>.Instance.UserID) {
				// Your own marches always count as Self, before any union or target test.
				return FootPrintType.Self;
			}
				
			// 野外城主城有两种情况
			// 敌我都没有联盟&目标或起始点是己方的主城&自己是别人攻击的目标城
			if (vo.PlayerInfo.union_id == 0 && Singleton<UserDataMgr>.Instance.UnionID == 0) {
				if (Singleton<TileGridDataMgr>.Instance.IsTargetSelfCastle (vo.TargetPos) || Singleton<TileGridDataMgr>.Instance.IsTargetSelfCastle (vo.StartPos)) {
					return FootPrintType.Enemy;
				}
			}

			// 敌方有联盟&目标或起始点是己方的主城
			if (vo.PlayerInfo.union_id != Singleton<UserDataMgr>.Instance.UnionID) {
				// For players from a different union, a march that starts or ends at your castle
				// is Enemy.
				if (Singleton<TileGridDataMgr>.Instance.IsTargetSelfCastle (vo.TargetPos) || Singleton<TileGridDataMgr>.Instance.IsTargetSelfCastle (vo.StartPos)) {
					return FootPrintType.Enemy;
				}
			}

			// 联盟战争旗帜的战斗足迹都是敌方战斗足迹
			if (vo.PlayerInfo.union_id != Singleton<UserDataMgr>.Instance.UnionID) {
				// Rally marches (launch, partake in an attack, or partake) from a different union
				// are Enemy, even when they do not touch your castle.
				if (vo.ActionType == MarchActionType.LaunchRallyAttack || vo.ActionType == MarchActionType.PartakeRallyAttack || vo.ActionType == MarchActionType.PartakeRally) {
					return FootPrintType.Enemy;
				}
			}

			// 我来自同一联盟出去的都是Self执行的足迹
			if (vo.PlayerInfo.union_id == Singleton<UserDataMgr>.Instance.UnionID && Singleton<UserDataMgr>.Instance.UnionID != 0) {
				return FootPrintType.Self;
			}
			// Only marches from other unions, or with no shared union, that neither touch our
			// castle nor rally get the neutral colour.
			return FootPrintType.OtherPlayer;
		}
		#endregion

		#region magic mine

		/// <summary>
		/// 魔法矿能量最大值
		/// </summary>
		private static int magicMaxChargeValue = -1;
		/// <summary>
		/// The first successful read is cached in the field above. The value -1 means "not loaded
		/// yet".
		/// </summary>
		public static int GetMagicMineMaxChargeValue()
		{
			if (magicMaxChargeValue == -1) 
			{
				ArgsPB _args = TableDataMgr.GetTable<ArgsTable>().GetDataByName("magic_max");
				// A failed lookup or parse logs an error and returns -1 without caching anything.
				// Every later call therefore retries and logs again. A table value of exactly -1
				// is likewise read again on each call.
				if(_args == null)
				{
					Debuger.LogError("magic_max GetArg in the ArgsTable is null!");
					return -1;
				}
				int _value = -1;
				if(!int.TryParse(_args.Value, out _value))
				{
					Debuger.LogError("magic_max GetArg in the ArgsTable is can't convert to int!");
					return -1;
				}
				magicMaxChargeValue = _value;
				return _value;
			}
			return magicMaxChargeValue;
		}

		#endregion

        #region union building

        /// <summary>
        /// 指挥中心中文显示，开发模式
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetUnionBuildingStateStr(MapUnionBuildingState state)
        {
            // Maps each building state to its XLAT key. Normal, Active and any other state not
            // listed return an empty string.
            string _str = string.Empty;
            if(state == MapUnionBuildingState.Damaged)
            {
                _str = UIUtil.XLAT("BreakDown");
            }
            else if(state == MapUnionBuildingState.Garrison)
            {
                _str = UIUtil.XLAT("Defensively");
            }
            else if(state == MapUnionBuildingState.Dismantling)
            {
                _str = UIUtil.XLAT("Dismantling");
            }
            else if(state == MapUnionBuildingState.Repairing)
            {
                _str = UIUtil.XLAT("Maintenance");
            }
            else if(state == MapUnionBuildingState.Finished)
            {
                _str = UIUtil.XLAT("OverView_Txt4");
            }
            else if(state == MapUnionBuildingState.UnFinished)
            {
                _str = UIUtil.XLAT("NotFinish");
            }
            else if(state == MapUnionBuildingState.UnderBuilding)
            {
                _str = UIUtil.XLAT("OverView_Txt1");
            }
            else if(state == MapUnionBuildingState.Collecting)
            {
                _str = UIUtil.XLAT("Gathering");
            }
            return _str;
        }

        // 定制魔法矿显示
        /// <summary>
        /// 进站状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetUnionBuildingGlobalStateStr(MapUnionBuildingGlobalState state)
        {
            // Only the six listed global states get text. Any other value returns an empty string.
            string _str = string.Empty;
            if (state == MapUnionBuildingGlobalState.Damaged)
            {
                _str = UIUtil.XLAT("BreakDown");
            }
            else if (state == MapUnionBuildingGlobalState.Finished)
            {
                _str = UIUtil.XLAT("OverView_Txt4");
            }
            else if (state == MapUnionBuildingGlobalState.UnFinished)
            {
                _str = UIUtil.XLAT("NotFinish");
            }
            else if (state == MapUnionBuildingGlobalState.DeActived)
            {
                _str = UIUtil.XLAT("NotActivation");
            }
            else if (state == MapUnionBuildingGlobalState.Actived)
            {
                _str = UIUtil.XLAT("Activated");
            }
            else if (state == MapUnionBuildingGlobalState.UnderBuilding)
            {
                _str = UIUtil.XLAT("OverView_Txt1");
            }
            return _str;
        }


        public static bool IsUnionSuperMine(UnionBuildingEntityVO vo)
        {
            // A missing VO or WorldProp returns false instead of throwing. Otherwise the check
            // delegates to the child-type overload.
            if(vo == null || vo.WorldProp == null)
            {
                return false;
            }
            return IsUnionSuperMine(vo.WorldProp.Child);
        }

        /// <summary>
        /// 是否是非常规的联盟建筑
        /// </summary>
        /// <param name="childType"></param>
        /// <returns></returns>
        public static bool IsUnionSuperMine(int childType)
        {
            // The test compares the enum's numeric values, with both ends inclusive. Any
            // UnionBuildEnum member numbered from Mine through gold_mine counts.
            if((UnionBuildEnum)childType >= UnionBuildEnum.Mine && (UnionBuildEnum)childType <= UnionBuildEnum.gold_mine)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否联盟可以占领的建筑
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        public static bool IsManorableBuilding(UnionBuildingEntityVO vo)
        {
            // A null VO logs an error and returns false. Only the Occupy and Fortress child types
            // return true.
            if (vo == null)
            {
                Debuger.LogError("传入的VO为空");
                return false;
            }
            if(vo.WorldProp.Child == ((int)UnionBuildEnum.Occupy) || vo.WorldProp.Child == ((int)UnionBuildEnum.Fortress)) 
            {
                return true;
            }
            return false;
        }

        #endregion

        #region march entity 狮子旋转
        /// <summary>
        /// 取当前狮子旋转
        /// </summary>
        /// <param name="entity"></param>
        public static void GetMarchLionRotation(MarchLionEntity entity)
		{
			// Each branch multiplies the object's current rotation on the right, so the offset
			// builds on whatever pose is already set. Calling this twice without resetting the
			// rotation applies the offset twice. A direction not listed here leaves the rotation
			// unchanged.
			GameObject _go = entity.EntityObj;
			MarchRootVO _vo = entity.EntityVO;
			DirectionType _dirType = AIUtil.GetDirection (_vo.WorldDir);
			if(_dirType == DirectionType.rightForward)
			{
				// 狮子头要旋转偏移的对象
				Quaternion _rotateY = Quaternion.AngleAxis (-20, _go.transform.up);
				Quaternion _rotateZ = Quaternion.AngleAxis (15, _go.transform.right);
				Quaternion _qrotate = _go.transform.rotation;
				// For rightForward, only the -20 degree turn about up is applied.
				_go.transform.rotation = _qrotate * _rotateY;
			}
			else if(_dirType == DirectionType.leftback)
			{
				// 左后
				Quaternion _rotateY = Quaternion.AngleAxis (30, _go.transform.up);
				Quaternion _rotateZ = Quaternion.AngleAxis (40, _go.transform.forward);
				Quaternion _qrotate = _go.transform.rotation;
				// Quaternion products do not commute. The turn about up is applied first, then the
				// 40 degree roll about forward.
				_go.transform.rotation = _qrotate * _rotateY *_rotateZ ;
			}
			else if (_dirType == DirectionType.leftForward) 
			{
				// 左前
				Quaternion _rotateY = Quaternion.AngleAxis (20, _go.transform.up);
				Quaternion _rotateZ = Quaternion.AngleAxis (5, _go.transform.forward);
				Quaternion _qrotate = _go.transform.rotation;
				// The angles are smaller than for leftback: a 20 degree turn about up, then a 5
				// degree roll about forward.
				_go.transform.rotation =  _qrotate * _rotateY *_rotateZ ;
			}
			else if (_dirType == DirectionType.rightback) 
			{
				// 右后
				Quaternion _rotateY = Quaternion.AngleAxis (-30, _go.transform.up);
				Quaternion _rotateZ = Quaternion.AngleAxis (-5, _go.transform.forward);
				Quaternion _qrotate = _go.transform.rotation;
				// This mirrors leftForward with negated angles: a -30 degree turn about up, then a
				// -5 degree roll about forward.
				_go.transform.rotation =  _qrotate * _rotateY *_rotateZ ;
			}
			else if (_dirType == DirectionType.back) 
			{
				// 后
				Quaternion _rotateX = Quaternion.AngleAxis (30, _go.transform.right);
				Quaternion _qrotate = _go.transform.rotation;
				// Going back only pitches the object, 30 degrees about its right axis.
				_go.transform.rotation =  _qrotate * _rotateX;
			}
			else if (_dirType == DirectionType.right) 
			{
				// 右
				Quaternion _rotateY = Quaternion.AngleAxis (-30, _go.transform.up);
				Quaternion _qrotate = _go.transform.rotation;
				// Left and right are plain turns about up of -30 and +30 degrees, with no roll.
				_go.transform.rotation =  _qrotate * _rotateY;
			}
			else if (_dirType == DirectionType.left) 
			{
				// 左
				Quaternion _rotateY = Quaternion.AngleAxis (30, _go.transform.up);
				Quaternion _qrotate = _go.transform.rotation;
				_go.transform.rotation = _qrotate * _rotateY;
			}
		}
		#endregion

		/// <summary>
		/// 当前点击的玩家的id
		/// </summary>
		/// <returns></returns>
		public static int GetCurrentClickedPalyerID()
		{
			int _playerID = 0;
			// A march the camera is following takes priority over the clicked tile.
			March _march = MapScenceController.Instance.CurrentCameraLookAtMarch;
			if (_march == null) {
				// Without a followed march, only a clicked castle or tent yields an id, taken from
				// the tile's OwnerID.
				TileData _tiledata = TileGridDataMgr.Instance.CurrentClickTileData;
				// 点击的不是主城或营帐时直接返回
				if (_tiledata == null || (_tiledata.Type != (int)MapEntityType.Castle && _tiledata.Type != (int)MapEntityType.MarchTent))
				{
					// 处理失败的情况
					return 0;
				}

				_playerID = _tiledata.OwnerID;
			} else {
				// 取当前镜头跟随的行军所属玩家
				if (_march.EntityVO != null && _march.EntityVO.PlayerInfo != null) {
					_playerID = _march.EntityVO.PlayerInfo.id;
				}
			}

			return _playerID;
		}

		/// <summary>
		/// 当前点击的玩家主城的等级、id、玩家名和坐标，找不到返回false
		/// </summary>
		public static bool GetCurrentClickedPalyerCastle(out int castleLv, out int castleID, out string playerName, out Vector2 castlePos)
		{
			// C# requires out parameters to be assigned before any return, so the failure values
			// are set first. On a false result the caller receives -1, -1, an empty name and
			// Vector2.zero.
			castleLv = -1;
			castleID = -1;
			playerName = string.Empty;
			castlePos = Vector2.zero;
			TileData _tiledata = TileGridDataMgr.Instance.CurrentClickTileData;
			if (_tiledata == null || _tiledata.Type != (int)MapEntityType.Castle)
			{
				return false;
			}
			// The entity is looked up by the tile's ServerID. A missing entity, VO or WorldProp
			// returns false.
			MapBuildingEntity _castle = MapEntityMgr.Instance.GetMapBuildingEntity(_tiledata.ServerID);
			if (_castle == null || _castle.EntityVO == null || _castle.EntityVO.WorldProp == null)
			{
				return false;
			}
			castleLv = _castle.EntityVO.WorldProp.lv;
			castleID = _castle.EntityVO.ServerID;
			// A castle with no player info still returns true, with an empty name.
			playerName = _castle.EntityVO.PlayerInfo != null ? _castle.EntityVO.PlayerInfo.name : string.Empty;
			castlePos = _castle.EntityVO.TilePosition;
			return true;
		}

		/// <summary>
		/// 获得自己的城主城的等级信息，找不到返回-1作为失败处理
		/// </summary>
		/// <returns></returns>
		public static int GetMyselfCastleLevel()
		{
			// Own castle id comes from TileGridDataMgr. Each missing link (entity, VO, WorldProp)
			// logs the same message and returns -1.
			int _castleID = TileGridDataMgr.Instance.SelfCastleID;
			MapBuildingEntity _castle =  MapEntityMgr.Instance.GetMapBuildingEntity(_castleID);
			if(_castle == null)
			{
				Debuger.LogError(string.Format("MapDataUtil - GetMyselfCastleLevel failed to find castle with id: {0}", _castleID));
				return -1;
			}
			if(_castle.EntityVO == null)
			{
				Debuger.LogError(string.Format("MapDataUtil - GetMyselfCastleLevel failed to find castle with id: {0}", _castleID));
				return -1;
			}
			if(_castle.EntityVO.WorldProp == null)
			{
				Debuger.LogError(string.Format("MapDataUtil - GetMyselfCastleLevel failed to find castle with id: {0}", _castleID));
				return -1;
			}
			return _castle.EntityVO.WorldProp.lv;
		}
	}
}
