/// <summary>
/// Pairs a chat channel's numeric id with its display name.
/// </summary>
public class ChatChannel
{
    public int id { get; set; }
    public string name { get; set; }
}
