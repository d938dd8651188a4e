/// <summary>
/// Box kind (UIMgr.MsgBox's boxType) of the ask before a buff item replaces the running buff.
/// </summary>
public class MSGTIPId
{
    public const byte kUnknAddProp = MB.COMMON;
}
