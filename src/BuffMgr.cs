/*
 * Keeps the buffs of one city entity both in a map keyed by buff id and in a list in insertion
 * order. Their effects are shown as named child objects of the entity's game object. Removal is
 * deferred: RemoveBuff only queues a buff. OnUpdate first destroys queued buffs and drops them
 * from this manager and from the buff's owner manager, then ticks the rest. EntityBuffMgr reuses
 * this class as the global store for entity buffs and hands buffs to per-entity managers by
 * setting their owner.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BuffMgr
{
    public CityEntity owner;
    public Dictionary<int, Buff> buffMap = new Dictionary<int, Buff>();
    public List<Buff> buffLst = new List<Buff>();
	public List<Buff> removeLst = new List<Buff>();

	public BuffMgr()
	{

	}

    public void Init(CityEntity entity)
    {
		owner = entity;
    }

	public void LoadAllEffects()
	{
		for (int i = 0; i < buffLst.Count; i++)
		{
			buffLst[i].LoadEffects();
		}
	}

    /// <summary>
    /// Sends every buff to the EntityBuffMgr removal queue, so their effects go away on that
    /// manager's next update, then empties this manager at once.
    /// </summary>
    public void UnInit()
	{
        //buff
        foreach (var item in buffMap)
        {
            EntityBuffMgr.Instance().RemoveBuff(item.Value);
        }
        removeLst.Clear();
        buffLst.Clear();
        buffMap.Clear();

    }

    /// <summary>
    /// Adds the buff effects.
    /// </summary>
    /// <param name="buffName">Buff name.</param>
    public void AddBuffEffects(string buffName)
    {
        if (owner == null || null == owner.EntityObj)
        {
            return;
        }

    
        // The effect appears only when the asynchronous load calls back; its prefab path is the
        // city effect folder plus the effect name.
        Singleton<ResourceMgr>.Instance.LoadAsync<GameObject>("Prefabs/Effect/Scene/City/" + buffName, (asset) =>
        {
            if (null == asset.resObj)
            {
                Debuger.LogError("Buff LoadEffects() No Find ResObj " + buffName);
                return;
            }
            var clone = UnityEngine.Object.Instantiate(asset.resObj) as GameObject;
            if (null == clone)
            {
                Debuger.LogError("Buff LoadEffects() Can not Instantiate ResObj " + buffName);
                return;
            }
            clone.name = buffName;

            // Effect children are keyed by name, so a second effect with the same name is rejected
            // and the new clone is destroyed.
            if (null != owner.EntityObj.transform.Find(clone.name))
            {
                Debuger.LogError("buffMgr AddBuffEffectObj() obj has owned same buff effect!");
                UnityEngine.Object.Destroy(clone);
                return;
            }
            owner.EntityObj.transform.Attach(clone.transform);
            // Keeps the clone's x and y and sets its local z to 0.5.
            clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y, 0.5f);
        }, LoadType.Resources);

    }

    /// <summary>
    /// Removes the buff effect.
    /// </summary>
    /// <param name="buffEffectName">Buff effect name.</param>
    public void RemoveBuffEffect(string buffEffectName)
    {
        if (null != owner && null != owner.EntityObj)
        {
            Transform tran = owner.EntityObj.transform.Find(buffEffectName);
            if (null != tran)
            {
                // DestroyImmediate takes the child off at once, so a Find by the same name
                // straight after no longer sees it.
                GameObject.DestroyImmediate(tran.gameObject);
            }
            else
            {
                Debuger.LogError("BuffMgr RemoveBuffEffect() No Find Effect Child! " + buffEffectName);
            }
        }
    }

    /// <summary>
    /// Adds the buff.
    /// </summary>
    /// <param name="buff">Buff.</param>
    public void AddBuff(Buff buff)
	{
        // Dictionary.Add throws on a repeated id; AddToViewBuff and EntityBuffMgr.AddBuff check
        // for the id before calling.
        buffMap.Add(buff.id, buff);
        buffLst.Add(buff);
	}

    /// <summary>
    /// Removes the buff.
    /// </summary>
    /// <param name="buff">Buff.</param>
    public void RemoveBuff(Buff buff)
    {
		removeLst.Add (buff);
    }

    /// <summary>
    /// Gets the buff.
    /// </summary>
    /// <param name="id">Buff id.</param>
    public Buff GetBuff(int id)
    {
        Buff buff = null;
        buffMap.TryGetValue(id, out buff);
        return buff;
    }

    /// <summary>
    /// ticks the buff.
    /// </summary>
    /// <param name="dt">Dt.</param>
	public void OnUpdate(float dt)
	{
		// Walking the queue backwards keeps RemoveAt from shifting entries not yet visited.
		int count = removeLst.Count;
		for (int i =  count - 1; i >= 0;i--){
			Buff buff = removeLst[i];
			if (buff != null) {

                buff.Destroy();

				//remove from view
                if (buff.owner != null)
                {
                    buff.owner.buffMap.Remove(buff.id);
                    buff.owner.buffLst.Remove(buff);
                }
				buffMap.Remove(buff.id);
				buffLst.Remove(buff);

				removeLst.RemoveAt(i);
				buff = null;
			} else {
				removeLst.RemoveAt(i);
			}
		}

		// buffLst keeps its length during ticks because EndBuff only appends to removeLst; buffs
		// that end here are removed at the start of the next update.
		int buffCount = buffLst.Count;
		for (int i = 0; i < buffCount; i++) 
		{
			Buff buff = buffLst[i];
			if (buff != null)
			{
				buff.TickBuff(dt);
			}		
		}
	}

}
