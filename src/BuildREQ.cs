/// <summary>
/// Message names under the name CityMediator uses; each value is the one CityNotifyPublic holds.
/// </summary>
public class BuildREQ
{
    public const string BUILD_CANCEL_OPERATION = CityNotifyPublic.BUILD_CANCEL_OPERATION;
}
