/*
 * Caches the lord talent state for the UI, merging server data with config tables.
 * UpdateTalentListData rebuilds three talent groups from a server list: each group's open flag,
 * remaining points, learned talents keyed by tech id and summed levels per category. The window
 * and item classes then read them through getters keyed by group 1 to 3, usually passing
 * curGroupID. InitTalentData fills the config dictionaries once, and the index getters and counts
 * expose them. The active skill section keeps the latest enabled, engaged and cooling skill lists
 * from one response.
 */
using System.Collections.Generic;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class LordTalentDataCenter : Singleton<LordTalentDataCenter>
{

    public bool isInitiativeSkillShow;

    /// <summary>
    /// Group the talent UI reads from; the detail window and tree items pass it to the group
    /// getters, and UpdateTalentListData seeds it from activeGroupID while it is still 0.
    /// </summary>
    public int curGroupID;
    public bool isGroup1Open;
    public bool isGroup2Open;
    public bool isGroup3Open;
    /// <summary>
    /// Remaining talent points per group, overwritten on each UpdateTalentListData and returned by
    /// GetCurGroupTalentPoint.
    /// </summary>
    public int group1TalentPoint;
    public int group2TalentPoint;
    public int group3TalentPoint;

    private Dictionary<int, TalentGroupTypePB> talentGroupTypeDataDic = new Dictionary<int, TalentGroupTypePB>();// 天赋树数据
    private Dictionary<int, TalentTechTypePB> fightTalentDataDic = new Dictionary<int, TalentTechTypePB>();// 战斗天赋数据
    private Dictionary<int, TalentTechTypePB> growthTalentDataDic = new Dictionary<int, TalentTechTypePB>();// 成长天赋数据
    private Dictionary<int, TalentTechTypePB> assistTalentDataDic = new Dictionary<int, TalentTechTypePB>();// 辅助天赋数据

    /// <summary>
    /// Three summed levels per group, one slot for each talent id prefix 1, 2 and 3, rebuilt by
    /// UpdateTalentListData through UpdateTalentTypeNum.
    /// </summary>
    private List<int> group1TalentNumList = new List<int>();
    private List<int> group2TalentNumList = new List<int>();
    private List<int> group3TalentNumList = new List<int>();

    /// <summary>
    /// Keyed by tech_id; a talent missing from its group's dictionary counts as not learned, which
    /// the detail window and tree item show as locked.
    /// </summary>
    private Dictionary<int, TalentTechInfo> group1TalentDataDic = new Dictionary<int, TalentTechInfo>();// 1号天赋组数据
    private Dictionary<int, TalentTechInfo> group2TalentDataDic = new Dictionary<int, TalentTechInfo>();// 2号天赋组数据
    private Dictionary<int, TalentTechInfo> group3TalentDataDic = new Dictionary<int, TalentTechInfo>();// 3号天赋组数据

    //主动技能
    private List<int> enabledSkillList = new List<int>();
    private Dictionary<int, ActiveSkillInfo> engagedSkillDic = new Dictionary<int, ActiveSkillInfo>();// 已装备
    private Dictionary<int, ActiveSkillInfo> coolingSkillDic = new Dictionary<int, ActiveSkillInfo>();// 冷却中

    //==============================
    //当前激活天赋组ID
    public int activeGroupID { get; set; }
    //当前学习天赋的ID
    public int studyTalentID { get; set; }
    //当前学习天赋的等级
    public int studyTalentLevel { get; set; }

    //================交互数据======================
    //天赋树数据
    public void UpdateTalentListData(List<TalentGroupInfo> list)
    {
        // Only an update that finds curGroupID still at 0 adopts activeGroupID, so a nonzero
        // curGroupID survives later refreshes.
        if (curGroupID == 0) curGroupID = activeGroupID;
        // Rebuilds from scratch: groups absent from the list end up with empty dictionaries and
        // zero sums, but their open flags and points keep old values.
        group1TalentDataDic.Clear();
        group2TalentDataDic.Clear();
        group3TalentDataDic.Clear();

        group1TalentNumList.Clear();
        group2TalentNumList.Clear();
        group3TalentNumList.Clear();
        // Each list is reset to three zero slots before summing, so UpdateTalentTypeNum can add at
        // indices 0 to 2 without growing it.
        group1TalentNumList.Add(0);
        group1TalentNumList.Add(0);
        group1TalentNumList.Add(0);
        group2TalentNumList.Add(0);
        group2TalentNumList.Add(0);
        group2TalentNumList.Add(0);
        group3TalentNumList.Add(0);
        group3TalentNumList.Add(0);
        group3TalentNumList.Add(0);
        // Groups 1 and 2 have their own branches; any other group_id, not only 3, writes the group
        // 3 fields.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].group_id == 1)
            {
                isGroup1Open = list[i].is_open;
                group1TalentPoint = list[i].remain_tech_point;

                for (int j = 0; j < list[i].active_tech_list.Count; j++)
                {
                    // Dictionary.Add throws if a tech_id appears twice within one group's
                    // active_tech_list.
                    group1TalentDataDic.Add(list[i].active_tech_list[j].tech_id, list[i].active_tech_list[j]);
                    UpdateTalentTypeNum(list[i].group_id, list[i].active_tech_list[j].tech_id,
                        list[i].active_tech_list[j].level);
                }
            }
            else if (list[i].group_id == 2)
            {
                isGroup2Open = list[i].is_open;
                group2TalentPoint = list[i].remain_tech_point;

                for (int j = 0; j < list[i].active_tech_list.Count; j++)
                {
                    group2TalentDataDic.Add(list[i].active_tech_list[j].tech_id, list[i].active_tech_list[j]);
                    UpdateTalentTypeNum(list[i].group_id, list[i].active_tech_list[j].tech_id,
                        list[i].active_tech_list[j].level);
                }
            }
            else
            {
                isGroup3Open = list[i].is_open;
                group3TalentPoint = list[i].remain_tech_point;

                for (int j = 0; j < list[i].active_tech_list.Count; j++)
                {
                    group3TalentDataDic.Add(list[i].active_tech_list[j].tech_id, list[i].active_tech_list[j]);
                    UpdateTalentTypeNum(list[i].group_id, list[i].active_tech_list[j].tech_id,
                        list[i].active_tech_list[j].level);
                }
            }
        }
    }

    /// <summary>
    /// Adds a talent's level to its group's category sum, with the category taken from the hundreds
    /// part of the talent id.
    /// </summary>
    private void UpdateTalentTypeNum(int group_id, int talent_id, int level)
    {
        switch (group_id)
        {
            case 1:
                // Integer division picks the slot: tech id 205 at level 3 gives 205 / 100 = 2, so
                // index 1 grows by 3. Ids below 100 or from 400 up match no case and are not
                // counted.
                switch (talent_id / 100)
                {
                    case 1:
                        group1TalentNumList[0] += level;
                        break;
                    case 2:
                        group1TalentNumList[1] += level;
                        break;
                    case 3:
                        group1TalentNumList[2] += level;
                        break;
                }
                break;
            case 2:
                switch (talent_id / 100)
                {
                    case 1:
                        group2TalentNumList[0] += level;
                        break;
                    case 2:
                        group2TalentNumList[1] += level;
                        break;
                    case 3:
                        group2TalentNumList[2] += level;
                        break;
                }
                break;
            case 3:
                switch (talent_id / 100)
                {
                    case 1:
                        group3TalentNumList[0] += level;
                        break;
                    case 2:
                        group3TalentNumList[1] += level;
                        break;
                    case 3:
                        group3TalentNumList[2] += level;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// 获取类型num list（战斗、成长、辅助）
    /// </summary>
    /// <returns></returns>
    public List<int> GetTalentTypeNumList(int group_id)
    {
        // Group ids other than 1 to 3 return this new empty list; known ids return the stored list
        // itself, so a caller's edits change the cached sums.
        List<int> list = new List<int>();
        switch (group_id)
        {
            case 1:
                list = group1TalentNumList;
                break;
            case 2:
                list = group2TalentNumList;
                break;
            case 3:
                list = group3TalentNumList;
                break;
        }
        return list;
    }

    //存储天赋
    public int GetCurGroupTalentPoint(int id)
    {
        // -1 marks an unknown group id; callers that only test for 0 treat it as having points.
        int point = -1;
        switch (id)
        {
            case 1:
                point = group1TalentPoint;
                break;
            case 2:
                point = group2TalentPoint;
                break;
            case 3:
                point = group3TalentPoint;
                break;
        }
        return point;
    }

    /// <summary>
    /// Returns a new list, so adding or removing entries leaves the dictionary alone, though the
    /// elements are the stored objects. Any group other than 1 or 2 reads group 3.
    /// </summary>
    public List<TalentTechInfo> GetGroupTalentDataList(int group)
    {
        if (group == 1)
        {
            return new List<TalentTechInfo>(group1TalentDataDic.Values);
        }
        if (group == 2)
        {
            return new List<TalentTechInfo>(group2TalentDataDic.Values);
        }
        return new List<TalentTechInfo>(group3TalentDataDic.Values);
    }

    /// <summary>
    /// Returns null when the talent is not learned in that group; group ids other than 1 or 2
    /// search group 3.
    /// </summary>
    public TalentTechInfo GetTalentDicDataByID(int group, int id)
    {
        if (group == 1)
        {
            if (group1TalentDataDic.ContainsKey(id))
                return group1TalentDataDic[id];
        }
        else if (group == 2)
        {
            if (group2TalentDataDic.ContainsKey(id))
                return group2TalentDataDic[id];
        }
        else
        {
            if (group3TalentDataDic.ContainsKey(id))
                return group3TalentDataDic[id];
        }
        return null;
    }

    //=======================================================

    //======================配置数据==========================

    public void InitTalentData()
    {
        // Config is loaded only while the dictionary is empty, so repeat calls skip the table read
        // and add no duplicate keys.
        if (talentGroupTypeDataDic.Count == 0)
        {
            List<TalentGroupTypePB> list = TableDataMgr.GetTable<TalentGroupTypeTable>().GetAllData();
            for (int i = 0; i < list.Count; i++)
            {
                talentGroupTypeDataDic.Add(list[i].ID, list[i]);
            }
        }

        //===========================
        if (fightTalentDataDic.Count == 0 && growthTalentDataDic.Count == 0 && assistTalentDataDic.Count == 0)
        {
            // The three trees load together and only when all three are empty, so a partly filled
            // set is never topped up.
            List<TalentTechTypePB> fightList =
                TableDataMgr.GetTable<TalentTechTypeTable>().GetDataByTalentTree((int)LordTalentType.Fight);
            for (int i = 0; i < fightList.Count; i++)
            {
                fightTalentDataDic.Add(fightList[i].ID, fightList[i]);
            }

            List<TalentTechTypePB> resourceList =
                TableDataMgr.GetTable<TalentTechTypeTable>().GetDataByTalentTree((int)LordTalentType.Growth);
            for (int i = 0; i < resourceList.Count; i++)
            {
                growthTalentDataDic.Add(resourceList[i].ID, resourceList[i]);
            }

            List<TalentTechTypePB> assistList =
                TableDataMgr.GetTable<TalentTechTypeTable>().GetDataByTalentTree((int)LordTalentType.Assist);
            for (int i = 0; i < assistList.Count; i++)
            {
                assistTalentDataDic.Add(assistList[i].ID, assistList[i]);
            }
        }
    }

    public TalentGroupTypePB GetTalentGroupTypeDataByIndex(int index)
    {
        // Maps a position to a key by copying the keys in the dictionary's enumeration order on
        // every call. An index at or past the count logs an error and returns null.
        List<int> list = new List<int>(talentGroupTypeDataDic.Keys);
        if (index >= list.Count)
        {
            Debuger.LogError("LordTalentDataCenter GetTalentGroupTypeDataByIndex() index more than border");
            return null;
        }
        return talentGroupTypeDataDic[list[index]];
    }

    public TalentTechTypePB GetFightTalentDataByIndex(int index)
    {
        // Same index lookup as the group getter, over the fight tree; GetFightTalentCount gives
        // the bound.
        List<int> list = new List<int>(fightTalentDataDic.Keys);
        if (index >= list.Count)
        {
            Debuger.LogError("LordTalentDataCenter GetFightTalentDataByIndex() index more than border");
            return null;
        }
        return fightTalentDataDic[list[index]];
    }

    public int GetFightTalentCount()
    {
        return fightTalentDataDic.Count;
    }

    public TalentTechTypePB GetGrowthTalentDataByIndex(int index)
    {
        List<int> list = new List<int>(growthTalentDataDic.Keys);
        if (index >= list.Count)
        {
            Debuger.LogError("LordTalentDataCenter GetResourceTalentDataByIndex() index more than border");
            return null;
        }
        return growthTalentDataDic[list[index]];
    }

    public int GetGrowthTalentCount()
    {
        return growthTalentDataDic.Count;
    }

    public TalentTechTypePB GetAssistTalentDataByIndex(int index)
    {
        List<int> list = new List<int>(assistTalentDataDic.Keys);
        if (index >= list.Count)
        {
            Debuger.LogError("LordTalentDataCenter GetAssistTalentDataByIndex() index more than border");
            return null;
        }
        return assistTalentDataDic[list[index]];
    }

    public int GetAssistTalentCount()
    {
        return assistTalentDataDic.Count;
    }

    //===========================================================

    //======================主动技能==============================

    public void UpdateActiveSkillData(EnableActiveSkillLstResp resp)
    {
        // All three collections are emptied before refilling, so skills missing from the response
        // no longer read as enabled, engaged or cooling.
        enabledSkillList.Clear();
        engagedSkillDic.Clear();
        coolingSkillDic.Clear();

        // Keeps the response's own list object rather than a copy; IsSkillActive reads it
        // directly.
        enabledSkillList = resp.enabled_skill_lst;

        for (int i = 0; i < resp.engaged_skill_lst.Count; i++)
        {
            // If a skill_id repeats, the first entry is kept and later ones are dropped instead of
            // throwing.
            if (!engagedSkillDic.ContainsKey(resp.engaged_skill_lst[i].skill_id))
            {
                engagedSkillDic.Add(resp.engaged_skill_lst[i].skill_id, resp.engaged_skill_lst[i]);
            }
        }

        for (int i = 0; i < resp.cooling_skill_lst.Count; i++)
        {
            if (!coolingSkillDic.ContainsKey(resp.cooling_skill_lst[i].skill_id))
            {
                coolingSkillDic.Add(resp.cooling_skill_lst[i].skill_id, resp.cooling_skill_lst[i]);
            }
        }
    }

    /// <summary>
    /// Returns null for a skill that is not engaged in the last response.
    /// </summary>
    public ActiveSkillInfo GetEngagedSkillData(int id)
    {
        if (engagedSkillDic.ContainsKey(id))
            return engagedSkillDic[id];
        return null;
    }

    /// <summary>
    /// Returns null for a skill that was not cooling in the last response.
    /// </summary>
    public ActiveSkillInfo GetCoolingSkillData(int id)
    {
        if (coolingSkillDic.ContainsKey(id))
            return coolingSkillDic[id];
        return null;
    }

    /// <summary>
    /// True only for ids in the enabled list from the most recent UpdateActiveSkillData.
    /// </summary>
    public bool IsSkillActive(int id)
    {
        if (enabledSkillList.Contains(id))
            return true;
        return false;
    }

    //===========================================================
}
