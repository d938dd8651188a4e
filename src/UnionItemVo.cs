/*
 * Bundles one union's protocol info with an integer flag value and per-item display flags, on
 * LoopDataBase.
 */
using SoltaTo.PB.Proto;

public class UnionItemVo : LoopDataBase
{
    public UnionInfo unionInfo { get; set; }

    public int flagName { get; set; }

    /// <summary>
    /// 0-主页面 1-搜集页面 
    /// </summary>
    public int showType { get; set; }

    public bool hasCondition { get; set; }

    public bool bWaite { get; set; }


}
