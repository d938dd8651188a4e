/*
 * Sets up the game's PureMVC application. A lazily created singleton facade registers string-keyed
 * commands, every model proxy and a long list of view mediators, so later code can find each of
 * them by name through the facade. Mediators and proxies built on BaseMediator and BaseProxy are
 * keyed by their bare class name, and the removal methods below use those same names. The city
 * mediators and the PVE-stage mediators are grouped into paired add and remove methods, so each
 * group can be torn down and rebuilt as a set. BaseProxy.Instance and BaseMediator.Instance both
 * resolve through AppFacade.Instance, so everything here must be registered before those lookups
 * succeed.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns.Facade;
using PureMVC.Patterns.Proxy;
using PureMVC.Patterns.Mediator;

public class AppFacade : Facade
{
    /// <summary>
    /// The singleton backing field stays null until Instance is first read, and Instance assigns it
    /// without any locking.
    /// </summary>
    private static AppFacade instance;
    /// <summary>
    /// The constructor is public, so nothing stops a second construction outside Instance, but the
    /// shown code builds the facade only through Instance.
    /// </summary>
    public AppFacade() { }
    /// <summary>
    /// The first read constructs the facade, and the PureMVC Facade base constructor then runs the
    /// Initialize overrides below, so this one access performs every command, proxy and mediator
    /// registration. Every later read returns that same object.
    /// </summary>
    public static AppFacade Instance
    {
        get
        {
            if (instance == null)
                instance = new AppFacade();
            return instance;
        }
    }

    /// <summary>
    /// Maps notification names to command factories. PureMVC calls the factory each time the
    /// notification is sent, so every send gets a fresh command object and no state carries over
    /// between runs.
    /// </summary>
    protected override void InitializeController()
    {
        // The base call must come first because it creates the controller that the RegisterCommand
        // calls below write into.
        base.InitializeController();

        // The keys are raw string literals in mixed styles, such as GoToCG and GO_TO_ROLE_CREATE,
        // so a sender must match each one exactly, case included. A notification whose name
        // matches no key simply runs no command.
        RegisterCommand("show_login_in_window", () => new ShowLoginWinCommand());
        RegisterCommand("GoToCG", () => new ShowBeginCGWindowCommand());
        RegisterCommand("BackToCity", () => new GoToCityCommand());
        RegisterCommand("GoToMap", () => new GoToMapCommand());
        RegisterCommand("GoToPVEStage", () => new GoToPVEStageCommand());
        RegisterCommand("GO_TO_ROLE_CREATE", () => new GoToRoleCreateCommand());
    }

    /// <summary>
    /// PureMVC runs this before InitializeView, so every proxy already exists when the mediators
    /// are registered and their OnRegister code runs.
    /// </summary>
    protected override void InitializeModel()
    {
        // The base call creates the model registry that the RegisterProxy calls below fill.
        base.InitializeModel();
        // Proxies built on BaseProxy register under their class name, which is the key
        // BaseProxy.Instance looks up. A proxy left out of this list makes its Instance log an
        // error and return null.
        RegisterProxy(new ConnectProxy());
        RegisterProxy(new RoleCreateProxy());
        RegisterProxy(new MassProxy());
        RegisterProxy(new NewbieGuideProxy());
        RegisterProxy(new PvtSoldierProxy());
        RegisterProxy(new RankProxy());
        RegisterProxy(new UnionProxy());
        RegisterProxy(new PrivilegeProxy());
        RegisterProxy(new HeroProxy());
        RegisterProxy(new ResFieldProxy());
        RegisterProxy(new MedicalTentProxy());
        RegisterProxy(new LordDetailProxy());
        RegisterProxy(new TroopDetailProxy());
        RegisterProxy(new WallProxy());
        RegisterProxy(new TrainProxy());
        RegisterProxy(new BagProxy());
        RegisterProxy(new CityInfoProxy());
        RegisterProxy(new CityProxy());
        RegisterProxy(new MailProxy());
        RegisterProxy(new MapMarkProxy());
        RegisterProxy(new ShopProxy());
        RegisterProxy(new TowerProxy());
        RegisterProxy(new UnlockLandGroupProxy());
        RegisterProxy(new TaskProxy());
        RegisterProxy(new ChatProxy());
        RegisterProxy(new RechargeGiftProxy());
        RegisterProxy(new UnionGiftProxy());
        RegisterProxy(new DailyTaskProxy());
        RegisterProxy(new WorldMapProxy());
        RegisterProxy(new LordTalentProxy());
        RegisterProxy(new PVEStageProxy());
        RegisterProxy(new WishTreeProxy());
        RegisterProxy(new SetProxy());
        RegisterProxy(new UnionDonateRankProxy());
        // These map proxies come from the SoltaTo.Map namespace, but the NAME key uses the bare
        // class name, so their class names must not clash with any other proxy's name.
        RegisterProxy(new SoltaTo.Map.MapProxy());
        RegisterProxy(new SoltaTo.Map.MarchProxy());
        RegisterProxy(new SoltaTo.Map.MapUnionProxy());
        RegisterProxy(new GiftBagProxy());
        RegisterProxy(new VIPProxy());
        RegisterProxy(new TechProxy());
        RegisterProxy(new LionProxy());
        RegisterProxy(new SearchWorldProxy());
        RegisterProxy(new ActivityCneterProxy());
        RegisterProxy(new EquipProxy());
        RegisterProxy(new OverviewProxy());
    }

    /// <summary>
    /// Registers the mediators for every screen up front. PureMVC ignores a second registration
    /// under a name it already holds, so a duplicate here or in InitCityMediator would leave the
    /// first instance in place.
    /// </summary>
    protected override void InitializeView()
    {
        // The base call creates the view registry, and it has to run before any RegisterMediator
        // call.
        base.InitializeView();

        // PureMVC calls each mediator's OnRegister as it is added, so a mediator whose OnRegister
        // depends on another mediator must come later in this list.
        this.RegisterMediator(new LogoMediator());
        this.RegisterMediator(new NetWorkMediator());
        this.RegisterMediator(new LoginMediator());
        this.RegisterMediator(new RegisterMediator());
        this.RegisterMediator(new ServerListMediator());
        this.RegisterMediator(new MassSetTimeMediator());
        this.RegisterMediator(new MassMediator());
        this.RegisterMediator(new MassDetailMediator());
        this.RegisterMediator(new FightRecordMediator());
        this.RegisterMediator(new ActivityCenterMediator());
        this.RegisterMediator(new GoldActivityMediator());
        this.RegisterMediator(new BoxAwardShowMediator());
        this.RegisterMediator(new RankAwardMediator());
        this.RegisterMediator(new SystemSettingMediator());
        this.RegisterMediator(new AccountSettingMediator());
        this.RegisterMediator(new BindAccountMediator());
        this.RegisterMediator(new SwitchAccountMediator());
        this.RegisterMediator(new LanguageSetMediator());
        this.RegisterMediator(new MsgInformSetMediator());
        this.RegisterMediator(new OptionsSetMediator());
        this.RegisterMediator(new PrivacyServiceTermsMediator());
        this.RegisterMediator(new BeginCGMediator());
        this.RegisterMediator(new RankMainMediator());
        this.RegisterMediator(new RankDetailMediator());
        this.RegisterMediator(new NewbieGuideMediator());
        this.RegisterMediator(new OnLineAwardMediator());
        this.RegisterMediator(new GiftBagMainMediator());
        this.RegisterMediator(new SignInDayMediator());
        this.RegisterMediator(new NewGiftBagMediator());
        this.RegisterMediator(new MonthCardMediator());
        this.RegisterMediator(new AcceConfirmMediator());
        this.RegisterMediator(new MoreInfoMediator());
        this.RegisterMediator(new PropAccelerateMediator());
        this.RegisterMediator(new GoldCoinAcceMediator());
        this.RegisterMediator(new HelpMediator());
        this.RegisterMediator(new NavMediator());
        this.RegisterMediator(new ResNavMediator());
        this.RegisterMediator(new FormationMediator());
        this.RegisterMediator(new MainMediator());
        this.RegisterMediator(new UnionCreateMediator());
        this.RegisterMediator(new UnionSearchMediator());
        this.RegisterMediator(new UnionInviteMediator());
        this.RegisterMediator(new UnionMainMediator());
        this.RegisterMediator(new UnionSetConditionMediator());
        this.RegisterMediator(new UnionManageMediator());
        this.RegisterMediator(new UnionSetDeclarationMediator());
        this.RegisterMediator(new UnionMemberMediator());
        this.RegisterMediator(new UnionPermisssionMeditor());
        this.RegisterMediator(new UnionSetNameMeditor());
        this.RegisterMediator(new UnionSetShortNameMediator());
        this.RegisterMediator(new UnionSetLanguageMediator());
        this.RegisterMediator(new UnionSetAppellationMediator());
        this.RegisterMediator(new UnionSetAnnouncementMediator());
        this.RegisterMediator(new UnionSetFlagMediator());
        this.RegisterMediator(new UnionSpecialGradeMediator());
        this.RegisterMediator(new UnionMemberSetMediator());
        this.RegisterMediator(new UnionNormalGradeMediator());
        this.RegisterMediator(new UnionQuitMediator());
        this.RegisterMediator(new UnionManageInviteMediator());
        this.RegisterMediator(new UnionApproveMemberMediator());
        this.RegisterMediator(new UnionAnnouncementMediator());
        this.RegisterMediator(new UnionShopMediator());
        this.RegisterMediator(new UnionBuyItemMediator());
        this.RegisterMediator(new UnionTechTreeMediator());
        this.RegisterMediator(new UnionDonateMediator());
        this.RegisterMediator(new UnionDonateDisplayMediator());
        this.RegisterMediator(new UnionHelpMeditor());
        this.RegisterMediator(new UnionInformationMediator());
        this.RegisterMediator(new UnionDonateRankMediator());
        this.RegisterMediator(new UnionEmailMediator());
        this.RegisterMediator(new UnionResAssistMediator());
        this.RegisterMediator(new RoleCreateMediator());
        this.RegisterMediator(new ResFieldMediator());
        this.RegisterMediator(new MedicalTentHealMediator());
        this.RegisterMediator(new MedicalTentFireHurtMediator());
        this.RegisterMediator(new OtherLordDetailMediator());
        this.RegisterMediator(new LordDetailMediator());
        this.RegisterMediator(new LordProfileMediator());
        this.RegisterMediator(new LordChangeNameMediator());
        this.RegisterMediator(new LordChangeIconMediator());
        this.RegisterMediator(new UpgradePromptMediator());
        this.RegisterMediator(new LordTalentMediator());
        this.RegisterMediator(new LordTalentDetailMediator());
        this.RegisterMediator(new SystemTipsMediator());
        this.RegisterMediator(new RechargeGiftMediator());
        this.RegisterMediator(new RechargeGiftDetailMediator());
        this.RegisterMediator(new UnionGiftMediator());
        this.RegisterMediator(new UnionGiftDetailMediator());
        this.RegisterMediator(new UnionGiftRewardRecordMediator());
        this.RegisterMediator(new DailyTaskMediator());
        this.RegisterMediator(new BoxRewardDetailMediator());
        this.RegisterMediator(new DailyTaskDetailMediator());
        this.RegisterMediator(new WishTreeMediator());
        this.RegisterMediator(new TroopDetailMediator());
        this.RegisterMediator(new WallDefendMediator());
        this.RegisterMediator(new WallFixConfirmMediator());
        this.RegisterMediator(new TaskMainMediator());
        this.RegisterMediator(new TaskDetailMediator());
        this.RegisterMediator(new BagShopMainMediator());
        this.RegisterMediator(new BagTipsMediator());
        this.RegisterMediator(new BagUseItemMediator());
        this.RegisterMediator(new BagComposeItemMediator());
        this.RegisterMediator(new BagRewardItemMediator());
        this.RegisterMediator(new ShopBuyItemMediator());
        this.RegisterMediator(new ResSupplyMediator());
        this.RegisterMediator(new CityGainMainMediator());
        this.RegisterMediator(new CityGainUsePropMediator());
        this.RegisterMediator(new CityInfoMainMediator());
        this.RegisterMediator(new TowerMediator());
        this.RegisterMediator(new TowerSpyMediator());
        this.RegisterMediator(new TowerArmyDetailMediator());
        this.RegisterMediator(new TowerResTradeMediator());
        this.RegisterMediator(new MailGatherMediator());
        this.RegisterMediator(new MailParamsReportMediator());
        this.RegisterMediator(new MailFightReportlMediator());
        this.RegisterMediator(new MailSeeSuccessMediator());
        this.RegisterMediator(new MailResSupportMediator());
        this.RegisterMediator(new MailBeSeeMediator());
        this.RegisterMediator(new MailWriteMediator());
        this.RegisterMediator(new ContactsMediator());
        this.RegisterMediator(new MailPlayerDialogMediator());
        this.RegisterMediator(new MailMainMediator());
        this.RegisterMediator(new MailEntryMediator());
        this.RegisterMediator(new MailMonsterMediator());
        this.RegisterMediator(new ChatMediator());
        this.RegisterMediator(new ChatMainMediator());
        this.RegisterMediator(new ChatBriefMediator());
        this.RegisterMediator(new ChatExtendMediator());
        this.RegisterMediator(new ChatInputMediator());
        this.RegisterMediator(new ChatFuncBtnsMediator());
        // These mediators come from the SoltaTo.Map and SoltaTo.Map.UI namespaces. Those built on
        // BaseMediator are still keyed by class name alone, so their names must be unique across
        // the whole list.
        this.RegisterMediator(new SoltaTo.Map.MapMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.MonsterMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.CoordinateMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.LocationMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.WorldMapPopUpMenuMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.MarchMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.ResourceFieldGatherDescriptionMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.ResourceFieldOccupyDescriptionMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.MarchTroopsDetailMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.CompassMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.MarchQueueMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.MarchSpeedUp.MarchSpeedUpMediator());
        this.RegisterMediator(new SoltaTo.Map.MapEntityMediator());
        this.RegisterMediator(new SoltaTo.Map.MapUnionMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.PlaceMediator());
        this.RegisterMediator(new SoltaTo.Map.UI.MarchRecallBuyMediator());
        this.RegisterMediator(new TerritoryMediator());
        this.RegisterMediator(new UnionBuildOpenMediator());
        this.RegisterMediator(new SoltaTo.Map.UnionBuildLookMediator());
        this.RegisterMediator(new SuperMineMediator());
        this.RegisterMediator(new ActiveInvestMediator());
        this.RegisterMediator(new MagicMineInvestMediator());
        this.RegisterMediator(new MagicMineNoActiveMediator());
        this.RegisterMediator(new SelectResourceMediator());
        this.RegisterMediator(new MapMarkPopupMediator());
        this.RegisterMediator(new MapMarkMainMediator());
        // The city mediators are registered in the middle of the startup list, so they exist from
        // the start, and RemoveCityMediator can drop them later as a group.
        InitCityMediator();
        this.RegisterMediator(new VipMediator());
        this.RegisterMediator(new VIPShopMediator());
        this.RegisterMediator(new TechMainMediator());
        this.RegisterMediator(new TechTreeMediator());
        this.RegisterMediator(new TechResearchDetailMediator());
        this.RegisterMediator(new TechToResearchMediator());
        this.RegisterMediator(new LionMainMediator());
        this.RegisterMediator(new LionUpgradeMediator());
        this.RegisterMediator(new LionSkillMediator());
        this.RegisterMediator(new LionSkillUpgradeMediator());
        this.RegisterMediator(new LionRenameMediator());
        this.RegisterMediator(new LionAttrMediator());
        this.RegisterMediator(new UseItemSubEnsureMediator());
        this.RegisterMediator(new ReinforceInfoMediator());
        this.RegisterMediator(new SoldierAidMediator());
        this.RegisterMediator(new SoldierAidDetailMediator());
        this.RegisterMediator(new WorldMapMediator());
        this.RegisterMediator(new SearchingWorldMediator());
        this.RegisterMediator(new SearchWorldOptionsMediator());
        this.RegisterMediator(new FoundHereArrowMediator());
        this.RegisterMediator(new EquipWindowMediator());
        this.RegisterMediator(new ForgeEquipMediator());
        this.RegisterMediator(new StoreHouseMediator());
        this.RegisterMediator(new PvtSoldierMediator());
        this.RegisterMediator(new PvtSelMediator());
        this.RegisterMediator(new OverviewMediator());
        this.RegisterMediator(new PVEStageSelectMediator());
        this.RegisterMediator(new InitiativeSkillMediator());
        this.RegisterMediator(new QuickBuyUseMediator());
        this.RegisterMediator(new ResHotFixMediator());
    }

    /// <summary>
    /// This method is public so the city set can be registered again after RemoveCityMediator. It
    /// creates fourteen new mediator objects, the same fourteen that RemoveCityMediator names, so
    /// no state from the earlier instances carries over.
    /// </summary>
    public void InitCityMediator()
    {
        this.RegisterMediator(new CityMediator());
        this.RegisterMediator(new ConstructMediator());
        this.RegisterMediator(new UpgradeMediator());
        this.RegisterMediator(new FunctionMediator());
        this.RegisterMediator(new ProgressMediator());
        this.RegisterMediator(new DetailMediator());
        this.RegisterMediator(new UnlockLandGroupMediator());
        this.RegisterMediator(new WorkerMediator());
        this.RegisterMediator(new WorkerManageMediator());
        this.RegisterMediator(new BuildingDetailMediator());
        this.RegisterMediator(new UnLockBuildMediator());
        this.RegisterMediator(new TrainMediator());
        this.RegisterMediator(new SoldierDetailMediator());
        this.RegisterMediator(new SoldierDismissMediator()); 
    }

    /// <summary>
    /// Removes each city mediator by its NAME, and PureMVC runs OnRemove on each one. This list
    /// must stay in step with InitCityMediator: a mediator registered there but missing here would
    /// stay registered, and its later re-registration would be ignored as a duplicate.
    /// </summary>
    public void RemoveCityMediator()
    {
        this.RemoveMediator(CityMediator.NAME);
        this.RemoveMediator(ConstructMediator.NAME);
        this.RemoveMediator(UpgradeMediator.NAME);
        this.RemoveMediator(FunctionMediator.NAME);
        this.RemoveMediator(ProgressMediator.NAME);
        this.RemoveMediator(DetailMediator.NAME);
        this.RemoveMediator(UnlockLandGroupMediator.NAME);
        this.RemoveMediator(WorkerMediator.NAME);
        this.RemoveMediator(WorkerManageMediator.NAME);
        this.RemoveMediator(BuildingDetailMediator.NAME);
        this.RemoveMediator(UnLockBuildMediator.NAME);
        this.RemoveMediator(TrainMediator.NAME);
        this.RemoveMediator(SoldierDetailMediator.NAME);
        this.RemoveMediator(SoldierDismissMediator.NAME);
    }

    /// <summary>
    /// Unlike the city set, these three mediators are not registered in InitializeView, so the PVE
    /// stage mediators exist only after this method has been called.
    /// </summary>
    public void InitPVEStageMediator()
    {
        this.RegisterMediator(new SoltaTo.PVEStage.PVEStageMediator());
        this.RegisterMediator(new SoltaTo.PVEStage.PVEStageDetailMediator());
        this.RegisterMediator(new SoltaTo.PVEStage.PVEStageResultMediator());
    }

    /// <summary>
    /// Removes the three PVE stage mediators by name. For a name that is not currently registered,
    /// PureMVC's RemoveMediator does nothing.
    /// </summary>
    public void RemovePVEStageMediator()
    {
        this.RemoveMediator(SoltaTo.PVEStage.PVEStageMediator.NAME);
        this.RemoveMediator(SoltaTo.PVEStage.PVEStageDetailMediator.NAME);
        this.RemoveMediator(SoltaTo.PVEStage.PVEStageResultMediator.NAME);
    }
}
