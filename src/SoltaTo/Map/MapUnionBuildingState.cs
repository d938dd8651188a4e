/*
 * Union building states with sparse explicit values: Normal is -1, UnFinished 0, Finished 1,
 * Damaged 2 and Garrison 3. The values then jump to 6 and 7, and then to 10 through 13. The values
 * 4, 5, 8 and 9 name no member.
 */
namespace SoltaTo.Map
{
    public enum MapUnionBuildingState
    {
        /// <summary>未知</summary>
        Normal = -1,
        /// <summary>未完成(设计图)</summary>
        UnFinished = 0,
        /// <summary>建造完成（此刻建筑)</summary>
        Finished,
        /// <summary>建筑已损坏</summary>
        Damaged,
        /// <summary>驻军</summary>
        Garrison,
        /// <summary>拆除中</summary>
        Dismantling = 6,
        /// <summary>修复中</summary>
        Repairing = 7,
        /// <summary>建造中</summary>
        UnderBuilding = 10,
        /// <summary>已激活</summary>
        Active = 11,
        /// <summary>采集中</summary>
        Collecting = 12,
        /// <summary>未开启</summary>
        Unopend = 13,
    }
}
