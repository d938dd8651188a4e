/// <summary>
/// Message box button sets under the name the union windows pass to UIMgr.MsgBox.
/// </summary>
public class EMessageBoxButton
{
    public const byte OKCancel = MB.COMMON;
}
