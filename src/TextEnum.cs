/// <summary>
/// One-button message box, as UnionProxy passes it to UIMgr.MsgBox.
/// </summary>
public class TextEnum
{
    public const byte OK = MB.NO_CANCEL_COMMON;
}
