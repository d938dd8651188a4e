/// <summary>
/// The server a socket connects to: the login server or the game server.
/// </summary>
public enum ConnectType
{
    Login,
    Game,
}
