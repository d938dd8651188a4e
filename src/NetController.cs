/*
 * Manages the client's sockets through NetMgr. InitSocket connects to the login or game server,
 * remembers the login address, and starts a heartbeat once the game socket is up. Heartbeat ticks
 * run on a worker timer but are handed to the main thread, where OnHeartbeat sends a request or,
 * if OnHeartbeatResp has gone quiet too long, treats the game socket as lost. A lost game socket
 * starts Reconnect through the login server, up to MaxReconnectCount tries; CheckReconnect or
 * CloseReconnect end that state.
 */
using System;
using System.Threading;
using SoltaTo.Net;

public enum NetErrorType
{
    ConnectTimeOut,
    ReconnectFail,
}

/// <summary>
/// 网络控制: 连接, 心跳, 断线重连, 关闭
/// </summary>
public class NetController : Singleton<NetController>
{
    /// <summary>
    /// Milliseconds: a heartbeat every 10 s, the link counts as lost after 30 s without a response,
    /// and a failed reconnect retries after 3 s.
    /// </summary>
    private const int HeartbeatInterval = 10000;
    private const int HeartbeatTimeOut = 30000;
    private const int ReconnectInterval = 3000;
    private const int MaxReconnectCount = 3;

    private string _loginIP;
    private int _loginPort;
    private System.Threading.Timer _heartbeatTimer;
    private DateTime _lastHeartbeatResp;
    private bool _isReconnecting;
    private int _reconnectCount;

    public NetController()
    {
        Singleton<NetMgr>.Instance.onReceive += OnReceive;
        Singleton<NetMgr>.Instance.onDisconnect += OnDisconnect;
    }

    public void InitSocket(ConnectType type, string ip, int port, Action<bool> callback)
    {
        if (type == ConnectType.Login)
        {
            // Kept so Reconnect can dial the login server again after the game socket drops.
            _loginIP = ip;
            _loginPort = port;
        }
        Singleton<NetMgr>.Instance.Connect(type, ip, port, (isConnect) =>
        {
            if (isConnect)
            {
                // Only the game socket gets a heartbeat; a login connection does not.
                if (type == ConnectType.Game)
                    StartHeartbeat();
            }
            else if (_isReconnecting)
            {
                // While reconnecting, a failed connect schedules the next Reconnect instead of
                // showing the timeout tip; the caller's callback still runs below.
                Delay(ReconnectInterval, Reconnect);
            }
            else
            {
                AppFacade.Instance.SendNotification("NET_ERROR_TIPS", NetErrorType.ConnectTimeOut);
            }
            if (callback != null)
                callback(isConnect);
        });
    }

    /// <summary>
    /// 登陆服返回时用消息头的服务器时间
    /// </summary>
    public void SetServerTime()
    {
        Singleton<TimeMgr>.Instance.SetServerTime(Singleton<NetMgr>.Instance.ServerTime);
    }

    public void OnHeartbeatResp()
    {
        _lastHeartbeatResp = DateTime.Now;
    }

    /// <summary>
    /// 进入游戏后: isReconnect tells whether this login came from a reconnect, which then ends.
    /// </summary>
    public void CheckReconnect(Action<bool> callback)
    {
        // Read before CloseReconnect clears the flag, so the callback learns whether this login
        // came from a reconnect.
        bool isReconnect = _isReconnecting;
        if (isReconnect)
            CloseReconnect(true);
        if (callback != null)
            callback(isReconnect);
    }

    /// <summary>
    /// 结束重连; a reconnect that did not succeed also closes the sockets.
    /// </summary>
    public void CloseReconnect(bool isSuccess)
    {
        _isReconnecting = false;
        _reconnectCount = 0;
        AppFacade.Instance.SendNotification("HIDE_RECONNECT");
        if (!isSuccess)
            CloseAllSocket();
    }

    public void CloseAllSocket()
    {
        _isReconnecting = false;
        StopHeartbeat();
        Singleton<NetMgr>.Instance.CloseAll();
    }

    private void OnReceive(ProtoHead head, bool isResponse)
    {
        if (isResponse)
            AppFacade.Instance.SendNotification("HIDE_WAITING");
        if (head.ErrorCode != 0)
            AppFacade.Instance.SendNotification("NET_ERROR_CODE", (int)head.ErrorCode);
    }

    /// <summary>
    /// The login server may close its socket once it has answered; a lost game socket is reconnected
    /// through the login server.
    /// </summary>
    private void OnDisconnect(ConnectType type)
    {
        if (type != ConnectType.Game)
            return;
        StopHeartbeat();
        // A second disconnect during a reconnect does not reset the attempt count or start a
        // parallel chain.
        if (!_isReconnecting)
        {
            _isReconnecting = true;
            _reconnectCount = 0;
            Reconnect();
        }
    }

    private void Reconnect()
    {
        if (!_isReconnecting)
            return;
        // With the count starting at 0, calls make attempts 1, 2 and 3; the fourth call sees 3,
        // closes all sockets and reports ReconnectFail.
        if (_reconnectCount >= MaxReconnectCount)
        {
            CloseReconnect(false);
            AppFacade.Instance.SendNotification("NET_ERROR_TIPS", NetErrorType.ReconnectFail);
            return;
        }
        _reconnectCount++;
        AppFacade.Instance.SendNotification("SHOW_RECONNECT", _reconnectCount);
        // Reconnects via the login server; a failed connect returns to Reconnect through
        // InitSocket's delayed retry.
        InitSocket(ConnectType.Login, _loginIP, _loginPort, (isConnect) =>
        {
            if (isConnect)
                BaseProxy<ConnectProxy>.Instance.SendReconnectLoginServerReq();
        });
    }

    private void StartHeartbeat()
    {
        StopHeartbeat();
        _lastHeartbeatResp = DateTime.Now;
        // The first tick comes one interval after start; the reset timestamp above keeps that tick
        // from timing out at once.
        _heartbeatTimer = new System.Threading.Timer((state) => ThreadHelper.Instance.MainThreadCallBack(OnHeartbeat, null), null, HeartbeatInterval, HeartbeatInterval);
    }

    private void StopHeartbeat()
    {
        if (_heartbeatTimer != null)
        {
            _heartbeatTimer.Dispose();
            _heartbeatTimer = null;
        }
    }

    private void OnHeartbeat(object arg)
    {
        // Drops a tick that was already queued for the main thread when StopHeartbeat ran.
        if (_heartbeatTimer == null)
            return;
        // E.g. last response at 0 s: the ticks at 10 and 20 s send requests, and the first tick
        // past 30 s closes the game socket.
        if ((DateTime.Now - _lastHeartbeatResp).TotalMilliseconds > HeartbeatTimeOut)
        {
            Singleton<NetMgr>.Instance.Close(ConnectType.Game);
            // Called directly so the reconnect starts here; the _isReconnecting guard keeps a
            // repeat call from restarting it.
            OnDisconnect(ConnectType.Game);
            return;
        }
        BaseProxy<ConnectProxy>.Instance.SendHeartbeatReq();
    }

    private void Delay(int milliseconds, Action action)
    {
        System.Threading.Timer timer = null;
        // A one-shot timer (period Infinite) that disposes itself and runs the action on the main
        // thread.
        timer = new System.Threading.Timer((state) =>
        {
            timer.Dispose();
            ThreadHelper.Instance.MainThreadCallBack((arg) => action(), null);
        }, null, milliseconds, Timeout.Infinite);
    }
}
