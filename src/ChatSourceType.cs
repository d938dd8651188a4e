/// <summary>
/// Who a chat message comes from.
/// </summary>
public enum ChatSourceType
{
    Player,
}
