/// <summary>
/// Message names under the name CityMediator uses; each value is the one CityNotifyPublic holds.
/// </summary>
public class CityREQ
{
    public const string HOSPITAL_HAVE_HURT_SOLDIER = CityNotifyPublic.HOSPITAL_HAVE_HURT_SOLDIER;
}
