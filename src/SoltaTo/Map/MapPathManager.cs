/*
 * Collects path strings for map HUD prefabs, scene control objects, map entity prefabs and the
 * tile object folder, grouped into one class per kind. It also holds the animator state names used
 * for marching armies. Most paths sit under GameMaps/. The gather, investigation and marching
 * troop prefabs sit under Prefabs/Scene/Map/ instead, so a prefab moved between these folders
 * needs its constant updated here.
 */
using UnityEngine;

namespace SoltaTo.Map
{
    /// <summary>
    /// HUD路径管理器
    /// </summary>
    public class MapHUDPath
    {
        /// <summary>
        /// 城堡信息HUD路径
        /// </summary>
        public const string CastleInfoHUD = "GameMaps/HUD/CastleInfoHUD";

        /// <summary>
        /// Every HUD path in this class shares the GameMaps/HUD/ prefix and ends with the same text
        /// as its field name.
        /// </summary>
        public const string CastleLevelHUD = "GameMaps/HUD/CastleLevelHUD";

        public const string ResFieldLevelHUD = "GameMaps/HUD/ResFieldLevelHUD";

        public const string ResFieldOccupyStateHUD = "GameMaps/HUD/ResFieldOccupyStateHUD";

        public const string MonsterInfoHUD = "GameMaps/HUD/MonsterInfoHUD";

        public const string UnionBuildingHUD = "GameMaps/HUD/UnionBuildingHUD";

        /// <summary>
        /// 联盟旗帜路径
        /// </summary>
        public const string UnionFlag = "GameMaps/Flag";
    }

    /// <summary>
    /// 场景控制物件路径
    /// </summary>
    public class MapControlObjPath
    {
        /// <summary>
        /// 相机
        /// </summary>
        public const string CameraPath = "GameMaps/Prefabs/Camera";

        ///<summary>
        ///地图物件
        ///</summary>
        public const string MapPath = "GameMaps/Prefabs/Map";

        /// <summary>
        /// 地图物件
        /// </summary>
        public const string MapPath2 = "GameMaps/Prefabs/Map2";
    }

    /// <summary>
    /// 地图物件路径
    /// </summary>
    public class MapEntityPath
    {
        /// <summary>
        /// 集结物件
        /// </summary>
        public const string GatherPath = "Prefabs/Scene/Map/GatherArmy";

        /// <summary>
        /// 侦查部队
        /// </summary>
        public const string InvestigatePath = "Prefabs/Scene/Map/MapInvestigation";

        /// <summary>
        /// 行军部队
        /// </summary>
        public const string Archer = "Prefabs/Scene/Map/MapArcher";

        /// <summary>
        /// These troop prefab paths, like Archer above, share the Prefabs/Scene/Map/ folder with
        /// the gather and investigation objects. The entries after them sit under
        /// GameMaps/Prefabs/.
        /// </summary>
        public const string Calavlry = "Prefabs/Scene/Map/MapCalavlry";

        public const string Chariot = "Prefabs/Scene/Map/MapChariot";

        public const string Chariot2 = "Prefabs/Scene/Map/MapChariot2";

        public const string Infantry = "Prefabs/Scene/Map/MapInfantry";

        /// <summary>
        /// Unlike the other troop prefabs in this folder, this file name has no Map prefix.
        /// </summary>
        public const string MarchLion = "Prefabs/Scene/Map/MarchLion";

        /// <summary>
        /// 箭矢
        /// </summary>
        public const string ArrowPath = "GameMaps/Prefabs/arrow";

        ///<summary>
        ///石头
        ///</summary>
        public const string RockPath = "GameMaps/Prefabs/rock";

        /// <summary>
        /// 联盟领地多边形
        /// </summary>
        public const string UnionManorPolygon = "GameMaps/Prefabs/UnionManorPolygon";

        /// <summary>
        /// 联盟领地光圈
        /// </summary>
        public const string UnionManorRadiate = "GameMaps/Prefabs/UnionManorRadiate";

        /// <summary>
        /// 王国边界，每个光塔设置一个 BoxCollider
        /// </summary>
        public const string KingdomBorder = "GameMaps/Prefabs/KingdomBorder";

        /// <summary>
        /// 选中脚下光圈
        /// </summary>
        public const string Selection = "GameMaps/Prefabs/selection";

        ///<summary>
        ///放置模型
        ///</summary>
        public const string PlaceUnit = "GameMaps/Prefabs/placeUnit";

        /// <summary>
        /// 蓝色保护盾牌
        /// </summary>
        public const string ShieldBlue = "GameMaps/Prefabs/ShieldBlue";
    }

    /// <summary>
    /// Holds the single folder path for tile objects.
    /// </summary>
    public class MapTerrianPath
    {
        /// <summary>
        /// 块物件路径
        /// </summary>
        public const string TileTerrianPath = "GameMaps/TileObj";
    }

    /// <summary>
    /// Each value equals its field name. The fifteen names form a grid of three actions (attack,
    /// stand, walk) by five facings (back, forward, right, rightback, rightforward), so adding a
    /// facing means adding one name per action.
    /// </summary>
    public class MapArmyAnimatorType
    {
        // 攻击（背面）
        public const string attackback = "attackback";

        // 攻击（正面）
        public const string attackforward = "attackforward";

        // 攻击（左面）
        public const string attackright = "attackright";

        // 攻击（背左面）
        public const string attackrightback = "attackrightback";

        // 攻击（正左面）
        public const string attackrightforward = "attackrightforward";

        // 静止（背面）
        public const string standback = "standback";

        // 静止（正面）
        public const string standforward = "standforward";

        // 静止（左面）
        public const string standright = "standright";

        // 静止（背左面）
        public const string standrightback = "standrightback";

        // 静止（正左面）
        public const string standrightforward = "standrightforward";

        // 行走（背面）
        public const string walkback = "walkback";

        // 行走（正面）
        public const string walkforward = "walkforward";

        // 行走（左面）
        public const string walkright = "walkright";

        // 行走（背左面）
        public const string walkrightback = "walkrightback";

        // 行走（正左面）
        public const string walkrightforward = "walkrightforward";
    }
}
