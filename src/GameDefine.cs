/*
 * Constant strings grouped in nested classes: relative prefab paths for UI panels, popups and list
 * entries, prefab paths for city agents, shader names, inline color tags, and one data folder path
 * built at runtime. Nothing here loads, checks or combines these values; callers hand them to
 * whatever loader or renderer needs them. Every member except AssetPath.TableData is a const,
 * fixed when the code is compiled and copied into each place that reads it. TableData is the only
 * computed value, built once during AssetPath's static initialization from
 * PathUtil.streamingAssetsPath. No member can be changed after initialization, so no call order is
 * needed.
 */
using UnityEngine;

/// <summary>
/// Outer container only: its members are the nested classes, so values are reached as
/// GameDefine.UIPathDefine.X, GameDefine.ColorDefine.X and so on. The class is not static and can
/// be instantiated, but an instance carries no data.
/// </summary>
public class GameDefine
{
    //
    // UIPanel路径
    //
    public class UIPathDefine
    {
        /// <summary>
        /// Each UIPathDefine value is a slash-separated path relative to a root, with no leading
        /// slash and no file extension. The last segment is the asset name exactly as stored,
        /// spaces included, as in "RoleCreate Panel". Only the string has to match the folders and
        /// file; the identifier does not, and several identifiers below differ from their asset
        /// names.
        /// </summary>
        public const string RoleCreatePanel = "Prefabs/UI/Panel/RoleCreate/RoleCreate Panel";
        //活动中心
        public const string ActivityCenterPanel = "Prefabs/UI/Panel/ActivityCenter/ActivityCenter Panel";
        /// <summary>
        /// Shares the ActivityCenter folder with the panel above, but no path here is built from
        /// another, so moving one asset means editing only its own string.
        /// </summary>
        public const string GoldActivityPanel = "Prefabs/UI/Panel/ActivityCenter/GoldActivity Panel";

        public const string RankAwardPanel = "Prefabs/UI/Panel/ActivityCenter/RankAward Panel";
        /// <summary>
        /// Lower-case name with no " Panel" suffix, unlike the entries around it; the casing and
        /// spacing must match the asset as stored.
        /// </summary>
        public const string BoxShowitem = "Prefabs/UI/Panel/ActivityCenter/boxShowitem";
        public const string BoxAwardShowPanel = "Prefabs/UI/Panel/ActivityCenter/BoxAwardShow Panel";

        /// <summary>
        /// The identifiers here are upper snake case while the values keep the "Name Panel"
        /// pattern; only the value takes part in a lookup, so both naming styles live side by side.
        /// </summary>
        public const string PVT_SOLDIER_WND = "Prefabs/UI/Panel/PvtSoldier/PvtSoldier Panel";
        public const string PVT_SEL_WND = "Prefabs/UI/Panel/PvtSoldier/PvtSelect Panel";
        
        //设置
        public const string SystemSetPanel = "Prefabs/UI/Panel/Set/SystemSetting Panel";
        /// <summary>
        /// The Set group shares one folder, Prefabs/UI/Panel/Set, for panels and for the smaller
        /// entries after them, so the suffix on the final segment is the only thing that tells a
        /// panel from an entry.
        /// </summary>
        public const string AccountSettingPanel = "Prefabs/UI/Panel/Set/AccountSetting Panel";
        public const string LanguageSetPanel = "Prefabs/UI/Panel/Set/LanguageSet Panel";
        public const string MsgInformSetPanel = "Prefabs/UI/Panel/Set/MsgInformSet Panel";
        public const string OptionsSetPanel = "Prefabs/UI/Panel/Set/OptionsSet Panel";
        public const string BindAccountPanel = "Prefabs/UI/Panel/Set/BindAccount Panel";
        public const string SwitchAccountPanel = "Prefabs/UI/Panel/Set/SwitchAccount Panel";

        /// <summary>
        /// The identifier reads MagInfoItem while the value names MagInformItem; when tracing where
        /// the prefab lives, search by the value, not the identifier.
        /// </summary>
        public const string MagInfoItem = "Prefabs/UI/Panel/Set/MagInformItem";
        public const string LanguageItem = "Prefabs/UI/Panel/Set/LanguageItem";
        public const string TranslateSliderItem = "Prefabs/UI/Panel/Set/TranslateSliderItem";
        /// <summary>
        /// Because these are public consts, a new value only reaches other code once that code is
        /// recompiled, while renaming an identifier means updating every reference to it.
        /// </summary>
        public const string contentLbl = "Prefabs/UI/Panel/Set/contentLbl";

        /// <summary>
        /// Lower camel-case identifier, while the value begins "PrivacyServiceTerms"; the two
        /// differ in case and the string decides the lookup.
        /// </summary>
        public const string privacyServiceTermsPanel = "Prefabs/UI/Panel/Set/PrivacyServiceTerms Panel";
        

        //VIP
        public const string VIPPanel = "Prefabs/UI/Panel/Vip/VipWindow";
        public const string VIPShopPanel = "Prefabs/UI/Panel/Vip/VIPShopPanel";
        /// <summary>
        /// "grid" and "item" are generic file names; only the Vip folder segment keeps them apart
        /// from assets with the same name elsewhere.
        /// </summary>
        public const string VIPGrid = "Prefabs/UI/Panel/Vip/grid";
        public const string VIPItem = "Prefabs/UI/Panel/Vip/item";
        public const string VIPpropItem = "Prefabs/UI/Panel/Vip/propItem";

        //世界地图
        public const string WorldMapPanel = "Prefabs/UI/Panel/WorldMap/MiniWorldMap/WorldMap Panel";
        /// <summary>
        /// Unlike the panel paths around it, this points under Prefabs/Scene rather than
        /// Prefabs/UI, even though it is grouped with the world map panel.
        /// </summary>
        public const string WorldMapEntity = "Prefabs/Scene/WorldMap/WorldMap";

        //礼包
        public const string MonthCardPanel = "Prefabs/UI/Panel/GiftBag/MonthCard Panel";
        /// <summary>
        /// Seven of the eight GiftBag entries end in " Panel" or "Item"; MonthCardPanel, just
        /// above, uses the same folder with the " Panel" suffix.
        /// </summary>
        public const string GiftBagMainPanel = "Prefabs/UI/Panel/GiftBag/GiftBagMain Panel";
        public const string OnLineAwardPanel = "Prefabs/UI/Panel/GiftBag/OnLineAward Panel";
        public const string OnLineAwardItem = "Prefabs/UI/Panel/GiftBag/OnLineAwardItem";
        public const string SignInItem = "Prefabs/UI/Panel/GiftBag/SignInItem";
        public const string SignInDayPanel = "Prefabs/UI/Panel/GiftBag/SignInDay Panel";
        public const string NewGiftBagPanel = "Prefabs/UI/Panel/GiftBag/NewGiftBag Panel";
        public const string NewGiftItem = "Prefabs/UI/Panel/GiftBag/NewGiftItem";

        //联盟
        //创建
        public const string UnionCreatePanel = "Prefabs/UI/Panel/Union/UnionCreate Panel";
        //排行榜
        public const string RankMainPanel = "Prefabs/UI/Panel/Rank/RankMain Panel";
        /// <summary>
        /// The rank paths sit among the union entries but live in their own Rank folder; grouping
        /// in this class follows the comments, not the folders.
        /// </summary>
        public const string RankDetailPanel = "Prefabs/UI/Panel/Rank/RankDetail Panel";
        //联盟搜索
        public const string UnionSearchPanel = "Prefabs/UI/Panel/Union/UnionSearch Panel";
        //联盟邀请
        public const string UnionInvitePanel = "Prefabs/UI/Panel/Union/UnionInvite Panel";
        //联盟公告
        public const string UnionAnnouncementPanel = "Prefabs/UI/Panel/Union/UnionAnnouncement Panel";

        //联盟主界面
        //mainUIitems
        public const string unionManorItem = "Prefabs/UI/Panel/Union/MainUIItems/unionManorItem";
        /// <summary>
        /// The six MainUIItems entries share the subfolder Union/MainUIItems and differ only in
        /// their final segment, which starts with a lower-case letter.
        /// </summary>
        public const string unionDonateItem = "Prefabs/UI/Panel/Union/MainUIItems/unionDonateItem";
        public const string unionHelpItem = "Prefabs/UI/Panel/Union/MainUIItems/unionHelpItem";
        public const string unionMemberItem = "Prefabs/UI/Panel/Union/MainUIItems/unionMemberItem";
        public const string unionTaskItem = "Prefabs/UI/Panel/Union/MainUIItems/unionTaskItem";
        public const string unionStorehouseItem = "Prefabs/UI/Panel/Union/MainUIItems/unionStorehouseItem";
        //alert
        public const string unionMainPanel = "Prefabs/UI/Panel/Union/UnionMain Panel";

        //设置popup
        public const string UnionSetConditionPopup = "Prefabs/UI/Panel/Union/UnionSetConditionPopup";
        /// <summary>
        /// These union popup values have no space and no " Panel" suffix; the suffix, or its
        /// absence, is part of the asset name.
        /// </summary>
        public const string UnionSetDeclarationPopup = "Prefabs/UI/Panel/Union/UnionSetDeclarationPopup";
        public const string UnionSetNamePopup = "Prefabs/UI/Panel/Union/UnionSetNamePopup";
        public const string UnionSetShortNamePopup = "Prefabs/UI/Panel/Union/UnionSetShortNamePopup";
        public const string UnionSetFlagPopup = "Prefabs/UI/Panel/Union/UnionSetFlagPopup";
        public const string UnionSetAppellationPopup = "Prefabs/UI/Panel/Union/UnionSetAppellationPopup";
        public const string UnionSetLanguagePopup = "Prefabs/UI/Panel/Union/UnionSetLanguagePopup";
        public const string UnionSetAnnouncementPopup = "Prefabs/UI/Panel/Union/UnionSetAnnouncementPopup";
        public const string UnionQuitPopup = "Prefabs/UI/Panel/Union/UnionQuitPopup";
        /// <summary>
        /// UnionManageInviteWnd ends in "Wnd" instead of "Popup", so its asset name follows a third
        /// pattern within the same folder.
        /// </summary>
        public const string UnionManageInviteWnd = "Prefabs/UI/Panel/Union/UnionManageInviteWnd";
        /// <summary>
        /// The identifier says Popup, but the value ends in "UnionApproveMember Panel", so the
        /// asset is looked up under its panel name.
        /// </summary>
        public const string UnionApproveMemberPopup = "Prefabs/UI/Panel/Union/UnionApproveMember Panel";

        //联盟集结相关
        public const string MassSetTimeDlg = "Prefabs/UI/Panel/WorldMap/Mass/MassSetTime Panel";
        /// <summary>
        /// The mass entries are filed under WorldMap/Mass, not under Union, even though the comment
        /// above groups them with the union.
        /// </summary>
        public const string MassPanel = "Prefabs/UI/Panel/WorldMap/Mass/Mass Panel";
        public const string MassDetailPanel = "Prefabs/UI/Panel/WorldMap/Mass/MassDetail Panel";
        /// <summary>
        /// MassDetalItem points one folder up, at WorldMap/"Item Detail", not inside the Mass
        /// folder used by the three entries before it.
        /// </summary>
        public const string MassDetalItem = "Prefabs/UI/Panel/WorldMap/Item Detail";

        /// <summary>
        /// Stored directly in the WorldMap folder, without a subfolder.
        /// </summary>
        public const string FightRecordPanel = "Prefabs/UI/Panel/WorldMap/FightRecord Panel";
        //联盟管理
        public const string UnionManagePanel = "Prefabs/UI/Panel/Union/UnionManage Panel";
        /// <summary>
        /// The union management values name their assets in PascalCase ("UnionMember Panel") while
        /// the identifiers start lower-case; only the value has to match.
        /// </summary>
        public const string unionMemberPanel = "Prefabs/UI/Panel/Union/UnionMember Panel";
        public const string unionMemberSetPanel = "Prefabs/UI/Panel/Union/UnionMemberSet Panel";
        public const string unionPermissionPanel = "Prefabs/UI/Panel/Union/UnionPermission Panel";
        public const string unionSpecialGradePanel = "Prefabs/UI/Panel/Union/UnionSpecialGrade Panel";
        public const string unionNormalGradePanel = "Prefabs/UI/Panel/Union/UnionNormalGrade Panel";

        public const string UnionShopPanel = "Prefabs/UI/Panel/Union/UnionShop Panel";
        /// <summary>
        /// Ends in " Popup" with a space, unlike the UnionSet...Popup entries above, which have
        /// none; each string follows its own asset's name.
        /// </summary>
        public const string UnionBuyItemPopup = "Prefabs/UI/Panel/Union/UnionBuyItem Popup";


        public const string UnionTechTreePanel = "Prefabs/UI/Panel/Union/UnionTechTree Panel";

        public const string UnionDonatePopup = "Prefabs/UI/Panel/Union/UnionDonate Popup";
        public const string UnionDonateDisplayPopup = "Prefabs/UI/Panel/Union/UnionDonateDisplay Popup";

        public const string UnionHelpPanel = "Prefabs/UI/Panel/Union/UnionHelp Panel";

        public const string UnionInformationPanel = "Prefabs/UI/Panel/Union/UnionInformation Panel";
        public const string UnionDonateRankPanel = "Prefabs/UI/Panel/Union/UnionDonateRank Panel";

        /// <summary>
        /// The only union entry in an Email subfolder, and its suffix "popup" is lower case, so it
        /// has to be kept lower case here.
        /// </summary>
        public const string UnionEmailPopup = "Prefabs/UI/Panel/Union/Email/UnionEmail popup";

        public const string UnionResAssistPanel = "Prefabs/UI/Panel/Union/UnionResAssist Panel";

        //任务
        public const string TaskMainPanel = "Prefabs/UI/Panel/Task/TaskMain Panel";
        public const string TaskDetailPanel = "Prefabs/UI/Panel/Task/TaskDetail Panel";

        //邮件
        public const string MailEntryPanel = "Prefabs/UI/Panel/MailSystem/MailEntry Panel";
        public const string MailMainPanel = "Prefabs/UI/Panel/MailSystem/MailMain Panel";
        /// <summary>
        /// Resolves to the asset "MailFightReport Panel2"; the trailing 2 is part of the file name
        /// that must exist under MailSystem.
        /// </summary>
        public const string MailFightReportPanel = "Prefabs/UI/Panel/MailSystem/MailFightReport Panel2";
        public const string MailFightDetailPanel = "Prefabs/UI/Panel/MailSystem/MailFightDetail Panel";
        public const string MailGatherReportPanel = "Prefabs/UI/Panel/MailSystem/MailGather Panel";
        public const string MailResSupportPanel = "Prefabs/UI/Panel/MailSystem/MailResSupport Panel";
        public const string MailParamsReportPanel = "Prefabs/UI/Panel/MailSystem/MailParamsReport Panel";
        public const string MailMonsterPanel = "Prefabs/UI/Panel/MailSystem/MailMonster Panel";
        public const string MailWritePanel = "Prefabs/UI/Panel/MailSystem/MailWrite Panel";
        public const string ContactsPanel = "Prefabs/UI/Panel/MailSystem/Contacts Panel";
        public const string MailPlayerDialogPanel = "Prefabs/UI/Panel/MailSystem/MailPlayerDialog Panel";
        // 资源支援子item
        public const string MailResDetailItem = "Prefabs/UI/Common/MailSystem/MailResDetailItem";
        /// <summary>
        /// MailResDetailItem and MailResDetailHead, like detailMiniItem and MailRewardItem below,
        /// sit under Prefabs/UI/Common/MailSystem, while MailSeeSuccess and MailBeSee stay under
        /// Prefabs/UI/Panel/MailSystem with the other mail panels.
        /// </summary>
        public const string MailResDetailHead = "Prefabs/UI/Common/MailSystem/MailResDetailHead";
        // 领地详情子item
        public const string detailMiniItem = "Prefabs/UI/Common/MailSystem/detailMiniItem";
        public const string MailSeeSuccess = "Prefabs/UI/Panel/MailSystem/MailSeeSuccess Panel";
        public const string MailBeSee = "Prefabs/UI/Panel/MailSystem/MailBeSee Panel";
        // 奖励子item
        public const string MailRewardItem = "Prefabs/UI/Common/MailSystem/MailRewardItem";

        //聊天
        // 聊天子类
        public const string ChatMergeSprite = "Prefabs/UI/Chat/chatFaceSpr";
        /// <summary>
        /// The chat entries sit directly under Prefabs/UI/Chat, outside the Panel and Common trees,
        /// and their file names start lower-case.
        /// </summary>
        public const string ChatMergeTextLabel = "Prefabs/UI/Chat/chatTextLabel";
        public const string ChatMergeClickLabel = "Prefabs/UI/Chat/chatClickLabel";

        //
        // 启动界面
        //
        public const string LoadingPanel = "Prefabs/UI/Panel/Scene/Loading Panel";
        /// <summary>
        /// This Scene folder lives under Prefabs/UI/Panel and is separate from the top-level
        /// Prefabs/Scene used by WorldMapEntity and the city agents.
        /// </summary>
        public const string CloudingPanel = "Prefabs/UI/Panel/Scene/Clouding Panel";
        public const string NetworkPanel = "Prefabs/UI/Panel/Scene/Network Panel";

        //
        // 登陆界面
        //
        public const string LoginPanel = "Prefabs/UI/Panel/Login/Login Panel";
        /// <summary>
        /// The login entries share the Login folder and each ends in " Panel".
        /// </summary>
        public const string ServerListPanel = "Prefabs/UI/Panel/Login/ServerList Panel";
        public const string RegisterPanel = "Prefabs/UI/Panel/Login/Register Panel";

        //
        // 游戏开始CG
        //
        public const string BeginCGPanel = "Prefabs/UI/Panel/BeginCG/BeginCG Panel";

        //
        // 主界面
        //
        // 主界面
        public const string MainPanel = "Prefabs/UI/Panel/MainUI/MainUI Panel";

        //
        // 建筑
        //
        public const string BuildConstructPanel = "Prefabs/UI/Panel/Build/BuildConstruct Panel";
        /// <summary>
        /// All eight building values share Prefabs/UI/Panel/Build and differ only in the final
        /// segment.
        /// </summary>
        public const string BuildUpgradePanel = "Prefabs/UI/Panel/Build/BuildUpgrade Panel";
        public const string BuildFunctionPanel = "Prefabs/UI/Panel/Build/BuildFunction Panel";
        public const string BuildProgressPanel = "Prefabs/UI/Panel/Build/BuildProgress Panel";
        public const string BuildDetailPanel = "Prefabs/UI/Panel/Build/BuildDetail Panel";
        public const string BuildMoreInfoPanel = "Prefabs/UI/Panel/Build/BuildMoreInfo Panel";
        public const string BuildUnLockPanel = "Prefabs/UI/Panel/Build/BuildUnLock Panel";
        public const string BuildTrainPanel = "Prefabs/UI/Panel/Build/BuildTrain Panel";

        /// <summary>
        /// The soldier panels are stored in the Build folder, not in a folder of their own.
        /// </summary>
        public const string SoldierDetailPanel = "Prefabs/UI/Panel/Build/SoldierDetail Panel";
        public const string SoldierDismissPanel = "Prefabs/UI/Panel/Build/SoldierDismiss Panel";

        //
        // 工人
        //
        public const string WorkerPanel = "Prefabs/UI/Panel/Worker/Worker Panel";
        /// <summary>
        /// Both worker values share the Worker folder.
        /// </summary>
        public const string WorkerManagePanel = "Prefabs/UI/Panel/Worker/WorkerManage Panel";

        // 解锁新的地块
        public const string LandGroupNormalResPanel = "Prefabs/UI/Panel/UnlockLandGroup/OpenLandGroup Panel";

        //
        // 军医帐篷
        //
        public const string MedicalTentHealPanel = "Prefabs/UI/Panel/MedicalTent/MedicalTent Panel";
        // 受伤的士兵子项
        public const string MedicalTentHurtSoldierItem = "Prefabs/UI/Common/ItemSoldier";
        //解雇受伤的士兵
        public const string MedicalTentFirePanel = "Prefabs/UI/Panel/MedicalTent/FireHurtSoldier Panel";

        //领主信息相关
        public const string LordDetailPanel = "Prefabs/UI/Panel/LordDetail/LordDetail Panel";       //领主信息
        /// <summary>
        /// The trailing comments on this block describe each entry; the values all share the
        /// LordDetail folder.
        /// </summary>
        public const string LordProfilePanel = "Prefabs/UI/Panel/LordDetail/LordProfile Panel";      //头像框
        public const string LordPropItem = "Prefabs/UI/Panel/LordDetail/ItemLordProp";       //属性子项
        public const string LordChangeNamePanel = "Prefabs/UI/Panel/LordDetail/LordChangeName Panel";      //修改领主名
        public const string LordChangeIconPanel = "Prefabs/UI/Panel/LordDetail/LordChangeIcon Panel";     //修改领主头像
        public const string LordHeadIconItem = "Prefabs/UI/Panel/LordDetail/LordHeadIconItem";      //头像子项
        /// <summary>
        /// ItemLordEven and ItemLordOdd are two separate prefabs, one for each kind of row named in
        /// their comments; the code that builds the rows chooses between them, and these constants
        /// only supply the paths. Both file names start lower-case.
        /// </summary>
        public const string ItemLordEven = "Prefabs/UI/Panel/LordDetail/itemLordEven";        //偶数项
        public const string ItemLordOdd = "Prefabs/UI/Panel/LordDetail/itemLordOdd";         //奇数项
        public const string UpgradePromptPanel = "Prefabs/UI/Panel/LordDetail/UpgradePrompt Panel";      //升级提示面板
        public const string OtherLordDetailPanel = "Prefabs/UI/Panel/LordDetail/OtherLordDetail Panel";      //其他玩家领主信息
        /// <summary>
        /// Ends in "AllyLordEquipWnd", with no " Panel" suffix, even though it sits beside panel
        /// entries in the same folder.
        /// </summary>
        public const string AllyLordEquipWindow = "Prefabs/UI/Panel/LordDetail/AllyLordEquipWnd";      //同盟领主界面

        //
        // 领主天赋
        //
        public const string LordTalentPanel = "Prefabs/UI/Panel/LordTalent/LordTalent Panel";
        /// <summary>
        /// The talent entries share LordTalent, and the two "Item" entries there have no space
        /// before the suffix.
        /// </summary>
        public const string LordTalentDetailPanel = "Prefabs/UI/Panel/LordTalent/LordTalentDetail Panel";
        // 天赋树单元子项
        public const string LordTalentItem = "Prefabs/UI/Panel/LordTalent/LordTalentItem";
        // 主动技能面板
        public const string InitiativeSkillPanel = "Prefabs/UI/Panel/LordTalent/InitiativeSkill Panel";
        // 主动技能子项
        public const string InitiativeSkillItem = "Prefabs/UI/Panel/LordTalent/InitiativeSkillItem";

        //帮助
        public const string HelpPanel = "Prefabs/UI/Panel/Help/Help Panel";
        /// <summary>
        /// A button prefab kept in the Help folder next to the Help panel.
        /// </summary>
        public const string HelpBtn = "Prefabs/UI/Panel/Help/HelpBtn";

        //礼包
        // 礼包面板
        public const string RechargeGiftPanel = "Prefabs/UI/Panel/RechargeGift/RechargeGift Panel";
        // 礼包详情
        public const string RechargeGiftDetailPanel = "Prefabs/UI/Panel/RechargeGift/RechargeGiftDetail Panel";
        // 物品
        public const string ItemGlodGift = "Prefabs/UI/Panel/RechargeGift/ItemGlodGift";
        /// <summary>
        /// ItemGlodGift uses the spelling "Glod" in both the identifier and the value, so any
        /// rename must change the asset and this string together.
        /// </summary>
        public const string ItemGold = "Prefabs/UI/Panel/RechargeGift/ItemGold";
        public const string ItemDetail = "Prefabs/UI/Panel/RechargeGift/ItemDetail";

        //每日任务
        public const string DailyTaskPanel = "Prefabs/UI/Panel/DailyTask/DailyTask Panel";
        public const string BoxRewardDetailPanel = "Prefabs/UI/Panel/DailyTask/BoxRewardDetail Panel";
        public const string DailyTaskDetailPanel = "Prefabs/UI/Panel/DailyTask/DailyTaskDetail Panel";
        /// <summary>
        /// "dailytaskItem" is all lower case before "Item", unlike the identifier ItemDailyTask.
        /// </summary>
        public const string ItemDailyTask = "Prefabs/UI/Panel/DailyTask/dailytaskItem";
        /// <summary>
        /// The identifier BoxRewardItem maps to the asset DailyTaskRewardItem; search by the value
        /// when looking for it.
        /// </summary>
        public const string BoxRewardItem = "Prefabs/UI/Panel/DailyTask/DailyTaskRewardItem";

        //联盟礼包
        public const string UnionGiftPanel = "Prefabs/UI/Panel/Union/UnionGift/UnionGift Panel";
        /// <summary>
        /// The union gift entries sit two levels below Union, in Union/UnionGift.
        /// </summary>
        public const string UnionGiftDetailPanel = "Prefabs/UI/Panel/Union/UnionGift/UnionGiftDetail Panel";
        public const string ReceiveRewardRecordPanel = "Prefabs/UI/Panel/Union/UnionGift/ReceiveRewardRecord Panel";
        //个人礼包预览物品
        public const string PersonalGiftItem = "Prefabs/UI/Panel/Union/UnionGift/PersonalGiftItem";
        //军团礼包
        public const string UnionGiftItem = "Prefabs/UI/Panel/Union/UnionGift/UnionGiftItem";
        //军团礼包点击打开后显示的随机获取的物品
        public const string receivedGoldItem = "Prefabs/UI/Panel/Union/UnionGift/receivedGoldItem";
        //军团奖励记录物品
        public const string rewardRecordItem = "Prefabs/UI/Panel/Union/UnionGift/rewardRecordItem";

        // 城墙
        public const string WallPanel = "Prefabs/UI/Panel/Wall/Wall Panel";
        /// <summary>
        /// The identifier spells Comfirm while the value spells "WallFixConfirm Panel"; the value
        /// decides the lookup.
        /// </summary>
        public const string WallFixComfirmPanel = "Prefabs/UI/Panel/Wall/WallFixConfirm Panel";

        // 部队详情
        public const string TroopDetailPanel = "Prefabs/UI/Panel/TroopDetail/TroopDetail Panel";
        /// <summary>
        /// The value names "ItemRowTableElement", which holds no word from its identifier's
        /// TroopDetail prefix beyond the folder.
        /// </summary>
        public const string TroopDetailItemRowTableElement = "Prefabs/UI/Panel/TroopDetail/ItemRowTableElement";

        // 仓库子item
        public const string BagShopMainPanel = "Prefabs/UI/Panel/Bag/BagShopMain Panel";
        /// <summary>
        /// BlockItem and BagItemTips sit under Prefabs/UI/Common, not in the Bag folder used by the
        /// shop panel.
        /// </summary>
        public const string BlockItem = "Prefabs/UI/Common/BlockItem";
        public const string BagItemTips = "Prefabs/UI/Common/BagItemTips";


        //使用道具
        public const string BagUseItemPopup = "Prefabs/UI/Panel/Bag/BagUseItem Panel";
        /// <summary>
        /// The identifier and asset suffixes do not line up here: the "...Popup" identifiers point
        /// to " Panel" assets, and BagCommomRewardPanel points to a " Popup" asset.
        /// </summary>
        public const string BagComposeItemPopup = "Prefabs/UI/Panel/Bag/BagComposeItem Panel";
        public const string BagRewardItemPopup = "Prefabs/UI/Panel/Bag/BagRewardItem Panel";
        public const string BagCommomRewardPanel = "Prefabs/UI/Panel/Bag/BagCommomReward Popup";

        //资源补给
        public const string ResSupplyPanel = "Prefabs/UI/Panel/ResSupply/ResSupply Panel";

        //
        // 地图相关界面
        //
        //坐标窗口
        public const string MapCurrentCoordinate = "Prefabs/UI/Panel/WorldMap/Coordinate Panel";
        /// <summary>
        /// MapGoToCoordinate resolves to "Location Panel", and the coordinate panel above to
        /// "Coordinate Panel".
        /// </summary>
        public const string MapGoToCoordinate = "Prefabs/UI/Panel/WorldMap/Location Panel";

        //世界地图点击菜单
        public const string MapPopUpMenuWindow = "Prefabs/UI/Panel/WorldMap/WorldMapPopupMenu Panel";

        //世界地图菜单点击按钮集
        public const string MapPopUpBtnItem = "Prefabs/UI/Common/WorldMap/MapPopUpItem";

        //怪物掉落信息提示
        public const string MapMonsterDropShowItem = "Prefabs/UI/Common/WorldMap/MonsterDropShowItem";

        //行军相关窗口
        //行军路线窗口
        public const string MapMarchWindow = "Prefabs/UI/Panel/WorldMap/March Panel";
        //怪物信息窗口
        public const string MapMonsterWindow = "Prefabs/UI/Panel/WorldMap/Monster Panel";
        //采集加入窗口
        public const string MapResourceFieldGatherDescriptionWindow = "Prefabs/UI/Panel/WorldMap/ResourceFieldGatherDescription Panel";
        //资源地加入窗口
        public const string MapResourceFieldOccupyDescriptionWindow = "Prefabs/UI/Panel/WorldMap/ResourceFieldOccupyDescription Panel";
        //采集资源界面
        public const string MapGatherDetailWnd = "Prefabs/UI/Panel/WorldMap/GatherDetail Panel";

        //行军部队编辑界面
        public const string MapMarchTroopDetailPanel = "Prefabs/UI/Panel/WorldMap/MarchTroopsDetail Panel";
        /// <summary>
        /// The value names "SoliderDetailItem" under Common/WorldMap, and that spelling must match
        /// the stored asset.
        /// </summary>
        public const string MapMarchTroopDetailItem = "Prefabs/UI/Common/WorldMap/SoliderDetailItem";

        //行军罗盘界面
        public const string MapCompassPanel = "Prefabs/UI/Panel/WorldMap/Compass Panel";

        //行军队列界面
        public const string MapMarchQueuePanel = "Prefabs/UI/Panel/WorldMap/MarchQueue Panel";

        //行军购买加速
        public const string MapSpeedUpBuyPanel = "Prefabs/UI/Panel/WorldMap/MarchSpeedUpBuy Panel";

        //驻扎
        public const string MapPlacePanel = "Prefabs/UI/Panel/WorldMap/Place Panel";

        //召回
        public const string MapRecallPanel = "Prefabs/UI/Panel/WorldMap/MarchRecallBuy Panel";

        //狮子子项
        public const string MapMarchLionItem = "Prefabs/UI/Common/WorldMap/ItemMarchLion";
        //兵种子项
        public const string MapMarchSoldierTypeItem = "Prefabs/UI/Common/WorldMap/SoldierTypeItem";

        //头顶文字框
        //资源田界面
        public const string MapResFieldHUDWindow = "Prefabs/UI/Panel/WorldMap/HUD/ResFieldHUD Panel";
        //城市界面
        public const string MapCastledHUDWindow = "Prefabs/UI/Panel/WorldMap/HUD/CastleHUD Panel";
        //怪物界面
        public const string MapMonsterHUDWindow = "Prefabs/UI/Panel/WorldMap/HUD/MonsterHUD Panel";
        //等级界面
        public const string MapEntityLevelHUDWindow = "Prefabs/UI/Panel/WorldMap/HUD/EntityLevelHud Panel";

        //联盟领地建筑
        public const string MapUnionTerritoryWindow = "Prefabs/UI/Panel/WorldMap/BuildList/UnionTerritory Panel";
        /// <summary>
        /// The three BuildList entries have lower camel-case file names with no " Panel" suffix.
        /// </summary>
        public const string MapTerritoryTitleItem = "Prefabs/UI/Panel/WorldMap/BuildList/itemTypeTitle";
        public const string MapTerritoryDescItem = "Prefabs/UI/Panel/WorldMap/BuildList/itemTypeDesc";
        public const string MapTerritoryBuildsItem = "Prefabs/UI/Panel/WorldMap/BuildList/itemBuilds";

        //联盟大本营
        public const string MapUnionBuildOpenWindow = "Prefabs/UI/Panel/WorldMap/UnionBuildOpen Panel";
        /// <summary>
        /// The union base values sit directly in WorldMap, not in the BuildList subfolder used just
        /// above.
        /// </summary>
        public const string MapUnionBuildLookWindow = "Prefabs/UI/Panel/WorldMap/UnionBuildLook Panel";
        public const string MapUnionSoldierWindow = "Prefabs/UI/Panel/WorldMap/UnionSoldier Panel";

        //联盟超级矿
        public const string MapUnionSuperMine = "Prefabs/UI/Panel/WorldMap/SuperMine Panel";
        //采集部队詳情界面
        public const string MapCommonTroopPanel = "Prefabs/UI/Panel/WorldMap/Troop Panel";

        /// <summary>
        /// Stored directly in WorldMap like the troop panel before it.
        /// </summary>
        public const string MapLionAttrPanel = "Prefabs/UI/Panel/WorldMap/LionAttr Panel";
        //
        // 魔法矿界面相关
        //
        //采集中
        public const string ActiveInvestWindow = "Prefabs/UI/Panel/WorldMap/MagicMine/ActiveInvest Panel";
        //进行投资
        public const string MagicMineInvestWindow = "Prefabs/UI/Panel/WorldMap/MagicMine/MagicMineInvest Panel";
        //投资详情
        public const string InvestDetailWindow = "Prefabs/UI/Panel/WorldMap/MagicMine/InvestDetail Panel";
        //选择投资资源
        public const string SelectResourceWindow = "Prefabs/UI/Panel/WorldMap/MagicMine/SelectResource Panel";
        //未启用
        public const string MagicMineNoActiveWin = "Prefabs/UI/Panel/WorldMap/MagicMine/MagicMineNoActive Panel";

        //
        // 对话界面相关
        //
        // 钻石加速
        public const string GoldCoinAccePanel = "Prefabs/UI/Panel/MessageBox/GoldCoinAcce Panel";
        //取消升级
        public const string CancelUpgradePanel = "Prefabs/UI/Panel/MessageBox/CancelUpgrade Panel";
        //购买物品
        public const string ShopBuyItemPanel = "Prefabs/UI/Panel/MessageBox/ShopBuyItem Panel";

        /// <summary>
        /// Stored in the MessageBox folder with the other dialog panels in this group.
        /// </summary>
        public const string AcceConfirmPanel = "Prefabs/UI/Panel/MessageBox/AcceConfirm Panel";

        public const string PropAccePanel = "Prefabs/UI/Panel/MessageBox/PropsAccelerate Panel";
        /// <summary>
        /// The entry for the accelerate panel sits under Prefabs/UI/Common, with a lower-case
        /// "item" prefix, while the panel itself is in MessageBox.
        /// </summary>
        public const string PropAcceItem = "Prefabs/UI/Common/itemPropAccelerate";

        //
        // 军事援助
        //
        public const string ReinforceInfoWindow = "Prefabs/UI/Panel/Embassy/ReinforceInfo Panel";
        /// <summary>
        /// The value spells "ReinForceDetailItem" with a capital F, which must match the stored
        /// asset.
        /// </summary>
        public const string ReinforceDetailItem = "Prefabs/UI/Panel/Embassy/ReinForceDetailItem";
        //
        // 军需援助
        //
        public const string SoldierAidPanel = "Prefabs/UI/Panel/Embassy/SoldierAid Panel";
        /// <summary>
        /// Both soldier aid panels and their entry share the Embassy folder used for
        /// reinforcements.
        /// </summary>
        public const string SoldierAidDetailPanel = "Prefabs/UI/Panel/Embassy/SoldierAidDetail Panel";
        public const string SoldierAidDetailItem = "Prefabs/UI/Panel/Embassy/SoldierAidDetailItem";
        //更多界面
        public const string MoreInfoItem = "Prefabs/UI/Common/itemMoreInfo";
        /// <summary>
        /// Both "more info" entries live under Common with a lower-case "item" prefix.
        /// </summary>
        public const string MoreInfoChildItem = "Prefabs/UI/Common/itemMoreInfoChild";

        //
        // 地图标记
        //
        //主界面标记
        public const string MapMarkPopPanel = "Prefabs/UI/Panel/MapMark/MapMarkPop Panel";
        /// <summary>
        /// Both map mark panels share the MapMark folder.
        /// </summary>
        public const string MapMarkMainPanel = "Prefabs/UI/Panel/MapMark/MapMarkMain Panel";

        //
        // 守城主面板
        //
        public const string CityGainPanel = "Prefabs/UI/Panel/CityGain/CityGainMain Panel";
        public const string CityGainUsePropPanel = "Prefabs/UI/Panel/CityGain/CityGainUseProp Panel";
        /// <summary>
        /// The use-item entry lives in Common while its two panels are in CityGain.
        /// </summary>
        public const string CityGainUsePropItem = "Prefabs/UI/Common/CityGainUsePropItem";

        //
        // 城池信息
        //
        public const string CityInfoPanel = "Prefabs/UI/Panel/CityInfo/CityInfo Panel";

        //
        //瞭望塔
        //
        //侦查内容
        public const string TowerSpyPanel = "Prefabs/UI/Panel/Tower/TowerSpy Panel";
        /// <summary>
        /// The tower entries share the Tower folder; TowerSpyItem has no space before "Item".
        /// </summary>
        public const string TowerSpyItem = "Prefabs/UI/Panel/Tower/TowerSpyItem";
        //部队详情
        public const string TowerArmyDetailPanel = "Prefabs/UI/Panel/Tower/TowerArmyDetail Panel";
        /// <summary>
        /// Kept in the Tower folder alongside the spy panels.
        /// </summary>
        public const string TowerResTradePanel = "Prefabs/UI/Panel/Tower/TowerResTrade Panel";


        //
        // 聊天
        //
        public const string ChatMainWindow = "Prefabs/UI/Chat/ChatMain Panel";
        /// <summary>
        /// Both the identifier and the value spell "Exend", so they match the stored asset as
        /// written.
        /// </summary>
        public const string ChatExendWindow = "Prefabs/UI/Chat/ChatExend Panel";
        public const string ChatFuncBtnsWindow = "Prefabs/UI/Chat/ChatFuncBtns Panel";


        //
        // 新手引导
        //
        public const string NewbiGuidePanel = "Prefabs/UI/Panel/NewbieGuide/NewbieGuide Panel";


        //
        //PVE相关界面
        //
        //PVE训练场子选择界面
        public const string PVEStageDetailPanel = "Prefabs/UI/Panel/PVEStage/PVEStageDetail Panel";
        /// <summary>
        /// The PVE panels live under Prefabs/UI/Panel/PVEStage.
        /// </summary>
        public const string PVEStageResultPanel = "Prefabs/UI/Panel/PVEStage/PVEStageResult Panel";
        /// <summary>
        /// Points under Prefabs/Scene/PVEStage, not the UI tree used by the PVE panels beside it.
        /// </summary>
        public const string PVEMissionItem = "Prefabs/Scene/PVEStage/PVEMissionItem";

        //PVE训练场大选择界面
        public const string PVEStageSelectPanel = "Prefabs/UI/Panel/PVEStage/PVEStageSelect Panel";

        //PVE训练场选择界面item
        public const string PVESectionItem = "Prefabs/UI/Panel/PVEStage/PVESectionItem";

        //PVE 物品item
        public const string PVERewardItem = "Prefabs/UI/Panel/PVEStage/PVERewardItem";

        //PVE士兵
        public const string PVEArrowItem = "Prefabs/Scene/PVEStage/ArrowItem";
        /// <summary>
        /// PVEArrowItem above resolves under Prefabs/Scene, while this entry and the two after it
        /// sit under Prefabs/UI/Panel/PVEStage.
        /// </summary>
        public const string PVESpySoldierItem = "Prefabs/UI/Panel/PVEStage/SpySoldierItem";
        public const string PVEDropRewardItem = "Prefabs/UI/Panel/PVEStage/PVEDropItem";//Icon、名称
        public const string PVEResultRewardItem = "Prefabs/UI/Panel/PVEStage/PVEResultRewardItem";//名称、数量2个


        //
        //投影望楼相关界面
        //
        public const string OverviewPanel = "Prefabs/UI/Panel/Overview/Overview Panel";
        /// <summary>
        /// Both overview entries have no space before "Item".
        /// </summary>
        public const string OverviewItem = "Prefabs/UI/Panel/Overview/OverviewItem";
        public const string OverviewQueueItem = "Prefabs/UI/Panel/Overview/OverviewQueueItem";

        //许愿树面板
        public const string WishTreePanel = "Prefabs/UI/Panel/WishTree/WishTree Panel";
        /// <summary>
        /// Kept in the WishTree folder with its panel.
        /// </summary>
        public const string WishTreeItem = "Prefabs/UI/Panel/WishTree/WishTreeItem";

        //
        //科技相关界面
        //
        //科技选择界面Panel
        public const string TechMainWindow = "Prefabs/UI/Panel/Tech/TechMain Panel";
        /// <summary>
        /// The tech values mix " Panel" and " Popup" suffixes, and the two SlotCircle entries have
        /// neither.
        /// </summary>
        public const string TechTreeWindow = "Prefabs/UI/Panel/Tech/TechTree Panel";
        public const string TechMainSlotCircle = "Prefabs/UI/Panel/Tech/TechMainSlotCircle";
        public const string TechTreeSlotCircle = "Prefabs/UI/Panel/Tech/TechTreeSlotCircle";
        public const string TechResearchDetailPopup = "Prefabs/UI/Panel/Tech/TechResearchDetail Popup";
        public const string TechToResearchPopup = "Prefabs/UI/Panel/Tech/TechToResearch Popup";
        //战斗力详情
        public const string TechAttrDetailPopup = "Prefabs/UI/Panel/Tech/TechAttrDetail Popup";
        //领主详情相关
        public const string LionMainWindow = "Prefabs/UI/Panel/Lion/LionMain Panel";
        /// <summary>
        /// These values all sit in the Lion folder, even though the comment above names them
        /// differently.
        /// </summary>
        public const string LionDetailPopup = "Prefabs/UI/Panel/Lion/LionDetail Popup";
        public const string LionChangeNamePopup = "Prefabs/UI/Panel/Lion/LionChangeName Popup";
        public const string LionSkillWindow = "Prefabs/UI/Panel/Lion/LionSkill Panel";
        public const string LionSkillUpgradePopup = "Prefabs/UI/Panel/Lion/LionSkillUpgrade Popup";
        public const string LionRenamePopup = "Prefabs/UI/Panel/Lion/LionRename Popup";
        public const string LionLvPlusPopup = "Prefabs/UI/Panel/Lion/LionLvPlus Popup";
        /// <summary>
        /// The identifier LionUpgradePopup maps to "LionUpgradePrompt Popup", so the asset name
        /// carries an extra word.
        /// </summary>
        public const string LionUpgradePopup = "Prefabs/UI/Panel/Lion/LionUpgradePrompt Popup";
        //使用经验道具弹窗
        public const string UseItemSubEnsurePopup = "Prefabs/UI/Panel/Lion/UseItemSubEnsurePopup";
        //寻找世界界面
        public const string SearchWorldOptionsMainWindow = "Prefabs/UI/Panel/SearchWorld/SearchWorldOptions Panel";
        //搜索资源Panel
        public const string SearchingWorldWindow = "Prefabs/UI/Panel/SearchWorld/SearchingWorld Panel";
        /// <summary>
        /// "FoundHereArrow" has no suffix, though it sits in the SearchWorld folder beside two
        /// panels.
        /// </summary>
        public const string FoundHereArrowWindow = "Prefabs/UI/Panel/SearchWorld/FoundHereArrow";

        //
        //装备相关
        //
        //装备面板
        public const string EquipmentWindow = "Prefabs/UI/Panel/Equipment/EquipWindow Panel";
        //锻造面板
        public const string ForgeEquipmentWindow = "Prefabs/UI/Panel/Equipment/ForgeWindow Panel";

        /// <summary>
        /// The equipment values all share the Equipment folder and end in " Panel".
        /// </summary>
        public const string ForgeDependencyWindowPanel = "Prefabs/UI/Panel/Equipment/ForgeDependencyWindow Panel";

        /// <summary>
        /// The storehouse panel sits in the Equipment folder rather than a folder of its own.
        /// </summary>
        public const string StoreHouseMainWindowPanel = "Prefabs/UI/Panel/Equipment/StoreHouseMain Panel";

        /// <summary>
        /// The value keeps both "Window" and " Panel" in the asset name.
        /// </summary>
        public const string StorageItemDetailWindowPanel = "Prefabs/UI/Panel/Equipment/StorageItemDetailWindow Panel";

        //Logo
        public const string LogoWindow = "Prefabs/UI/Panel/Scene/Logo Panel";

        //快速购买使用道具
        public const string QuickBuyUseWindowPanel = "Prefabs/UI/Panel/QuickBuyUse/QuickBuyAndUse Panel";

        //资源下载和验证
        public const string ResHotFixWindowPanel = "Prefabs/UI/Panel/ResHotFix/ResHotFix Panel";
    }

    //城市预制
    public class CityResPathDefine
    {
        /// <summary>
        /// Six agent prefabs under Prefabs/Scene/City/Nav; four values are lower case and two are
        /// PascalCase, and each must match the stored asset name exactly.
        /// </summary>
        public const string BuBingAgent = "Prefabs/Scene/City/Nav/bubing";
        public const string QiBingAgent = "Prefabs/Scene/City/Nav/qibing";
        public const string GongBingAgent = "Prefabs/Scene/City/Nav/gongbing";
        public const string ZhanCheAgent = "Prefabs/Scene/City/Nav/zhanche";
        public const string CitizenManAgent = "Prefabs/Scene/City/Nav/CitizenMan";
        public const string PatrolManAgent = "Prefabs/Scene/City/Nav/PatrolMan";
    }

    //Shader路径
    public class ShaderDefine
    {
        /// <summary>
        /// Shader names, not asset paths: each is the name a shader declares in its own source.
        /// Sprites/Default is the name of Unity's built-in sprite shader.
        /// </summary>
        public const string Gray = "Sprites/DirectGray";
        /// <summary>
        /// "Unlit/Transparent Colored" is the shader name that ships with NGUI, which is why the
        /// identifier mentions it.
        /// </summary>
        public const string NGUI_NORMAL = "Unlit/Transparent Colored";
        public const string NormalSprite = "Sprites/Default";
        
    }

    //颜色值定义
    public class ColorDefine
    {
        /// <summary>
        /// Each value is an NGUI inline color tag, [rrggbb] in hex, placed before text to color it;
        /// it only opens a color, and NGUI's "[-]" tag returns to the previous one. For example,
        /// "[ffffff]" is 255,255,255, or white.
        /// </summary>
        public const string white = "[ffffff]";
        /// <summary>
        /// 0x7e is 126, so this tag sets 126,126,126, an even mid gray.
        /// </summary>
        public const string gray = "[7e7e7e]";
        /// <summary>
        /// 0x00, 0xff and 0x0f give 0,255,15.
        /// </summary>
        public const string green = "[00ff0f]";
        public const string shitYellow = "[d5a653]";
        /// <summary>
        /// The only eight-digit tag here: d2,55,55 are 210,85,85 for red, green and blue, and the
        /// trailing FF sets alpha to 255, fully opaque.
        /// </summary>
        public const string bloodRed = "[d25555FF]";
        public const string lightYellow = "[f8e1b3]";
        /// <summary>
        /// Upper-case hex: 0x48, 0x31 and 0x1C are 72,49,28.
        /// </summary>
        public const string Coffee = "[48311C]";
        /// <summary>
        /// 0x2b, 0x70 and 0x89 give 43,112,137.
        /// </summary>
        public const string pos_blue = "[2b7089]";
    }

    /// <summary>
    /// Holds the single path built at runtime; it is static readonly rather than const because its
    /// base comes from a property that a compile-time constant cannot read.
    /// </summary>
    public class AssetPath
    {
        /// <summary>
        /// Evaluated once, when AssetPath's static fields are initialized, so later changes to
        /// PathUtil.streamingAssetsPath are not reflected. "Data/" is appended with no separator
        /// added, so the base must already end in a separator; the result is the base followed by
        /// "Data/", ending in a slash.
        /// </summary>
        public static readonly string TableData = PathUtil.streamingAssetsPath + "Data/";
        /// <summary>
        /// An explicit public constructor with an empty body; AssetPath has no instance fields, so
        /// an instance holds nothing and TableData is always reached through the type.
        /// </summary>
        public AssetPath() { }
    }
}
