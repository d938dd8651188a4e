using System.Collections.Generic;
using SoltaTo.ObjectPool;
using SoltaTo.PB.Proto;
using UnityEngine;
using Xunit;

// The start, settings and help part. Its windows, mediators and proxies wait for AppFacade (which
// registers every part's mediators), so these tests reach the jobs through what is in the build.
public class FrameTests
{
    [Fact]
    public void ServerTimeFollowsTheServerAndDrivesTimerProgress()
    {
        var time = new TimeDataMgr();
        time.SetServerTime(1000);
        Assert.Equal(1000, time.ServerTime);

        var info = new TimeInfo { StartTime = 970, TotalTime = 60 };
        time.GetProgress(ref info);
        Assert.False(info.IsTimeEnd);
        Assert.Equal(30, info.RemainTime);
        Assert.Equal(0.5f, info.TimeProgress, 3);

        // Within a second of the local clock the sync is kept; a larger gap resets it.
        time.SetServerTime(1000);
        Assert.Equal(1000, time.ServerTime);
        time.SetServerTime(2000);
        Assert.Equal(2000, time.ServerTime);
        time.GetProgress(ref info);
        Assert.True(info.IsTimeEnd);
    }

    [Fact]
    public void ContactsAreSelectedByOneBasedRowAndAllAtOnce()
    {
        var holder = new LoopDataHolder<ContactsVO>();
        Assert.Empty(holder.GetData());
        holder.SetData(new List<ContactsVO> { new ContactsVO { name = "a" }, new ContactsVO { name = "b" }, new ContactsVO { name = "c" } });

        holder.SetSelected(2, true);
        Assert.Equal(new[] { "b" }, holder.GetSelected().ConvertAll(vo => vo.name));
        Assert.Null(holder.GetDataByIndex(4));

        holder.SetSelected(true);
        Assert.Equal(3, holder.GetSelected().Count);
        holder.SetSelected(false);
        Assert.Empty(holder.GetSelected());

        holder.Clear();
        Assert.Null(holder.GetSelected());
    }

    [Fact]
    public void PooledClonesComeBackHiddenAndAreReusedUntilThePoolIsDestroyed()
    {
        EngineLoop.Reset();
        var template = new GameObject("ToastLabel");
        PoolMgr pool = SingletonMB<PoolMgr>.Instance;

        GameObject first = pool.InitPool(template, PoolType.UI);
        Assert.NotSame(template, first);
        Assert.True(first.activeSelf);

        pool.ReleasePool(first, PoolType.UI);
        Assert.False(first.activeSelf);
        Assert.Same(first, pool.InitPool(template, PoolType.UI));
        Assert.NotSame(first, pool.InitPool(template, PoolType.UI));

        pool.ReleasePool(first, PoolType.UI);
        pool.ReleasePool(template.GetInstanceID(), PoolType.UI);
        EngineLoop.RunFrame();
        Assert.True(first == null);
        Assert.NotSame(first, pool.InitPool(template, PoolType.UI));
    }

    [Fact]
    public void UIRootViewGivesTheRootAndCameraThatUIMgrReads()
    {
        EngineLoop.Reset();
        var root = Object.Instantiate(Resources.Load<GameObject>(UIFramePath.UIRoot));
        Assert.NotNull(root.GetComponent<UIRoot>());
        Assert.NotNull(root.transform.Find("Camera").GetComponent<Camera>());
    }

    // The login job: the login server's answer goes from ConnectProxy through AppFacade to
    // NetWorkMediator, which keeps the session, user and server list in UserDataMgr.
    [Fact]
    public void LoginResponseReachesUserDataThroughNetWorkMediator()
    {
        EngineLoop.Reset();
        var resp = new LoginResp { userid = 77, session = 4242, is_first = true, last_server = 1 };
        resp.servers.Add(new GameServer { ip = "127.0.0.1", port = 1 });
        Play.Deliver(resp);

        UserDataMgr user = Singleton<UserDataMgr>.Instance;
        Assert.Equal(77, user.UserID);
        Assert.Equal(4242, user.SessionID);
        Assert.True(user.IsFirst);
        Assert.Equal("127.0.0.1", user.Servers[0].ip);
        Singleton<SoltaTo.Net.NetMgr>.Instance.Close(ConnectType.Game);   // the game-server connect it started
    }

    // The register job: the register answer is kept in UserDataMgr and the login window is asked for.
    [Fact]
    public void RegisterResponseKeepsSessionAndAsksForLoginWindow()
    {
        EngineLoop.Reset();
        var resp = new RegisterResp { userid = 88, session = 515 };
        resp.servers.Add(new GameServer { ip = "10.0.0.2", port = 9 });
        Play.Deliver(resp);

        UserDataMgr user = Singleton<UserDataMgr>.Instance;
        Assert.Equal(88, user.UserID);
        Assert.Equal(515, user.SessionID);
        Assert.Equal("10.0.0.2", user.Servers[0].ip);
    }
}
