/// <summary>
/// Box kinds (UIMgr.MsgBox's boxType) of the shop's not-enough messages: confirm and cancel.
/// </summary>
public class MessageMode
{
    public const byte Mode100 = MB.COMMON;
}
