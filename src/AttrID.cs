/// <summary>
/// 属性ID; the value is the attribute table ID and the name its index key (AttributePB).
/// </summary>
public enum AttrID
{
    FoodSpeed = 10001,
    WoodSpeed = 10002,
    StoneSpeed = 10003,
    IronSpeed = 10004,
    FoodGatherSpeed = 10005,
    WoodGatherSpeed = 10006,
    StoneGatherSpeed = 10007,
    IronGatherSpeed = 10008,
    SilverGatherspeed = 10009,
    GoldGatherspeed = 10010,
    BuildSpeed = 10011,
    BuildFreeTime = 10012,
    ResearchSpeedup = 10013,
    PopulationLimit = 10014,
    TransportVol = 10015,
    StrengthRestoreLimit = 10016,
    TrainExpendDown = 10017,
    InfantryTrainLimit = 10018,
    CavalryTrainLimit = 10019,
    BowmanTrainLimit = 10020,
    VehicleTrainLimit = 10021,
    TrapTrainLimit = 10022,
    TrapLimit = 10023,
    BuBingTrainSpeedup = 10024,
    QiBingTrainSpeedup = 10025,
    GongBingTrainSpeedup = 10026,
    CheBingTrainSpeedup = 10027,
    TrapTrainSpeedup = 10028,
}
