using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using GameServerStandIn;
using PureMVC.Interfaces;
using PureMVC.Patterns.Mediator;
using SoltaTo.Net;
using SoltaTo.PB.Proto;
using UnityEngine;
using Xunit;

public class NetTests
{
    // What ThreadHelperLoop does each frame, until the condition holds.
    static void Pump(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        // The ten-second cap makes a missing answer fail the assert below instead of hanging the
        // run.
        while (!done() && watch.ElapsedMilliseconds < 10000)
        {
            ThreadHelper.Instance.Update();
            // The sleep gives the socket thread time to receive between updates.
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    static void Connect(NetMgr net, int port)
    {
        // This stays null until the callback runs, so the pump can tell "no answer yet" from a
        // failed connect.
        bool? connected = null;
        net.Connect(ConnectType.Game, IPAddress.Loopback.ToString(), port, ok => connected = ok);
        Pump(() => connected != null);
        Assert.True(connected);
    }

    [Fact]
    public void RequestGetsTheResponseAndPushesTheServerReadFromItsFolder()
    {
        Server server = Play.Server(("GetRoleNameResp", "{\"name\": \"Lord Ash\"}"), ("pushes", "{\"GetRoleNameReq\": [\"CheckUpgradeResp\"]}"),
            ("CheckUpgradeResp", "{\"version\": 7, \"files\": [{\"url\": \"a\"}, {\"url\": \"b\"}]}"));
        var net = new NetMgr();
        GetRoleNameResp resp = null;
        CheckUpgradeResp push = null;
        int mainThread = Environment.CurrentManagedThreadId, callbackThread = 0;
        // The callback records its thread, so the test can show the response was handed to the
        // main thread, not the socket's.
        net.AddMapping<GetRoleNameReq, GetRoleNameResp>(r => { resp = r; callbackThread = Environment.CurrentManagedThreadId; });
        net.AddPushListen<CheckUpgradeResp>(p => push = p);
        Connect(net, server.Port);

        net.SendRequest(new GetRoleNameReq { career = 1 }, ConnectType.Game);
        // Only the push is waited for; resp is read afterwards, so the test counts on the response
        // being dispatched no later than the push.
        Pump(() => push != null);
        Assert.Equal("Lord Ash", resp.name);
        Assert.Equal(mainThread, callbackThread);
        Assert.Equal(7, push.version);
        Assert.Equal("b", push.files[1].url);
        Assert.True(net.ServerTime > 0);
        net.CloseAll();
        server.Stop();
    }

    [Fact]
    public void ErrorCodeSkipsTheCallbackAndALostSocketIsReported()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for the
        // connect.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var net = new NetMgr();
        bool called = false;
        int errorCode = 0;
        ConnectType? lost = null;
        net.AddMapping<GetRoleNameReq, GetRoleNameResp>(r => called = true);
        // onReceive sees every head, including ones carrying an error code, which the mapped
        // callback never gets.
        net.onReceive = (head, isResponse) => errorCode = head.ErrorCode;
        net.onDisconnect = type => lost = type;
        Connect(net, ((IPEndPoint)listener.LocalEndpoint).Port);

        // Disposing the accepted client at the end of the block closes the socket; this is the
        // loss that NetMgr must report as a disconnect.
        using (TcpClient client = listener.AcceptTcpClient())
        {
            // The body is a valid response, so the callback is skipped only because of the error
            // code 12.
            byte[] frame = NetMgr.Pack(new ProtoHead { ErrorCode = 12 }, new GetRoleNameResp { name = "x" });
            Assert.Equal(15, NetMgr.HeadSize);
            // The frame's first two bytes, read as Int16, equal the whole frame length, head
            // included.
            Assert.Equal(frame.Length, BitConverter.ToInt16(frame, 0));
            client.GetStream().Write(frame, 0, frame.Length);
        }
        Pump(() => lost != null);
        Assert.Equal(12, errorCode);
        Assert.False(called);
        Assert.Equal(ConnectType.Game, lost);
        Assert.False(net.IsConnected(ConnectType.Game));
        listener.Stop();
    }

    // Catches the notification that ConnectProxy raises with the login server's answer.
    class LoginRespCatcher : Mediator
    {
        public LoginResp resp;
        public LoginRespCatcher() : base("LoginRespCatcher") { }
        public override IList<string> ListNotificationInterests() { return new List<string> { "CONN_LOGIN_SERVER_RESP" }; }
        public override void HandleNotification(INotification notification) { notification.Receive<LoginResp>(r => resp = r); }
    }

    [Fact]
    public void LoginRequestOfConnectProxyGetsTheServersLoginResp()
    {
        Server server = Play.Server(("LoginResp", "{\"userid\": 4321, \"session\": 987, \"is_first\": true, \"last_server\": 3}"));
        EngineLoop.Reset();
        // Reset destroyed the host that ThreadHelper made on first use (in the game it outlives scene loads).
        new GameObject("_Theard").AddComponent<ThreadHelperLoop>();
        var catcher = new LoginRespCatcher();
        AppFacade.Instance.RegisterMediator(catcher);
        bool? connected = null;
        var watch = Stopwatch.StartNew();
        // The login request is sent only once the connect succeeds. A failed connect sets
        // connected to false, which ends the wait loop below.
        NetController.Instance.InitSocket(ConnectType.Login, IPAddress.Loopback.ToString(), server.Port, ok =>
        {
            connected = ok;
            if (ok)
                BaseProxy<ConnectProxy>.Instance.SendConnectLoginServerReq(new AccountVO { UserName = "ash", PassWord = "pw" });
        });
        while (catcher.resp == null && connected != false && watch.ElapsedMilliseconds < 10000)
        {
            EngineLoop.RunFrame();
            Thread.Sleep(5);
        }
        // Cleanup comes before the asserts, so a failing test still removes its mediator and
        // closes its sockets before later tests run.
        AppFacade.Instance.RemoveMediator("LoginRespCatcher");
        NetController.Instance.CloseAllSocket();
        server.Stop();
        Assert.True(connected);
        Assert.Equal(4321, catcher.resp.userid);
        Assert.Equal(987, catcher.resp.session);
        Assert.True(catcher.resp.is_first);
        Assert.Equal(3, catcher.resp.last_server);
    }

    class ErrorCodeCatcher : Mediator
    {
        public int code;
        public ErrorCodeCatcher() : base("ErrorCodeCatcher", null) { }
        public override IList<string> ListNotificationInterests() { return new List<string> { "NET_ERROR_CODE" }; }
        public override void HandleNotification(INotification notification) { notification.Receive<int>(c => code = c); }
    }

    [Fact]
    public void MonthCardPurchaseIsAnsweredUnpaid()
    {
        Server server = Play.Server();
        EngineLoop.Reset();
        new GameObject("_Theard").AddComponent<ThreadHelperLoop>();
        var catcher = new ErrorCodeCatcher();
        AppFacade.Instance.RegisterMediator(catcher);
        // Starting from unpaid lets the last assert show that the error answer did not mark the
        // month card as bought.
        Singleton<GiftBagDataMgr>.Instance.monthCardInfo.isBuy = 0;
        bool? connected = null;
        var watch = Stopwatch.StartNew();
        NetController.Instance.InitSocket(ConnectType.Game, IPAddress.Loopback.ToString(), server.Port, ok =>
        {
            connected = ok;
            if (ok)
                BaseProxy<GiftBagProxy>.Instance.SendBuyMonthCardReq();
        });
        // The code stays 0 until the error notification arrives.
        while (catcher.code == 0 && connected != false && watch.ElapsedMilliseconds < 10000)
        {
            EngineLoop.RunFrame();
            Thread.Sleep(5);
        }
        AppFacade.Instance.RemoveMediator("ErrorCodeCatcher");
        NetController.Instance.CloseAllSocket();
        server.Stop();
        Assert.True(connected);
        Assert.NotEqual(0, catcher.code);
        Assert.Equal(0, Singleton<GiftBagDataMgr>.Instance.monthCardInfo.isBuy);
    }
}
