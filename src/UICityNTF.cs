/// <summary>
/// Message names under the name CityMediator uses; each value is the one CityNotifyPublic holds.
/// </summary>
public class UICityNTF
{
    public const string HELPBAR = CityNotifyPublic.HelpBar;
}
