/*
 * Keeps the client's estimate of server time and runs shared tick events on the CoroutineUtils
 * host. Init starts four endless loops (one second, a tenth of a second, a hundredth of a second,
 * and a repeat interval that can be changed) and seeds the clock from local UTC. SetServerTime
 * then moves the anchor to server values whenever they drift from it. ServerTime is the anchored
 * seconds plus the realtime that has passed since the anchor. TimeInfo holds a countdown's start
 * and length, and GetProgress fills in its remaining time and progress from ServerTime. Timer is a
 * separate countdown coroutine with begin, tick and end callbacks.
 */
using System;
using System.Collections;
using UnityEngine;
using SoltaTo.PB.Proto;

public class TimeDataMgr : Singleton<TimeDataMgr>
{
    private Coroutine _secondEvent;
    private Coroutine _repeatEvent;
    private Coroutine _timerEvent;
    private Coroutine _updateEvent;
    public event SecondEvent OnSecondEvent; //一秒回调
    public event TimerEvent OnTimerEvent; //十分之一秒回调
    public event UpdateEvent OnUpdateEvent; //百分之一秒回调
    public event RepeatEvent OnRepeatEvent; //可设置重复回调的 重复回调

    private int _serverTime = 0;
    private float _intervalTime = 0;
    public int ServerTime
    {
        // For example, with _serverTime 1000, _intervalTime 50 and a realtime of 52.6, the result
        // is 1000 + round(2.6) = 1003.
        get { return _serverTime + Mathf.RoundToInt(UnityEngine.Time.realtimeSinceStartup - _intervalTime); }
    }

    private WaitForSeconds waitSecondTime = new WaitForSeconds(1f);
    private WaitForSeconds waitTimerTime = new WaitForSeconds(0.1f);
    /// <summary>
    /// WaitForSeconds can only resume on a frame, so this loop ticks at most once per frame.
    /// </summary>
    private WaitForSeconds waitUpdateTime = new WaitForSeconds(0.01f);
    /// <summary>
    /// All subscribers of OnRepeatEvent share this one interval. RepeatFunc replaces it, and the
    /// loop picks up the new value on its next wait.
    /// </summary>
    private WaitForSeconds waitRepeatTime = new WaitForSeconds(defautRepeatDuration);
    private WaitForEndOfFrame waitNextForFrame = new WaitForEndOfFrame();

    private const float defautRepeatDuration = 0.1f;

    public void Init()
    {
        _secondEvent = SingletonMB<CoroutineUtils>.Instance.StartCoroutine(CoroutineSecondEvent());
        _timerEvent = SingletonMB<CoroutineUtils>.Instance.StartCoroutine(CoroutineTimerEvent());
        _updateEvent = SingletonMB<CoroutineUtils>.Instance.StartCoroutine(CoroutineUpdateEvent());
        _repeatEvent = SingletonMB<CoroutineUtils>.Instance.StartCoroutine(CoroutineRepeatEvent());
        //time stamp
        var ts = System.DateTime.UtcNow - new DateTime(1970, 1, 1);
        // Seconds since the Unix epoch in UTC. Convert.ToInt32 rounds the fractional part.
        // _intervalTime is not changed here.
        _serverTime = Convert.ToInt32(ts.TotalSeconds);
    }

    //一秒回调协程
    private IEnumerator CoroutineSecondEvent()
    {
        while(true)
        {
            yield return waitSecondTime;
            if(OnSecondEvent != null)
                OnSecondEvent(ServerTime);
        }
    }

    private IEnumerator CoroutineRepeatEvent()
    {
        while(true)
        {
            yield return waitRepeatTime;
            if(OnRepeatEvent != null)
                OnRepeatEvent();
        }
    }

    //十分之一秒回调协程
    private IEnumerator CoroutineTimerEvent()
    {
        while(true)
        {
            yield return waitTimerTime;
            if(OnTimerEvent != null)
                OnTimerEvent(GetProgress);
        }
    }

    //百分之一秒回调协程
    private IEnumerator CoroutineUpdateEvent()
    {
        while(true)
        {
            yield return waitUpdateTime;
            if(OnUpdateEvent != null)
                OnUpdateEvent();
        }
    }

    public void SetServerTime(int serverTime)
    {
        // This branch runs only while both fields are still 0, which Init's seeding of _serverTime
        // prevents.
        if(_serverTime == 0 && _intervalTime == 0)
        {
            _serverTime = serverTime;
            _intervalTime = UnityEngine.Time.realtimeSinceStartup;
        }
        else
        {
            //对比客户端和服务器的间隔
            int intervalServerTime = serverTime - _serverTime;
            float intervalLocalTime = UnityEngine.Time.realtimeSinceStartup - _intervalTime;
            // The anchor moves only when server and local elapsed times differ by more than one
            // second. For example, an anchor of 1000 at realtime 50, then server 1010 at realtime
            // 58, gives 10 against 8. The gap of 2 causes the anchor to move to 1010 at 58.
            if(System.Math.Abs(intervalServerTime - intervalLocalTime) > 1)
            {
                Debuger.Log("本地与服务器时间有误差 进行时间校对-->误差={0}", (intervalServerTime - intervalLocalTime).ToString());
                _serverTime = serverTime;
                _intervalTime = UnityEngine.Time.realtimeSinceStartup;
            }
        }
    }

    public void GetProgress(ref TimeInfo timeInfo)
    {
        if(timeInfo == null)
            return;
        // For example, StartTime 1000, TotalTime 60 and ServerTime 1015 give a remaining time of
        // 45 and progress 15/60 = 0.25. Once the remaining time is 0 or less, only IsTimeEnd is
        // set, and RemainTime and TimeProgress keep their last values.
        int remainTime = timeInfo.StartTime + timeInfo.TotalTime - ServerTime;
        if(remainTime > 0)
        {
            timeInfo.RemainTime = remainTime;
            timeInfo.TimeProgress = (timeInfo.TotalTime - remainTime) * 1f / timeInfo.TotalTime;
            timeInfo.IsTimeEnd = false;
        }
        else
            timeInfo.IsTimeEnd = true;
    }

    public void DelayedExecute(float delayedTime, DelayedCallBack callback)
    {
        // A delay of zero or less runs the callback at once, on the caller's stack.
        if(delayedTime > 0)
        {
            WaitForSeconds time = new WaitForSeconds(delayedTime);
            SingletonMB<CoroutineUtils>.Instance.StartCoroutine(CoroutineDelayedEvent(time, callback));
        }
        else
        {
            callback();
        }
    }

    private IEnumerator CoroutineDelayedEvent(WaitForSeconds delayedTime, DelayedCallBack callback)
    {
        yield return delayedTime;
        callback();
    }

    public delegate void SecondEvent(int time);
    public delegate void TimerEvent(TimerProgress func);
    public delegate void UpdateEvent();
    public delegate void RepeatEvent();
    public delegate void DelayedCallBack();
    public delegate void TimerProgress(ref TimeInfo timeInfo);

    /// <summary>
    /// 重复回调 duration:重复间隔 , delay:多少秒后开始重复 destroy:几秒后销毁该重复
    /// </summary>
    public void RepeatFunc(RepeatEvent callback, float duration, float delay = 0f, float destroy = 0f)
    {
        // A non-positive duration is ignored, and nothing is subscribed.
        if(duration <= 0)
            return;
        delay = delay < 0 ? 0 : delay;
        destroy = destroy < 0 ? 0 : destroy;
        // This changes the interval for every repeat subscriber, not only for this callback.
        waitRepeatTime = new WaitForSeconds(duration);
        // Subscription happens after the delay. Removal is timed from this call, so a delay of 2
        // and a destroy of 5 remove the callback 7 seconds from now, 5 after it was added. A
        // destroy of 0 never removes it.
        DelayedExecute(delay, () => { OnRepeatEvent += callback; });
        if(destroy > 0)
            DelayedExecute(destroy + delay, () => { OnRepeatEvent -= callback; });
    }

    //下一帧执行
    public void ExecuteForNextFrame(DelayedCallBack callback)
    {
        SingletonMB<CoroutineUtils>.Instance.StartCoroutine(CoroutineForNextFrame(callback));
    }

    private IEnumerator CoroutineForNextFrame(DelayedCallBack callback)
    {
        // WaitForEndOfFrame resumes at the end of the current frame, after rendering.
        yield return waitNextForFrame;
        callback();
    }

    public override void OnDestroy()
    {
        // Only the four loops are stopped. Coroutines started by DelayedExecute,
        // ExecuteForNextFrame or Timer are not tracked and keep running.
        SingletonMB<CoroutineUtils>.Instance.StopCoroutine(_secondEvent);
        SingletonMB<CoroutineUtils>.Instance.StopCoroutine(_timerEvent);
        SingletonMB<CoroutineUtils>.Instance.StopCoroutine(_updateEvent);
        SingletonMB<CoroutineUtils>.Instance.StopCoroutine(_repeatEvent);
        _secondEvent = null;
        _timerEvent = null;
        _updateEvent = null;
        _repeatEvent = null;
        base.OnDestroy();
    }
}


/// <summary>
/// 时间数据类
/// </summary>
public class TimeInfo
{
    public TimeInfo() { }

    public TimeInfo(Progress progress)
    {
        SetTime(progress);
    }

    public TimeInfo(LineProgress progress)
    {
        SetLineTime(progress);
    }

    /// <summary>开始时间戳</summary>
    public int StartTime { get; set; }
    /// <summary>总时间</summary>
    public int TotalTime { get; set; }
    /// <summary>进度时间</summary>
    public int PassTime { get; set; }
    /// <summary>剩余时间</summary>
    public int RemainTime { get; set; }
    /// <summary>时间进度</summary>
    public float TimeProgress { get; set; }
    /// <summary>时间是否结束</summary>
    public bool IsTimeEnd { get; set; }

    /// <summary>
    /// 时间赋值
    /// </summary>
    /// <param name="progress"></param>
    public void SetTime(Progress progress)
    {
        if(progress != null)
        {
            StartTime = progress.begin_time;
            TotalTime = progress.total_time;
            PassTime = progress.pass_time;
        }
    }

    /// <summary>
    /// 时间赋值
    /// </summary>
    /// <param name="progress"></param>
    public void SetLineTime(LineProgress progress)
    {
        if(progress != null)
        {
            // LineProgress carries only the elapsed time, so the start is worked back from the
            // current clock. ServerTime 2000 and pass_time 30 give a StartTime of 1970.
            StartTime = Singleton<TimeDataMgr>.Instance.ServerTime - progress.pass_time;
            TotalTime = progress.total_time;
            PassTime = progress.pass_time;
        }
    }

}

/// <summary>
/// 定时器数据
/// </summary>
public class TimerInfo
{
    /// <summary>总时间 (S)</summary>
    /// <remarks>100S</remarks>
    public float TotalTime { get; set; }
    /// <summary>间隔时间 (S)</summary>
    /// <remarks>0.01S</remarks>
    public float IntervalTime { get; set; }
    /// <summary>剩余时间 (S)</summary>
    public float RemainTime { get; set; }
    /// <summary>时间进度</summary>
    public float TimeProgress { get; set; }

}

/// <summary>
/// 定时器
/// </summary>
/// <example>var timer =  new Timer(1f, 0.01f);</example>
public class Timer
{
    /// <summary> 定时器开始回调</summary>
    public Action<TimerInfo> TimerBgn;
    /// <summary> 定时器期间回调</summary>
    public Action<TimerInfo> TimerIng;
    /// <summary> 定时器结束回调</summary>
    public Action<TimerInfo> TimerEnd;
    /// <summary> 定时器 间隔时间</summary>
    private WaitForSeconds waitTimer;
    /// <summary> 强制定时器停止</summary>
    private bool isStop;
    private bool disposedValue;
    /// <summary> 定时器数据</summary>
    private TimerInfo timerInfo = new TimerInfo();

    /// <summary>
    /// Starts no coroutine, so the callbacks of a Timer built this way are never called.
    /// </summary>
    public Timer() { }

    /// <summary>
    /// 创建一个定时器
    /// </summary>
    /// <param name="totalTime">总时间：测量单位（S）</param>
    /// <param name="intervalTime">间隔时间：测量单位（S）</param>
    public Timer(float totalTime, float intervalTime)
    {
        timerInfo.TotalTime = totalTime;
        timerInfo.IntervalTime = intervalTime;
        waitTimer = new WaitForSeconds(intervalTime);
        // The coroutine starts inside the constructor. It waits one frame before its first
        // callback, so handlers assigned right after the constructor returns are still called.
        SingletonMB<CoroutineUtils>.Instance.StartCoroutine(UpdateTimer());
    }

    private System.Collections.IEnumerator UpdateTimer()
    {
        yield return null;
        timerInfo.RemainTime = timerInfo.TotalTime;
        if(TimerBgn != null)
            TimerBgn(timerInfo);
        // Stop takes effect only after the current wait ends, and TimerEnd is still called. With a
        // total of 1 and an interval of 0.25, TimerIng runs four times, seeing progress 0, 0.25,
        // 0.5 and 0.75. Float steps can leave a small remainder and add one more pass.
        while(!isStop && timerInfo.RemainTime > 0)
        {
            if(TimerIng != null)
                TimerIng(timerInfo);
            yield return waitTimer;
            timerInfo.RemainTime -= timerInfo.IntervalTime;
            // A TotalTime of 0 never reaches this line, because the loop's RemainTime > 0 test
            // fails at the start.
            timerInfo.TimeProgress = (timerInfo.TotalTime - timerInfo.RemainTime) / timerInfo.TotalTime;
        }

        if(TimerEnd != null)
            TimerEnd(timerInfo);

        // The callbacks and timerInfo are cleared after the end, so this Timer object does not run
        // again.
        TimerBgn = null;
        TimerIng = null;
        TimerEnd = null;
        timerInfo = null;
        waitTimer = null;
    }

    public void Stop()
    {
        isStop = true;
    }


}
