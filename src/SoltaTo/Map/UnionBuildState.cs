/*
 * Union build states: BuildRepair, Dismantle and Defense take 1 to 3, while Fire and Protected
 * take 0x10 and 0x20, which are 16 and 32.
 */
namespace SoltaTo.Map
{
    public enum UnionBuildState
    {
        None = 0,
        /// <summary>建造与维修</summary>
        BuildRepair = 0x1,
        /// <summary>拆除</summary>
        Dismantle = 0x2,
        /// <summary>防御</summary>
        Defense = 0x3,
        /// <summary>着火了的</summary>
        Fire = 0x10,
        /// <summary>保护状态</summary>
        Protected = 0x20,
    }

}
