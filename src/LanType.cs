/// <summary>
/// A guild's language as the server numbers it; the language picker sends 0 for English and 1 for Chinese.
/// </summary>
public enum LanType
{
    English = 0,
    Chinese,
    German,
    Japanses,
    Korean,
    Pakistan,
    Turkey,
    France
}
