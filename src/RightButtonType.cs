/// <summary>
/// 消息框右侧按钮: a box of type NO_SHOW_TIP shows the confirm button alone.
/// </summary>
public class RightButtonType
{
    public const byte NO_SHOW_TIP = MB.NO_CANCEL_COMMON; // confirm, modal, close on an outside click
}
