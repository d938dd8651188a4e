/*
 * Schedules countdown timers that fire callbacks with zero to three arguments, driven by an
 * external OnUpdate(dt) call where dt is in seconds. Each AddTimer overload builds a typed
 * LogicTimerData, gives it a fresh id from IDGenerator and converts its millisecond inputs to
 * seconds. It then registers the timer in a map for lookup by id and in a list for ordered
 * ticking. Removal is deferred: RemoveTimer only queues a timer, and the next OnUpdate drops
 * queued timers before ticking the rest.
 */
using System.Collections.Generic;

using System;
/// <summary>
/// 　时间管理类，专门处理各种倒计时方面的逻辑
/// </summary>
public class LogicTimeMgr : Singleton<LogicTimeMgr>
{
	Dictionary<uint, AbsTimerData> timerMap = new Dictionary<uint, AbsTimerData>();
	private List<AbsTimerData> timerLst = new List<AbsTimerData>();
	private List<AbsTimerData> removeLst = new List<AbsTimerData>();

	IDGenerator idGen = new IDGenerator();

	public LogicTimeMgr ()
	{

	}

	public void Init()
	{

	}

	public void UnInit()
	{

	}

	public uint AddTimer(uint start, uint interval, System.Action handler, int counter = 0)
	{
		// start and interval are unsigned, so this only matches both being 0; no timer is created
		// and 0 is returned in place of an id.
		if(start <= 0 && interval <= 0)
		{
			return 0;
		}
	
		LogicTimerData logicTimer = GetTimerData(new LogicTimerData(), start, interval, counter);
		logicTimer.Action = handler;
		logicTimer.Start();
		
		return AddTimer(logicTimer);
	}
	
	public uint AddTimer<T>(uint start, uint interval, System.Action<T> handler, T arg1, int counter = 0)
	{
		if(start <= 0 && interval <= 0)
		{
			return 0;
		}
		
		LogicTimerData<T> logicTimer = GetTimerData(new LogicTimerData<T>(), start, interval, counter);
		
		logicTimer.Action = handler;
		logicTimer.Arg1 = arg1;
		logicTimer.Start();
		
		return AddTimer(logicTimer);
	}
	
	public uint AddTimer<T, U>(uint start, uint interval, System.Action<T, U> handler, T arg1, U arg2, int counter = 0)
	{
		if(start <= 0 && interval <= 0)
		{
			return 0;
		}
		
		LogicTimerData<T, U> logicTimer = GetTimerData(new LogicTimerData<T, U>(), start, interval, counter);
		
		logicTimer.Action = handler;
		logicTimer.Arg1 = arg1;
		logicTimer.Arg2 = arg2;
		logicTimer.Start();
		
		return AddTimer(logicTimer);
	}
	
	public uint AddTimer<T, U, V>(uint start, uint interval, System.Action<T, U, V> handler, T arg1, U arg2, V arg3, int counter = 0)
	{
		if(start <= 0 && interval <= 0)
		{
			return 0;
		}
		
		LogicTimerData<T, U, V> logicTimer = GetTimerData(new LogicTimerData<T, U, V>(), start, interval, counter);
		
		logicTimer.Action = handler;
		logicTimer.Arg1 = arg1;
		logicTimer.Arg2 = arg2;
		logicTimer.Arg3 = arg3;
		logicTimer.Start();
		
		return AddTimer(logicTimer);
	}
	
	private uint AddTimer(AbsTimerData timer)
	{
		// Dictionary.Add throws if this id is already registered.
		timerMap.Add(timer.id, timer);
		timerLst.Add(timer);
		return timer.id;
	}

	private T GetTimerData<T>(T timer, uint delay, uint interval, int counter) where T : AbsTimerData
	{
		timer.id = idGen.NewID();
		// The first firing waits delay plus one interval: start 500 and interval 1000 give
		// nextTick 1.5 s, and AbsTimerData.OnUpdate compares against this same nextTick on every
		// later firing.
		float del = delay / 1000f;
		float inv = interval / 1000f;
		timer.nextTick = del + inv;
		timer.interval = inv;
		timer.counter = counter;
		
		return timer;
	}
	
	public void RemoveTimer(uint id)
	{
		AbsTimerData timer = null;
		
		bool suc = timerMap.TryGetValue(id, out timer);
		
		if(suc && timer != null)
		{
			// The timer is only queued here and keeps ticking until the next OnUpdate removes it.
			removeLst.Add(timer);
		}
		else
		{
			Debuger.LogError("有错误。");
		}
	}
	
	public void RemoveTimer(AbsTimerData timer)
	{
		if(timer == null)
			return;

		removeLst.Add(timer);
	}
	
	public void OnUpdate(float dt)
	{
		int removeCount = removeLst.Count;
		// Pending removals are handled first, walking backward so RemoveAt(i) does not shift
		// entries still to be visited.
		for(int i = removeCount - 1; i >= 0; i--)
		{
			AbsTimerData timerData = removeLst[i];
			if(timerData != null)
			{
				// Clearing canTick stops the timer even if other code still holds a reference to
				// it.
				timerData.canTick = false;
				
				timerMap.Remove(timerData.id);
				timerLst.Remove(timerData);
				removeLst.RemoveAt(i);
				
				timerData = null;
			}
			else
			{
				removeLst.RemoveAt(i);
			}
		}
		
		// The count is taken before the loop, so timers added from a callback start ticking next
		// frame; removals made during callbacks are only queued, so the list keeps its length
		// during this pass.
		int timersCount = timerLst.Count;
		for(int i = 0; i < timersCount; i++)
		{
			AbsTimerData timerData = timerLst[i];
			if(timerData != null)
			{
				timerData.OnUpdate(dt);
			}
		}
	}
}
