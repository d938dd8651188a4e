/// <summary>
/// Event name strings; CastleLevelUp holds one {0} slot for string.Format.
/// </summary>
public class AppEventDefine
{
    public const string InGame = "InGame";
    public const string CastleLevelUp = "CastleLevelUp {0}";
}
