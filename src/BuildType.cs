/// <summary>
/// 建筑类型; each value is the build table ID (CityEntityVO casts BuildPB.ID to it). Some buildings
/// are named twice, by their use and by their pinyin name.
/// </summary>
public enum BuildType
{
    Null = 0,
    Castle = 1,         //城堡
    UpResult = 1,       //城堡等级决定资源条
    Walls = 2,          //城墙
    Wall = 2,
    LionThrone = 3,     //狮王宝座
    WonderLand = 4,     //私兵营地
    Prison = 5,         //监狱
    MilitaryTent = 6,   //军帐
    MedicalTent = 7,    //医疗帐篷
    Farm = 8,           //农场
    Sawmill = 9,        //伐木场
    FaMuChang = 9,
    IronMine = 10,      //炼铁厂
    LianTieChang = 10,
    SilverMine = 11,    //采石场
    CaiShiChang = 11,
    GoldMine = 12,      //金矿
    Embassy = 13,       //大使馆
    University = 14,    //学院
    Infantry = 15,      //步兵营
    Cavalry = 16,       //骑兵营
    Range = 17,         //弓兵营
    Chariot = 18,       //车兵营
    HallOfWar = 19,     //战争大厅(陷阱)
    Depot = 20,         //仓库
    Market = 21,        //市场
    WatchTower = 22,    //瞭望塔
    Hospital = 23,      //医院
    WishingTree = 24,   //许愿树
    TroopDetails = 25,  //校场
    WarLobby = 26,      //战争大厅(集结)
    EventCenter = 27,   //活动中心
}
