/// <summary>
/// One-button message box, as UnionManageInviteWnd passes it to UIMgr.MsgBox.
/// </summary>
public enum MessageBoxButton : byte
{
    OK_YES = MB.NO_CANCEL_COMMON
}
