/// <summary>
/// ChatPack.type values (ChatProxy sends 101 by default; 111 carries a Base64 Mail report).
/// </summary>
public static class ChatType
{
    public const int CHCH_WORLD = 101;
    public const int PERSONAL = 102;
    public const int MSG_SPY_REPORT = 111;
}
