/// <summary>
/// SystemSetInfo.is_fist_bind: firstMAy once the first binding has been made; before it (0) the
/// account window shows the first-bind hint.
/// </summary>
public enum FirstType
{
    firstNot = 0,
    firstMAy = 1,
}
