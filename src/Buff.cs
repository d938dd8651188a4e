/*
 * Entity buff that carries a list of effect prefab names and shows or removes them through the
 * BuffMgr set as its owner. When its time runs out, EndBuff queues it in the EntityBuffMgr
 * singleton, whose OnUpdate later calls Destroy to unload the effects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Buff : BuffBase
{	
	public BuffMgr owner;
	public List<String> buffEffectLst = new List<String>();

	public Buff()
	{

	}

	public void Create()
	{

	}

	public void Destroy()
	{ 
		UnLoadEffects();
	}

	public override void TickBuff(float dt)
	{
		base.TickBuff(dt);
	}

	public override void EndBuff()
	{
		// Removal is only queued here; the buff keeps its effects until the next
		// EntityBuffMgr.OnUpdate.
		EntityBuffMgr.Instance().RemoveBuff(this);
	}


	/*
	 * @brief 添加buff显示资源 
	 "BuffEffect": "cd_effect1|cs_effect2或NoEffect",
 	*/
	public void LoadEffects()
	{
		for (int i = 0; i < buffEffectLst.Count; i++)
		{
            if(owner != null){
			    owner.AddBuffEffects(buffEffectLst[i]);
            }

		}
	}
	/*
	 * @brief 移除buff显示资源
	 "BuffEffect": "cd_effect1|cs_effect2或NoEffect",
 	*/
	public void UnLoadEffects()
	{
		 
		for (int i = 0; i < buffEffectLst.Count; i++)
		{
            if(owner != null){
			    owner.RemoveBuffEffect(buffEffectLst[i]);
            }

		}
	}

	/// <summary>
	/// Reset the buff's elapsedTime   
	/// </summary>
	public void ResetElapseTime()
	{
		elapsedTime = 0;
	}
}
