/// <summary>
/// 城池场景定义: the tags of the city scene's objects and the messages CityMediator sends.
/// </summary>
public class CityDefine
{
    public const string TAG_CITY_GROUND = "CityGround";
    public const string TAG_CITY_AREA = "CityArea";
    public const string TAG_CITY_AREA_GROUP = "CityAreaGroup";
    public const string TAG_CITY_BUILD = "CityBuild";
    public const string TAG_CITY_TIP = "CityTip";
    public const string BUILD_BARRACK_HARVEST_STATE = CityNotifyPublic.BUILD_TRAIN_HARVEST_STATE;
    public const string RESFIELD_HARVEST_STATE = NotifyPublic.RES_FIELD_HARVEST_STATE;
    public const string SHOW_RES_SUPPLY = NotifyPublic.SHOW_RES_SUPPLY;
}
