/// <summary>
/// Message names under the name CityMediator uses; each value is the one its sender sends.
/// </summary>
public class CityPRO
{
    public const string NOTIFY_RES_FIELD_HARVEST = NotifyPublic.NOTIFY_RES_FIELD_HARVEST;
    public const string NOTIFY_RES_FIELD_HARVEST_OVER = NotifyPublic.RES_FIELD_HARVEST_OVER;
    public const string NOTIFY_RES_FIELD_PRODUCT_OVER = "res_field_product_over";
    public const string NOTIFY_DISMANTLE_BUILD = CityNotifyPublic.DISMANTLE_BUILD;
}
