/// <summary>
/// 网络回调定义
/// </summary>
public class MapNetNotifyPublic
{
    /// <summary>
    /// 视野请求
    /// </summary>
    public const string MsgEventUpdateViewReq = "SendUpdateViewReq";

    /// <summary>
    /// 视野返回
    /// </summary>
    public const string MsgEventUpdateViewResp = "MsgEventUpdateViewResp";

    /// <summary>
    /// 资源田详情 
    /// </summary>
    public const string MsgEventReadFieldResp = "MsgEventReadFieldResp";

    /// <summary>
    /// 地图事件
    /// </summary>
    public const string MsgEventMapEventResp = "MsgEventMapEventResp";
    
    /// <summary>
    /// 新增地图实体
    /// </summary>
    public const string MsgEventNewEntityResp = "MsgEventNewEntityResp";

    /// <summary>
    /// 删除地图实体
    /// </summary>
    public const string MsgEventDestoryEntityResp = "MsgEventDestoryEntityResp";

    /// <summary>
    /// 新增部队
    /// </summary>
    public const string MsgEventNewLineResp = "MsgEventNewLineResp";

    /// <summary>
    /// 删除部队
    /// </summary>
    public const string MsgEventDestoryLineResp = "MsgEventDestoryLineResp";
    
    /// <summary>
    /// 领地数据返回
    /// </summary>
    public const string MsgUnionTerritoryResp = "MsgUnionTerritoryResp";

    /// <summary>
    /// 联盟兵营产兵数据返回
    /// </summary>
    public const string MsgUnionBuildOpenResp = "MsgUnionBuildOpenResp";

    /// <summary>
    /// 联盟建筑查询详细数据
    /// </summary>
    public const string MsgLookUnionBuildResp = "MsgLookUnionBuildResp";

    /// <summary>
    /// 查区域内守军数据返回
    /// </summary>
    public const string MsgReadBuildSoldierResp = "MsgReadBuildSoldierResp";

    /// <summary>
    /// 活动矿详情查看
    /// </summary>
    public const string MsgReadMagicPowerResp = "MsgReadMagicPowerResp";

    /// <summary>
    /// 建筑注入数据返回
    /// </summary>
    public const string MsgPowerIntoResp = "MsgPowerIntoResp";

    /// <summary>
    /// 投资信息返回
    /// </summary>
    public const string MsgReadInvestInfoResp = "MsgReadInvestInfoResp";

    /// <summary>
    /// 设置今日投资数据返回
    /// </summary>
    public const string MsgInvestorListResp = "MsgInvestorListResp";

    /// <summary>
    /// 联盟精髓投资限制消息
    /// </summary>
    public const string MsgInvestLimitResp = "MsgInvestLimitResp";

    /// <summary>
    /// 投资结果返回
    /// </summary>
    public const string MsgInvestResp = "MsgInvestResp";

    /// <summary>
    /// 摧毁建筑返回
    /// </summary>
    public const string MsgDestroyBuildResp = "MsgDestroyBuildResp";

    /// <summary>
    /// 联盟超级矿返回
    /// </summary>
    public const string MsgReadSuperMineResp = "MsgReadSuperMineResp";

    /// <summary>
    /// 查询部队返回
    /// </summary>
    public const string MsgFightLstResp = "MsgFightLstResp";

    /// <summary>
    /// 战斗记录详情返回
    /// </summary>
    public const string MsgFightRecordResp = "MsgFightRecordResp";

    /// <summary>
    /// 遣返援军返回
    /// </summary>
    public const string MsgRepatriateResp = "MsgRepatriateResp";


    #region Push
    /// <summary>
    /// 推送视野实体
    /// </summary>
    public const string MsgPushUpdateViewEntity = "MsgPushUpdateViewEntity";

    /// <summary>
    /// 推送视野部队
    /// </summary>
    public const string MsgPushUpdateViewLine = "MsgPushUpdateViewLine";
    #endregion
}
