/*
 * Display model for one side of a mass row. MassDataMgr's CreateOwnVO and CreateEnemyVO fill it,
 * and MassComItem draws it.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MassHeadVO
{
    // 类型
    public MassTypeEnum MassType { get; set; }
    // 位置
    public Vector2 Pos { get; set; }
    // 名字
    public string Name { get; set; }

    /// <summary>
    /// FirstPlayer is left null for Circle rows.
    /// </summary>
    public BitPlayer FirstPlayer { get; set; }

    public BitPlayer SecondPlayer { get; set; }
    /// <summary>
    /// 静态配置表
    /// </summary>
    /// <param name="WorldPB">World PB.</param>
    public WorldPB PBData { get; set; }

    public int PersonAmt { get; set; }
    public int MapEntityID { get; set; }
    public int ID{get;set;}
}
