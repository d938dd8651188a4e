/*
 * Keeps per-building memory that the tips mediator compares new server updates against when
 * deciding which toast to show. Four dictionaries keyed by building position hold the last seen
 * build state, the last seen level, and the soldier or tech config currently being produced. Each
 * dictionary has a setter that adds or overwrites, and a getter that returns a fallback when the
 * key is absent. Two helpers classify building types as soldier-producing or research buildings.
 */
using System;
using System.Collections.Generic;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

internal class SystemTipsDataMgr : Singleton<SystemTipsDataMgr>
{
    #region data
    public bool isTrainSoldierAtOnce = false;
    public bool isResearchTechAtOnce = false;
    #endregion

    #region Getter && Setter
    /// <summary>
    /// Last build state seen per position; the mediator compares it with the incoming state to
    /// detect a PRODUCING to HARVEST change.
    /// </summary>
    Dictionary<int, BuildInfo.BuildState> buildStateDic = new Dictionary<int, BuildInfo.BuildState>();
    /// <summary>
    /// Last level seen per position, seeded by InitBuildLevelDic and updated after every building
    /// notification.
    /// </summary>
    Dictionary<int, int> buildLevelDic = new Dictionary<int, int>();
    /// <summary>
    /// Soldier config being trained per position, written while PRODUCING and removed after the
    /// completion toast.
    /// </summary>
    Dictionary<int, int> soldierDic = new Dictionary<int, int>();
    /// <summary>
    /// Tech config being researched per position, with the same lifecycle as soldierDic.
    /// </summary>
    Dictionary<int, int> techDic = new Dictionary<int, int>();

    public Queue<int> ToastQueue = new Queue<int>();// 不需要吐司提示的建筑ID对应的Queue

    public void UpdateSoldierDicData(int id, int cfgID)
    {
        if (soldierDic.ContainsKey(id))
        {
            soldierDic[id] = cfgID;
        }
        else
        {
            soldierDic.Add(id, cfgID);
        }
    }

    public int GetSoldierDicData(int id)
    {
        // Returns 0 when no soldier is recorded for the position.
        if (soldierDic.ContainsKey(id))
        {
            return soldierDic[id];
        }
        return 0;
    }

    public void RemoveSoldierDicData(int id)
    {
        if (soldierDic.ContainsKey(id))
        {
            soldierDic.Remove(id);
        }
    }

    public void UpdateTechDicData(int id, int cfgID)
    {
        if (techDic.ContainsKey(id))
        {
            techDic[id] = cfgID;
        }
        else
        {
            techDic.Add(id, cfgID);
        }
    }

    public int GetTechDicData(int id)
    {
        if (techDic.ContainsKey(id))
        {
            return techDic[id];
        }
        return 0;
    }

    public void RemoveTechDicData(int id)
    {
        if (techDic.ContainsKey(id))
        {
            techDic.Remove(id);
        }
    }

    public void UpdateStateDicData(int id, BuildInfo.BuildState state)
    {
        if (buildStateDic.ContainsKey(id))
        {
            buildStateDic[id] = state;
        }
        else
        {
            buildStateDic.Add(id, state);
        }
    }

    public BuildInfo.BuildState GetStateDicData(int id)
    {
        if (buildStateDic.ContainsKey(id))
        {
            return buildStateDic[id];
        }
        // NONE_BUILD_STATE is returned for unknown positions; the mediator checks
        // IsKeyExsitInStateDic before calling this.
        return BuildInfo.BuildState.NONE_BUILD_STATE;
    }

    public bool IsKeyExsitInStateDic(int id)
    {
        return buildStateDic.ContainsKey(id);
    }

    /// <summary>
    /// Seeds levels from a building list. A missing level row logs and returns, leaving later
    /// entries unseeded while earlier ones stay written.
    /// </summary>
    public void InitBuildLevelDic(List<BuildInfo> list)
    {
        for (var i = 0; i < list.Count; i++)
        {
            var data = TableDataMgr.GetTable<BuildLvTable>().GetData(list[i].config_id);

            if (data == null)
            {
                Debuger.LogError("build info is null");
                return;
            }

            if (buildLevelDic.ContainsKey(list[i].build_position))
            {
                buildLevelDic[list[i].build_position] = data.lv;
            }
            else
            {
                buildLevelDic.Add(list[i].build_position, data.lv);
            }
        }
    }

    public void UpdateLevelDicData(int id, int level)
    {
        if (buildLevelDic.ContainsKey(id))
        {
            buildLevelDic[id] = level;
        }
        else
        {
            buildLevelDic.Add(id, level);
        }
    }

    public int GetLevelDicData(int id)
    {
        if (buildLevelDic.ContainsKey(id))
        {
            return buildLevelDic[id];
        }
        // The 10000 fallback makes data.lv > level false for any level below 10000, so an unseeded
        // position shows no upgrade toast on its first update. The same fallback does satisfy the
        // level > 100 check in the demolish branch.
        return 10000;
    }

    public bool IsKeyExsitInLevelDic(int id)
    {
        return buildLevelDic.ContainsKey(id);
    }

    public bool IsSoldierBuildType(BuildType type)
    {
        // The mediator treats PRODUCING on these building types as soldier training.
        if (type == BuildType.Cavalry ||
            type == BuildType.Infantry ||
            type == BuildType.Range ||
            type == BuildType.Chariot ||
            type == BuildType.HallOfWar)
        {
            return true;
        }
        return false;
    }

    public bool IsResearchBuildType(BuildType type)
    {
        // The mediator treats PRODUCING on this building type as tech research.
        if (type == BuildType.University)
        {
            return true;
        }
        return false;
    }
    #endregion
}
