using UnityEngine;
using SoltaTo.PB.Table;

/// <summary>
/// 激活 投资面板的vo
/// </summary>
public class ActiveInvestVO
{
    /// <summary>
    /// Carries the mine id, its table row and the starting panel state into ShowActiveInvestWin.
    /// </summary>
    public ActiveInvestVO()
    {

    }
    /// <summary>
    /// 建筑ID
    /// </summary>
    public int BuildID
    {
        set;
        get;
    }

    /// <summary>
    /// 建筑 WorldPB 数据
    /// </summary>
    public WorldPB BuildData
    {
        set;
        get;
    }

    /// <summary>
    /// 激活面板状态 ， active 或 powerInto
    /// </summary>
    public SoltaTo.Map.ActiveInvestState State
    {
        set;
        get;
    }
}
