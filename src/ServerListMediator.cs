/*
 * Opens the server list popup on request and closes it after the player picks a server. Creating
 * the window also subscribes CloseWindow to the global ChangeCurrentServer event, which each list
 * item broadcasts after updating the current server name. CloseWindow unsubscribes, pops the
 * window and clears View, so the next request builds a fresh one.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

public class ServerListMediator : BaseMediator<ServerListMediator, ServerListWindow>
{
    public ServerListMediator() : base(null) { }

    public override IList<string> ListNotificationInterests()
    {
        var interests = new List<string>();
        interests.Add("ShowServerListWindow");
        return interests;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowServerListWindow":
                notification.Receive(HandleShowServerListWindow);
                break;
        }
    }

    /// <summary>
    /// 处理展示服务器列表窗口
    /// </summary>
    private void HandleShowServerListWindow()
    {
        // Only a missing window is created and subscribed, so repeated requests while it is open
        // add no second listener; InitView still runs every time.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<ServerListWindow>("Prefabs/UI/Panel/Login/ServerList Panel", UIMgr.Layer.UI);
            Singleton<GlobalEventMgr>.Instance.AddListener(ServerListItem.ChangeCurrentServer, CloseWindow);
        }
        InitView();
    }

    /// <summary>
    /// 初始化窗口
    /// </summary>
    private void InitView()
    {
        if (View)
        {
            View.InitItem(Singleton<ServerInfoMgr>.Instance.GetServerKeyList());
        }
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    private void CloseWindow()
    {
        if (View)
        {
            Singleton<GlobalEventMgr>.Instance.RemoveListener(ServerListItem.ChangeCurrentServer, CloseWindow);
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
            View = null;
        }
    }
}
