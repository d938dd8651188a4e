
/// <summary>
/// Network status panel with a waiting indicator and a reconnect section. Mediators drive it
/// through the Show and Hide methods, which only toggle the named child nodes. A press of the
/// cancel button is rebroadcast as the OnCancelClick event for NetWorkMediator to handle. The
/// reconnect text shows the count passed in over a fixed total of 3, for example "(2/3)...".
/// </summary>
public class NetWorkWindow : UIBase
{
    private const string Waiting = "Waiting";

    private const string Reconnect = "Reconnect";
    private const string ReconnectContent = "Reconnect/Content";
    private const string CancelBtn = "Reconnect/CancelBtn";
    private const string CancelLabel = "Reconnect/CancelBtn/Label";

    public const string OnCancelClick = "OnCancelClick";

    protected override void OnInit()
    {
        Trans.Init(new string[] { Waiting, Reconnect, ReconnectContent, CancelBtn, CancelLabel });
        Trans[CancelBtn].onClick = () =>
        {
            Broadcast(OnCancelClick);
        };
        Trans[CancelLabel].text = UIUtil.XLAT("Cancel", true, false);
    }

    public void ShowWaiting()
    {
        Trans[Waiting].activeSelf = true;
    }

    public void HideWaiting()
    {
        if (Trans[Waiting].activeSelf)
        {
            Trans[Waiting].activeSelf = false;
        }
    }

    public void ShowReconnect(int count)
    {
        Trans[Reconnect].activeSelf = true;
        Trans[ReconnectContent].text = UIUtil.XLAT("Reconnection") + "(" + count.ToString() + "/3)...";
    }

    public void HideReconnect()
    {
        if (Trans[Reconnect].activeSelf)
        {
            Trans[Reconnect].activeSelf = false;
        }
    }
}
