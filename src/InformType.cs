/// <summary>
/// Push notice settings: the categories (thousands) and the rows of the two grouped categories.
/// </summary>
public enum InformType
{
    UpgradeAndTraining = 1000,
    Fightings = 2000,
    PostalMatter = 3000,
    Alliance = 4000,
    EventReminder = 5000,
    ResourceProduction = 6000,
    AllianceChat = 7000,
    RewardReminders = 8000,
    RewardsCode = 8001,
    ActivityRewards = 8007,
    TroopsReturn = 9000,
    VipOrSvipStatus = 10000,
    NationalNews = 11000,
    NationalNewsVictoryResults = 11001,
    NewMysterySoldier = 11003,
}
