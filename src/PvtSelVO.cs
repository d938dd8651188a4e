/// <summary>
/// 私人军队选中VO, 单个士兵选中的VO
/// </summary>
public class PvtSelVO
{
    /// <summary>
    /// Soldier config id, the same as the selDict key.
    /// </summary>
    public int ID
    {
        get;
        set;
    }

    /// <summary>
    /// 选中的数量
    /// </summary>
    public int SelAmt
    { 
        get;
        set;
    }

    /// <summary>
    /// 拥有的数量
    /// </summary>
    public int Top
    { 
        get;
        set;
    }

    /// <summary>
    /// 排序类型
    /// </summary>
    public int SortType
    { get; set;
    }

    /// <summary>
    /// 等级
    /// </summary>
    public int Lv
    {
        get;
        set;
    }
}
