/*
 * Holds client state for the world search feature. It keeps the maximum search levels allowed at
 * the castle's level and maps a search type and level to a world config id. It also keeps a
 * history that spreads repeated searches across different found positions. UpdateSearchTime
 * decides whether a search continues the previous run (within 10 seconds) or starts a new one that
 * clears the history; GetOneTimeSearchVO then uses that history to pick which position to show.
 * GetSearchTypeGrades must run before GetSearchTypeMaxLvl, which reads the dictionary that
 * GetSearchTypeGrades caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.PB.Table;

/// <summary>
/// Result of a find-entity query: candidate tile positions, which GetOneTimeSearchVO may reorder or
/// reduce to one.
/// </summary>
public class FoundEntityVO
{
    public List<Vector2> positions { get; set; }
}

public class SearchWorldDataMgr : Singleton<SearchWorldDataMgr>
{
    public enum SearchType
    {
        YeWaiDiBing = 0,
        YeManRenYingDi = 1,
        NongTian = 2,
        FaMuChang = 3,
        TieKuangChang = 4,
        YingKuangChang = 5,
    }

    /// <summary>
    /// The previous raw result. It is only checked for null, so the very first result is returned
    /// whole.
    /// </summary>
    private FoundEntityVO lastSearchVO;

    /// <summary>
    /// Positions already shown in the current search run, kept free of duplicates by
    /// AddToLastFoundXY.
    /// </summary>
    private List<Vector2> lastFoundEntityXY = new List<Vector2>();

    /// <summary> 按钮可再次点击的时间间隔，10秒后重置 </summary>
    public const int OneSearchTimeInterval = 10;

    private Dictionary<SearchType, int> searchTypeGradeInfo;

    /// <summary>
    /// KillMonsterMaxLv is read once here, when the singleton is built, and is not refreshed
    /// afterwards.
    /// </summary>
    public SearchWorldDataMgr()
    {
        KillMonsterMaxLv = GetKillMonsterMaxLv();
    }

    public bool oneTimeSearch { get; private set; }

    private DateTime lastSearchTime { get; set; }

    /// <summary>获取杀怪的最大等级  </summary>
    public int KillMonsterMaxLv { get; private set; }

    public void UpdateSearchTime()
    {
        var thisSearchTime = DateTime.Now;
        // Searches less than 10 seconds apart count as one run: a search 4 seconds after the last
        // keeps the history, while one 11 seconds after clears it. On the first call
        // lastSearchTime holds the default DateTime, so the gap is huge and the call counts as a
        // new search.
        if (thisSearchTime.Subtract(lastSearchTime).TotalSeconds < OneSearchTimeInterval)
        {
            Debuger.LogWarning("<color=#006600>one time search!</color>");
            oneTimeSearch = true;
        }
        else
        {
            Debuger.LogWarning("<color=#00ff00>new search!</color>");
            oneTimeSearch = false;//new Search! reset
            lastFoundEntityXY.Clear();
        }
        lastSearchTime = thisSearchTime;
    }

    public FoundEntityVO GetOneTimeSearchVO(FoundEntityVO voOrig)
    {
        // Sorting by distance to the player's own castle puts the nearest position at index 0, and
        // the sorted list replaces the caller's list. At least one position is expected, because
        // index 0 is read without a check.
        voOrig.positions = voOrig.positions.OrderBy(a => Vector2.Distance(a, TileGridDataMgr.Instance.SelfCastlePos)).ToList();
        Vector2 entityXY;
        bool hasNew = FindNew(voOrig.positions,out entityXY);
        // When every position has already been shown, the history restarts from the nearest one.
        // Example: positions A (near) and B (far) with history [A] give B, and the history becomes
        // [A, B]; the next call finds nothing new, clears the history and returns A.
        if (!hasNew)
        {
            #region Reset the lastFoundEntityXY list, since this type of entity has been exhausted
            Debuger.LogWarning("<color=#008600>Find Entity: lastFoundEntityXY Cleared!</color>");
            lastFoundEntityXY.Clear();
            entityXY = voOrig.positions[0];
            #endregion
        }
        // On the very first result the whole sorted list is returned, and only its nearest
        // position is recorded.
        if (lastSearchVO == null)
        {
            AddToLastFoundXY(voOrig.positions[0]);
            lastSearchVO = voOrig;
            return voOrig;
        }
        // Later results are cut down to the single chosen position.
        var vo = new FoundEntityVO();
        vo.positions = new List<Vector2>();
        vo.positions.Add(entityXY);
        AddToLastFoundXY(entityXY);
        lastSearchVO = voOrig;
        return vo;
    }

    /// <summary>
    /// 玩家最后一次选择的搜索类型
    /// </summary>
    public SearchType lastChosenType { get; set; }

    /// <summary>
    /// 玩家最后一次选择的搜索类型的level
    /// </summary>
    public int lastChosenLevel { get; set; }

    /// <summary>
    /// 获取搜索类型及其对应的最大等级的字典
    /// </summary>
    public Dictionary<SearchType, int> GetSearchTypeGrades()
    {
        int castleId = TileGridDataMgr.Instance.SelfCastleID;
        MapBuildingEntity castleEntity = MapEntityMgr.Instance.GetMapBuildingEntity(castleId);
        if (castleEntity == null)
        {
            Debuger.LogError(string.Format("SearchWorldOptionsMediator - GetSearchTypeGrade failed to find castle with id: {0}", castleId));
            return null;
        }

        SearchGradePB searchGradeTable = TableDataMgr.GetTable<SearchGradeTable>().GetData(castleEntity.EntityVO.WorldProp.lv);//根据城堡等级开启相应的搜索类型
        if (searchGradeTable == null)
        {
            Debuger.LogError(string.Format("SearchWorldOptionsMediator - GetSearchTypeGrade failed to find SearchGradeTable with castle level: {0}", castleEntity.EntityVO.WorldProp.lv));
            return null;
        }

        // The dictionary is rebuilt and cached on each successful call; the null returns above
        // leave the previous cache in place.
        searchTypeGradeInfo = new Dictionary<SearchType, int>();
        searchTypeGradeInfo.Add(SearchType.YeWaiDiBing, searchGradeTable.MonsterMaxLv);
        searchTypeGradeInfo.Add(SearchType.YeManRenYingDi, searchGradeTable.CampsiteMaxLv);
        searchTypeGradeInfo.Add(SearchType.NongTian, searchGradeTable.FarmMaxLv);
        searchTypeGradeInfo.Add(SearchType.FaMuChang, searchGradeTable.WoodMaxLv);
        searchTypeGradeInfo.Add(SearchType.TieKuangChang, searchGradeTable.IronMaxLv);
        searchTypeGradeInfo.Add(SearchType.YingKuangChang, searchGradeTable.SilverMaxLv);

        return searchTypeGradeInfo;
    }

    public int GetSearchTypeMaxLvl(SearchType type)
    {
        // Returns -1 when GetSearchTypeGrades has not yet built the cache or the type is missing
        // from it.
        if (searchTypeGradeInfo == null || !searchTypeGradeInfo.ContainsKey(type))
        {
            Debuger.LogError(string.Format("GetSearchTypeMaxLvl is null or does NOT contain Key:{0}",type.ToString()));
            return -1;
        }
        return searchTypeGradeInfo[type];
    }

    /// <summary>
    /// 得到搜索类型和等级对应的数据表中Id
    /// </summary>
    public int GetCfgIdBySearchTypeAndLvl(SearchType type, int lv)
    {
        List<WorldPB> allWorldPB = TableDataMgr.GetTable<WorldTable>().GetAllData();
        //buildType ==3 is monster/monster camp; exploreType ==2 is monster, ==1 is monster camp
        //buildType==1 is farm/lumber camp/iron mine/silver mine
        int buildType = -1, exploreType = -1;
        switch (type)
        {
            case SearchType.YeWaiDiBing:
                buildType = 3;
                exploreType = 2;
                break;
            case SearchType.YeManRenYingDi:
                buildType = 3;
                exploreType = 1;
                break;
            case SearchType.NongTian:
                buildType = 1;
                exploreType = 1;
                break;
            case SearchType.FaMuChang:
                buildType = 1;
                exploreType = 2;
                break;
            case SearchType.TieKuangChang:
                buildType = 1;
                exploreType = 3;
                break;
            case SearchType.YingKuangChang:
                buildType = 1;
                exploreType = 4;
                break;
        }
        // Find returns the first row that matches type, level and child. A type outside the switch
        // keeps -1 for both values, which matches nothing unless some row uses those values, so
        // the method returns -1.
        WorldPB targetWorldCfg = allWorldPB.Find(x => (x.Type == buildType && x.lv == lv && x.Child == exploreType));
        if (targetWorldCfg == null)
        {
            Debuger.LogError(string.Format("SearchWorldDataMgr - GetCfgIdBySearchTypeAndLvl could not find cfgId for search type:{0} and level:{1}", type.ToString(), lv));
            return -1;
        }
        return targetWorldCfg.ID;
    }

    #region private functions

    private bool FindNew(List<Vector2> arg,out Vector2 newPos)
    {
        // With an empty history the nearest position counts as new; otherwise the first unseen
        // position in sorted order is chosen.
        if (lastFoundEntityXY == null || lastFoundEntityXY.Count == 0)
        {
            newPos = arg[0];
            return true;
        }

        foreach (var item in arg)
        {
            if (!lastFoundEntityXY.Contains(item))
            {
                newPos = item;
                return true;
            }
        }

        newPos = Vector2.zero;
        return false;
    }

    private void AddToLastFoundXY(Vector2 pos)
    {
        if (lastFoundEntityXY.Contains(pos))
            return;
        lastFoundEntityXY.Add(pos);
    }

    /// <summary>
    /// 获取地图上杀怪的最大等级，等级大于此等级的怪，地图上会显示怪物营地，而非怪物
    /// </summary>
    private int GetKillMonsterMaxLv()
    {
        // A missing row or a non-numeric value yields -1 instead of an exception.
        ArgsPB cfg = TableDataMgr.GetTable<ArgsTable>().GetData(84);
        if (cfg == null)
        {
            Debuger.LogError("GetKillMonsterMaxLv get id:84 from ArgsTable returned null!");
            return -1;
        }

        int intRes;
        bool parseRes = Int32.TryParse(cfg.Value, out intRes);
        if (!parseRes)
        {
            Debuger.LogError(string.Format("GetKillMonsterMaxLv Int32.TryParse has invalid parmeter:{0} !", cfg.Value));
            return -1;
        }

        return intRes;
    }

    #endregion
}
