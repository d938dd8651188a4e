/// <summary>
/// Message box kinds passed as UIMgr.MsgBox's boxType; built from the MB bits.
/// </summary>
public class MsgBoxType
{
    public const byte Title = 0x01;
    public const byte Confirm = MB.CONFIRM;
    public const byte Cancel = MB.CANCEL;
    public const byte Close = MB.CLICKOUTCLOSE;
    public const byte MBBT_OK = MB.NO_CANCEL_COMMON;
    public const byte MBBT_ONE = MB.NO_CANCEL_COMMON;
    public const byte MBBT_OKCANCEL = MB.COMMON;
    public const byte MBBT_OKANDCANCEL = MB.COMMON;
    public const byte MB_OkCancel = MB.COMMON;
}
