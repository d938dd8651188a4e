/*
 * Holds the per-type rendering settings for marching troops: the prefab path to load, the scale
 * for the spawned unit, and which missile (if any) it fires. Each subclass fixes all three values
 * in its constructor, and ArmyEntity reads them when it spawns and configures a unit.
 */
using UnityEngine;
using DG.Tweening;

namespace SoltaTo.Map
{
    /// <summary>
    /// 行军兵种渲染数据
    /// </summary>
    public class ArmyData
    {
        public ArmyData() { }

        public string PrefabPath { get; set; }

        /// <summary>
        /// ArmyEntity.InitEntity applies this to x and y only and keeps z at 1, so 0.35 gives a
        /// scale of (0.35, 0.35, 1).
        /// </summary>
        public float UnitLocalScale { get; set; }

        /// <summary>
        /// Arrow or Rock makes ArmyEntity build the matching missile system; None leaves it without
        /// one, so MissileAttack only turns the unit.
        /// </summary>
        public MissileType ArmyMissile { get; set; }
    }

    /// <summary>
    /// 步兵
    /// </summary>
    public class InfantryData : ArmyData
    {
        public InfantryData()
        {
            PrefabPath = "Prefabs/Scene/Map/MapInfantry";
            UnitLocalScale = 0.35f;
            ArmyMissile = MissileType.None;
        }
    }

    /// <summary>
    /// 骑兵
    /// </summary>
    public class CalavlryData : ArmyData
    {
        public CalavlryData()
        {
            PrefabPath = "Prefabs/Scene/Map/MapCalavlry";
            UnitLocalScale = 0.2f;
            ArmyMissile = MissileType.None;
        }
    }

    /// <summary>
    /// 箭矢
    /// </summary>
    public class ArcherData : ArmyData
    {
        public ArcherData()
        {
            PrefabPath = "Prefabs/Scene/Map/MapArcher";
            UnitLocalScale = 0.26f;
            // Archers are the only type here that uses the Arrow missile.
            ArmyMissile = MissileType.Arrow;
        }
    }

    /// <summary>
    /// 投石车
    /// </summary>
    public class ChariotData : ArmyData
    {
        public ChariotData()
        {
            PrefabPath = "Prefabs/Scene/Map/MapChariot2";
            UnitLocalScale = 0.2f;
            // Rock selects RockMissileSystem in the ArmyEntity constructor.
            ArmyMissile = MissileType.Rock;
        }
    }

    /// <summary>
    /// 狮子
    /// </summary>
    public class MarchLionData : ArmyData
    {
        public MarchLionData()
        {
            PrefabPath = "Prefabs/Scene/Map/MarchLion";
            UnitLocalScale = 0.15f;
            ArmyMissile = MissileType.None;
        }
    }
}
