/// <summary>
/// Message names under the name the city, lion and march code use; each value is the one its
/// sender sends.
/// </summary>
public class NotiConst
{
    public const string OWN_HURT_SOLDIER = NotifyPublic.OWN_HURT_SOLDIER;
    public const string SHOW_LION_ATTR_WND = MapNotifyPublic.ShowLionAttrWnd;
    public const string ShowMarchSpeedUpWindow = MapNotifyPublic.ShowMarchSpeedUpWindow;
    public const string ShowMarchSpeedUpWindowInQueue = MapNotifyPublic.ShowMarchSpeedUpWindowInQueue;
    public const string ShowMarchTroopDetailWindow = MapNotifyPublic.ShowMarchTroopDetailWindow;
    public const string ShowMarchTentTroopDetailWindow = MapNotifyPublic.ShowMarchTentTroopDetailWindow;
    public const string ShowResourceFieldOccupyDescriptionWindow = MapNotifyPublic.ShowResourceFieldOccupyDescriptionWindow;
    public const string HideResourceFieldOccupyDescriptionWindow = MapNotifyPublic.HideResourceFieldOccupyDescriptionWindow;
}
