/// <summary>
/// 城市增益类型; the value is the city gain table ID (CityGainPB).
/// </summary>
public enum BuffType
{
    None = 0,
    ResGatherup = 1,    //采集加速
}
