/*
 * Defines string keys for map and UI notifications, plus FuncDic, which maps integer function ids
 * to those keys. Each key's value equals its field name except MessageMapMoveCity. The static
 * constructor fills FuncDic before the dictionary is first read. MapArgConst, in the SoltaTo.Map
 * namespace, holds a separate set of argument keys.
 */
using System.Collections.Generic;

/// <summary>
/// 事件注册指令
/// </summary>
public class MapNotifyPublic
{
    #region UI
    /// <summary>
    /// 刷新领地块信息
    /// </summary>
    public const string RefreshTerritoryItem = "RefreshTerritoryItem";

    /// <summary>
    /// 领地详情 
    /// </summary>
    public const string ShowTerritoryWnd = "ShowTerritoryWnd";

    /// <summary>
    /// 联盟兵营详情
    /// </summary>
    public const string ShowBuildOpenWnd = "ShowBuildOpenWnd";

    /// <summary>
    /// 联盟建筑查看详情
    /// </summary>
    public const string ShowBuildLookWnd = "ShowBuildLookWnd";

    /// <summary>
    /// 联盟建筑查看详情信息
    /// </summary>
    public const string ShowBuildLookDetailItem = "ShowBuildLookDetailItem";
    /// <summary>
    /// Hide counterpart of ShowBuildLookDetailItem. Show and Hide keys in this class come in pairs
    /// whose values differ only in the leading verb.
    /// </summary>
    public const string HideBuildLookDetailItem = "HideBuildLookDetailItem";

    /// <summary>
    /// 联盟超级矿详情展示
    /// </summary>
    public const string ShowUnionSuperMine = "ShowUnionSuperMine";

    /// <summary>
    /// 部队查看详情
    /// </summary>
    public const string ShowTroopDetailItem = "ShowTroopDetailItem";
    /// <summary>
    /// Hide counterpart of ShowTroopDetailItem.
    /// </summary>
    public const string HideTroopDetailItem = "HideTroopDetailItem";

    /// <summary>
    /// 联盟雄狮属性
    /// </summary>
    public const string ShowLionAttrWnd = "ShowLionAttrWnd";

    /// <summary>
    /// 设置集結時間窗口
    /// </summary>
    public const string ShowMassSetTimeDlg = "ShowMassSetTimeDlg";

    public const string ClickSetTimeItem = "ClickSetTimeItem";

    /// <summary>
    /// 显示集結信息列表
    /// </summary>
    public const string ShowMassWnd = "ShowMassWnd";

    /// <summary>
    /// 查看集結詳情
    /// </summary>
    public const string ShowMassDetailWnd = "ShowMassDetailWnd";


    /// <summary>
    /// 显示集結軍隊Item
    /// </summary>
    public const string ShowMassDetailItem = "ShowMassDetailItem";
    /// <summary>
    /// Hide counterpart of ShowMassDetailItem.
    /// </summary>
    public const string HideMassDetailItem = "HideMassDetailItem";

    /// <summary>
    /// 点击加入集結按钮 打开选择兵页面
    /// </summary>
    public const string ClickJoinMassMsg = "ClickJoinMassMsg";

    /// <summary>
    /// 其他勢力进攻集結
    /// </summary>
    public const string MassFightPushMsg = "MassFightPushMsg";

    /// <summary>
    /// 刷新集結数据  如点击继续集结 点击目标查看
    /// </summary>
    public const string RefreshMassPanel = "RefreshMassPanel";

    /// <summary>
    /// 战报详情
    /// </summary>
    public const string ShowFightRecordPanel = "ShowFightRecordPanel";

    public const string ShowMassDetailFromMap = "ShowMassDetailFromMap";


    /// <summary>
    /// 开始集结 服务器已经确认开启集结才显示集结UI
    /// </summary>
    public const string StartMass = "StartMass";
    #endregion

    #region Invest
    /// <summary>
    /// 显示指定资源投资
    /// </summary>
    public const string ShowActiveInvestWin = "ShowActiveInvestWin";

    /// <summary>
    /// 显示小资源矿和超级矿投资
    /// </summary>
    public const string ShowMagicMineInvestWin = "ShowMagicMineInvestWin";

    /// <summary>
    /// 投资选择资源类型
    /// </summary>
    public const string ShowSelectResWin = "ShowSelectResWin";

    /// <summary>
    /// 魔能矿未激活窗口
    /// </summary>
    public const string ShowMagicMineNoActiveWin = "ShowMagicMineNoActiveWin";

    /// <summary>
    /// 投资详情
    /// </summary>
    public const string ShowInvestDetailItem = "ShowInvestDetailItem";
    /// <summary>
    /// Hide counterpart of ShowInvestDetailItem.
    /// </summary>
    public const string HideInvestDetailItem = "HideInvestDetailItem";
    #endregion

    #region Coordinate
    /// <summary>
    /// 显示坐标窗口
    /// </summary>
    public const string ShowCoordinateWindow = "ShowCoordinateWindow";

    /// <summary>
    /// 关闭坐标窗口
    /// </summary>
    public const string CloseCoordinateWindow = "CloseCoordinateWindow";

    /// <summary>
    /// 更新坐标位置
    /// </summary>
    public const string UpdateCoordinateLabel = "UpdateCoordinateLabel";
    #endregion

    #region  Location
    /// <summary>
    /// 地理位置系统 传送门
    /// </summary>
    public const string ShowLocationWindow = "ShowLocationWindow";

    /// <summary> 
    /// 关闭传送门
    /// </summary>
    public const string CloseLocationWindow = "CloseLocationWindow";

    /// <summary>
    /// 更新传送门坐标
    /// </summary>
    public const string UpdateLocationCoordinate = "UpdateLocationCoordinate";

    /// <summary>
    /// 传送
    /// </summary>
    public const string TransmitCoordinate = "TransmitCoordinate";

    /// <summary>
    /// 全局传送
    /// </summary>
    public const string GlobalTransmitCoordinate = "GlobalTransmitCoordinate";
    #endregion

    /// <summary>
    /// 返回部队
    /// </summary>
    public const string CallBackMarchArmy = "CallBackMarchArmy";

    /// <summary>
    /// 返回行军队列中部队
    /// </summary>
    public const string CallBackMarchArmyInQueue = "CallBackMarchArmyInQueue";

    /// <summary>
    /// 蓝色选中光圈
    /// </summary>
    public const string ShowSelectionSprite = "ShowSelectionSprite";

    /// <summary>
    /// 隐藏蓝色光圈
    /// </summary>
    public const string HideSelectionSprite = "HideSelectionSprite";

    /// <summary>
    /// 世界地图系统功能 默认显示 点击空地/界面关闭 消失
    /// </summary>
    public const string ShowWorldMapPopUpMenuWindow = "ShowWorldMapPopUpMenuWindow";
    /// <summary>
    /// 主动关闭世界地图菜单
    /// </summary>
    public const string HideWorldMapPopUpMenuWindow = "HideWorldMapPopUpMenuWindow";

    /// <summary>
    /// The coordinate and resource-yield update keys have no FuncDic id. Only the menu's show and
    /// hide keys are declared above them.
    /// </summary>
    public const string UpdateWorldMapPopUpMenuCoordinate = "UpdateWorldMapPopUpMenuCoordinate";

    public const string UpdateWorldMapPopUpMenuResYield = "UpdateWorldMapPopUpMenuResYield";

    /// <summary>
    /// None of the march root menu keys appears in FuncDic.
    /// </summary>
    public const string ShowMarchRootPopUpMenuWindow = "ShowMarchRootPopUpMenuWindow";
    public const string UpdateMarchRootPopUpMenuPos = "UpdateMarchRootPopUpMenuPos";
    public const string HideMarchRootPopUpMenuWindow = "HideMarchRootPopUpMenuWindow";

    /// <summary>
    /// FuncDic reaches the OccupyEmptyArea and CollectResField variants through ids 1 and 3. The
    /// plain ShowMarchWindow and CloseMarchWindow have no id there.
    /// </summary>
    public const string ShowMarchWindow = "ShowMarchWindow";
    public const string ShowMarchWindowOccupyEmptyArea = "ShowMarchWindowOccupyEmptyArea";
    public const string ShowMarchWindowCollectResField = "ShowMarchWindowCollectResField";
    public const string CloseMarchWindow = "CloseMarchWindow";

    /// <summary>
    /// Neither monster window key appears in FuncDic.
    /// </summary>
    public const string ShowMonsterWindow = "ShowMonsterWindow";
    public const string HideMonsterWindow = "HideMonsterWindow";

    /// <summary>
    /// Id 11 in FuncDic maps to the gather description key. The occupy description pair has no id.
    /// </summary>
    public const string ShowResourceFieldGatherDescriptionWindow = "ShowResourceFieldGatherDescriptionWindow";
    public const string HideResourceFieldGatherDescriptionWindow = "HideResourceFieldGatherDescriptionWindow";

    public const string ShowResourceFieldOccupyDescriptionWindow = "ShowResourceFieldOccupyDescriptionWindow";
    public const string HideResourceFieldOccupyDescriptionWindow = "HideResourceFieldOccupyDescriptionWindow";

    /// <summary>
    /// None of these three keys is in FuncDic. The march troop detail key reachable by id is
    /// MessageQueryMarchSoliderDetail at 17.
    /// </summary>
    public const string ShowMarchTroopDetailWindow = "ShowMarchTroopDetailWindow";
    public const string ShowMarchTentTroopDetailWindow = "ShowMarchTentTroopDetailWindow";
    public const string HideMarchTroopDetailWindow = "HideMarchTroopDetailWindow";

    /// <summary>
    /// The compass keys have no FuncDic id.
    /// </summary>
    public const string ShowWorldCompassWindow = "ShowWorldCompassWindow";
    public const string HideWorldCompassWindow = "HideWorldCompassWindow";

    /// <summary>
    /// Id 20 maps to the plain speed-up key and id 1000 to the InQueue variant.
    /// </summary>
    public const string ShowMarchSpeedUpWindow = "ShowMarchSpeedUpWindow";
    public const string ShowMarchSpeedUpWindowInQueue = "ShowMarchSpeedUpWindowInQueue";
    //手动关闭加速界面 NotificationCenter推送消息可关闭 界面右上角标志关闭
    public const string HideMarchSpeedUpWindow = "HideMarchSpeedUpWindow";
    //更新行军进度
    public const string RefrashMarhcingSpeedUpProgress = "RefrashMarhcingSpeedUpProgress";

    /// <summary>
    /// None of the march queue keys is in FuncDic.
    /// </summary>
    public const string ShowMarchQueueWindow = "ShowMarchQueueWindow";
    public const string HideMarchQueueWindow = "HideMarchQueueWindow";
    public const string UpdateMarchQueue = "UpdateMarchQueue";
    public const string RemoveOneMarchQueue = "RemoveOneMarchQueue";

    /// <summary>
    /// The place and recall window keys have no FuncDic id. Id 16 maps to CallBackMarchArmy
    /// instead.
    /// </summary>
    public const string ShowPlaceWindow = "ShowPlaceWindow";
    public const string HidePlaceWindow = "HidePlaceWindow";

    public const string ShowRecallWindow = "ShowRecallWindow";
    public const string HideRecallWindow = "HideRecallWindow";

    public const string UpdateWorldCoordinateInMesh = "UpdateWorldCoordinateInMesh";

    /// <summary>
    /// Ids 10 and 18 both map to this key, so two function ids lead to the same notification.
    /// </summary>
    public const string ShowLordDetailWindow = "ShowLordDetailWindow";

    //集结战斗
    public const string JoinMassingAttack = "JoinMassingAttack";

    /// <summary>
    /// MassingAttack and the two select-soldiers keys have no FuncDic id. Id 6 maps to
    /// MessageMassingAttackEntity.
    /// </summary>
    public const string MassingAttack = "MassingAttack";

    public const string LauchMassSelectSoldiers = "LauchMassSelectSoldiers";

    public const string JionMassSelectSoldiers = "JionMassSelectSoldiers";

    /// <summary>
    /// Ids 4, 5, 6 and 7 map to the detect, attack, massing attack and resources assist keys in
    /// that order.
    /// </summary>
    public const string MessageDetectEntity = "MessageDetectEntity";
    public const string MessageAttackEntity = "MessageAttackEntity";
    public const string MessageMassingAttackEntity = "MessageMassingAttackEntity";
    public const string AllianceResourcesAssist = "AllianceResourcesAssist";
    public const string MessageOnClickTile = "MessageOnClickTile";
    public const string MessageQueryResField = "MessageQueryResField";
    public const string MessageMapEvent = "MessageMapEvent";
    public const string MessageQuitEntity = "MessageQuitEntity";
    /// <summary>
    /// The value is "MessageMoveCity", not the field name. A listener that matches on the literal
    /// must use that value. Id 13 maps to this key.
    /// </summary>
    public const string MessageMapMoveCity = "MessageMoveCity";
    public const string MessageMapInvitedMoveCity = "MessageMapInvitedMoveCity";
    public const string MessageMapMoveCityEnd = "MessageMapMoveCityEnd";
    public const string MessageMoveCityToTerritoryEnd = "MessageMoveCityToTerritoryEnd";
    /// <summary>
    /// The random, invited and end variants of city moving have no FuncDic id.
    /// </summary>
    public const string MessageMapRandMoveCity = "MessageMapRandMoveCity";
    public const string MessagePlaceEntity = "MessagePlaceEntity";
    public const string MessagePlaceEntityEnd = "MessagePlaceEntityEnd";
    public const string MessagePlaceLoadObject = "MessagePlaceLoadObject";
    /// <summary>
    /// Id 22 maps to the soldiers query. The building detail query has no id.
    /// </summary>
    public const string MessageQueryUnionBuildingDetail = "MessageQueryUnionBuildingDetail";
    public const string MessageQueryUnionBuildingSoldiers = "MessageQueryUnionBuildingSoldiers";

    /// <summary>
    /// 建筑
    /// </summary>
    public const string MessageBuildUnionBuilding = "MessageBuildUnionBuilding";
    /// <summary>
    /// Of the Message/Start pairs that follow, only the Message keys are in FuncDic: build at 23,
    /// garrison at 2, reinforce at 21. No Start key has an id.
    /// </summary>
    public const string StartBuildUnionBuilding = "StartBuildUnionBuilding";
    /// <summary>
    /// 驻防
    /// </summary>
    public const string MessageGarrisonSoliders = "MessageGarrisonSoliders";
    public const string StartGarrisonSoliders = "StartGarrisonSoliders";
    /// <summary>
    /// 增兵
    /// </summary>
    public const string MessageReinforce = "MessageReinforce";
    public const string StartReinforce = "StartReinforce";


    /// <summary>
    /// Ids 19, 15 and 25 map to the dismantle, look and maintain keys. StartDesmantleUnionBuilding
    /// has none.
    /// </summary>
    public const string MessageDesmantleUnionBuilding = "MessageDesmantleUnionBuilding";
    public const string StartDesmantleUnionBuilding = "StartDesmantleUnionBuilding";
    public const string MessageLookUnionBuilding = "MessageLookUnionBuilding";
    public const string MessageMaintainUnionBuilding = "MessageMaintainUnionBuilding";

    /// <summary>
    /// Ids 24, 27 and 28 map to these three keys in order.
    /// </summary>
    public const string MessageMagicMineInvest = "MessageMagicMineInvest";
    public const string MessageMagicMineCharge = "MessageMagicMineCharge";
    public const string MessageMagicMineActive = "MessageMagicMineActive";

    /// <summary>
    /// Ids 12, 29 and 30 map to these three keys in order.
    /// </summary>
    public const string MessageWorldEntityDetail = "MessageWorldEntityDetail";
    public const string MessageCheckExplain = "MessageCheckExplain";
    public const string MessageCheckSuperMine = "MessageCheckSuperMine";

    /// <summary>
    /// Reached through id 1002.
    /// </summary>
    public const string MessageCheckInQueue = "MessageCheckInQueue";

    /// <summary>
    /// Neither battle report key is in FuncDic.
    /// </summary>
    public const string MessageBattleDefeat = "MessageBattleDefeat";	// 失败战报
    public const string MessageBattleVictor = "MessageBattleVictor";	// 胜利战报

    public const string MessageQueryMarchSoliderDetail = "MessageQueryMarchSoliderDetail";	// 查询行军部队详情

    /// <summary>
    /// Looking up an id that was never added throws KeyNotFoundException through the indexer.
    /// TryGetValue returns false instead.
    /// </summary>
    public static readonly Dictionary<int, string> FuncDic;

    static MapNotifyPublic()
    {
        // Add throws ArgumentException on a repeated key, so each id below must be distinct. Two
        // ids may still share a value, as 10 and 18 do.
        FuncDic = new Dictionary<int, string>();
        FuncDic.Add(1, MapNotifyPublic.ShowMarchWindowOccupyEmptyArea);
        FuncDic.Add(2, MapNotifyPublic.MessageGarrisonSoliders);
        FuncDic.Add(3, MapNotifyPublic.ShowMarchWindowCollectResField);
        FuncDic.Add(4, MapNotifyPublic.MessageDetectEntity);
        FuncDic.Add(5, MapNotifyPublic.MessageAttackEntity);
        FuncDic.Add(6, MapNotifyPublic.MessageMassingAttackEntity);
        FuncDic.Add(7, MapNotifyPublic.AllianceResourcesAssist);
        // Ids 8 and 9 map to literal strings that have no constant in this class. Any listener
        // must match those literals directly.
        FuncDic.Add(8, "BackToCity");
        FuncDic.Add(9, "chengshizengyi");
        FuncDic.Add(10, MapNotifyPublic.ShowLordDetailWindow);
        FuncDic.Add(11, MapNotifyPublic.ShowResourceFieldGatherDescriptionWindow);
        FuncDic.Add(12, MapNotifyPublic.MessageWorldEntityDetail);
        FuncDic.Add(13, MapNotifyPublic.MessageMapMoveCity);
        FuncDic.Add(14, MapNotifyPublic.ShowTerritoryWnd);
        FuncDic.Add(15, MapNotifyPublic.MessageLookUnionBuilding);
        FuncDic.Add(16, MapNotifyPublic.CallBackMarchArmy);
        FuncDic.Add(17, MapNotifyPublic.MessageQueryMarchSoliderDetail);
        FuncDic.Add(18, MapNotifyPublic.ShowLordDetailWindow);
        FuncDic.Add(19, MapNotifyPublic.MessageDesmantleUnionBuilding);
        FuncDic.Add(20, MapNotifyPublic.ShowMarchSpeedUpWindow);
        FuncDic.Add(21, MapNotifyPublic.MessageReinforce);
        FuncDic.Add(22, MapNotifyPublic.MessageQueryUnionBuildingSoldiers);
        FuncDic.Add(23, MapNotifyPublic.MessageBuildUnionBuilding);
        FuncDic.Add(24, MapNotifyPublic.MessageMagicMineInvest);
        FuncDic.Add(25, MapNotifyPublic.MessageMaintainUnionBuilding);
        // Id 26 is not added, so looking it up finds no entry.
        FuncDic.Add(27, MapNotifyPublic.MessageMagicMineCharge);
        FuncDic.Add(28, MapNotifyPublic.MessageMagicMineActive);
        FuncDic.Add(29, MapNotifyPublic.MessageCheckExplain);
        FuncDic.Add(30, MapNotifyPublic.MessageCheckSuperMine);
        // Ids from 1000 up map to the in-queue variants of speed-up, recall and check.
        FuncDic.Add(1000, MapNotifyPublic.ShowMarchSpeedUpWindowInQueue);
        FuncDic.Add(1001, MapNotifyPublic.CallBackMarchArmyInQueue);
        FuncDic.Add(1002, MapNotifyPublic.MessageCheckInQueue);
    }
}

namespace SoltaTo.Map
{
    /// <summary>
    /// Values differ from the field names, for example RallyRecall holds "recall_group_cfg_id".
    /// Callers must match on the value. Only AtkMonsterMarchSpeedup has a value equal to its name.
    /// </summary>
    public class MapArgConst
    {
        public const string MarchSpeedUp       = "marchspeedup"; // 瞬间移动部队(queueInfoId, srvType)

        public const string RallyMarchSpeedUp  = "rally_marchspeedup"; // 瞬间集结部队(id)

        public const string MarchReCall        = "marchrecall"; // 立即召回部队(queueInfoId, srvType)

        public const string RallyRecall        = "recall_group_cfg_id"; // 立即召回集结部队(groupCfgId)

        public const string AtkMonsterMarchSpeedup = "AtkMonsterMarchSpeedup";
    }
}
