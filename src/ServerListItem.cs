/// <summary>
/// 服务器列表项
/// </summary>
public class ServerListItem : UIBase
{
    public const string ChangeCurrentServer = "ChangeCurrentServer";

    private const string ServerLabel = "ServerLabel";

    /// <summary>
    /// Holds the name given to Init; a click before Init would make the empty string the current
    /// server name.
    /// </summary>
    private string serverName = string.Empty;

    protected override void OnInit()
    {
        Trans.Init(new string[] { ServerLabel });
        Trans.Root.onClick = OnClickButton;
    }

    /// <summary>
    /// 初始化Item
    /// </summary>
    /// <param name="name"></param>
    public void Init(string name)
    {
        serverName = name;
        Trans[ServerLabel].text = name;
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    private void OnClickButton()
    {
        // The current name is set before the broadcast, so listeners such as ServerListMediator's
        // CloseWindow run after the new selection is in place.
        Singleton<ServerInfoMgr>.Instance.CurrentServerName = serverName;
        Singleton<GlobalEventMgr>.Instance.Broadcast(ChangeCurrentServer);
    }
}
