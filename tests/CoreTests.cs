/*
 * Exercises the core services: the global event manager, coroutine and threaded ("Ninja") tasks,
 * the quantity slider, ThreadHelper, TimeMgr timers and BatchLoader. Most tests call
 * EngineLoop.Reset and then drive frames by hand with EngineLoop.RunFrame, so engine-side updates
 * happen only when a test asks for them. Tests that wait on another thread poll with 2 ms sleeps,
 * giving up after 500 tries. The event manager, ThreadHelper and BatchLoader are reached as
 * process-wide singletons, so each test uses its own event name, work key or URL.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using CielaSpike;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void GlobalEventReachesHandlersOfItsSignatureUntilRemoved()
    {
        var received = new List<int>();
        Callback<int> handler = v => received.Add(v);
        GlobalEventMgr events = Singleton<GlobalEventMgr>.Instance;

        events.AddListener<int>("core_test_level", handler);
        // Only broadcasts whose argument matches the listener's int signature reach it. The
        // no-argument and string broadcasts are skipped, and the 8 comes after RemoveListener, so
        // received is exactly [7].
        events.Broadcast("core_test_level", 7);
        events.Broadcast("core_test_level");
        events.Broadcast("core_test_level", "7");
        events.RemoveListener<int>("core_test_level", handler);
        events.Broadcast("core_test_level", 8);

        Assert.Equal(new[] { 7 }, received);
    }

    /// <summary>
    /// Logs 1, 2 and 3, yielding after each one, so it needs three resumes plus one more to finish.
    /// </summary>
    static IEnumerator Steps(List<int> log)
    {
        for (int i = 1; i <= 3; i++)
        {
            log.Add(i);
            yield return null;
        }
    }

    [Fact]
    public void CoroutineTaskRunsPausesAndReportsHowItEnded()
    {
        EngineLoop.Reset();
        // The test later checks that this component became the SingletonMB<TaskMgr> instance.
        var host = new GameObject("Main").AddComponent<TaskMgr>();
        var log = new List<int>();
        var endings = new List<bool>();
        var task = new CoroutineTask(Steps(log));
        task.Finished += manual => endings.Add(manual);

        // Although the pause comes before any frame, whilePaused is asserted to be 1: one step
        // runs, and the other two wait for Unpause.
        task.Pause();
        for (int i = 0; i < 3; i++) EngineLoop.RunFrame();
        int whilePaused = log.Count;
        task.Unpause();
        // Six frames are more than the remaining steps and the final resume need.
        for (int i = 0; i < 6; i++) EngineLoop.RunFrame();

        Assert.Equal(1, whilePaused);
        Assert.Equal(new[] { 1, 2, 3 }, log);
        // Finished reports false for a run that ended by itself.
        Assert.Equal(new[] { false }, endings);
        Assert.False(task.Running);
        Assert.Same(host, SingletonMB<TaskMgr>.Instance);

        var stopped = new CoroutineTask(Steps(new List<int>()));
        stopped.Finished += manual => endings.Add(manual);
        // Stopped before any frame; Finished then reports true for a manual end.
        stopped.Stop();
        EngineLoop.RunFrame();
        Assert.Equal(new[] { false, true }, endings);
    }

    [Fact]
    public void NinjaTaskRunsOffTheMainThreadExceptBetweenJumps()
    {
        EngineLoop.Reset();
        int mainThread = Thread.CurrentThread.ManagedThreadId;
        var threads = new List<int>();
        // Each step records its thread. The first and last steps run on a worker thread. The
        // middle one runs after JumpToUnity on the main thread, which only happens when RunFrame
        // is called.
        IEnumerator Work()
        {
            lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId);
            yield return Ninja.JumpToUnity;
            lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId);
            yield return Ninja.JumpBack;
            lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId);
        }

        SingletonMB<CoroutineUtils>.Instance.StartCoroutineAsync(Work());
        // Stops early once all three threads are recorded. The lock guards the list that the
        // worker thread also writes.
        for (int i = 0; i < 500 && threads.Count < 3; i++)
        {
            EngineLoop.RunFrame();
            Thread.Sleep(2);
        }

        Assert.Equal(3, threads.Count);
        Assert.NotEqual(mainThread, threads[0]);
        Assert.Equal(mainThread, threads[1]);
        Assert.NotEqual(mainThread, threads[2]);
    }

    [Fact]
    public void QuantitySliderMapsItsBarToWholeNumbersInRange()
    {
        EngineLoop.Reset();
        var root = new GameObject("CommonSlider");
        var bar = new GameObject("Slider").AddComponent<UISlider>();
        bar.transform.SetParent(root.transform, false);
        var slider = root.AddComponent<CommonSliderCmp>();
        var reported = new List<int>();
        slider.OnSliderChanging += reported.Add;

        slider.SetMaxValue(11);
        slider.SetMinValue(1);
        // A default of 20, above the maximum, comes out as 11, which puts the bar at 1f.
        slider.SetDefaultValue(20);
        Assert.Equal(11, slider.CurrentValue);
        Assert.Equal(1f, bar.value);

        EngineLoop.RunFrame(); // the bar starts: as in NGUI, only a started bar reports a change
        // Half the bar maps to 1 + 0.5 × (11 − 1) = 6; reported holds 11 from the default, then 6.
        bar.value = 0.5f;
        Assert.Equal(6, slider.CurrentValue);
        Assert.Equal(new[] { 11, 6 }, reported);
    }

    [Fact]
    public void ThreadHelperRunsWorkOffTheMainThreadAndItsCallbackOnUpdate()
    {
        int mainThread = Thread.CurrentThread.ManagedThreadId;
        int workThread = mainThread;
        object endArgs = null;
        // The work records its thread, and the end callback stores the argument "done" it is
        // handed.
        ThreadHelper.Instance.RunAsync("core_test_work", args => workThread = Thread.CurrentThread.ManagedThreadId, null,
            args => endArgs = args, "done");

        // The callback runs only inside Update, so the loop calls Update itself until endArgs is
        // set.
        for (int i = 0; i < 500 && endArgs == null; i++)
        {
            Thread.Sleep(2);
            ThreadHelper.Instance.Update();
        }

        Assert.Equal("done", endArgs);
        Assert.NotEqual(mainThread, workThread);
        Assert.True(ThreadHelper.Instance.IsOver("core_test_work"));
    }

    // Work that throws is over too, but its callback, which would take the work as done, does not run.
    [Fact]
    public void ThreadHelperRunsNoCallbackForWorkThatThrew()
    {
        bool called = false;
        ThreadHelper.Instance.RunAsync("core_test_throw", args => { throw new System.InvalidOperationException("work failed"); }, null,
            args => called = true, null);

        // First waits for the key to be over without calling Update, then calls Update 20 times so
        // that any callback would have had its chance.
        for (int i = 0; i < 500 && !ThreadHelper.Instance.IsOver("core_test_throw"); i++)
            Thread.Sleep(2);
        for (int i = 0; i < 20; i++)
        {
            Thread.Sleep(2);
            ThreadHelper.Instance.Update();
        }

        Assert.True(ThreadHelper.Instance.IsOver("core_test_throw"));
        Assert.False(called);
    }

    // A one-shot timer calls back once and then leaves TimeMgr's timers, as a closed one does.
    [Fact]
    public void OneShotTimerFiresOnceThenLeavesTheTimers()
    {
        EngineLoop.Reset();
        var timers = new TimeMgr();
        // Reads the private _timerList by reflection to check that the fired timer has left it.
        var list = (IList)typeof(TimeMgr).GetField("_timerList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(timers);
        int fired = 0;
        timers.ScheduleOnce(() => fired++, 0.01f);

        for (int i = 0; i < 500 && fired == 0; i++)
        {
            Thread.Sleep(2);
            timers.OnUpdate();
        }
        // A further update after the firing one, so the check covers both its removal and that it
        // fires no second time.
        timers.OnUpdate();

        Assert.Equal(1, fired);
        Assert.Empty(list);
    }

    // Cancelling a batch stops the loads still under way: a reply that comes later reaches no one.
    [Fact]
    public void CancelledBatchStopsTheLoadsStillUnderWay()
    {
        EngineLoop.Reset();
        // Port 0 lets the OS pick a free port; the listener never accepts or answers, so the load
        // stays under way.
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        string url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/batch";
        int calls = 0;
        BatchLoader batch = Singleton<BatchLoader>.Instance;
        batch.LoadRes(new List<string> { url }, (res, result) => calls++, LoadType.Binary);
        Assert.True(Singleton<ResourceMgr>.Instance.downloadingRes.ContainsKey(url));

        batch.CancelLoad();
        // A marker request to the same URL: once it completes after the listener stops, a
        // still-live load would also have ended, so calls staying 0 shows the cancelled load
        // reported nothing.
        var probe = new WWW(url);
        listener.Stop();
        for (int i = 0; i < 500 && !probe.isDone; i++)
        {
            Thread.Sleep(2);
            EngineLoop.RunFrame();
        }
        EngineLoop.RunFrame();

        Assert.False(Singleton<ResourceMgr>.Instance.downloadingRes.ContainsKey(url));
        Assert.Equal(0, calls);
    }

    // A batch with a path that cannot be read reports LoadFailed, passing the resources that loaded.
    [Fact]
    public void BatchWithAnUnreadablePathReportsLoadFailed()
    {
        EngineLoop.Reset();
        // One file is written, and the other path is never created.
        string folder = System.IO.Directory.CreateTempSubdirectory().FullName;
        string found = System.IO.Path.Combine(folder, "found.bytes"), missing = System.IO.Path.Combine(folder, "missing.bytes");
        System.IO.File.WriteAllText(found, "data");
        List<AssetResource> loaded = null;
        LoadResult? result = null;
        BatchLoader batch = Singleton<BatchLoader>.Instance;
        // The result is asserted with no frames run, so for these local paths the batch reports
        // within the LoadRes call.
        batch.LoadRes(new List<string> { found, missing }, (res, r) => { loaded = res; result = r; }, LoadType.Binary);

        Assert.Equal(LoadResult.LoadFailed, result);
        Assert.Equal(new[] { found }, loaded.ConvertAll(res => res.path));
        Assert.Equal(new[] { missing }, batch.errorLst);
        System.IO.Directory.Delete(folder, true);
    }
}
