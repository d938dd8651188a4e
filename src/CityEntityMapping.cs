/*
 * Keeps three lookup tables from city building data to server IDs: one by position ID, and two by
 * building type. For each type, either a one-ID map or a list map is used, chosen by
 * BuildData.About. AddMapping and RemoveMapping must see the same About value for a building,
 * since that value alone picks which type map is touched. Lookups return -1 or an empty list when
 * nothing is mapped.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 城池实体数据映射
/// </summary>
public class CityEntityMapping : Singleton<CityEntityMapping>
{
    //优化查找，建立业务映射
    Dictionary<int, int> positionDict = new Dictionary<int, int>();
    /// <summary>
    /// Types whose About is neither 2 nor 3 keep only the latest server ID; a second building of
    /// such a type overwrites the first.
    /// </summary>
    Dictionary<BuildType, int> buildTypeSingleDict = new Dictionary<BuildType, int>();
    /// <summary>
    /// Types with About 2 or 3 keep every server ID, without duplicates, in insertion order.
    /// </summary>
    Dictionary<BuildType, List<int>> buildTypeMultiDict = new Dictionary<BuildType, List<int>>();

    public void AddMapping(CityEntityVO vo)
    {
        // A repeated position ID overwrites the earlier server ID rather than throwing as
        // Dictionary.Add would.
        if (positionDict.ContainsKey(vo.PositionID))
        {
            positionDict[vo.PositionID] = vo.ServerID;
        }
        else
        {
            positionDict.Add(vo.PositionID, vo.ServerID);
        }

        if (vo.BuildData.About == 2 || vo.BuildData.About == 3)
        {
            if (buildTypeMultiDict.ContainsKey(vo.Type))
            {
                List<int> idList = buildTypeMultiDict[vo.Type];
                if (!idList.Contains(vo.ServerID))
                {
                    idList.Add(vo.ServerID);
                }
            }
            else
            {
                List<int> idList = new List<int>();
                idList.Add(vo.ServerID);
                buildTypeMultiDict.Add(vo.Type, idList);
            }
        }
        else
        {
            if (buildTypeSingleDict.ContainsKey(vo.Type))
            {
                buildTypeSingleDict[vo.Type] = vo.ServerID;
            }
            else
            {
                buildTypeSingleDict.Add(vo.Type, vo.ServerID);
            }
        }
    }

    public int GetPositionIDMapping(int positionID)
    {
        int serverID;
        if (!positionDict.TryGetValue(positionID, out serverID))
        {
            return -1;
        }
        return serverID;
    }

    public int GetBuildTypeSingleMapping(BuildType buildType)
    {
        int serverID;
        if (!buildTypeSingleDict.TryGetValue(buildType, out serverID))
        {
            return -1;
        }
        return serverID;
    }

    public List<int> GetBuildTypeMultiMapping(BuildType buildType)
    {
        List<int> serverIDList = null;
        if (!buildTypeMultiDict.TryGetValue(buildType, out serverIDList))
        {
            // A miss returns a fresh empty list, so callers never get null. A hit returns the
            // stored list itself, so changing it alters the mapping.
            return new List<int>();
        }
        return serverIDList;
    }

    public void RemoveMapping(CityEntityVO vo)
    {
        if (vo == null)
        {
            return;
        }

        RemoveMappingByPID(vo.PositionID);
        // About 2 and 3 are removed from the multi map, matching how they are added.
        if (vo.BuildData.About == 2 || vo.BuildData.About == 3)
        {
            RemoveMultiMappingByType(vo.Type, vo.ServerID);
        }
        else
        {
            // The single-map entry is removed by type alone, without comparing its stored server
            // ID to vo.ServerID.
            RemoveSingleMappingByType(vo.Type);
        }
    }

    void RemoveMappingByPID(int positionID)
    {
        if (positionDict.ContainsKey(positionID))
        {
            positionDict.Remove(positionID);
        }
    }

    void RemoveSingleMappingByType(BuildType buildType)
    {
        if (buildTypeSingleDict.ContainsKey(buildType))
        {
            buildTypeSingleDict.Remove(buildType);
        }
    }

    void RemoveMultiMappingByType(BuildType buildType, int serverID)
    {
        if (buildTypeMultiDict.ContainsKey(buildType))
        {
            List<int> idList = buildTypeMultiDict[buildType];
            // A null list left under a type is removed outright.
            if (idList == null)
            {
                buildTypeMultiDict.Remove(buildType);
                return;
            }

            if (idList.Contains(serverID))
            {
                idList.Remove(serverID);
                if (idList.Count == 0) //如果数组为空则直接删除
                {
                    buildTypeMultiDict.Remove(buildType);
                }
            }
        }
    }

    public void DestroyAll()
    {
        positionDict.Clear();
        buildTypeSingleDict.Clear();
        // Lists are emptied before the map is cleared, so any list a caller got from
        // GetBuildTypeMultiMapping also becomes empty.
        foreach (List<int> list in buildTypeMultiDict.Values)
        {
            list.Clear();
        }
        buildTypeMultiDict.Clear();
    }
}
