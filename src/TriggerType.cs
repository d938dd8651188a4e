/// <summary>触发器类型</summary>
public enum TriggerType
{
    /// <summary>
    /// Values start at 1; ReceiveTask to ReceiveTaskReward take 2 to 4, just below the explicit 5.
    /// </summary>
    NodeGudie = 1,//节点引导类型
    ReceiveTask,//接受任务
    FinishTask, //完成任务
    ReceiveTaskReward,//领取任务奖励

    //通用
    CitySceneLoad = 5,//城市场景的加载
    MapSceneLoad,//世界中界面加载

    /// <summary>
    /// BuildComplete is pinned to 7; 6 belongs to MapSceneLoad and the members after it count on
    /// from 8.
    /// </summary>
    BuildComplete = 7,//建造完成
    OwnHurtSoldier,//受伤的士兵
    JionUnion,//加入了联盟

    OpenUI,//打开界面
    GotoWorldMap, //回到世界地图
    OwnItem,//拥有道具
    LordLevel, //领主等级
    BuildHarvest, //建筑收获了
}
