/// <summary>
/// Holds the string names of network notifications: responses for login, game and chat server
/// connections, for registration, for entering the game and for heartbeats, plus a kick-out push,
/// show and hide toggles for the waiting and reconnect displays, and error code and error tips
/// messages.
/// </summary>
public class NetNotifyPublic
{
    public const string CONN_LOGIN_SERVER_RESP = "CONN_LOGIN_SERVER_RESP";

    public const string CONN_GAME_SERVER_RESP = "CONN_GAME_SERVER_RESP";

    public const string CONN_CHAT_SERVER_RESP = "CONN_CHAT_SERVER_RESP";

    public const string REGISTER_RESP = "REGISTER_RESP";

    public const string ENTER_GAME_RESP = "ENTER_GAME_RESP";

    public const string HEART_BEAT_RESP = "HEART_BEAT_RESP";

    public const string KICK_OUT_PUSH = "KICK_OUT_PUSH";

    public const string SHOW_WAITING = "SHOW_WAITING";

    public const string HIDE_WAITING = "HIDE_WAITING";

    public const string SHOW_RECONNECT = "SHOW_RECONNECT";

    public const string HIDE_RECONNECT = "HIDE_RECONNECT";

    public const string NET_ERROR_CODE = "NET_ERROR_CODE";

    public const string NET_ERROR_TIPS = "NET_ERROR_TIPS";
}
