/*
 * Wraps the login and game-server protocol messages. Each public Send method builds a request and
 * hands it to SendRequest on either the login or the game connection. OnRegister pairs each
 * request type with its reply handler. The handlers do no processing: each republishes its reply
 * as a named AppFacade notification, which NetWorkMediator picks up to run the next step of the
 * login chain. The only state kept is the last AccountVO passed to SendConnectLoginServerReq, so
 * that a reconnect can resend the same credentials.
 */
using SoltaTo.PB.Proto;

public class ConnectProxy : BaseProxy<ConnectProxy>
{
    /// <summary>
    /// Set only by SendConnectLoginServerReq, and null until the first login request; while it is
    /// null, SendReconnectLoginServerReq does nothing.
    /// </summary>
    private AccountVO _accountVO;

    public override void OnRegister()
    {
        base.OnRegister();
        // Each AddMapping pairs a request type with the handler for its reply; KickOutPush is
        // registered separately with AddPushListen because it arrives without any request.
        AddMapping<LoginReq, LoginResp>(HandleConnectLoginServerResp);
        AddMapping<RegisterReq, RegisterResp>(HandleRegisterResp);

        AddMapping<ConnectGameServerReq, ConnectGameServerResp>(HandleConnectGameServerResp);
        AddMapping<EnterGameServerReq, EnterGameServerResp>(HandleEnterGameResp);
        AddMapping<EnterSceneReadyReq, EnterSceneReadyResp>(HandleEnterSceneReadyResp);

        AddMapping<HeartbeatReq, HeartbeatResp>(HandleHeartbeatResp);
        AddPushListen<KickOutPush>(HandleKickOutPush);
    }

    /// <summary>
    /// 发送连接登陆服务器请求
    /// </summary>
    /// <param name="vo"></param>
    public void SendConnectLoginServerReq(AccountVO vo)
    {
        // Stored before sending so that SendReconnectLoginServerReq can later replay the same
        // account through this method.
        _accountVO = vo;
        LoginReq req = new LoginReq();
        req.username = vo.UserName;
        req.password = vo.PassWord;
        SendRequest(req, ConnectType.Login);
    }

    public void SendReconnectLoginServerReq()
    {
        // With no earlier login there are no stored credentials, so the reconnect is skipped
        // silently and nothing is sent.
        if (_accountVO != null)
        {
            SendConnectLoginServerReq(_accountVO);
        }
    }

    /// <summary>
    /// 处理连接服返回
    /// </summary>
    /// <param name="resp"></param>
    private void HandleConnectLoginServerResp(LoginResp resp)
    {
        // Republishes the raw reply; NetWorkMediator reads it, takes the first listed game server
        // and opens the game socket.
        AppFacade.Instance.SendNotification("CONN_LOGIN_SERVER_RESP",resp);
    }

    /// <summary>
    /// 发送连接游戏服务器请求
    /// </summary>
    /// <param name="userID"></param>
    /// <param name="sessionID"></param>
    public void SendConnectGameServerReq(int userID, int sessionID)
    {
        ConnectGameServerReq req = new ConnectGameServerReq();
        req.userid = userID;
        req.session = sessionID;
        req.server_id = 1;
        SendRequest(req, ConnectType.Game);
    }

    /// <summary>
    /// 处理连接游戏服务器返回
    /// </summary>
    /// <param name="resp"></param>
    private void HandleConnectGameServerResp(ConnectGameServerResp resp)
    {
        AppFacade.Instance.SendNotification("CONN_GAME_SERVER_RESP", resp);
    }

    /// <summary>
    /// 发送玩家注册请求
    /// </summary>
    /// <param name="vo"></param>
    public void SendRegisterReq(AccountVO vo)
    {
        RegisterReq req = new RegisterReq();
        req.username = vo.UserName;
        req.password = vo.PassWord;
        SendRequest(req, ConnectType.Login);
    }

    /// <summary>
    /// 处理玩家注册返回
    /// </summary>
    /// <param name="resp"></param>
    private void HandleRegisterResp(RegisterResp resp)
    {
        AppFacade.Instance.SendNotification("REGISTER_RESP", resp);
    }

    /// <summary>
    /// 发送进入游戏请求
    /// </summary>
    public void SendEnterGameReq()
    {
        EnterGameServerReq req = new EnterGameServerReq();
        req.server_id = 1;
        // SetServers is given the same server id that goes into the request, so the settings data
        // and the request agree.
        Singleton<SetDataMgr>.Instance.SetServers(1);
        SendRequest(req, ConnectType.Game);
    }

    /// <summary>
    /// 处理进入游戏返回
    /// </summary>
    /// <param name="resp"></param>
    public void HandleEnterGameResp(EnterGameServerResp resp)
    {
        AppFacade.Instance.SendNotification("ENTER_GAME_RESP", resp);
    }

    /// <summary>
    /// 发送进入场景准备请求
    /// </summary>
    public void SendEnterSceneReadyReq()
    {
        EnterSceneReadyReq req = new EnterSceneReadyReq();
        SendRequest(req, ConnectType.Game);
    }

    /// <summary>
    /// 处理进入场景准备返回
    /// </summary>
    /// <param name="resp"></param>
    private void HandleEnterSceneReadyResp(EnterSceneReadyResp resp)
    {

    }

    /// <summary>
    /// 发送心跳请求
    /// </summary>
    public void SendHeartbeatReq()
    {
        HeartbeatReq req = new HeartbeatReq();
        // The heartbeat is the only request here that passes the extra false argument to
        // SendRequest.
        SendRequest(req, ConnectType.Game, false);
    }

    /// <summary>
    /// 处理心跳返回
    /// </summary>
    /// <param name="resp"></param>
    private void HandleHeartbeatResp(HeartbeatResp resp)
    {
        // No payload is forwarded, only the notification name; NetWorkMediator relays it to
        // NetController.OnHeartbeatResp.
        AppFacade.Instance.SendNotification("HEART_BEAT_RESP");
    }

    /// <summary>
    /// 处理踢角推送
    /// </summary>
    /// <param name="push"></param>
    private void HandleKickOutPush(KickOutPush push)
    {
        AppFacade.Instance.SendNotification("KICK_OUT_PUSH", push);
    }
}
