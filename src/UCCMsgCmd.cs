/// <summary>
/// Building function commands under the name CityMediator uses; each value is the one CityNotifyPublic holds.
/// </summary>
public class UCCMsgCmd
{
    public const string WB_CHAKAN = CityNotifyPublic.WB_CHA_KAN;
}
