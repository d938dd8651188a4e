/*
 * Describes how one troop type is laid out in a march formation: which ArmyData it renders, the
 * grid of units as rows by columns, the spacing inside that grid, and how far from the head of the
 * march the group sits. Each subclass sets fixed values in its constructor. The static
 * HeadToDistance table and ColumnSpacing are shared by every type, and ActData reads the single
 * shared BaseMarchActData.
 */
using UnityEngine;
namespace SoltaTo.Map
{
    /// <summary>
    /// 行军兵种阵型数据
    /// </summary>
    public class ArmyFormationData
    {
        public ArmyFormationData()
        {
            
        }

        /// <summary>
        /// 步头距离到军头
	    /// </summary>
        public static float[] HeadToDistance = new float[] { 0f, 0.3f, 0.6f, 1f };
        
        /// <summary>
        /// 排兵间隙
        /// </summary>
        public static float ColumnSpacing = 0.12f;

        /// <summary>
        /// 兵的类型
        /// </summary>
        public ArmyData ArmyUnitData { get; set; }

        /// <summary>
        /// 当前单位阵型
        /// </summary>
        public Vector2 CurUnitFormation { get; private set; }

        /// <summary>
        /// 当前横坐标
        /// </summary>
        public int CurUnitFormationX { get; private set; }

        /// <summary>
        /// 当前纵坐标
        /// </summary>
        public int CurUnitFormationY { get; private set; }

        /// <summary>
        /// 单位的数量
        /// </summary>
        public int UnitTotalCount
        {
            // The total is derived from the grid, so infantry with 1 row and 4 columns gives 4.
            get { return UnitRowCount * UnitColumnCount; }
            // The setter discards its value, so assigning UnitTotalCount has no effect; change the
            // row or column count instead.
            set { }
        }

        /// <summary>
        /// 行，纵向个数
        /// </summary>
        public int UnitRowCount { get; set; }

        /// <summary>
        /// 列，横向个数
        /// </summary>
        public int UnitColumnCount { get; set; }

        /// <summary>
        /// 单位纵向间隔
        /// </summary>
        public float UnitRowInterval { get; set; }

        /// <summary>
        /// 单位横向间隔
        /// </summary>
        public float UnitColumnInterval { get; set; }

        /// <summary>
        ///阵型中距离军头距离
        /// </summary>
        public float DistanceToHead { get; set; }

        /// <summary>
        /// Values are not unique: archers, chariots and the lion all use 1.
        /// </summary>
        public int ArrangeIndex { get; set; }

        /// <summary>
        /// Returns the static MarchConfig.BaseMarchActData, so every formation shares one instance
        /// unless a subclass overrides this.
        /// </summary>
        protected virtual BaseMarchActData ActData { get { return MarchConfig.BaseMarchActData; } }
    }

    /// <summary>
    /// 步兵阵型数据
    /// </summary>
    public class InfantryFormationData : ArmyFormationData
    {
        public InfantryFormationData()
        {
            ArmyUnitData = new InfantryData();
            UnitRowCount = 1;
            UnitColumnCount = 4;
            UnitRowInterval = 0.12f;
            UnitColumnInterval = 0.5f;
            // Infantry sit at the head; this 0 matches HeadToDistance[0].
            DistanceToHead = 0f;
            ArrangeIndex = 0;
        }
    }

    /// <summary>
    /// 骑兵阵型数据
    /// </summary>
    public class CalavlryFormationData : ArmyFormationData
    {
        public CalavlryFormationData()
        {
            ArmyUnitData = new CalavlryData();
            UnitRowCount = 1;
            UnitColumnCount = 4;
            UnitRowInterval = 0.15f;
            UnitColumnInterval = 0.5f;
            // This 0.3 matches HeadToDistance[1].
            DistanceToHead = 0.3f;
            ArrangeIndex = 4;
        }
    }

    /// <summary>
    /// 箭矢阵型数据
    /// </summary>
    public class ArcherFormationData : ArmyFormationData
    {
        public ArcherFormationData()
        {
            ArmyUnitData = new ArcherData();
            UnitRowCount = 1;
            UnitColumnCount = 4;
            UnitRowInterval = 0.13f;
            UnitColumnInterval = 0.5f;
            // This 0.6 matches HeadToDistance[2].
            DistanceToHead = 0.6f;
            ArrangeIndex = 1;
        }
    }

    /// <summary>
    /// 投石车阵型数据
    /// </summary>
    public class ChariotFormationData : ArmyFormationData
    {
        public ChariotFormationData()
        {
            ArmyUnitData = new ChariotData();
            UnitRowCount = 1;
            // Two columns, so UnitTotalCount is 1 × 2 = 2 chariots.
            UnitColumnCount = 2;
            UnitRowInterval = 0.16f;
            UnitColumnInterval = 0.35f;
            // This 1 matches HeadToDistance[3].
            DistanceToHead = 1f;
            ArrangeIndex = 1;
        }
    }

    /// <summary>
    /// 狮子阵型数据
    /// </summary>
    public class MarchLionFormationData : ArmyFormationData
    {
        public MarchLionFormationData()
        {
            ArmyUnitData = new MarchLionData();
            UnitRowCount = 1;
            // A 1 × 1 grid gives a single lion.
            UnitColumnCount = 1;
            UnitRowInterval = 0.6f;
            UnitColumnInterval = 0.6f;
            // The only negative offset, so the lion sits on the opposite side of the head from
            // every other type.
            DistanceToHead = -0.37f;
            ArrangeIndex = 1;
        }
    }
}
