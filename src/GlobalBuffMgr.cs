/*
 * Single registry of global buffs fed by server pushes; it also routes entity buffs (object type
 * 1) to EntityBuffMgr. Global buffs live in two parallel lists: the id at each index of
 * buffKeyList belongs to the buff at the same index of globalBuffList, so every add and removal
 * touches both. Changes are announced with a "globalBuffChange" notification carrying the buff id.
 * OnUpdate ticks the buffs, and a buff whose time runs out removes itself through LocalRemoveBuff.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.Util;

public class GlobalBuffMgr :Singleton<GlobalBuffMgr>
{
    private List<GlobalBuff> globalBuffList=new List<GlobalBuff>();
    private List<int> buffKeyList=new List<int>();

    public GlobalBuffMgr()
    {
    }

    /// <summary>
    /// For global buffs, a new id creates and registers a buff, while a known id keeps its object
    /// and only resets its timing; both send a change notification.
    /// </summary>
    public void UpdateBuffPush(List<BuffItem> buffs)
    {
        for (int i=0;i<buffs.Count;i++)
        {
            if (buffs[i].object_type == 0) //global buff
            {
                if (!buffKeyList.Contains(buffs[i].id))
                {
                    GlobalBuff gb = new GlobalBuff(buffs[i].id);
                    gb.SetConfigId(buffs[i].cfg_id);
                    gb.ResetTime(buffs[i].time);
                    buffKeyList.Add(gb.id);
                    globalBuffList.Add(gb);
                    AppFacade.Instance.SendNotification("globalBuffChange",gb.id);
                }
                else
                {
                    int index=buffKeyList.IndexOf(buffs[i].id);
                    GlobalBuff gb = globalBuffList[index];
                    gb.ResetTime(buffs[i].time);
                    AppFacade.Instance.SendNotification("globalBuffChange",gb.id);
                }
            }
            else if (buffs[i].object_type == 1)//城市内道具Buff
            {
                EntityBuffMgr.Instance().UpdateBuff(buffs[i]);
            }

        }
    }

    /// <summary>
    /// Unlike UpdateBuffPush, a known global id gets a fresh buff object at the same index and no
    /// change notification.
    /// </summary>
    public void AddBuffPush(List<BuffItem> buffs)
    {
        for (int i = 0; i < buffs.Count; i++)
        {
            if (buffs[i].object_type == 0)
            {   
                //global buff
                GlobalBuff gb = new GlobalBuff(buffs[i].id);
                gb.SetConfigId(buffs[i].cfg_id);
                gb.ResetTime(buffs[i].time);
                if (!buffKeyList.Contains(gb.id))
                {
                    buffKeyList.Add(gb.id);
                    globalBuffList.Add(gb);
                    AppFacade.Instance.SendNotification("globalBuffChange",gb.id);

                }
                else
                {
                    int index = buffKeyList.IndexOf(gb.id);
                    globalBuffList[index] = gb;
                }

            }
            else if (buffs[i].object_type == 1)
            {
				//entity buff

                EntityBuffMgr.Instance().AddBuff(buffs[i]);

                // The entity's buffs are attached to its view only in the city scene; in the map
                // scene nothing happens here.
                if (SceneMgr.Instance.CurrSceneType == SceneType.City)
                {
                    CityEntity entity = CityMgr.GetEntityBySID(buffs[i].object_id);
                    EntityBuffMgr.Instance().AddToViewBuff(entity, buffs[i].object_id);
                    Singleton<GlobalEventMgr>.Instance.Broadcast<int>("update_buff_city_info_item", buffs[i].object_id);
                }
                else if (SceneMgr.Instance.CurrSceneType == SceneType.Map)
                {
                }

            }
        }
    }
    /// <summary>
    /// 本地移除buff
    /// </summary>
    /// <param name="id"></param>
    public void LocalRemoveBuff(int id)
    {
        // The index is looked up once and removed from both lists, which keeps them aligned.
        if (buffKeyList.Contains(id))
        {
            int index = buffKeyList.IndexOf(id);
            buffKeyList.RemoveAt(index);
            globalBuffList.RemoveAt(index);
            AppFacade.Instance.SendNotification("globalBuffChange",id);
        }
    }

    public void LocalRemoveBuff(GlobalBuff gb)
    {
        if (globalBuffList.Contains(gb))
        {
            int id = gb.id;
            globalBuffList.Remove(gb);
            buffKeyList.Remove(id);
            AppFacade.Instance.SendNotification("globalBuffChange",gb.id);
        }
    }
    /// <summary>
    /// 根据id获取buff
    /// </summary>
    /// <param name="id"></param>
    public GlobalBuff GetGlobalBuff(int id)
    {
        // Linear scan over the key list; the buff at the matching index is returned.
        for (int i = 0; i < buffKeyList.Count; i++)
        {
            if (buffKeyList[i]==id)
            {
                return globalBuffList[i];
            }
        }
        return null;
    }


    /// <summary>
    /// 获取加成buff
    /// </summary>
    public GlobalBuff GetGlobalBuffByType(BuffType type)
    {
        // Returns the first buff whose config type equals the given type, or null.
        return globalBuffList.Find(x=>x.cfgTable.Type==(int)type);
    }

    /// <summary>
    /// Maps a buff type to a gain table entry, then returns the ids of every item whose subtype
    /// equals that entry's item subtype.
    /// </summary>
    public List<int> GetBuffPropIds(BuffType bufftype)
    {
        int buffType = (int) bufftype;
        CityGainPB gainTableData = TableDataMgr.GetTable<CityGainTable>().GetData(buffType);
        int subtype=gainTableData.ItemSubtypes;
    
        List<int> propIds = TableDataMgr.GetTable<ItemTable>().GetAllData().Where(x => x.Subtypes == subtype).Select(x => x.ID);
        return propIds;
    }

    public GlobalBuff GetCurBuffByType(int type)
    {
        foreach (var item in globalBuffList)
        {         
            if (item.cfgTable.Type==type)
            {
                return item;
            }
        }
        return null;
    }

    public void OnUpdate(float dt)
    {
        for (int i=0;i<globalBuffList.Count;i++)
        {
            globalBuffList[i].TickBuff(dt);
        }
    }


    public void Clear()
    {
        globalBuffList.Clear();
        buffKeyList.Clear();
        // -1 is sent as the id to mean the whole list changed. buffKeyList is cleared together with it.
        AppFacade.Instance.SendNotification("globalBuffChange",-1);
    }
}
