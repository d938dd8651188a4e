/// <summary>
/// 城池建筑状态; CityFSMComponent holds one state class for each value.
/// </summary>
public enum CityState
{
    Null = 0,
    Normal,
    Construct,
    ConstructImmediate,
    Upgrade,
    UpgradeImmediate,
    Dismantle,
    DismantleImmediate,
    Product,
    Harvest,
}
