/// <summary>
/// Lord boards; the value is the rank type the server is asked for.
/// </summary>
public enum LordRankType
{
    none = 0,
    LordPower = 1,
    LordEliminate = 2,
    LordCastle = 3,
    LordLv = 4,
}