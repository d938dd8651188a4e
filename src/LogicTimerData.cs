/*
 * Timer records ticked by LogicTimeMgr. AbsTimerData accumulates elapsed seconds and calls
 * DoAction whenever the total reaches nextTick, while each generic subclass stores a typed
 * delegate plus up to three arguments and invokes it. A positive counter limits the number of
 * firings, after which the timer stops and queues itself for removal; zero or less repeats until
 * the timer is removed.
 */
using System;

public class AbsTimerData
{
	public uint id;
	public float tick;
	public float interval;
	public float nextTick;
	public int counter;

	public bool canTick = false;

	public virtual Delegate Action{get;set;}

	public virtual void DoAction()
	{
		
	}
	//开始计时
	public void Start()
	{
		tick = 0;
		canTick = true;
	}
	//停止计时
	public void Stop()
	{
		canTick = false;
		Singleton<LogicTimeMgr>.Instance.RemoveTimer(this);
	}

	public void OnUpdate(float dt)
	{
		if(canTick == false)
		{
			return;
		}

		tick += dt;
		if(counter <= 0)
		{
			if(tick >= nextTick)
			{
				// Subtracting rather than resetting carries the overshoot forward: nextTick 1.0
				// and tick 1.25 leave tick at 0.25. At most one firing happens per update, even if
				// dt spans several periods.
				tick -= nextTick;
				DoAction();
			}
		}
		else
		{
			if(tick >= nextTick)
			{
				tick -= nextTick;
				DoAction();
				// With counter 3 the action runs three times, then Stop queues the timer on the
				// manager.
				counter--;
				if(counter <= 0)
				{
					Stop();
				}
			}
		}
	}
}

public class LogicTimerData : AbsTimerData
{
	System.Action action;

	public override Delegate Action {
		get {
			return action;
		}
		set {
			// The as-cast turns a delegate of any other type into null.
			action = value as System.Action;
		} 
	}
	
	public override void DoAction (){
		action();
	}
}

public class LogicTimerData<T> : AbsTimerData
{
	System.Action<T> action;
	T arg1;
	
	public override Delegate Action {
		get {
			return action;
		}
		set {
			action = value as System.Action<T>;
		} 
	}
	
	public T Arg1
	{
		get{ return arg1; }
		set{ arg1 = value; }
	}
	public override void DoAction (){
		action(arg1);
	}
}

public class LogicTimerData<T, U> : AbsTimerData
{
	System.Action<T, U> action;
	T arg1;
	U arg2;

	public override Delegate Action {
		get {
			return action;
		}
		set {
			action = value as System.Action<T, U>;
		} 
	}

	public T Arg1
	{
		get{ return arg1; }
		set{ arg1 = value; }
	}
	
	public U Arg2
	{
		get{ return arg2; }
		set{ arg2 = value; }
	}

	public override void DoAction (){
		action(arg1, arg2);
	}
}

public class LogicTimerData<T, U, V> : AbsTimerData
{

	System.Action<T, U, V> action;
	T arg1;
	U arg2;
	V arg3;
	
	public override Delegate Action {
		get {
			return action;
		}
		set {
			action = value as System.Action<T, U, V>;
		} 
	}

	public T Arg1
	{
		get{ return arg1; }
		set{ arg1 = value; }
	}

	public U Arg2
	{
		get{ return arg2; }
		set{ arg2 = value; }
	}
	
	public V Arg3
	{
		get{ return arg3; }
		set{ arg3 = value; }
	}
	
	public override void DoAction (){
		action(arg1, arg2, arg3);
	}
}
