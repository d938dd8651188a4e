/*
 * Keeps the client's copy of player state sent by the server: buildings by position, items by item
 * id, hero attributes, soldiers, resource-field population and outer-city land groups. Most
 * updates arrive as protocol lists and are merged into the collections. Item merges also raise the
 * add, remove and change events with the final count and the change. Type-based lookups join the
 * cached entries with config tables from TableDataMgr. Land groups come only from config tables
 * through InitLandGroup, which must run before any enable or group query can find a group. Several
 * getters return the internal collections themselves, so editing a result edits the cache.
 */
using System.Collections.Generic;
using System.Linq;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using UnityEngine;

public class ServerDataMgr : Singleton<ServerDataMgr>
{
    /// <summary>
    /// Key is build_position, so each position holds at most one building and a later update
    /// replaces it.
    /// </summary>
    private Dictionary<int, BuildInfo> buildInfoDic = new Dictionary<int, BuildInfo>();
    /// <summary>
    /// Key is item_id. Reset and Regulate drop entries whose count falls to 0 or below, but
    /// UpdateItemInfoDic stores whatever it gets.
    /// </summary>
    private Dictionary<int, ItemsField> itemInfoDic = new Dictionary<int, ItemsField>();
    private Dictionary<int, int> heroAttrDic = new Dictionary<int, int>();
    private List<SoldierInfo> soldierInfoLst = new List<SoldierInfo>();
    /// <summary>
    /// Searched linearly by id. Set by UpdateResFieldPopulationLst and grown by
    /// UpdateResFieldPopulationByID.
    /// </summary>
    private List<BuildPeopleInfo> resFieldPopulationLst = new List<BuildPeopleInfo>();
    /// <summary>
    /// Filled only by InitLandGroup. The open flag is then changed by InitLandGroup and the enable
    /// methods.
    /// </summary>
    private Dictionary<int, OutCityLandGroup> outCityLandGroupDic = new Dictionary<int, OutCityLandGroup>();

    /// <summary>
    /// 道具变化后，itemID, 最终数量，变化数量
    /// </summary>
    public event System.Action<int, int, int> OnItemChanged = null;
    /// <summary>
    /// 道具删除后，itemID, 最终数量，变化数量
    /// </summary>
    public event System.Action<int, int, int> OnItemRemoved = null;
    /// <summary>
    /// 道具添加之后，itemID, 最终数量，变化数量
    /// </summary>
    public event System.Action<int, int, int> OnItemAdded = null;

    public ServerDataMgr() { }

    // 清空所有数据
    public void ClearAll()
    {
        // This also empties the land groups, which only InitLandGroup rebuilds, so the group
        // queries find nothing until it runs again.
        buildInfoDic.Clear();
        itemInfoDic.Clear();
        heroAttrDic.Clear();
        soldierInfoLst.Clear();
        resFieldPopulationLst.Clear();
        outCityLandGroupDic.Clear();
    }

    // 刷新BuildInfoDic
    public void UpdateBuildInfoDic(List<BuildInfo> list)
    {
        // Each building is inserted or replaced and then passed to UserDataMgr.UpdateCastleLv, so
        // castle level is refreshed for every building in the list.
        for (int i = 0; i < list.Count; i++)
        {
            if (buildInfoDic.ContainsKey(list[i].build_position))
            {
                buildInfoDic[list[i].build_position] = list[i];
            }
            else
            {
                buildInfoDic.Add(list[i].build_position, list[i]);
            }
            Singleton<UserDataMgr>.Instance.UpdateCastleLv(list[i]);
        }
    }
    // 刷新BuildInfo
    public void UpdateBuildInfo(BuildInfo info)
    {
        if (buildInfoDic.ContainsKey(info.build_position))
        {
            buildInfoDic[info.build_position] = info;
        }
        else
        {
            buildInfoDic.Add(info.build_position, info);
        }
        Singleton<UserDataMgr>.Instance.UpdateCastleLv(info);
    }
    // 通过PositionID获取BuildInfo，如果没有返回null
    public BuildInfo GetBuildInfoByPositionID(int positionID)
    {
        if (buildInfoDic.ContainsKey(positionID))
        {
            return buildInfoDic[positionID];
        }
        return null;
    }
    // 获取BuildInfoDic
    public Dictionary<int, BuildInfo> GetBuildInfoDic()
    {
        return buildInfoDic;
    }
    // 获取BuildInfo
    public BuildInfo GetBuildInfo(int positionId)
    {
        BuildInfo buildInfo = new BuildInfo();
        // TryGetValue overwrites the newly created object, and a missing position returns null, as
        // GetBuildInfoByPositionID does.
        return buildInfoDic.TryGetValue(positionId, out buildInfo) ? buildInfo : null;
    }
    // 获取指定BuildType的第一个建筑
    public BuildInfo GetBuildInfoByBuildType(BuildType buildType)
    {
        // "First" means the first one met while enumerating the dictionary. The search returns
        // null as soon as any building it reaches has no BuildLvTable row, even if a later
        // building would match.
        foreach (var buildPair in buildInfoDic)
        {
            var buildLvData = TableDataMgr.GetTable<BuildLvTable>().GetData(buildPair.Value.config_id);
            if (buildLvData == null)
            {
                Debuger.LogError("ServerDataMgr GetBuildInfoByBuildType() No Find buildLvData " + buildPair.Value.config_id);
                return null;
            }
            if ((int)buildType == buildLvData.BuildType)
            {
                return buildPair.Value;
            }

        }
        return null;
    }
    // 获取指定BuildType的所有建筑
    public List<BuildInfo> GetBuildInfoListByBuildType(BuildType buildType)
    {
        // Unlike the single-building search, a building without a BuildLvTable row is logged and
        // skipped here, and the search goes on.
        return buildInfoDic.Values.ToList().FindAll(delegate (BuildInfo buildInfo)
        {
            BuildLvPB lvData = TableDataMgr.GetTable<BuildLvTable>().GetData(buildInfo.config_id);
            if (lvData == null){Debuger.LogError("BuildLvPB ID=" + buildInfo.config_id + "Not Find"); return false;}
            return lvData.BuildType == (int)buildType;
        });
    }
    // 通过PosionID移除服务数据里的BuildInfo
    public void RemoveBuildInfo(int positionId)
    {
        // Removing a position that is not cached does nothing.
        buildInfoDic.Remove(positionId);
    }

    // 刷新物品ID对应物品信息
    public void UpdateItemInfoDic(List<ItemsField> list)
    {
        // Replaces whole ItemsField objects and raises no item events, so listeners do not hear
        // about changes made here.
        for (int i = 0; i < list.Count; i++)
        {
            if (itemInfoDic.ContainsKey(list[i].item_id))
            {
                itemInfoDic[list[i].item_id] = list[i];
            }
            else
            {
                itemInfoDic.Add(list[i].item_id, list[i]);
            }
        }
    }
    // 重设物品ID对应物品信息
    public void ResetItemInfoDic(List<ItemsField> list)
    {
        // Incoming counts are absolute. For a cached id the count is written into the cached
        // object, so anyone holding that ItemsField sees the new value. For example, old 3 and new
        // 7 raises OnItemChanged(id, 7, 4). A count of 0 or below removes the entry and raises the
        // remove and change events with final count 0. An id not yet cached stores the incoming
        // object and raises add and change events, with both the final count and the change equal
        // to its count.
        for (int i = 0; i < list.Count; i++)
        {
            if (itemInfoDic.ContainsKey(list[i].item_id))
            {
                int oldCount = itemInfoDic[list[i].item_id].count;
                itemInfoDic[list[i].item_id].count = list[i].count;
                if (itemInfoDic[list[i].item_id].count <= 0)
                {
                    itemInfoDic.Remove(list[i].item_id);
                    if (OnItemRemoved != null) OnItemRemoved(list[i].item_id, 0, -list[i].count);
                    if (OnItemChanged != null) OnItemChanged(list[i].item_id, 0, -list[i].count);
                }
                else
                {
                    if (OnItemChanged != null) OnItemChanged(list[i].item_id, itemInfoDic[list[i].item_id].count, itemInfoDic[list[i].item_id].count - oldCount);
                }
            }
            else
            {
                itemInfoDic.Add(list[i].item_id, list[i]);
                if (OnItemAdded != null) OnItemAdded(list[i].item_id, itemInfoDic[list[i].item_id].count, list[i].count);
                if (OnItemChanged != null) OnItemChanged(list[i].item_id, itemInfoDic[list[i].item_id].count, list[i].count);
            }
        }
    }

    // 整理物品ID对应物品信息
    public void RegulateItemInfoDic(List<ItemsField> list)
    {
        // Incoming counts are changes added to the cached count, and items whose config PosType is
        // 2 are skipped. For example, cached 5 plus -5 gives 0, so the entry is removed and the
        // remove and change events get (id, 0, -5). Cached 5 plus 3 gives OnItemChanged(id, 8, 3).
        // An unknown id stores the incoming object as it is.
        for (int i = 0; i < list.Count; i++)
        {
            var itemsField = list[i];
            var itemPB = TableDataMgr.GetTable<ItemTable>().GetData(itemsField.item_id);
            if (itemPB != null && itemPB.PosType == 2)
                continue;

            if (itemInfoDic.ContainsKey(itemsField.item_id))
            {
                itemInfoDic[itemsField.item_id].count += itemsField.count;
                if (itemInfoDic[itemsField.item_id].count <= 0)
                {
                    itemInfoDic.Remove(itemsField.item_id);
                    if (OnItemRemoved != null) OnItemRemoved(itemsField.item_id, 0, itemsField.count);
                    if (OnItemChanged != null) OnItemChanged(itemsField.item_id, 0, itemsField.count);
                }
                else
                {
                    if (OnItemChanged != null) OnItemChanged(itemsField.item_id, itemInfoDic[itemsField.item_id].count, itemsField.count);
                }
            }
            else
            {
                itemInfoDic.Add(itemsField.item_id, itemsField);
                if (OnItemAdded != null) OnItemAdded(itemsField.item_id, itemInfoDic[itemsField.item_id].count, itemsField.count);
                if (OnItemChanged != null) OnItemChanged(itemsField.item_id, itemInfoDic[itemsField.item_id].count, itemsField.count);
            }
        }
    }

    // 根据物品类型获取对应物品列表
    public List<ItemsField> GetItemInfoFromType(int type)
    {
        // Items with no ItemTable row are logged and left out of the result.
        List<ItemsField> itemInfoLst = new List<ItemsField>();
        foreach (var elem in itemInfoDic)
        {
            var itemPB = TableDataMgr.GetTable<ItemTable>().GetData(elem.Key);
            if (itemPB == null){Debuger.LogError(string.Format("ID为{0}的道具在配置表中不存在", elem.Key));continue;}
            if (itemPB.Type == type)
            {
                itemInfoLst.Add(elem.Value);
            }
        }
        return itemInfoLst;
    }

    /// <summary>
    /// Same as GetItemInfoFromType, but both Type and Subtypes must match.
    /// </summary>
    public List<ItemsField> GetItemInfoFromTypeAndSub(int type, int subType)
    {
        List<ItemsField> itemInfoLst = new List<ItemsField>();
        foreach (var elem in itemInfoDic)
        {
            var itemPB = TableDataMgr.GetTable<ItemTable>().GetData(elem.Key);
            if (itemPB == null) { Debuger.LogError(string.Format("ID为{0}的道具在配置表中不存在", elem.Key)); continue; }
            if (itemPB.Type == type && itemPB.Subtypes == subType)
            {
                itemInfoLst.Add(elem.Value);
            }
        }

        return itemInfoLst;
    }

    // 根据物品ID获取物品信息，没有返回空
    public ItemsField GetItemInfo(int id)
    {
        // Returns null for an item the player does not hold.
        ItemsField itemsField = new ItemsField();
        return itemInfoDic.TryGetValue(id, out itemsField) ? itemsField : null;
    }

    // 获取物品信息，设置返回值itemsField
    public void GetItemInfo(int id, out ItemsField itemsField)
    {
        // Unlike the single-argument overload, an item that is configured but not held comes back
        // as a new ItemsField with count 0, which is not stored in the cache. Only an id missing
        // from ItemTable gives null.
        if (!itemInfoDic.TryGetValue(id, out itemsField))
        {
            SoltaTo.PB.Table.ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(id);
            if (itemPB == null)
            {
                itemsField = null;
                Debuger.LogError("ItemPB ID=" + id + "Not Find");
            }
            else
            {
                ItemsField item = new ItemsField() { item_id = id, count = 0 };
                itemsField = item;
            }
        }
    }
    // 根据物品ID获取对应物品类型的总数量
    public int GetItemInfoBaseNum(ItemBaseType type)
    {
        // The ItemBaseType value is used directly as the item id. An item that is not held counts
        // as 0.
        var itemsField = GetItemInfo((int)type);
        return itemsField == null ? 0 : itemsField.count;
    }
    // 根据物品ID获取数量
    public int GetItemInfoNum(int id)
    {
        var itemsField = GetItemInfo(id);
        return itemsField == null ? 0 : itemsField.count;
    }
    // 根据物品槽类型得到
    public List<ItemsField> GetItemsByPosType(int posType)
    {
        // Walks every ItemTable row with the given PosType, in table order, and returns the cached
        // ItemsField for each one the player holds. Items not held are left out. Null comes back
        // only when the table list itself is null.
        var lst = TableDataMgr.GetTable<ItemTable>().GetAllData();
        if (lst == null)
        {
            Debuger.LogError("GetItemsByPosType - ItemTable is null!");
            return null;
        }
        var goodsLst = lst.FindAll(delegate (ItemPB x)
        {
            return x.PosType == posType;
        });
        if (goodsLst == null)
        {
            return null;
        }

        List<ItemsField> res = new List<ItemsField>();
        foreach (var goods in goodsLst)
        {
            ItemsField itemsField = GetItemInfo(goods.ID);
            if (itemsField != null)
            {
                res.Add(itemsField);
            }
        }
        return res;
    }

    // 刷新英雄属性字典
    public void UpdateHeroAttrDic(List<AttrKV> kvLst)
    {
        // The old attributes are dropped first. Dictionary.Add throws if the incoming list repeats
        // an id.
        heroAttrDic.Clear();
        for (int i = 0; i < kvLst.Count; i++)
        {
            var kv = kvLst[i];
            heroAttrDic.Add(kv.id, kv.value);
        }
    }
    // 获取英雄属性，存在 bool值返回true
    public bool GetHeroAttrByID(int id, out int val)
    {
        // A missing attribute returns false with val set to 0.
        if (heroAttrDic.ContainsKey(id))
        {
            val = heroAttrDic[id];
            return true;
        }
        else
        {
            val = 0;
            return false;
        }
    }

    // 更新士兵数据
    public void UpdateSoliderInfoLst(List<SoldierInfo> newSoldierInfoLst)
    {
        // A null list is logged and ignored. Otherwise the list reference itself is kept, so later
        // edits to it by the caller show up here.
        if (newSoldierInfoLst == null)
        {
            Debuger.LogError("ServerDataMgr UpdateSoliderInfoLst() soldierInfoLst is null!");
            return;
        }
        soldierInfoLst = newSoldierInfoLst;
    }
    // 获取士兵数据
    public List<SoldierInfo> GetSoldierInfoLst()
    {
        return soldierInfoLst;
    }
    // 获取指定类型的士兵数量
    public int GetFlagSoldierInfoLstByType(SoldierType soldierType)
    {
        // Only these five soldier types are accepted. Any other type logs and returns 0.
        if (soldierType != SoldierType.Cavalry
            && soldierType != SoldierType.Infantry
            && soldierType != SoldierType.Range
            && soldierType != SoldierType.Chariot
            && soldierType != SoldierType.Trap)
        {
            Debuger.LogError("ServerDataMgr GetFlagSoldierInfoLstByType() No This Soldier Type " + soldierType);
            return 0;
        }

        // 统计当前兵种的所有数量
        int num = 0;
        // Only entries in the FLAG state are counted. For example, two FLAG cavalry entries of 100
        // and 50 give 150. One entry whose cfg_id is missing from SoldierTable ends the count with
        // 0.
        for (int i = 0; i < soldierInfoLst.Count; i++)
        {
            if (soldierInfoLst[i].soldier_state == SoldierInfo.Soldier_State.FLAG)
            {
                var soldierPb = TableDataMgr.GetTable<SoldierTable>().GetData(soldierInfoLst[i].cfg_id);
                if (soldierPb == null) { Debuger.LogError("ServerDataMgr GetFlagSoldierInfoLstByType() No Find Soldier Data By cfg_id : " + soldierInfoLst[i].cfg_id); return 0; }
                if (soldierPb.Type == (int) soldierType)
                {
                    num = num + soldierInfoLst[i].num;
                }
            }
        }

        return num;
    }

    // 人口字典置零
    public void ZeroResFieldPopulationLst()
    {
        // Sets every population to 0 but keeps the ids and next_active_time values.
        for (int i = 0; i < resFieldPopulationLst.Count; i++)
        {
            resFieldPopulationLst[i].num = 0;
        }
    }
    // 更新人口字典
    public void UpdateResFieldPopulationLst(List<SoltaTo.PB.Proto.BuildPeopleInfo> lst)
    {
        // Replaces the list reference, so the caller's list becomes the cache.
        resFieldPopulationLst = lst;
    }
    // 获取资源田当前人口
    public int GetResFieldPopulationByID(int id)
    {
        // Returns the num of the first entry whose id matches. A missing id is logged at normal
        // level and gives 0.
        for (int i = 0; i < resFieldPopulationLst.Count; i++)
        {
            if (id == resFieldPopulationLst[i].id)
            {
                return resFieldPopulationLst[i].num;
            }
        }
        Debuger.Log("ServerDataMgr GetResFieldPopulationByID() No Find Res Field population info! " + id);
        return 0;
    }
    // 获取资源田Progress
    public SoltaTo.PB.Proto.Progress GetResFieldProgressByID(int id)
    {
        // A missing id gives a new, empty Progress rather than null.
        for (int i = 0; i < resFieldPopulationLst.Count; i++)
        {
            if (id == resFieldPopulationLst[i].id)
            {
                return resFieldPopulationLst[i].next_active_time;
            }
        }
        Debuger.Log("ServerDataMgr GetResFieldProgressByID() No Find Res Field population info! " + id);
        return new SoltaTo.PB.Proto.Progress();
    }
    // 通过ID和值更新资源田数据
    public void UpdateResFieldPopulationByID(int id, int curPopulation, SoltaTo.PB.Proto.Progress progress)
    {
        // Updates the first matching entry in place. If no entry matches, a new one is appended.
        for (int i = 0; i < resFieldPopulationLst.Count; i++)
        {
            if (id == resFieldPopulationLst[i].id)
            {
                resFieldPopulationLst[i].num = curPopulation;
                resFieldPopulationLst[i].next_active_time = progress;
                return;
            }
        }

        var resFieldPopulation = new SoltaTo.PB.Proto.BuildPeopleInfo();
        resFieldPopulation.id = id;
        resFieldPopulation.num = curPopulation;
        resFieldPopulation.next_active_time = progress;
        resFieldPopulationLst.Add(resFieldPopulation);
    }

    // 获取当前地格开启数
    public int GetExtraLandGroupOpenAmt()
    {
        // Counts only groups that are both open and in area 1. Groups 6, 7 and 8 get area 0, so
        // they are never counted.
        int num = 0;
        List<int> groupIDLst = new List<int>(outCityLandGroupDic.Keys);
        for (int i = 0; i < groupIDLst.Count; i++)
        {
            if (outCityLandGroupDic[groupIDLst[i]].bOpen && outCityLandGroupDic[groupIDLst[i]].areaID == 1)
            {
                num++;
            }
        }
        return num;
    }

    // 初始化地格组数据
    public void InitLandGroup()
    {
        // Builds the groups from BuildPositionTable, adding each position ID to its group's list;
        // Group 0 means no group and is skipped. It expects an empty dictionary, as after
        // construction or ClearAll, because a second call appends the position IDs to existing
        // groups again.
        var buildPosLst = TableDataMgr.GetTable<BuildPositionTable>().GetAllData();
        for (int i = 0; i < buildPosLst.Count; i++)
        {
            BuildPositionPB buildPosPB = buildPosLst[i];
            if (buildPosPB.Group == 0)
            {
                continue;
            }
            if (!outCityLandGroupDic.ContainsKey(buildPosPB.Group))
            {
                outCityLandGroupDic.Add(buildPosPB.Group, new OutCityLandGroup());
                // 6，7，8不存在于挖地配置表中
                var groupPB = buildPosPB.Group == 6 || buildPosPB.Group == 7 || buildPosPB.Group == 8 ? null : TableDataMgr.GetTable<BuildPositionGroupTable>().GetData(buildPosPB.Group);
                if (groupPB != null)
                {
                    outCityLandGroupDic[buildPosPB.Group].areaID = groupPB.AreaId;
                }
                else{
                    // 为了容错
                    outCityLandGroupDic[buildPosPB.Group].areaID = 0;
                }
            }

            var landGroup = outCityLandGroupDic[buildPosPB.Group];
            landGroup.positionIDLst.Add(buildPosPB.ID);
        }

        // The ID list of BuildPositionGroupTable is the set of groups that must be unlocked.
        List<int> groupIDLst = new List<int>(outCityLandGroupDic.Keys);
        List<int> BuildPositionGroupLst = new List<int>();
        var buildGroupPosLst = TableDataMgr.GetTable<BuildPositionGroupTable>().GetAllData();
        for (int i = 0; i < buildGroupPosLst.Count; i++)
        {
            BuildPositionGroupLst.Add(buildGroupPosLst[i].ID);
        }
        
        // Every group not listed in BuildPositionGroupTable, such as 6, 7 and 8, starts open.
        // Listed groups stay closed until EnableLandGroup or EnableLandGroups opens them.
        for (int i = 0; i < groupIDLst.Count; i++)
        {
            if (!BuildPositionGroupLst.Contains(groupIDLst[i]))
            {
                outCityLandGroupDic[groupIDLst[i]].bOpen = true;
            }
        }
    }
    // 启用多个地格信息
    public void EnableLandGroups(List<int> hasOpenedGroupIdLst)
    {
        // The first unknown id is logged and ends the loop. Groups opened before it stay open, and
        // ids after it are not processed.
        for(int i = 0; i < hasOpenedGroupIdLst.Count; i++)
        {
            if (!outCityLandGroupDic.ContainsKey(hasOpenedGroupIdLst[i]))
            {
                Debuger.LogError("ServerDataMgr EnableLandGroup() No Find Correct ID!" + hasOpenedGroupIdLst[i]);
                return;
            }
            var landGroup = outCityLandGroupDic[hasOpenedGroupIdLst[i]];
            landGroup.bOpen = true;
        }
    }
    // 启用当前地格信息
    public void EnableLandGroup(int groupID)
    {
        // An unknown group id is logged and nothing changes.
        if (!outCityLandGroupDic.ContainsKey(groupID))
        {
            Debuger.LogError("ServerDataMgr EnableLandGroup() No Find Correct ID!" + groupID);
            return;
        }
        var landGroup = outCityLandGroupDic[groupID];
        landGroup.bOpen = true;
    }

    // 获取激活地格的所有格子ID列表
    public List<int> GetEnabledPosIDLst()
    {
        // Flattens the position IDs of every open group. The order follows dictionary enumeration,
        // then each group's own list order.
        List<int> groupIDLst = new List<int>(outCityLandGroupDic.Keys);
        List<int> res = new List<int>();
        for (int i = 0; i < groupIDLst.Count; i++)
        {
            if (outCityLandGroupDic[groupIDLst[i]].bOpen)
            {
                List<int> posIDLst = outCityLandGroupDic[groupIDLst[i]].positionIDLst;
                for (int j = 0; j < posIDLst.Count; j++)
                {
                    res.Add(posIDLst[j]);
                }
            }
        }
        return res;
    }

    // 获取未激活地格的所有格子ID列表
    public List<int> GetDisabledPosIDLst()
    {
        // Same as GetEnabledPosIDLst, but for closed groups.
        List<int> groupIDLst = new List<int>(outCityLandGroupDic.Keys);
        List<int> res = new List<int>();
        for (int i = 0; i < groupIDLst.Count; i++)
        {
            if (!outCityLandGroupDic[groupIDLst[i]].bOpen)
            {
                List<int> posIDLst = outCityLandGroupDic[groupIDLst[i]].positionIDLst;
                for (int j = 0; j < posIDLst.Count; j++)
                {
                    res.Add(posIDLst[j]);
                }
            }
        }
        return res;
    }

    // 获取激活地格ID列表
    public List<int> GetEnabledLandGroupLst()
    {
        // Open group IDs, in dictionary enumeration order.
        List<int> groupIDLst = new List<int>(outCityLandGroupDic.Keys);
        List<int> res = new List<int>();
        for (int i = 0; i < groupIDLst.Count; i++)
        {
            if (outCityLandGroupDic[groupIDLst[i]].bOpen)
            {
                res.Add(groupIDLst[i]);
            }
        }
        return res;
    }

    // 获取未激活地格ID列表
    public List<int> GetDisabledLandGroupLst()
    {
        // Closed group IDs, in dictionary enumeration order.
        List<int> groupIDLst = new List<int>(outCityLandGroupDic.Keys);
        List<int> res = new List<int>();
        for (int i = 0; i < groupIDLst.Count; i++)
        {
            if (!outCityLandGroupDic[groupIDLst[i]].bOpen)
            {
                res.Add(groupIDLst[i]);
            }
        }
        return res;
    }

    // 判定当前地格是否启用
    public bool IsLandGroupOpenByID(int landGroupID)
    {
        // An unknown group is logged and reported as closed.
        if (!outCityLandGroupDic.ContainsKey(landGroupID))
        {
            Debuger.LogError("ServerDataMgr IsLandGroupOpenByID() No Find Key Data!" + landGroupID);
            return false;
        }
        var landGroup = outCityLandGroupDic[landGroupID];
        return landGroup.bOpen;
    }

    // 通过地格ID查找地格格子数量
    public int GetGridNumByLandGroupID(int landGroupID)
    {
        // Returns -1 for an unknown group, which callers can tell apart from an empty group's 0.
        if (!outCityLandGroupDic.ContainsKey(landGroupID))
        {
            Debuger.LogError("ServerDataMgr GetGridNumByLandGroupID() No Find Key Data!" + landGroupID);
            return -1;
        }
        return outCityLandGroupDic[landGroupID].positionIDLst.Count;
    }

    // 通过地格ID查找地格格子列表
    public List<int> GetGridLstByLandGroupID(int landGroupID)
    {
        if (!outCityLandGroupDic.ContainsKey(landGroupID))
        {
            Debuger.LogError("ServerDataMgr GetGridLstByLandGroupID() No Find Key Data!" + landGroupID);
            return null;
        }
        // Returns the group's internal list, not a copy, so changes to it change the group.
        return outCityLandGroupDic[landGroupID].positionIDLst;
    }
}
