using UnityEngine;

/// <summary>
/// Plain data holder for one unlock requirement row; it does no checks of its own, so callers must
/// fill the need and owned counts consistently.
/// </summary>
public class UnLockBuildVO
{
    public UnLockBuildVO() { }
    /// <summary>
    /// 物件ID
    /// </summary>
    public int ItemID { get; set; }
    /// <summary>
    /// 售价(暂留)
    /// </summary>
    public int ShopID { get; set; }
  
    /// <summary>
    /// 物品需求数量
    /// </summary>
    public int ItemNeedNum { get; set; }
    /// <summary>
    /// 物品数量
    /// </summary>
    public int ItemNum { get; set; }
    /// <summary>
    /// 是否需要购买
    /// </summary>
    public bool IsNeedBuy { get; set; }
    /// <summary>
    /// 金币
    /// </summary>
    public int Gold { get; set; }
}
