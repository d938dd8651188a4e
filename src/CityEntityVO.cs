using UnityEngine;
using System.Collections.Generic;
using SoltaTo.Entity;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// 游戏城池建筑实体数据
/// </summary>
public class CityEntityVO : IEntityVO
{
    /// <summary>
    /// The IDs are set first. If the level or build table lookup fails, the later fields stay at
    /// their defaults, with a null BuildData and Type 0.
    /// </summary>
    public CityEntityVO(BuildInfo buildInfo)
    {                 
        ServerID = buildInfo.id;
        ConfigID = buildInfo.config_id;
        PositionID = buildInfo.build_position;
        Position = CityMgr.GetAreaPosition(PositionID);
 
        LvData = TableDataMgr.GetTable<BuildLvTable>().GetData(ConfigID);
        if(LvData != null)
        {
            // A NextID of 0 marks the top level, leaving NextLvData null.
            NextLvData = LvData.NextID != 0 ? TableDataMgr.GetTable<BuildLvTable>().GetData(LvData.NextID) : null;
            BuildData = TableDataMgr.GetTable<BuildTable>().GetData(LvData.BuildType);
            if(BuildData != null)
            {
                // The enum value is the build table ID, so BuildType values must match the table
                // IDs.
                Type = (BuildType)System.Enum.ToObject(typeof(BuildType), BuildData.ID);
                Level = LvData.lv;
                // State is worked out from the server info together with the level, which is why
                // Level is set first.
                State = CityUtil.AnalyticState(buildInfo, Level);
                BuildTimeInfo = CityUtil.AnalyticTime(buildInfo.building_progress);
                WorkTimeInfo = CityUtil.AnalyticTime(buildInfo.working_progress);                
                Attributes = buildInfo.attrs;
                ProductID = buildInfo.produce_cfg_id;
                WorkerNum = buildInfo.worker_num;
                IsLocked = buildInfo.is_locked;
            }
        }
    }

    /// <summary>
    /// GameObject数据
    /// </summary>
    public Transform EntityTrans { get; set; }

    /// <summary>
    /// 服务器数据ID
    /// </summary>
    public int ServerID { get; set; }

    /// <summary>
    /// 数据配表ID
    /// </summary>
    public int ConfigID { get; set; }

    /// <summary>
    /// 位置配表ID
    /// </summary>
    public int PositionID { get; set; }

    /// <summary>
    /// 坐标数据
    /// </summary>
    public Vector3 Position { get; set; }

    /// <summary>
    /// 等级属性
    /// </summary>
    public BuildLvPB LvData { get; set; }

    /// <summary>
    /// 下一级属性
    /// </summary>
    public BuildLvPB NextLvData { get; set; }

    /// <summary>
    /// 功能属性
    /// </summary>
    public BuildPB BuildData { get; set; }

    /// <summary>
    /// 建筑类型
    /// </summary>
    public BuildType Type { get; set; }

    /// <summary>
    /// 建筑等级
    /// </summary>
    public int Level { get; set; }

    /// <summary>
    /// 建筑状态
    /// </summary>
    public CityState State { get; set; }

    /// <summary>
    /// 建筑时间信息(剩余/总时间)
    /// </summary>
    public TimeInfo BuildTimeInfo { get; set; }

    /// <summary>
    /// 工作时间信息(剩余/总时间)
    /// </summary>
    public TimeInfo WorkTimeInfo { get; set; }

    /// <summary>
    /// 建筑物的属性
    /// </summary>
    public List<AttrKV> Attributes { get; set; }

    /// <summary>
    /// 产出ID
    /// </summary>
    public int ProductID { get; set; }

    /// <summary>
    /// 是否使用免费时间
    /// </summary>
    public bool IsFreeBuild { get; set; }

    /// <summary>
    /// 派驻人口
    /// </summary>
    public int WorkerNum { get; set; }

    /// <summary>
    /// 城墙是否车枷锁状态
    /// </summary>
    public bool IsLocked { get; set; }
}
