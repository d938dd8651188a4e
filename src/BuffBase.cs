/*
 * Shared timing for buffs: ResetTime turns a server progress into a remaining duration, and
 * TickBuff adds up frame time toward it, calling EndBuff once.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public abstract class BuffBase
{
    public int beginTime;
    public int totalTime;
    public int passTime;
    public float remainTime;
    protected float elapsedTime;
    public float duration;


    public SoltaTo.PB.Proto.Progress mProgress;

    public BuffObjectType type = BuffObjectType.None;

    protected bool canUpdate = true;

    public string displayName { get; set; }
    public int entityID{ get; set; }
    public int id { get; set; }
    public int  configID{ get; set; }

    public BuffPB cfgTable { get; set; }

    protected BuffBase()
    { 

    }
	

	public virtual void BeginBuff()
	{
	}

	public virtual void EndBuff()
	{ 
	}

	/// <summary>
	/// After EndBuff, canUpdate is false, so later ticks do nothing until ResetTime. remainTime can
	/// end slightly negative on the last tick.
	/// </summary>
	public virtual void TickBuff(float dt)
	{
		if (canUpdate)
		{			
			elapsedTime += dt;

			float lifeTime = duration;

			if (elapsedTime >= lifeTime)
			{
				EndBuff();
				canUpdate = false;
			}
            remainTime = duration- elapsedTime;//展示计时
		}		
	}

    /// <summary>
    /// Resets the time.
    /// </summary>
    /// <param name="newTime">New time.</param>
	public virtual void ResetTime(SoltaTo.PB.Proto.Progress newTime)
	{	
        mProgress = newTime;
		 beginTime = newTime.begin_time;
         totalTime = newTime.total_time;
        // Example: begin 1000, total 600 and server time 1200 give passTime 200 and remainTime
        // 400, so the buff ends once the ticks add up to 400.
        passTime = Singleton<TimeDataMgr>.Instance.ServerTime - beginTime;
        remainTime = totalTime - passTime;
        duration = remainTime;
        canUpdate = true;
        elapsedTime = 0;
	}

   
}
