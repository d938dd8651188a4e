/*
 * A set of string constants, one for each window title, each labeled in Chinese with the window it
 * names. The values are plain text and often differ from the constant names. For example,
 * SystemSet holds "Setting", Wall holds "Walls" and NewGift holds "xinshou", so callers should use
 * the constant and not repeat the text. RechargeGiftDetailWindowTitle and RechargeGiftWindowTitle
 * both hold "Recharge", so a check by value cannot tell those two windows apart. C# copies const
 * values into the code that uses them when it is compiled. After changing a value here, rebuild
 * everything that refers to it.
 */
using UnityEngine;

/// <summary>
/// This class holds only constants. It is not static, so it can still be created with new, but an
/// instance carries no state.
/// </summary>
public class UITitle
{
    #region window_title

    //猎手征召
    public const string PvtSel = "PvtSel";

    //联盟
    public const string Alliance = "Alliance";

    //联盟领地
    public const string Territory = "UnionTerritory";

    //联盟超级矿
    public const string SuperMine = "UnionSuperMine";

    //联盟建立
    public const string UnionCreate = "BuildGuild";

    //前往帮助
    public const string UnionHelp = "AllianceToHelp";

    // 联盟信息
    public const string UnionInformation = "AllianceInformation";

    //联盟设置
    public const string Union = "AllianceSet";

    //联盟成员
    public const string AllianceMember = "AllianceMember";

    //盟内职位管理
    public const string AlliancePermission = "AlliancePermission";

    //联盟宣言
    public const string UnionDeclaration = "UnionDeclaration";

    //联盟赠送列表
    public const string DonateRank = "UnionDonateRank";

    //选择时间
    public const string ChooseTime = "ChooseTime";

    //集结
    public const string Mass = "Mass";

    //战况
    public const string WarRecord = "WarRecord";

    //邮件
    public const string Mail = "Mail";

    //部队详情
    public const string TroopDetails = "TroopDetails";

    //道具
    public const string Items = "Items";

    //任务
    public const string Task = "Task";

    //任务详情
    public const string TaskDetail = "TaskDetail";

    // 排行榜
    public const string Rank   = "Rank";

    //医院
    public const string Hospital = "Hospital";

    //系统设置
    public const string SystemSet = "Setting";

    //账号
    public const string Account = "Account";

    //绑定账号
    public const string TiedAccountNumber = "TiedAccountNumber";

    //切换账号
    public const string SwitchAccountNumber = "SwitchAccountNumber";

    //提醒
    public const string Reminder = "Reminder";

    //系统选项
    public const string SystemOptions = "SystemOptions";

    //语言
    public const string Language = "Language";

    //守卫力量
    public const string Wall = "Walls";

    //资源
    public const string Resources = "Resources";

    // 礼包
    public const string Gift = "Gift";

    //新手
    public const string NewGift = "xinshou";

    // 连续登录
    public const string SignInGift = "ContinuousSignInGift";

    //月卡
    public const string MonthCard = "yueka";

    //在线礼包
    public const string OnLineGift = "OnlineGift";

    //城市信息
    public const string CityInfo = "CityInfo";

    //聊天
    public const string Chat = "Chat";

    //猎手部队
    public const string PvtSoldier = "PvtSoldier";

    //充值礼包详情
    public const string RechargeGiftDetailWindowTitle = "Recharge";

    //充值礼包
    public const string RechargeGiftWindowTitle = "Recharge";

    //每日任务
    public const string DailyTaskWindowTitle = "DailyTask";

    //联(领)主
    public const string Lord = "Lord";

    //联(领)主详情
    public const string LordDetail = "LordDetail";

    //加入联盟礼包
    public const string UnionGiftWindowTitle = "AlliancesGift";

    //VIP
    public const string VipWindowTitle = "VIP";

    //领主VIP时间兑换
    public const string VIPTimeShopWindowTitle = "Vip_Time";
    //领主VIP战功兑换
    public const string VIPPointShopWindowTitle = "Vip_Point";

    //更多信息
    public const string MoreInfoWindowTitle = "More";

    //天赋
    public const string LordTalent = "Talent_Title1";

    //PVE关卡选择页面
    public const string PVESelectWindowTitle = "PVE Select";
    //许愿树
    public const string WishTreeWindowTitle = "WishingTree";
    #endregion
}
