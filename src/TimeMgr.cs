/*
 * Runs DateTime-based timers identified by integer handles and tracks the offset between the local
 * clock and server time. The constructor creates one persistent GameObject whose listener calls
 * OnUpdate every frame. Each frame first closes and drops timers queued for removal, then updates
 * every live TimerData with the same DateTime.Now and queues the ones that report completion.
 * Handles come from an incrementing counter, and each control method ignores unknown handles and
 * returns 1 either way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Debuger = Debuger;
using SoltaTo.PB.Table;
using Utils.Common;

/*
 * 计时器管理器
 */
public class TimeMgr : Singleton<TimeMgr>
{
	int _index = 0;

	int ServerTime = 0;

	int IntervalTime;

	private static GameObject gameObject = null;
	private static GameObjectListener gameObjectListener;

	private Dictionary<int, TimerData> _timers = new Dictionary<int, TimerData>();

	private List<TimerData> _timerList = new List<TimerData>();
	private List<TimerData> _removeList = new List<TimerData>();

	public TimeMgr()
	{
		// The GameObject field is static, so only the first instance hooks its OnUpdate;
		// DontDestroyOnLoad keeps the object across scene loads.
		if (gameObject == null)
		{
			gameObject = new GameObject("TimeMgr");
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			gameObjectListener = GameObjectListener.Get(gameObject);
			gameObjectListener.onUpdate += OnUpdate;
		}
	}

	public void OnUpdate()
	{
		//移除Timer
		for (int i = _removeList.Count - 1; i >= 0; i--)
		{
			TimerData timerData = _removeList[i];
			if (timerData != null)
			{
				timerData.Close();
				_removeList.RemoveAt(i);
				_timerList.Remove(timerData);
				// The handle is found by searching the dictionary for this value; breaking right
				// after Remove stops the enumeration of the now modified dictionary.
				foreach (KeyValuePair<int, TimerData> pair in _timers)
				{
					if (pair.Value == timerData)
					{
						_timers.Remove(pair.Key);
						break;
					}
				}
				timerData = null;
			}
		}

		// A single timestamp for all timers keeps them consistent within one frame.
		DateTime realTime = DateTime.Now;

		// max is fixed before the loop, so timers scheduled from a callback start updating next
		// frame.
		for (int i = 0, max = _timerList.Count; i < max; i++)
		{
			TimerData timerData = _timerList[i];
			if (timerData != null)
			{
				timerData.Update(realTime);

				if (timerData.isComplete == true)
				{
					// A completed one-shot timer is removed at the start of the next frame.
					_removeList.Add(timerData);
				}
			}
		}
	}

	/// <summary>
	/// 执行计时一次,如果有相同的参数，会产气新的Timer
	/// </summary>
	/// <param name="func">回调函数</param>
	/// <param name="interval">回调时间</param>
	/// <param name="isStart">是否开始执行</param>
	/// <returns>返回计时器ID</returns>
	public int ScheduleOnce(TimeCallBack func, float interval, bool isStart = true, SecondCallBack callback = null)
	{
		// Speed 1 is passed explicitly so the optional per-update callback can be supplied
		// positionally.
		TimerData timerData = new TimerData(interval, func, false, 1f, callback);

		_index++;
		int timeHandle = _index;
		_timers.Add(timeHandle, timerData);
		_timerList.Add(timerData);

		if (isStart == true)
		{
			Start(timeHandle);
		}
		return timeHandle;
	}

	/// <summary>
	/// 执行计一个循环计时，如果有相同的参数，会产气新的Timer
	/// </summary>
	/// <param name="func">回调函数</param>
	/// <param name="interval">回调时间</param>
	/// <param name="isStart">是否开始执行</param>
	/// <returns>返回计时器ID</returns>
	public int ScheduleUpdate(TimeCallBack func, float interval, bool isStart = true)
	{
		TimerData timerData = new TimerData(interval, func, true);
		_index++;
		int timeHandle = _index;
		_timers.Add(timeHandle, timerData);
		_timerList.Add(timerData);

		if (isStart == true)
		{
			Start(timeHandle);
		}
		return timeHandle;
	}

	public int SpeedUp(int TimeHandle, float percent)
	{
		if (_timers.ContainsKey(TimeHandle))
		{
			_timers[TimeHandle].SetSpeed(percent);
		}
		return 1;
	}


	/// <summary>
	/// 直接开始一个计时
	/// </summary>
	/// <param name="TimeHandle"></param>
	/// <returns></returns>
	public int Start(int TimeHandle)
	{
		if (_timers.ContainsKey(TimeHandle))
		{
			_timers[TimeHandle].Start();
		}
		return 1;
	}

	/// <summary>
	/// 停止计时，
	/// </summary>
	/// <param name="TimeHandle"></param>
	/// <returns></returns>
	public int Stop(int TimeHandle)
	{
		if (_timers.ContainsKey(TimeHandle))
		{
			_timers[TimeHandle].Stop();
		}
		return 1;
	}

	public int Resume(int TimeHandle)
	{
		if (_timers.ContainsKey(TimeHandle))
		{
			_timers[TimeHandle].Resume();
		}
		return 1;
	}
	public int Pause(int TimeHandle)
	{
		if (_timers.ContainsKey(TimeHandle))
		{
			_timers[TimeHandle].Pause();
		}
		return 1;
	}

	/// <summary>
	/// 关闭一个计时器
	/// </summary>
	/// <param name="TimeHandle"></param>
	/// <returns></returns>
	public int Close(int TimeHandle)
	{
		if (_timers.ContainsKey(TimeHandle))
		{
			_removeList.Add(_timers[TimeHandle]);
		}
		return 1;
	}

	//---------------------倒计时相关------------//

	public void SetServerTime(int time)
	{
		this.ServerTime = time;
	}

	public int GetCurrentServerTime()
	{
		// IntervalTime is the server-minus-local offset set by CalculateIntervalTime: server 1000
		// and local 990 give an offset of 10, so a later local 995 reports 1005.
		return BaseUtil.ToUnixTime(DateTime.UtcNow.Ticks) + IntervalTime;
	}

	public void CalculateIntervalTime(int UnixTime)
	{
		IntervalTime = UnixTime - BaseUtil.ToUnixTime(DateTime.UtcNow.Ticks);
	}

	public int GetLastTime(Int32 UnixTime)
	{
		// Remaining time to UnixTime in server terms: target 1100, local 995 and offset 10 give
		// 95.
		return UnixTime - BaseUtil.ToUnixTime(DateTime.UtcNow.Ticks) - IntervalTime;
	}
	/// <summary>
	/// 增加指定计时器的秒数
	/// </summary>
	/// <param name="TimeHandle"></param>
	/// <param name="second"></param>
	public void AddTime(int TimeHandle, int second)
	{
		if (_timers.ContainsKey(TimeHandle))
		{
			_timers[TimeHandle].AddTime(second);
		}
	}
}
