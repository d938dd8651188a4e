/// <summary>
/// Message box kinds of the account screens, as UIMgr.MsgBox's boxType bits.
/// </summary>
public class EditKeys
{
    public enum AlertEditModeKeys : byte
    {
        ClearMsg = MB.COMMON,
    }
}
