/// <summary>
/// Message box kinds (UIMgr.MsgBox's boxType) of the skill, march speed-up and union screens; built
/// from the MB bits like MsgBoxType.
/// </summary>
public class MessageBoxType
{
    public const byte Ok = MB.NO_CANCEL_COMMON;
    public const byte btn_desc = MB.NO_CANCEL_COMMON;
    public const byte MBBT_UNION_CHANGE_NAME = MB.COMMON;
}
