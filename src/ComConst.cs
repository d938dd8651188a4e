/// <summary>
/// Shared constants; ZeroNum is the empty id (no union).
/// </summary>
public static class ComConst
{
    public const int ZeroNum = 0;
}
