/// <summary>
/// Message names under the name CityMediator uses; each value is the one CityNotifyPublic holds.
/// </summary>
public class CityNTF
{
    public const string BUILD_DEMAND_JUMP = CityNotifyPublic.BUILD_DEMAND_JUMP;
}
