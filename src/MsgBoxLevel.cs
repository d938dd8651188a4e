/// <summary>
/// Message box levels passed as UIMgr.MsgBox's boxType: Lev1 asks (confirm and cancel), Lev2
/// only tells (confirm).
/// </summary>
public class MsgBoxLevel
{
    public const byte Lev1 = MB.COMMON;
    public const byte Lev2 = MB.NO_CANCEL_COMMON;
}
