/*
 * Drives the client from login into the game by reacting to the notifications that ConnectProxy
 * publishes, and owns the network status window used for waiting and reconnect prompts. The chain
 * runs in this order: a login reply opens a game socket to the first listed server and sends the
 * connect request. The connect reply resets and initialises the data managers, queues the initial
 * queries and asks to enter the game. The enter-game reply fills player state and chooses the next
 * scene. Server error codes, kick-out pushes and socket errors all end in a message box; kick-outs
 * and socket errors other than a connect timeout also close every socket and return to login once
 * the box is confirmed.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class NetWorkMediator : BaseMediator<NetWorkMediator, NetWorkWindow>
{
    public NetWorkMediator() : base(null) { }

    /// <summary>
    /// Every name listed here needs a matching case in HandleNotification; PureMVC delivers only
    /// the names in this list, so a case without an entry here never runs.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        var interests = new List<string>();
        interests.Add("SHOW_WAITING");
        interests.Add("HIDE_WAITING");
        interests.Add("SHOW_RECONNECT");
        interests.Add("HIDE_RECONNECT");
        interests.Add("CONN_LOGIN_SERVER_RESP");
        interests.Add("CONN_GAME_SERVER_RESP");
        interests.Add("CONN_CHAT_SERVER_RESP");
        interests.Add("REGISTER_RESP");
        interests.Add("ENTER_GAME_RESP");

        interests.Add("HEART_BEAT_RESP");
        interests.Add("KICK_OUT_PUSH");
        interests.Add("NET_ERROR_CODE");
        interests.Add("NET_ERROR_TIPS");
        return interests;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "SHOW_WAITING":
                // The generic Receive calls hand the notification body to handlers that take it as
                // the named type; the parameterless ones pass nothing.
                notification.Receive(HandleShowWaiting);
                break;
            case "HIDE_WAITING":
                notification.Receive(HandleHideWaiting);
                break;
            case "SHOW_RECONNECT":
                notification.Receive<int>(HandleShowReconnect);
                break;
            case "HIDE_RECONNECT":
                notification.Receive(HandleHideReconnect);
                break;
            case "CONN_LOGIN_SERVER_RESP":
                notification.Receive<LoginResp>(HandleConnectLoginServerResp);
                break;
            case "CONN_GAME_SERVER_RESP":
                notification.Receive<ConnectGameServerResp>(HandleConnectGameServerResp);
                break;
            case "CONN_CHAT_SERVER_RESP":
                notification.Receive(HandleConnectChatServerResp);
                break;
            case "REGISTER_RESP":
                notification.Receive<RegisterResp>(HandleRegisterResp);
                break;
            case "ENTER_GAME_RESP":
                notification.Receive<EnterGameServerResp>(HandleEnterGameResp);
                break;

            case "HEART_BEAT_RESP":
                notification.Receive(HandleHeartbeatResp);
                break;
            case "KICK_OUT_PUSH":
                notification.Receive<KickOutPush>(HandleKickOutPush);
                break;
            case "NET_ERROR_CODE":
                notification.Receive<int>(HandleNetErrorCode);
                break;
            case "NET_ERROR_TIPS":
                notification.Receive<NetErrorType>(HandleNetErrorTips);
                break;
        }
    }

    private void InitView()
    {
        if (View == null)
        {
            // The window is pushed onto the system layer only when View is null. The cancel
            // listener is attached at the same moment, so repeated show calls reuse the window
            // without adding the listener again.
            View = Singleton<UIMgr>.Instance.PushUI<NetWorkWindow>("Prefabs/UI/Panel/Scene/Network Panel", UIMgr.Layer.System);
            View.AddListener(NetWorkWindow.OnCancelClick, OnCancelClick);
        }
    }

    private void HandleShowWaiting()
    {
        InitView();
        View.ShowWaiting();
    }

    private void HandleHideWaiting()
    {
        // A hide may arrive before any show, while View is still null; it is then ignored rather
        // than creating the window.
        if (View)
        {
            View.HideWaiting();
        }
    }

    private void HandleShowReconnect(int count)
    {
        InitView();
        if (View)
        {
            View.ShowReconnect(count);
        }
    }

    private void HandleHideReconnect()
    {
        if (View)
        {
            View.HideReconnect();
        }
    }

    /// <summary>
    /// 取消重连
    /// </summary>
    private void OnCancelClick()
    {
        // Cancelling abandons reconnection altogether: NetController's reconnect is closed, the
        // window and its listener are removed, and the login window is requested.
        Singleton<NetController>.Instance.CloseReconnect(false);
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.System);
            View.RemoveListener(NetWorkWindow.OnCancelClick, OnCancelClick);
        }
        AppFacade.Instance.SendNotification("show_login_in_window");
    }

    /// <summary>
    /// 登陆服务器通知
    /// </summary>
    /// <param name="resp"></param>
    private void HandleConnectLoginServerResp(LoginResp resp)
    {
        // Runs before the reply is checked, so it happens even when the reply is null or lists no
        // servers.
        Singleton<NetController>.Instance.SetServerTime();
        // Only the first entry in servers is used; an empty list ends the chain here, with no game
        // connection attempted.
        if (resp != null && resp.servers.Count > 0)
        {
            Singleton<UserDataMgr>.Instance.UpdateLoginInfo(resp);
            GameServer info = resp.servers[0];
            // The game connect request is sent from the callback, only once the socket reports
            // connected. It reads the user and session ids from UserDataMgr after UpdateLoginInfo
            // has been given this reply.
            Singleton<NetController>.Instance.InitSocket(ConnectType.Game, info.ip, info.port, (isConnect) =>
            {
                if (isConnect)
                {
                    BaseProxy<ConnectProxy>.Instance.SendConnectGameServerReq(Singleton<UserDataMgr>.Instance.UserID, Singleton<UserDataMgr>.Instance.SessionID);
                }
            });
        }
    }

    /// <summary>
    ///连接游戏服返回通知
    /// </summary>
    /// <param name="resp"></param>
    private void HandleConnectGameServerResp(ConnectGameServerResp resp)
    {
        if (resp == null)
        {
            return;
        }
        // Order matters here: the stores are reset and initialised before any query below is sent,
        // so the replies to those queries reach freshly initialised managers.
        Singleton<ServerDataMgr>.Instance.ClearAll();  //清理上一次的数据
        Singleton<TimeMgr>.Instance.SetServerTime(resp.server_time);  //设置服务器时间
        Singleton<TimeMgr>.Instance.CalculateIntervalTime(resp.server_time);  //计算时间间隔
        Singleton<MailMgr>.Instance.Init();  //初始化邮件
        Singleton<MapMarkMgr>.Instance.Init();
        Singleton<BagMgr>.Instance.Init();
        Singleton<ChatDataCenter>.Instance.Init();   //初始化聊天中心
        Singleton<UnionDataMgr>.Instance.Init();    //初始化联盟结构
        Singleton<TechMgr>.Instance.Init();        //初始化科技
        Singleton<LionDataCenter>.Instance.Init();   //初始化神兽线数据中心

        BaseProxy<BagProxy>.Instance.SendQueryBagReq(0);
        BaseProxy<BagProxy>.Instance.SendQueryBagReq(1);
        BaseProxy<BagProxy>.Instance.SendQueryBagReq(3);
        BaseProxy<MailProxy>.Instance.SendQueryRemindReq();  //邮件代理发送邮件提醒请求

        //地图标记发送请求 得到了地图标记
        BaseProxy<MapMarkProxy>.Instance.SendFetchMarkReq();

        BaseProxy<TaskProxy>.Instance.SendQueryTaskListReq();  //任务代理登陆请求任务列表
        BaseProxy<RechargeGiftProxy>.Instance.SendQueryPayGiftListReq(); //充值礼物代理请求充值（选择）礼物
        BaseProxy<UnionGiftProxy>.Instance.SendQueryPersonalGiftListReq();//联盟代理请求个人列表
        BaseProxy<UnionGiftProxy>.Instance.SendQueryUnionGiftListReq(); //联盟代理请求联盟列表
        BaseProxy<LionProxy>.Instance.SendLionListReq();    //神兽代理请求神兽列表
        // Entering the game is requested last, after every initial query has gone out; its reply
        // continues in HandleEnterGameResp.
        BaseProxy<ConnectProxy>.Instance.SendEnterGameReq();           //请求进入游戏
    }

    /// <summary>
    /// 连聊天服返回通知
    /// </summary>
    private void HandleConnectChatServerResp()
    {

    }

    /// <summary>
    /// 注册返回通知
    /// </summary>
    /// <param name="resp"></param>
    private void HandleRegisterResp(RegisterResp resp)
    {
        if (resp == null)
        {
            return;
        }
        Singleton<UserDataMgr>.Instance.UpdateRegisterInfo(resp);
        AppFacade.Instance.SendNotification("ShowLoginWindow");
    }

    /// <summary>
    /// 进入游戏返回通知
    /// </summary>
    /// <param name="resp"></param>
    private void HandleEnterGameResp(EnterGameServerResp resp)
    {
        if (resp == null)
        {
            return;
        }
        // With no buildings in the reply, nothing below runs and the login window is shown
        // instead.
        if (resp.build_info.Count == 0)
        {
            AppFacade.Instance.SendNotification("show_login_in_window");
            return;
        }
        // Runs before EnableLandGroups further down, which then applies the reply's ext_pos_group
        // to these groups.
        Singleton<ServerDataMgr>.Instance.InitLandGroup();   //服务数据管理器 初始化 土地组
        Singleton<ServerDataMgr>.Instance.UpdateBuildInfoDic(resp.build_info); //服务器数据管理器 更新建筑信息字典
        Singleton<ServerDataMgr>.Instance.UpdateSoliderInfoLst(resp.InCitySoldires);  //部队
        Singleton<ServerDataMgr>.Instance.UpdateResFieldPopulationLst(resp.build_people);  //资源
        Singleton<ServerDataMgr>.Instance.EnableLandGroups(resp.ext_pos_group);  //土地
        Singleton<SystemTipsDataMgr>.Instance.InitBuildLevelDic(resp.build_info); //系统（建筑等级）
        Singleton<SetDataMgr>.Instance.Init(resp.system_set);  //系统 设置
        Singleton<VIPDataMgr>.Instance.UpdateVipInfo(resp.role_vip_info);//系统更新VIP信息
        Singleton<TileGridDataMgr>.Instance.SelfCastlePos = new Vector2(resp.castle_pos.x, resp.castle_pos.y); //地图数据管理器 设置自己城堡的位置
        Singleton<TileGridDataMgr>.Instance.SelfCastleID = resp.castle_id; //自身城堡ID
        Singleton<UserDataMgr>.Instance.UpdateUnionID(resp.union_id);
        Singleton<UserDataMgr>.Instance.UpdateUserInfo(resp.info);//更新用户信息
        Singleton<UserDataMgr>.Instance.UpdateOwnHurtSoldier(resp.has_hospital);  //用户更新自身受伤的士兵
        // Stored here because the non-reconnect branch below reads it to decide whether role
        // creation is needed.
        Singleton<UserDataMgr>.Instance.IsCreateRole = resp.is_create_role;//用户数据管理器 设置用户是否创建角色为服务器返回信息
        Singleton<NewbieGuideDataMgr>.Instance.Init(resp.newbie_id); //新手引导管理器 初始化
        BaseProxy<GiftBagProxy>.Instance.SendOnLineGiftReq();  //在线礼物代理 发送在线礼物请求

        BaseProxy<MarchProxy>.Instance.SendMarchQueueInfoReq();//行军发送行军队列（行军代理请求，得到行军队列数据）
        // All scene handling waits for CheckReconnect's callback. A reconnect only re-syncs the
        // scene and the map view, while a fresh entry chooses a scene and reports player info.
        Singleton<NetController>.Instance.CheckReconnect((isReconnect) =>//重连检查
        {
            if (isReconnect)  //如果是断线连接
            {
                BaseProxy<ConnectProxy>.Instance.SendEnterSceneReadyReq();//发送 进入场景准备请求（给服务器）
                // The map view around the current centre is requested again only when the map
                // scene is active; in any other scene the ready request alone is sent.
                if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map)
                {
                    Vector2 centerPos = Singleton<TileGridDataMgr>.Instance.CurrentCenterPos;//地图数据管理器 当前中心位置
                    BaseProxy<MapProxy>.Instance.SendUpdateViewReq(centerPos);
                }
            }
            else  //不是断线连接
            {
                // The checks run in order: a first-time user gets GoToCG; otherwise a user without
                // a role gets GO_TO_ROLE_CREATE; otherwise BackToCity. Exactly one of the three is
                // sent.
                if (Singleton<UserDataMgr>.Instance.IsFirst) //用户数据管理器 是不是第一次
                {
                    AppFacade.Instance.SendNotification("GoToCG");
                }
                else if (!Singleton<UserDataMgr>.Instance.IsCreateRole)//不是第一次 且没有角色
                {
                    AppFacade.Instance.SendNotification("GO_TO_ROLE_CREATE");
                }
                else
                {
                    AppFacade.Instance.SendNotification("BackToCity");
                }
                // Player details go to ThirdSDKMgr on every fresh entry, whichever scene was
                // chosen above, but never on a reconnect.
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("userID", Singleton<UserDataMgr>.Instance.UserID);
                parameters.Add("userName", Singleton<UserDataMgr>.Instance.UserName);
                parameters.Add("accountType", AccountType.REGISTERED);
                parameters.Add("level", Singleton<UserDataMgr>.Instance.Level);
                string serverName = Singleton<SetDataMgr>.Instance.Servers.name;
                parameters.Add("server", serverName);
                Singleton<ThirdSDKMgr>.Instance.SetPlayerInfo(parameters);
            }
        });
    }

    /// <summary>
    /// 心跳返回通知
    /// </summary>
    private void HandleHeartbeatResp()
    {
        // Only NetController acts on heartbeat replies; this mediator just relays them.
        Singleton<NetController>.Instance.OnHeartbeatResp();
    }

    /// <summary>
    /// 服务器推送踢角通知
    /// </summary>
    /// <param name="push"></param>
    private void HandleKickOutPush(KickOutPush push)
    {
        if (push == null)
        {
            return;
        }
        string tips = string.Empty;
        // Results 1 to 4 each select a localized message. Any other value leaves tips empty, but
        // the sockets are still closed and the box is still shown.
        if (push.result == 1)
        {
            tips = UIUtil.XLAT("ServerMaintenance");
        }
        else if (push.result == 2)
        {
            tips = UIUtil.XLAT("AccountLoginInOtherEquipment");
        }
        else if (push.result == 3)
        {
            tips = UIUtil.XLAT("IllegalOperation");
        }
        else if (push.result == 4)
        {
            tips = UIUtil.XLAT("ServerBusy");
        }
        NetworkErrorTip(tips);
    }

    /// <summary>
    /// 处理响应错误码
    /// </summary>
    /// <param name="errorCode"></param>
    private void HandleNetErrorCode(int errorCode)
    {
        // Zero shows nothing. An unknown code, for example 1234 with no table entry, shows the
        // localized ServerError text followed by ":1234". Unlike the other errors, no socket is
        // closed and no return to login happens.
        if (errorCode != 0)
        {
            string tips = TableDataMgr.GetTable<ErrorCodeTable>().GetContentByID(errorCode);
            if (!string.IsNullOrEmpty(tips))
            {
                tips = UIUtil.XLAT(tips);
            }
            else
            {
                tips = UIUtil.XLAT("ServerError") + ":" + errorCode;
            }
            Singleton<UIMgr>.Instance.MsgBox(tips, MsgBoxType.MBBT_OK);
            Debuger.Log("Server Error-> ErrorCode={0} ErrorMsg={1}", errorCode, tips);
        }
    }

    /// <summary>
    /// 处理网络错误提示
    /// </summary>
    /// <param name="socketError"></param>
    private void HandleNetErrorTips(NetErrorType socketError)
    {
        // A connect timeout is the only socket error that keeps the player where they are, because
        // isGotoLogin is passed as false.
        if (socketError == NetErrorType.ConnectTimeOut)
        {
            NetworkErrorTip(UIUtil.XLAT("LoginTimeout"), false);
        }
        else if (socketError == NetErrorType.ReconnectFail)
        {
            NetworkErrorTip(UIUtil.XLAT("ReconnectFail"));
        }
        else
        {
            NetworkErrorTip(UIUtil.XLAT("NetworkAnomaly"));
        }
    }

    private void NetworkErrorTip(string info, bool isGotoLogin = true)
    {
        // Sockets are closed before the box appears whatever isGotoLogin is; the login window is
        // requested only once the player confirms.
        Singleton<NetController>.Instance.CloseAllSocket();
        MsgBoxBase box = Singleton<UIMgr>.Instance.MsgBox(info, MsgBoxType.MBBT_OK);
        if (isGotoLogin)
        {
            box.OnConfirm(delegate
            {
                AppFacade.Instance.SendNotification("show_login_in_window");
            });
        }
    }
}
