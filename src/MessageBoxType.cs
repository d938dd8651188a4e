/// <summary>
/// Message box kinds passed to UIMgr.MsgBox: Ok has one button, MBBT_UNION_CHANGE_NAME asks to confirm a paid rename.
/// </summary>
public class MessageBoxType
{
    public const byte Ok = MB.NO_CANCEL_COMMON;
    public const byte MBBT_UNION_CHANGE_NAME = MB.COMMON;
}
