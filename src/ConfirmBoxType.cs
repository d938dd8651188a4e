/// <summary>
/// The one-button message box kind of the forge (UIMgr.MsgBox's boxType).
/// </summary>
public class ConfirmBoxType
{
    public const byte OK = MB.NO_CANCEL_COMMON;
}
