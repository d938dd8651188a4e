/// <summary>
/// 总览队列条目; the value is the entry's overview table ID (OverviewQueueItem's ItemID).
/// </summary>
public enum OverviewType
{
    WorkerManage = 1,   //工人管理
    BuBingYing,         //步兵营
    QiBingYing,         //骑兵营
    GongBingYing,       //弓兵营
    ZhanChe,            //战车
    XianJing,           //陷阱
    TechnologyQueue,    //科技队列
    MarchQueue,         //行军队列
    OnlineGiftItem,     //在线礼包
    UnionDonate,        //联盟捐献
    UnionGift,          //联盟礼物
    FreeWishItem,       //免费许愿
}
