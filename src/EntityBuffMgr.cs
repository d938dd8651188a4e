/*
 * Lazily created single store of every entity buff from the server, looked up by buff id or by the
 * owning entity's server id with linear scans. Server pushes go through UpdateBuff or AddBuff,
 * which build Buff objects from the buff table and keep them only while time remains.
 * AddToViewBuff hands an entity's buffs to that entity's own BuffMgr so their effects appear on
 * it. Expired buffs come back through the inherited removal queue.
 */
using UnityEngine;
using System;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class EntityBuffMgr : BuffMgr
{
    private static EntityBuffMgr instance = null;

    public EntityBuffMgr()
    {
    }

    public static EntityBuffMgr Instance()
    {
        if (instance == null)
        {
            instance = new EntityBuffMgr();
        }
        return instance;
    }

    /// <summary>
    /// Returns the first buff in insertion order that belongs to that entity, or null.
    /// </summary>
    public Buff GetBuffByEntityServerID(int serverID)
    {
        for (int i = 0; i < buffLst.Count; i++)
        {
            if (serverID == buffLst[i].entityID)
            {
                return buffLst[i];
            }

        }
        return null;
    }
    /// <summary>
    /// num of buffs own by a buff id
    /// </summary>
    /// <returns>The entity buff by I.</returns>
    public int EntityBuffNumByID(int serverID)
    {
        int count = 0;
        for (int i = 0; i < buffLst.Count; i++)
        {
            if (buffLst[i].entityID == serverID)
            {
                count++;
            }
        }
        return count;
    }

    public bool IsEntityExistBuffByID(int serverID)
    {
        for (int i = 0; i < buffLst.Count; i++)
        {
            if (buffLst[i].entityID == serverID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds to view buff.
    /// note : call when entity need create.
    /// </summary>
    /// <param name="owner">Owner.</param>
    /// <param name="EntityID">Entity I.</param>
    public void AddToViewBuff(CityEntity owner, int EntityID)
    {
        if (owner == null)
        {
            Debuger.LogError("BuffMgr AddToViewBuff() owner is null!");
            return;
        }
        if (owner.Buff.CityBuff == null)
        {
            Debuger.LogError("BuffMgr AddToViewBuff() owner buffMgr is null!");
            return;
        }
        // Adds only buffs not yet in the entity's manager. Each addition reloads the effects of
        // all that manager's buffs, and AddBuffEffects rejects names already attached.
        for (int i = 0; i < buffLst.Count; i++)
        {
            if (buffLst[i].entityID == EntityID && owner.Buff.CityBuff.GetBuff(buffLst[i].id) == null)
            {
                buffLst[i].owner = owner.Buff.CityBuff;
                owner.Buff.CityBuff.AddBuff(buffLst[i]);
                owner.Buff.CityBuff.LoadAllEffects();
            }
        }
    }


    /// <summary>
    /// Updates the buff.
    /// </summary>
    /// <param name="buffItem">Buff item.</param>
    public void UpdateBuff(BuffItem buffItem)
    {
        // Unknown ids are created; known ones keep their object and restart their timing from the
        // new progress.
        if (!buffMap.ContainsKey(buffItem.id))
        {
            AddBuff(buffItem);
            return;
        }
        Buff buff = buffMap[buffItem.id];
        buff.ResetTime(buffItem.time);
    }

    /// <summary>
    /// Adds the buff.
    /// </summary>
    /// <param name="buffItem">Buff item.</param>
    public void AddBuff(BuffItem buffItem)
    {
        int id = buffItem.id;
        if (buffMap.ContainsKey(id))
        {
            Debuger.LogError("EntityBuffMgr AddBuff() ID:" + id + " Existed!");
            return;
        }

        //read csv
        BuffPB table = TableDataMgr.GetTable<BuffTable>().GetData(buffItem.cfg_id);
        if (table == null)
        {
            return;
        }

        Buff buff = new Buff();
        buff.id = id;
        buff.entityID = buffItem.object_id;
        buff.configID = buffItem.cfg_id;
        buff.type = BuffObjectType.Entity;
        buff.beginTime = buffItem.time.begin_time;
        buff.totalTime = buffItem.time.total_time;
        // Uses the same timing as ResetTime: begin 1000, total 600 and server time 1200 leave 400
        // remaining.
        buff.passTime = Singleton<TimeDataMgr>.Instance.ServerTime - buff.beginTime;
        buff.remainTime = buff.totalTime - buff.passTime;
        buff.duration = buff.remainTime;
        buff.mProgress = buffItem.time;
        //res
        if (string.IsNullOrEmpty(table.BuffEffect))
        {
            Debuger.LogError("BuffMgr No Find reasonable buff effect! is null or empty!" + buffItem.cfg_id);
            return;
        }
        // An empty BuffEffect above discards the buff. Otherwise names are split on '|' and
        // "NoEffect" entries are dropped, so "a|NoEffect|b" keeps a and b.
        string[] res = table.BuffEffect.Split('|');
        for (int i = 0; i < res.Length; i++)
        {
            if (!res[i].Equals("NoEffect"))
            {
                buff.buffEffectLst.Add(res[i]);
            }
        }
 
        // Already-expired buffs are never stored, so a later update for the same id goes through
        // AddBuff again.
        if (buff.remainTime > 0)
        {
            AddBuff(buff);
        }

    }

}
