/*
 * Singleton that joins three sources of data about union territory buildings. Localized name and
 * description per build type are built on the client for types 1 to 3 by InitTxtData. Static plan
 * configuration comes from UnionCityPlanTable and WorldTable. Server plan records are kept in
 * dicData, keyed by plan_id. GetState combines a plan's server record with its table row to give
 * each plan's list state. GetTypeName and GetTypeDesc need InitTxtData to have run first, and a
 * fresh UpdateData needs ResetData first.
 */
using System;
using System.Collections.Generic;
using SoltaTo;
using PureMVC.Core;
using SoltaTo.Map;
using PureMVC.Interfaces;
using ProtoBuf;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TerritoryMgr : Singleton<TerritoryMgr> {
    
    //单例

    private class UnionBuildTxt
    {
        public string Name;
        public string Desc;
    }
    private static class UnionBuildTxtConst
    {
        /// <summary>
        /// Translated once, when this class is first initialized, and kept for the rest of the run.
        /// </summary>
        public static readonly string FortBuildName = UIUtil.XLAT("FortBuilding");
        public static readonly string FortBuildDesc = UIUtil.XLAT("FortBuildingDesc");
        public static readonly string FuncBuildName = UIUtil.XLAT("FunctionalityBuilding");
        public static readonly string FuncBuildDesc = UIUtil.XLAT("FunctionalityBuildingDesc");
        public static readonly string ResBuildName = UIUtil.XLAT("ResBuilding");
        public static readonly string ResBuildDesc = UIUtil.XLAT("ResBuildingDesc");
    }
    /// <summary>
    /// Holds server data only and is emptied by ResetData; dicTxt below is never cleared.
    /// </summary>
    Dictionary<int, UnionBuildPlan> dicData = new Dictionary<int, UnionBuildPlan>();
    Dictionary<int, UnionBuildTxt> dicTxt = new Dictionary<int, UnionBuildTxt>();

    #region 参数
    /// <summary>
    /// These three IDs are only stored here and are not read anywhere in this class.
    /// </summary>
    public int titleAssetInstanceID { get; set; }
    public int descAssetInstanceID { get; set; }
    public int buildsAssetInstanceID { get; set; }
    #endregion

    public string GetTypeName(int type)
    {
        // The dictionary indexer throws KeyNotFoundException for any type other than 1 to 3, or
        // when InitTxtData has not run.
        return dicTxt[type].Name;
    }

    public string GetTypeDesc(int type)
    {
        return dicTxt[type].Desc;
    }

    /// <summary>
    /// 服务器不传文字描述，需要自己构建
    /// </summary>
    public void InitTxtData()
    {
        //城防建筑
        if (!dicTxt.ContainsKey(1))
        {
            // Entries are added only when absent, so calling InitTxtData again keeps the existing
            // texts.
            UnionBuildTxt u = new UnionBuildTxt();
            u.Name = UnionBuildTxtConst.FortBuildName;
            u.Desc = UnionBuildTxtConst.FortBuildDesc;
            dicTxt.Add(1, u);
        }

        //功能建筑
        if (!dicTxt.ContainsKey(2))
        {
            UnionBuildTxt u = new UnionBuildTxt();
            u.Name = UnionBuildTxtConst.FuncBuildName;
            u.Desc = UnionBuildTxtConst.FuncBuildDesc;
            dicTxt.Add(2, u);
        }

        //强征矿地
        if (!dicTxt.ContainsKey(3))
        {
            UnionBuildTxt u = new UnionBuildTxt();
            u.Name = UnionBuildTxtConst.ResBuildName;
            u.Desc = UnionBuildTxtConst.ResBuildDesc;
            dicTxt.Add(3, u);
        }
    }

    /// <summary>
    /// 根据BuildID获取icon
    /// </summary>
    /// <returns>The icon name by build I.</returns>
    /// <param name="buildID">Build I.</param>
    public string GetIconNameByBuildID(int buildID)
    {
        var buildPB = TableDataMgr.GetTable<WorldTable>().GetData(buildID);
        return buildPB.Icon;
    }


    public int GetPlanIDByBuildID(int buildID)
    {
        var buildPB = TableDataMgr.GetTable<UnionCityPlanTable>().GetDataByBuildID(buildID);
        if (buildPB == null)
        {
            Debuger.LogError(buildID + "在配置表中不存在");
            // Returns -1 as the not-found value after logging, when no plan row uses this build
            // ID.
            return -1;
        }
        return buildPB.ID;
    }

    /// <summary> 根据类型从配置表中获取数据 </summary>
    public List<UnionCityPlanPB> GetTableDataByType(int type)
    {
        return TableDataMgr.GetTable<UnionCityPlanTable>().GetDataLstByType(type);
    }

    /// <summary>
    /// 根据PlanID 获取表中数据
    /// </summary>
    public UnionCityPlanPB GetTableDataByPlanID(int planID)
    {
        return TableDataMgr.GetTable<UnionCityPlanTable>().GetData(planID);
    }
    /// <summary> 排序 </summary>
    public void Sort(List<UnionCityPlanPB> lst)
    {
        // Sorts ascending by the Sort column, in place. List.Sort is not stable, so rows with
        // equal Sort values may end up in any order.
        lst.Sort(delegate (UnionCityPlanPB pb1, UnionCityPlanPB pb2)
        {
            return pb1.Sort.CompareTo(pb2.Sort);
        });
    }

    public void ResetData()
    {
        dicData.Clear();
    }

    #region 服务器数据
    public void UpdateData(List<SoltaTo.PB.Proto.UnionBuildPlan> dataLst)
    {
        for (var i = 0; i < dataLst.Count; i++)
        {
            // Dictionary.Add throws on a plan_id that is already stored, whether it comes from
            // this list or from an earlier call; call ResetData before reloading.
            dicData.Add(dataLst[i].plan_id, dataLst[i]);
        }
    }

    public bool CheckExistData(int planID)
    {
        if (dicData.ContainsKey(planID))
        {
            return true;
        }
        return false;
    }

    /// <summary> 根据PlanID获取数据 </summary>
    public UnionBuildPlan GetDataByPlanID(int id)
    {
        if (!dicData.ContainsKey(id))
        {
            return null;
        }
        return dicData[id];
    }

    #endregion

    #region 列表中的状态
    /// <summary> 根据规划表中ID返回列表状态 </summary>
    public UnionBuildListState GetState(int PlanID)
    {
        // Example: a plan with no server record gives NotOpen; a record without an entity gives
        // CanPlace; an entity whose cfg_id equals the table BuildID gives Placed. Otherwise, a
        // state pair with id 3 gives HasDefense, and anything else gives NoDefense.
        if (Singleton<TerritoryMgr>.Instance.CheckExistData(PlanID))
        {
            var data = Singleton<TerritoryMgr>.Instance.GetDataByPlanID(PlanID);
            if (data.entity == null)
                return UnionBuildListState.CanPlace;
            var pb = Singleton<TerritoryMgr>.Instance.GetTableDataByPlanID(PlanID);
            if (pb.BuildID == data.entity.cfg_id)
                return UnionBuildListState.Placed;
            if (data.entity.state_pairs != null)
            {
                var  d = data.entity.state_pairs.Find(delegate(SoltaTo.PB.Proto.AttrKV item) { return item.id == 3; });
                if (d != null)
                    return UnionBuildListState.HasDefense;
            }
            return UnionBuildListState.NoDefense;
        }
        else
        {
            return UnionBuildListState.NotOpen;

        }

    }

    #endregion
}
