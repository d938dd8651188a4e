/*
 * Three map enums: owner states, floor coverage sizes and footprint kinds. In FloorAreaType each
 * value is the side of a square, so the covered cells are that value squared; NineGrid is 3, which
 * covers 3 times 3, or 9 cells. Owner states and footprint kinds each end with a Count member.
 */
namespace SoltaTo.Map
{
    /// <summary>属主状态类型</summary>
    public enum EntityOwnerStateType
    {
        /// <summary>无</summary>
        None,
        /// <summary>自己</summary>
        Own,
        /// <summary>友好</summary>
        Friend,
        /// <summary>敌人</summary>
        Enemy, 
        /// <summary>可占领的</summary>
        NoOccu, 
        /// <summary>自己占领的</summary>
        OwnOccu,
        /// <summary>联盟占领的</summary>
        FriendlyOccu,
        /// <summary>敌人占领的</summary>
        EnemyOccu,
        /// <summary>额外建筑</summary>
        additionalFun,
        /// <summary>
        /// Count is 9, one past additionalFun, and it equals the number of owner states only while
        /// it stays last.
        /// </summary>
        Count,
    }
    /// <summary>覆盖状态类型</summary>
    public enum FloorAreaType
    {
        /// <summary>占一格</summary>
        OneGrid = 1,
        /// <summary>2*2类型的覆盖层(占用4格)</summary>
        FourGrid = 2,
        /// <summary>3*3类型的覆盖层(占用9格)</summary>
        NineGrid = 3
    }
    /// <summary>脚印类型</summary>
    public enum FootPrintType
    {
        /// <summary>自己</summary>
        Self,
        /// <summary>联盟</summary>
        Alliance,
        /// <summary>敌人</summary>
        Enemy,
        /// <summary>其他玩家</summary>
        OtherPlayer,
        /// <summary>
        /// Count is 4, the number of footprint kinds above it, so new kinds go above it.
        /// </summary>
        Count,
    }
}
