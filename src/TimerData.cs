/*
 * One wall-clock timer driven by TimeMgr. Update adds the speed-scaled time since the last frame
 * to an accumulator and fires the callback once a whole interval has built up, while an optional
 * second callback receives the scaled time since Start or Resume on every update. The interval is
 * stored in milliseconds, and one-shot timers mark themselves complete after their first firing.
 * Start and Stop reset counters and speed to 1, while Pause and Resume keep the accumulated time.
 */
using System;

/*
 * 单个计时器对象
 * 
 */
public class TimerData
{
	private int _id;
	private int _interval;
	private int _count;
	private int _whileCount;
	private bool _isRun = false;
	private bool _isLoop = false;
	private bool _isComplete = false;
	private bool _isWhile = false;

	//两帧之间的相差时间
	private DateTime _dateTime;
	//累计过去的时间
	private TimeSpan _pastTime;

/// <summary>
/// 过去的时间
/// </summary>
	private DateTime m_dateTimeStart;
	private TimeSpan m_passTimeEnd;



	private float _speed;
	private TimeCallBack _callBack;
	private SecondCallBack secondCallBack;

	public TimerData(float interval, TimeCallBack func, bool isLoop = false, float speed = 1f, SecondCallBack callback = null)
	{
		// Seconds become whole milliseconds: 1.5 becomes 1500, and anything under 0.001 becomes 0.
		_interval = (int)(interval * 1000f);
		_speed = speed;
		_isLoop = isLoop;
		_callBack = func;
		secondCallBack = callback;
	}

	public bool isComplete
	{
		get { return _isComplete; }
	}

	public int ID
	{
		get { return _id; }
	}

	public void SetSpeed(float speed)
	{
		_speed = speed;
	}

	public void Start()
	{
		_dateTime = DateTime.Now;
		m_dateTimeStart = DateTime.Now;
		_pastTime = new TimeSpan(0L);

		m_passTimeEnd = new TimeSpan(0L);
		_count = 0;
		// Start resets speed to 1, discarding any earlier SetSpeed.
		_speed = 1;
		_isRun = true;
	}

	public void Stop()
	{
		_dateTime = DateTime.Now;
		m_dateTimeStart = DateTime.Now;
		_pastTime = new TimeSpan(0L);
		m_passTimeEnd = new TimeSpan(0L);
		_count = 0;
		_speed = 1;
		_isRun = false;
	}

	public void Resume()
	{
		// Moving both reference points to now keeps the paused span out of the count, and
		// m_passTimeEnd is measured from this resume.
		_dateTime = DateTime.Now;
		m_dateTimeStart = DateTime.Now;
		_isRun = true;
	}

	public void Pause()
	{
		_isRun = false;
	}

	public void Update(DateTime now)
	{
		// _isWhile is set during the firing loop, so an Update reached from inside a callback does
		// nothing.
		if (_isWhile == false)
		{
			if (_isRun == true)
			{
				//累计过去的时间= （当前时间 - 上次保存的时间） * 速度比例
				_pastTime += new TimeSpan((long)((now - _dateTime).Ticks * _speed));
				//过去时间= （当前时间 - 开始时间） * 速度比例
				m_passTimeEnd = new TimeSpan((long)((now - m_dateTimeStart).Ticks * _speed));
				//获取需要运行的次数.
				//大于1的时候表示掉帧了，但预期上不会出现大于1的情况
				int count = (int)_pastTime.TotalMilliseconds / _interval;

				_isWhile = true;

				_whileCount = 0;

				if (secondCallBack != null)
				{
					secondCallBack(m_passTimeEnd);
				}

				while (count > 0 && _isRun && _whileCount < 1) {
					_whileCount++;
					count--;

					_count++;
					
					//保存时间点，前移一个间隔
					_dateTime += new TimeSpan((long)_interval * TimeSpan.TicksPerMillisecond);
					//更新已过去的时间，_interval是一个动态改变的值
					_pastTime -= new TimeSpan((long)_interval * TimeSpan.TicksPerMillisecond);
					
					//非循环计时就标记停止
					if (_isLoop == false)
					{
						// Cleared before the callback so a one-shot timer cannot fire again, even
						// if the callback calls Update. Complete, TimeMgr removes it the next frame.
						_isRun = false;
						_isComplete = true;
					}
					
					if (_callBack != null)
					{
						_callBack();
					}
				}
				
				// Setting _dateTime to now replaces the forward shift made in the loop, so the
				// next delta is measured from this frame.
				_dateTime = now;
				
				_isWhile = false;
            }
			else
			{
				// While paused the reference point keeps moving, so a resumed timer does not count
				// the paused time.
				_dateTime = now;
			}
		}
	}

	public void AddTime(int second)
	{
		// This lengthens the interval itself, not just the time left: adding 5 to a 10-second
		// timer makes every period 15 seconds.
		this._interval += second * 1000;
	}

	public void Close()
	{
		_isRun = false;
	}
}
