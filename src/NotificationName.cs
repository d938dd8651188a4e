/// <summary>
/// Message names under the name the world search and scene code use; each value is the one
/// NotifyPublic (or NetNotifyPublic) holds, so both names reach the same listeners.
/// </summary>
public class NotificationName
{
    public const string COULD_NOT_FIND = NotifyPublic.COULD_NOT_FIND;
    public const string HIDE_FOUND_HERE_ARROW = NotifyPublic.HIDE_FOUND_HERE_ARROW;
    public const string HIDE_SEARCHING = NotifyPublic.HIDE_SEARCHING;
    public const string LOADING_NOW = NotifyPublic.LOADING_NOW;
    public const string NET_ERROR_TIPS = NetNotifyPublic.NET_ERROR_TIPS;
    public const string OpenSearchWorldOptionsWindow = NotifyPublic.OpenSearchWorldOptionsWindow;
    public const string QUERY_FIND_ENTITY_RESP = NotifyPublic.QUERY_FIND_ENTITY_RESP;
    public const string SCENE_COMPLETE = NotifyPublic.SCENE_COMPLETE;
    public const string SHOW_FOUND_HERE_ARROW = NotifyPublic.SHOW_FOUND_HERE_ARROW;
    public const string TransmitCoordinate = "TransmitCoordinate";
}
