/*
 * Drives the main on-screen HUD. OnInit registers the widget paths in Trans, wires each button's
 * click to a named Broadcast event, and sets the buttons that depend on the scene. Public Init and
 * Update methods then let callers push resource, task, mail, alliance, VIP, lord and gift state
 * into labels, badges and visibility flags. Most visibility choices read the current scene type
 * from SceneMgr, so City, Map and PVEStage each show a different set of buttons. While enabled,
 * the window listens for mail unread-count changes and for TimeDataMgr's timer event, which
 * advances the recharge-gift and online-gift countdowns on every tick.
 */
using System;
using UnityEngine;

/// <summary>
/// The private constants below are child paths under the window root. Each one is registered in
/// Trans.Init and then used as the key for later Trans lookups.
/// </summary>
public class MainWindow : UIBase
{
    private const string FoodBtn = "ContainerTop/Resources/FoodBtn";
    private const string FoodLabel = "ContainerTop/Resources/FoodBtn/FoodLabel";

    private const string WoodBtn = "ContainerTop/Resources/WoodBtn";
    private const string WoodLabel = "ContainerTop/Resources/WoodBtn/WoodLabel";

    private const string IronBtn = "ContainerTop/Resources/IronBtn";
    private const string IronLabel = "ContainerTop/Resources/IronBtn/IronLabel";

    private const string SilverBtn = "ContainerTop/Resources/SilverBtn";
    private const string SilverLabel = "ContainerTop/Resources/SilverBtn/SilverLabel";

    private const string LordDetailBtn = "ContainerTop/HeadBtn";
    private const string LordLevelLabel = "ContainerTop/Level/LevelLabel";

    private const string Physical = "ContainerTop/Physical";

    private const string Exp = "ContainerTop/Exp";

    private const string GoldBtn = "ContainerTop/Gold";
    private const string GoldLabel = "ContainerTop/Gold/GoldLabel";
    
    private const string Power = "ContainerTop/PowerBtn/Power";
    private const string PowerLabel = "ContainerTop/PowerBtn/Power/PowerLabel";

    private const string VIPBtn = "ContainerTop/VIP";
    private const string VIPText = "ContainerTop/VIP/VIPText";
    private const string VIPLabel = "ContainerTop/VIP/VIPLabel";
    private const string UnVIPText = "ContainerTop/VIP/UnVIPText";
    private const string UnVIPLabel = "ContainerTop/VIP/UnVIPLabel";

    private const string OnLineGiftBtn = "ContainerTop/OnLineGiftBtn";
    private const string OnLineGiftTimeLabel = "ContainerTop/OnLineGiftBtn/OnLineGiftTime/Label";
    private const string OnLineGiftNumBg = "ContainerTop/OnLineGiftBtn/NumBg";
    private const string OnLineGiftNumLabel = "ContainerTop/OnLineGiftBtn/NumBg/NumLabel";

    private const string RechargeGiftBtn = "ContainerTop/RechargeGiftBtn";
    private const string RechargeGiftTimeLabel = "ContainerTop/RechargeGiftBtn/RechargeGiftTime/Label";

    private const string UnionGiftBtn = "ContainerTop/UnionGiftBtn";
    private const string UnionGiftNumBg = "ContainerTop/UnionGiftBtn/NumBg";
    private const string UnionGiftNumLabel = "ContainerTop/UnionGiftBtn/NumBg/NumLabel";

    private const string WorkerBtn = "ContainerTop/WorkerBtn";
    private const string WorkerNumLabel = "ContainerTop/WorkerBtn/WorkNum/Label";
    private const string WorkerInfoLabel = "ContainerTop/WorkerBtn/Info";

    private const string HeadFinger = "ContainerTop/HeadFinger";

    private const string Finger = "ContainerBottom/TipBtn/Finger";

    private const string TipBtn = "ContainerBottom/TipBtn";
    private const string TipLabel = "ContainerBottom/TipBtn/Tip/TipLabel";
    private const string JumpLabel = "ContainerBottom/TipBtn/TipContent/JumpLabel";
    private const string RecvLabel = "ContainerBottom/TipBtn/TipContent/RecvLabel";
    private const string RecvDescLabel = "ContainerBottom/TipBtn/TipContent/RecvDescLabel";

    private const string MapMarkBtn = "ContainerBottom/MapMarkBtn";
    private const string MapMarkLabel = "ContainerBottom/MapMarkBtn/Label";

    private const string CampaignBtn = "ContainerBottom/CampaignBtn";
    private const string CampaignLabel = "ContainerBottom/CampaignBtn/CampaignLabel";

    private const string WorldMapBtn = "ContainerBottom/WorldMapBtn";
    private const string WorldMapLabel = "ContainerBottom/WorldMapBtn/WorldMapLabel";
    
    private const string InitiativeSkillButton = "ContainerBottom/InitiativeSkillButton";
    private const string InitiativeSkillLabel = "ContainerBottom/InitiativeSkillButton/InitiativeSkillLabel";

    private const string TowerSpyBtn = "ContainerBottom/TowerSpyBtn";
    private const string TowerSpyBtnForAlly = "ContainerBottom/TowerSpyBtnForAlly";

    private const string ChatEntry = "ContainerBottom/Chat";
    private const string ChatContentRoot = "ContainerBottom/Chat/ContentRoot";

    private const string WorldBtn = "ContainerBottom/Function/WorldBtn";
    private const string WorldLabel = "ContainerBottom/Function/WorldBtn/WorldLabel";

    private const string TaskBtn = "ContainerBottom/Function/TaskBtn";
    private const string TaskLabel = "ContainerBottom/Function/TaskBtn/TaskLabel";
    private const string TaskNum = "ContainerBottom/Function/TaskBtn/NumBg";
    private const string TaskNumLabel = "ContainerBottom/Function/TaskBtn/NumBg/NumLabel";

    private const string ItemsBtn = "ContainerBottom/Function/ItemsBtn";
    private const string ItemsLabel = "ContainerBottom/Function/ItemsBtn/ItemsLabel";

    private const string MailBtn = "ContainerBottom/Function/MailBtn";
    private const string MailLabel = "ContainerBottom/Function/MailBtn/MailLabel";
    private const string MailNum = "ContainerBottom/Function/MailBtn/NumBg";
    private const string MailNumLabel = "ContainerBottom/Function/MailBtn/NumBg/NumLabel";

    private const string UnionBtn = "ContainerBottom/Function/UnionBtn";
    private const string UnionLabel = "ContainerBottom/Function/UnionBtn/UnionLabel";
    private const string UnionNum = "ContainerBottom/Function/UnionBtn/NumBg";
    private const string UnionNumLabel = "ContainerBottom/Function/UnionBtn/NumBg/NumLabel";

    private const string OverviewButton = "ContainerBottom/OverviewButton";
    private const string OverviewButtonLabel = "ContainerBottom/OverviewButton/Label";
    /// <summary>
    /// SearchWorldText is the caption label inside that button, and InitSearchWorld translates it.
    /// </summary>
    private const string SearchWorldFloat = "ContainerBottom/SearchWorldBtn";// 搜索建筑物 
    private const string SearchWorldText = "ContainerBottom/SearchWorldBtn/LabelSearch";

    /// <summary>
    /// Event names that Broadcast raises when the matching widget is clicked. They are public so
    /// other code can refer to the same strings.
    /// </summary>
    public const string ResourcesClick = "ResourcesClick";
    public const string LordDetailClick = "LordDetailClick";
    public const string GoldBtnClick = "GoldBtnClick";
    public const string VIPBtnClick = "VIPBtnClick";
    public const string OnLineGiftBtnClick = "OnLineGiftBtnClick";
    public const string RechargeGiftBtnClick = "RechargeGiftBtnClick";
    public const string UnionGiftBtnClick = "UnionGiftBtnClick";

    public const string TipBtnClick = "TipBtnClick";
    public const string MapMarkBtnClick = "MapMarkBtnClick";
    /// <summary>
    /// Both tower spy buttons raise this one event.
    /// </summary>
    public const string TowerSpyBtnClick = "TowerSpyBtnClick";
    public const string CampaignBtnClick = "CampaignBtnClick";
    public const string WorldMapBtnClick = "WorldMapBtnClick";
    public const string OverviewBtnClick = "OverviewBtnClick";
    public const string InitiativeSkillBtnClick = "InitiativeSkillBtnClick";
    public const string ChatEntryClick = "ChatEntryClick";

    /// <summary>
    /// The string value differs from the constant's name, so any code that compares raw strings
    /// must use the value WorldButtonClick.
    /// </summary>
    public const string WorldBtnClick = "WorldButtonClick";
    public const string TaskBtnClick = "TaskBtnClick";
    public const string ItemsBtnClick = "ItemsBtnClick";
    public const string MailBtnClick = "MailBtnClick";
    public const string UnionBtnClick = "UnionBtnClick";
    public const string WorkerBtnClick = "WorkerBtnClick";
    public const string SearchWorldFloatClick = "SearchWorldFloatClick";

    /// <summary>
    /// Chat ticker built in OnInit under ChatContentRoot and fed by ShowChatMessage. It is set to
    /// null in OnDestroy, and ShowChatMessage checks for that.
    /// </summary>
    private ChatMergeTools merge;
    /// <summary>
    /// Start and total time of the recharge gift countdown, advanced by OnTimer on every timer
    /// tick. OnDestroy sets it to null, which makes OnTimer return early.
    /// </summary>
    private TimeInfo _rechargeTimeInfo = new TimeInfo();
    /// <summary>
    /// Filled from a GlobalBuff's begin and total time in SetVipBtnNormal.
    /// </summary>
    private TimeInfo _vipTimeInfo = new TimeInfo();
    private bool _isTimeEvent;
    /// <summary>
    /// Id of the recharge gift whose countdown is shown. It is sent with the button click and
    /// removed from RechargeGiftDataCenter when the countdown ends.
    /// </summary>
    private int _rechargeGiftID;
    /// <summary>
    /// Last count passed to UpdateUnionGiftNum.
    /// </summary>
    private int _unionGiftNum;

    public MainWindow()
    {

    }

    /// <summary>
    /// Widget paths are registered first because every onClick assignment and refresh call below
    /// indexes Trans by those paths. The method ends by setting the buttons that depend on the
    /// current scene type.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init(FoodBtn, FoodLabel, WoodBtn, WoodLabel, IronBtn, IronLabel, SilverBtn, SilverLabel,
            LordDetailBtn, LordLevelLabel, Physical, Exp, WorkerBtn, WorkerNumLabel, WorkerInfoLabel,
            GoldBtn, GoldLabel, Power, PowerLabel, VIPBtn, VIPText, VIPLabel, UnVIPText, UnVIPLabel,
            OnLineGiftBtn, OnLineGiftTimeLabel, OnLineGiftNumBg, OnLineGiftNumLabel, RechargeGiftBtn,
            RechargeGiftTimeLabel, UnionGiftBtn, UnionGiftNumBg, UnionGiftNumLabel, HeadFinger, Finger, TipBtn,
            TipLabel, JumpLabel, RecvLabel, RecvDescLabel, MapMarkBtn, MapMarkLabel, CampaignBtn,CampaignLabel,TowerSpyBtn,
            TowerSpyBtnForAlly, ChatEntry, ChatContentRoot, WorldBtn, WorldLabel, TaskBtn, TaskLabel, TaskNum, TaskNumLabel,
            ItemsBtn, ItemsLabel, MailBtn, MailLabel, MailNum, MailNumLabel, UnionBtn, UnionLabel, UnionNum,
            UnionNumLabel,WorldMapBtn,WorldMapLabel,SearchWorldFloat, SearchWorldText);

        // All four resource buttons raise the same ResourcesClick event and pass their
        // ItemSubType, so one listener can tell which resource was clicked.
        Trans[FoodBtn].onClick = () =>
        {
            Broadcast(ResourcesClick, ItemSubType.Food);
        };
        Trans[WoodBtn].onClick = () =>
        {
            Broadcast(ResourcesClick, ItemSubType.Wood);
        };
        Trans[IronBtn].onClick = () =>
        {
            Broadcast(ResourcesClick, ItemSubType.Iron);
        };
        Trans[SilverBtn].onClick = () =>
        {
            Broadcast(ResourcesClick, ItemSubType.Silver);
        };
        Trans[WorkerBtn].onClick = () =>
        {
            Broadcast(WorkerBtnClick);
        };
        Trans[LordDetailBtn].onClick = () =>
        {
            Broadcast(LordDetailClick);
        };
        Trans[GoldBtn].onClick = () =>
        {
            Broadcast(GoldBtnClick);
        };
        Trans[VIPBtn].onClick = () =>
        {
            Broadcast(VIPBtnClick);
        };
        Trans[OnLineGiftBtn].onClick = () =>
        {
            Broadcast(OnLineGiftBtnClick);
        };
        // The lambda reads _rechargeGiftID when the click happens, not when it is wired, so the id
        // sent is whatever UpdateRechargeGiftRemainTime last stored.
        Trans[RechargeGiftBtn].onClick = () =>
        {
            Broadcast(RechargeGiftBtnClick, _rechargeGiftID);
        };
        Trans[UnionGiftBtn].onClick = () =>
        {
            Broadcast(UnionGiftBtnClick);
        };
        Trans[TipBtn].onClick = () =>
        {
            Broadcast(TipBtnClick);
        };
        Trans[MapMarkBtn].onClick = () =>
        {
            Broadcast(MapMarkBtnClick);
        };
        Trans[CampaignBtn].onClick = () =>
        {
            Broadcast(CampaignBtnClick);
        };
        Trans[TowerSpyBtn].onClick = () =>
        {
            Broadcast(TowerSpyBtnClick);
        };
        // This button raises the same event as TowerSpyBtn, so listeners cannot tell which of the
        // two spy buttons was clicked.
        Trans[TowerSpyBtnForAlly].onClick = () =>
        {
            Broadcast(TowerSpyBtnClick);
        };
        Trans[WorldMapBtn].onClick = () =>
        {
            Broadcast(WorldMapBtnClick);
        };
        Trans[OverviewButton].onClick = () =>
        {
            Broadcast(OverviewBtnClick);
        };
        Trans[InitiativeSkillButton].onClick = () =>
        {
            Broadcast(InitiativeSkillBtnClick);
        };
        Trans[ChatEntry].onClick = () =>
        {
            Broadcast(ChatEntryClick);
        };
        Trans[WorldBtn].onClick = () =>
        {
            Broadcast(WorldBtnClick);
        };
        Trans[TaskBtn].onClick = () =>
        {
            Broadcast(TaskBtnClick);
        };
        Trans[ItemsBtn].onClick = () =>
        {
            Broadcast(ItemsBtnClick);
        };
        Trans[MailBtn].onClick = () =>
        {
            Broadcast(MailBtnClick);
        };
        Trans[UnionBtn].onClick = () =>
        {
            Broadcast(UnionBtnClick);
        };
        Trans[SearchWorldFloat].onClick = () =>
        {
            Broadcast(SearchWorldFloatClick);
        };

        // ShowChatMessage writes into this merge tool, and it displays under the ChatContentRoot
        // transform in brief mode.
        merge = new ChatMergeTools(500, 50, Trans[ChatContentRoot].transform, ChatMergeShowType.Brief);

        // These calls set the first visible state for the current scene. Later scene changes need
        // the same methods called again.
        UpdateLabelCampaign();
        UpdataVipInfo();
        UpdateWorldMapBtn();
        UpdateOverviewBtn();
        UpdateInitiativeSkillBtn();
    }

    /// <summary>
    /// Forwards the pre-close step to listeners as a PreClose broadcast.
    /// </summary>
    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    /// <summary>
    /// References are dropped before the base teardown. Any timer tick or chat message that arrives
    /// late then hits the null checks in OnTimer and ShowChatMessage and returns.
    /// </summary>
    protected override void OnDestroy()
    {
        merge = null;
        _rechargeTimeInfo = null;
        _vipTimeInfo = null;
        base.OnDestroy();
    }

    /// <summary>
    /// Unity calls Start once, before the first frame update. AI help is therefore set up with
    /// whatever user name, user id and last server UserDataMgr holds at that moment.
    /// </summary>
    void Start()
    {
        InitAIHelp();
    }

    /// <summary>
    /// These subscriptions are undone in OnDisable. That keeps the singletons from invoking this
    /// window while it is disabled, and enabling it again cannot add the handlers twice.
    /// </summary>
    protected override void OnEnable()
    {
        Singleton<MailDataCenter>.Instance.onTotalUnreadChange += InitMailUnReadNum;

        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnLineTime;
    }

    protected override void OnDisable()
    {
        Singleton<MailDataCenter>.Instance.onTotalUnreadChange -= InitMailUnReadNum;

        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnLineTime;
    }

    /// <summary>
    /// Hides both guide fingers, the head finger at the top and the finger on the bottom tip
    /// button.
    /// </summary>
    public void DeactiveTaskFinger()
    {
        Trans[Finger].activeSelf = false;
        Trans[HeadFinger].activeSelf = false;
    }

    /// <summary>
    /// The Head directive only shows HeadFinger and returns without moving anything. Every other
    /// known directive moves the bottom Finger onto the matching function button; for example, Mail
    /// places it at MailBtn's world position. An unknown directive logs an error and leaves the
    /// finger untouched.
    /// </summary>
    public void JumpToMainPos(int Directive)
    {
        Vector3 fingerPosition = Vector3.zero;

        if (Directive == (int)MainTaskDirective.Head)
        {
            Trans[HeadFinger].activeSelf = true;
            return;
        }

        switch (Directive)
        {
            case (int) MainTaskDirective.World:
                fingerPosition = Trans[WorldBtn].transform.position;
                break;
            case (int) MainTaskDirective.Task:
                fingerPosition = Trans[TaskBtn].transform.position;
                break;
            case (int) MainTaskDirective.Items:
                fingerPosition = Trans[ItemsBtn].transform.position;
                break;
            case (int) MainTaskDirective.Mail:
                fingerPosition = Trans[MailBtn].transform.position;
                break;
            case (int) MainTaskDirective.Union:
                fingerPosition = Trans[UnionBtn].transform.position;
                break;
            default:
                Debuger.LogError("MainMediator JumpToMainPos() Jump Pos No Define!");
                return;
        }

        Trans[Finger].transform.position = fingerPosition;
        Trans[Finger].activeSelf = true;
    }

    /// <summary>
    /// Shows a badge with the number of finished tasks and hides it when the count is zero.
    /// </summary>
    public void UpdateTaskView()
    {
        var taskMax = Singleton<TaskDataCenter>.Instance.GetFinishedTaskNum();

        if (taskMax == 0)
        {
            Trans[TaskNum].activeSelf = false;
        }
        else
        {
            Trans[TaskNum].activeSelf = true;
            Trans[TaskNumLabel].text = UIUtil.IntToMax99String(taskMax);
        }
    }

    /// <summary>
    /// RecvDescLabel's text is set before the branch, so it is ready whenever the finished state
    /// makes it visible. A finished task shows the receive pair of labels; any other state shows
    /// the jump label instead. Both branches display the same translated ShortNote.
    /// </summary>
    public void UpdateTipLabel(TaskItemData taskItemData)
    {
        Trans[RecvDescLabel].text = UIUtil.XLAT("Receive", false, false);

        if (taskItemData.task.state == SoltaTo.PB.Proto.Task.TaskState.FINISHED)
        {
            Trans[RecvLabel].activeSelf = true;
            Trans[RecvDescLabel].activeSelf = true;
            Trans[JumpLabel].activeSelf = false;
            Trans[RecvLabel].text = UIUtil.XLAT(taskItemData.taskPB.ShortNote, false, false);
        }
        else
        {
            Trans[RecvLabel].activeSelf = false;
            Trans[RecvDescLabel].activeSelf = false;
            Trans[JumpLabel].activeSelf = true;
            Trans[JumpLabel].text = UIUtil.XLAT(taskItemData.taskPB.ShortNote, false, false);
        }
    }

    /// <summary>
    /// The label text is set before SetSpriteLabelCenter so the centering uses the new formatted
    /// power text.
    /// </summary>
    public void UpdatePowerLabel(int power)
    {
        Trans[PowerLabel].text = UIUtil.GetBoldBBCodeString(DataUtil.NumberFormat(power));
        UIUtil.SetSpriteLabelCenter(Trans[Power],Trans[PowerLabel]);
    }

    /// <summary>
    /// The tip button is shown only in the City scene and hidden in every other scene.
    /// </summary>
    public void InitTaskGuide()
    {
        Trans[TipBtn].activeSelf = (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City) ? true : false;;
    }

    /// <summary>
    /// The mark button is shown only on the Map scene, and its caption is translated on each call.
    /// </summary>
    public void InitMapMark()
    {
        Trans[MapMarkBtn].activeSelf = (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map) ? true : false;;
        Trans[MapMarkLabel].text = UIUtil.XLAT("Mark");
    }

	/// <summary>
	/// The search button follows the same rule as the map mark and appears only on the Map scene.
	/// </summary>
	public void InitSearchWorld()
	{
		Trans[SearchWorldFloat].activeSelf = (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map) ? true : false; 
		Trans[SearchWorldText].text = UIUtil.XLAT("Search");
	}

    /// <summary>
    /// City gets one sprite and the KingDom label; Map and PVEStage get the other sprite and the
    /// MyCity label. Any other scene type leaves the previous sprite and label unchanged.
    /// </summary>
    public void UpdateSceneIcon()
    {
        if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City)
        {
            Trans[WorldBtn].spriteName = "TY_ChengwaiTuBiao";
            Trans[WorldLabel].text = UIUtil.XLAT("KingDom");
        }
        else if((Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map || Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.PVEStage))
        {
            Trans[WorldBtn].spriteName = "TY_ZhuChengTuBiao";
            Trans[WorldLabel].text = UIUtil.XLAT("MyCity");
        }
    }

    /// <summary>
    /// Reads the castle level through its config_id in BuildLvTable and grays each resource button
    /// whose building unlocks above that level. If the castle info or its level row is missing, the
    /// method logs an error and leaves every button as it was.
    /// </summary>
    public void UpdateResStrip()
    {
        var buildInfo = Singleton<ServerDataMgr>.Instance.GetBuildInfoByBuildType(BuildType.Castle);

        if (buildInfo == null)
        {
            Debuger.LogError("MainWindow UpdateResStrip() No Find ChengBao buildinfo");
            return;
        }
        var buildLvPB = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.BuildLvTable>().GetData(buildInfo.config_id);

        if (buildLvPB == null)
        {
            Debuger.LogError("MainWindow UpdateResStrip() buildLvPB is null! " + buildInfo.config_id);
            return;
        }

        IsResOpenLv(Trans[FoodBtn], BuildType.Farm, buildLvPB.lv);
        IsResOpenLv(Trans[WoodBtn], BuildType.Sawmill, buildLvPB.lv);
        IsResOpenLv(Trans[IronBtn], BuildType.IronMine, buildLvPB.lv);
        IsResOpenLv(Trans[SilverBtn], BuildType.SilverMine, buildLvPB.lv);
    }

    /// <summary>
    /// The check is a strict less-than. For example, castle level 3 with an OpnLv of 5 grays the
    /// button, while level 5 or higher does not. A missing BuildTable row for the type logs an
    /// error and leaves the button unchanged.
    /// </summary>
    private void IsResOpenLv(UITransform trans, BuildType type, int buildLv)
    {
        var buildPB = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.BuildTable>().GetData((int) type);

        if (buildPB == null)
        {
            Debuger.LogError("MainWindow IsResOpenLv() Not Find BuildType=" + type);
            return;
        }

        UIUtil.SetButtonGray(trans, (buildLv < buildPB.OpnLv));
    }

    /// <summary>
    /// Used for the first fill. Resources get the short number format, while gold gets the full
    /// format in bold. The fixed captions are translated here too, and the worker counts are
    /// refreshed.
    /// </summary>
    public void InitItemBaseView(int food, int wood, int iron, int silver,int goldCoin)
    {
        Trans[FoodLabel].text = DataUtil.NumberFormatShort(food);
        Trans[WoodLabel].text = DataUtil.NumberFormatShort(wood);
        Trans[IronLabel].text = DataUtil.NumberFormatShort(iron);
        Trans[SilverLabel].text = DataUtil.NumberFormatShort(silver);
        Trans[GoldLabel].label.text = UIUtil.GetBoldBBCodeString(DataUtil.NumberFormat(goldCoin));

        Trans[TipLabel].text = UIUtil.XLAT("Tips");
        Trans[TaskLabel].text = UIUtil.XLAT("Task");
        Trans[ItemsLabel].text = UIUtil.XLAT("Items");
        Trans[MailLabel].text = UIUtil.XLAT("Mail");
        Trans[UnionLabel].text = UIUtil.XLAT("Alliance");
        Trans[WorkerInfoLabel].text = UIUtil.XLAT("Worker");

        UpdateWorkerView();
    }

    /// <summary>
    /// Used for later changes. It refreshes only the four resources and the physical bar, and
    /// leaves gold and the captions as they are.
    /// </summary>
    public void UpdateItemBaseView(int food, int wood, int iron, int silver)
    {
        Trans[FoodLabel].text = DataUtil.NumberFormatShort(food);
        Trans[WoodLabel].text = DataUtil.NumberFormatShort(wood);
        Trans[IronLabel].text = DataUtil.NumberFormatShort(iron);
        Trans[SilverLabel].text = DataUtil.NumberFormatShort(silver);

        UpdateLordPhysical();
    }

    public void InitTowerSpyBtn(bool flag)
    {
        Trans[TowerSpyBtn].activeSelf = flag;
    }

    public void InitTowerSpyBtnForAlly(bool flag)
    {
        Trans[TowerSpyBtnForAlly].activeSelf = flag;
    }

    /// <summary>
    /// The badge is hidden for a count of zero or less. The label text is still written, so it is
    /// current when the badge shows again.
    /// </summary>
    public void InitMailUnReadNum(int mailUnreadNum)
    {
        Trans[MailNum].activeSelf = mailUnreadNum > 0;
        Trans[MailNumLabel].text = UIUtil.IntToMax99String(mailUnreadNum);
    }

    /// <summary>
    /// Same badge rule as the mail count, applied to the alliance button.
    /// </summary>
    public void InitUnionNoticeNum(int leagueInviteNum)
    {
        Trans[UnionNum].activeSelf = leagueInviteNum > 0;
        Trans[UnionNumLabel].text = UIUtil.IntToMax99String(leagueInviteNum);
    }

    /// <summary>
    /// Stores the gift id and its time window, then lets GetProgress fill in the current progress
    /// by ref. For example, open_time 1000 and end_time 4600 give a TotalTime of 3600.
    /// </summary>
    public void UpdateRechargeGiftRemainTime(int id)
    {
        RechargeGiftItemData giftItem = Singleton<RechargeGiftDataCenter>.Instance.GetGiftItemDataByID(id);
        _rechargeGiftID = id;
        _rechargeTimeInfo.StartTime = giftItem.giftItem.open_time;
        _rechargeTimeInfo.TotalTime = giftItem.giftItem.end_time - giftItem.giftItem.open_time;
        Singleton<TimeDataMgr>.Instance.GetProgress(ref _rechargeTimeInfo);
    }

    /// <summary>
    /// The countdown data is refreshed before the button is shown, so the first visible frame
    /// already has this gift's window.
    /// </summary>
    public void ShowCommendGiftBtn(int id)
    {
        UpdateRechargeGiftRemainTime(id);
        Trans[RechargeGiftBtn].activeSelf = true;
    }

    public bool IsCommendGiftBtnActive()
    {
        return Trans[RechargeGiftBtn].activeSelf;
    }

    /// <summary>
    /// TimeDataMgr passes func, which advances the TimeInfo by ref. While time remains, the label
    /// shows the bold remaining seconds.
    /// </summary>
    private void OnTimer(TimeDataMgr.TimerProgress func)
    {
        if (_rechargeTimeInfo == null)
        {
            return;
        }

        func(ref _rechargeTimeInfo);

        if (!_rechargeTimeInfo.IsTimeEnd)
        {
            Trans[RechargeGiftTimeLabel].text = UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat(_rechargeTimeInfo.RemainTime));
        }
        else
        {
            // Once the time has ended, the gift data is removed and show_child_gift is sent on
            // every tick while the button stays active. Hiding the button, for example through
            // HideRechargeGiftBtn, is what stops those calls.
            if(Trans[RechargeGiftBtn].activeSelf)
            {
				Singleton<RechargeGiftDataCenter>.Instance.RemoveData(_rechargeGiftID);

				AppFacade.Instance.SendNotification("show_child_gift");
            }
        }
    }

    public void HideRechargeGiftBtn()
    {
        Trans[RechargeGiftBtn].activeSelf = false;
    }

    /// <summary>
    /// Shows both the button and its badge even when num is zero. HideUnionGiftNumLbl and
    /// HideUnionGiftBtn are the separate ways to hide them.
    /// </summary>
    public void UpdateUnionGiftNum(int num)
    {
        _unionGiftNum = num;

        Trans[UnionGiftBtn].activeSelf = true;
        Trans[UnionGiftNumBg].activeSelf = true;
        Trans[UnionGiftNumLabel].text = UIUtil.IntToMax99String(num);
    }

    public void HideUnionGiftNumLbl()
    {
        Trans[UnionGiftNumBg].activeSelf = false;
    }

    public void ShowUnionGiftBtn()
    {
        Trans[UnionGiftBtn].activeSelf = true;
    }

    public void HideUnionGiftBtn()
    {
        Trans[UnionGiftBtn].activeSelf = false;
    }

    /// <summary>
    /// When IconID is 0 or has no PlayerImageTable row, nothing is changed, including the level and
    /// the exp bar.
    /// </summary>
    public void UpdateLordIcon()
    {
        if (Singleton<UserDataMgr>.Instance.IconID != 0)
        {
            var playerImagePB = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.PlayerImageTable>().GetData(Singleton<UserDataMgr>.Instance.IconID);

            if (playerImagePB == null)
            {
                return;
            }
            Trans[LordDetailBtn].sprite.spriteName = playerImagePB.Icon;
            Trans[LordDetailBtn].activeSelf = true;
            Trans[LordLevelLabel].text = UIUtil.GetBoldBBCodeString(Singleton<UserDataMgr>.Instance.Level.ToString());
            // The exp bar is drawn by scaling its x axis. For example, 250 exp of 1000 gives 0.25,
            // and an ExpMax of 0 gives 0 instead of dividing by zero. The clamp keeps the bar
            // between 0 and 1.
            var expScale = (Singleton<UserDataMgr>.Instance.ExpMax == 0) ? 0 : (Singleton<UserDataMgr>.Instance.Exp * 1.0f / Singleton<UserDataMgr>.Instance.ExpMax);
            Trans[Exp].transform.localScale = new Vector3(Mathf.Clamp(expScale, 0, 1), 1, 1);
        }
    }

    /// <summary>
    /// Same scaling as the exp bar. For example, 120 physical with a max of 100 clamps to a full
    /// bar of 1, and a max of 0 gives an empty bar.
    /// </summary>
    public void UpdateLordPhysical()
    {
        var physical = Singleton<UserDataMgr>.Instance.Physical;
        var physicalMax = Singleton<UserDataMgr>.Instance.PhysicalMax;
        var fillAmount = (physicalMax == 0) ? 0 : physical * 1.0f / physicalMax;

        Trans[Physical].transform.localScale = new Vector3(Mathf.Clamp(fillAmount, 0, 1), 1, 1);
    }

    /// <summary>
    /// Types 19 to 22 each choose an effect prefab and the resource button it flies to; for
    /// example, 19 uses HarvestFood and ends at FoodBtn. Any other type returns with no effect.
    /// Nothing is shown either if EffectMgr returns null.
    /// </summary>
    public void PlayHarvestEffect(Vector3 buildPosition, int type)
    {
        //加载资源特效
        string effect = null;
        Vector3 ToPosition = Vector3.zero;

        if (type == 19)
        {
            //食物
            effect = "Prefabs/Effect/UI/HarvestFood";
            ToPosition = Trans[FoodBtn].transform.position;
        }
        else if (type == 20)
        {
            effect = "Prefabs/Effect/UI/HarvestWood";
            ToPosition = Trans[WoodBtn].transform.position;
        }
        else if (type == 21)
        {
            effect = "Prefabs/Effect/UI/HarvestIron";
            ToPosition = Trans[IronBtn].transform.position;
        }
        else if (type == 22)
        {
            effect = "Prefabs/Effect/UI/HarvestStone";
            ToPosition = Trans[SilverBtn].transform.position;
        }
        else
        {
            return;
        }

        GameObject go = SingletonMB<EffectMgr>.Instance.AddEffect(effect);

        if (go != null)
        {
            // A copy is instantiated so the object returned by AddEffect is left as it is. Only
            // the copy is moved, tweened and destroyed.
            GameObject newgo = (GameObject)GameObject.Instantiate(go);
            // The building's world position is converted to UI space so the copy starts over the
            // building on screen. It starts at a tenth of its normal scale.
            newgo.transform.position = Singleton<GameCameraMgr>.Instance.WorldPosToUIPos(buildPosition);
            newgo.transform.localScale = Vector3.one * 0.1f;
            newgo.SetActive(true);

            TweenPosition tweenPosition = newgo.AddComponent<TweenPosition>();
            tweenPosition.from = newgo.transform.position;
            tweenPosition.to = ToPosition;
            tweenPosition.method = UITweener.Method.EaseInOut;
            // The copy destroys itself when the tween finishes, so each harvest leaves nothing
            // behind.
            EventDelegate.Add(tweenPosition.onFinished, delegate ()
            {
                UnityEngine.Object.Destroy(newgo);
            });
        }
    }

    /// <summary>
    /// The line shown is the sender's name, a colon, and the display text from ChatMgr. Nothing
    /// happens after OnDestroy has cleared merge, or when vo is null.
    /// </summary>
    public void ShowChatMessage(ChatVO vo)
    {
        if (merge == null || vo == null)
        {
            return;
        }
        var content = string.Format("{0}:{1}", vo.packData.name, Singleton<ChatMgr>.Instance.GetRealShowText(vo));
        merge.SetContent(content);
    }

    /// <summary>
    /// Stays null until UpdateOnLineGiftTimeInfo copies the reference from GiftBagDataMgr, and
    /// OnLineTime does nothing while it is null.
    /// </summary>
    TimeInfo onLineTimeInfo;

    public void UpdateOnLineGiftTimeInfo()
    {
        onLineTimeInfo = Singleton<GiftBagDataMgr>.Instance.onLineTimeInfo;
    }

    /// <summary>
    /// These flags are static, so they are shared by every MainWindow instance and survive the
    /// window being rebuilt. isDraw records that the current countdown end has already been
    /// counted.
    /// </summary>
    private static bool isDraw = false;
    private static bool isNotDraw = false;
    /// <summary>
    /// When the countdown has ended and has not been counted, one drawable gift is added and isDraw
    /// is set, so AddDrawGift runs once per end rather than on every tick. The label then shows
    /// Receive in green.
    /// </summary>
    private void OnLineTime(TimeDataMgr.TimerProgress func)
    {
        if (onLineTimeInfo == null)
        {
            return;
        }

        func(ref onLineTimeInfo);

        if (onLineTimeInfo.IsTimeEnd)
        {
            if (!isDraw)
            {
                isDraw = true;
                isNotDraw = false;
                Singleton<GiftBagDataMgr>.Instance.AddDrawGift(1);
            }
            Trans[OnLineGiftTimeLabel].text = UIUtil.XLAT("Receive");
            Trans[OnLineGiftTimeLabel].color = ConstColor.LightGreen;
        }
        else
        {
            // While a countdown is running, isDraw is cleared once so the next end is counted
            // again. The label shows the remaining seconds in yellow.
            if(!isNotDraw && isDraw)
            {
                isDraw = false;
                isNotDraw = true;
            }
            Trans[OnLineGiftTimeLabel].text = UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat(onLineTimeInfo.RemainTime));
            Trans[OnLineGiftTimeLabel].color = ConstColor.LightYellow;
        }
        // The badge shows GiftBagDataMgr's drawable gift count, whatever added those gifts, and is
        // hidden when the count is zero.
        if (Singleton<GiftBagDataMgr>.Instance.CountDrawGift() == 0)
        {
            Trans[OnLineGiftNumBg].activeSelf = false;
        }
        else
        {
            Trans[OnLineGiftNumBg].activeSelf = true;
            Trans[OnLineGiftNumLabel].text = UIUtil.IntToMax99String(Singleton<GiftBagDataMgr>.Instance.CountDrawGift());
        }
    }

    /// <summary>
    /// Both labels get the level, so it shows correctly in whichever of the two states is visible.
    /// </summary>
    public void UpdataVipInfo()
    {
        VIPInfo info = Singleton<VIPDataMgr>.Instance.VipInfo;
        Trans[VIPLabel].text = info.level.ToString();
        Trans[UnVIPLabel].text = info.level.ToString();
    }

    /// <summary>
    /// The gray state shows the Un* text and label pair. The collider stays enabled, so the button
    /// still raises VIPBtnClick.
    /// </summary>
    public void SetVipBtnGray()
    {
        UIUtil.SetBtnGray(Trans[VIPBtn], true);
        Trans[VIPLabel].activeSelf = false;
        Trans[VIPText].activeSelf = false;
        Trans[UnVIPLabel].activeSelf = true;
        Trans[UnVIPText].activeSelf = true;
        Trans[VIPBtn].boxcollider.enabled = true;
    }

    /// <summary>
    /// The normal state shows the VIP pair and copies the buff's begin and total time into
    /// _vipTimeInfo, then GetProgress fills its current progress.
    /// </summary>
    public void SetVipBtnNormal(GlobalBuff buff)
    {
        UIUtil.SetBtnGray(Trans[VIPBtn], false);
        Trans[VIPLabel].activeSelf = true;
        Trans[VIPText].activeSelf = true;
        Trans[UnVIPLabel].activeSelf = false;
        Trans[UnVIPText].activeSelf = false;

        _vipTimeInfo.StartTime = buff.beginTime;
        _vipTimeInfo.TotalTime = buff.totalTime;

        Singleton<TimeDataMgr>.Instance.GetProgress(ref _vipTimeInfo);
    }

    /// <summary>
    /// The button is hidden in City and Map and shown in PVEStage, with the label key Castle. The
    /// label is still translated while the button is hidden, and other scene types leave both
    /// unchanged.
    /// </summary>
    public void UpdateLabelCampaign()
    {
        if(Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City || Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map)
        {
            Trans[CampaignBtn].gameObject.SetActive(false);
            Trans[CampaignLabel].label.text = UIUtil.XLAT("Battle", false, false);
        }
        else if(Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.PVEStage)
        {
            Trans[CampaignBtn].gameObject.SetActive(true);
            Trans[CampaignLabel].label.text = UIUtil.XLAT("Castle", false, false);
        }
    }

    /// <summary>
    /// The world map button is shown only on the Map scene, with its label translated there.
    /// </summary>
    private void UpdateWorldMapBtn()
    {
        if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map)
        {
            Trans[WorldMapBtn].gameObject.SetActive(true);
            Trans[WorldMapLabel].text = UIUtil.XLAT("Map");
        } else
        {
            Trans[WorldMapBtn].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The skill button is shown in Map and City and hidden in every other scene.
    /// </summary>
    void UpdateInitiativeSkillBtn()
    {
        if(Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map || Singleton<SceneMgr>.Instance.CurrSceneType==SceneType.City)
        {
            Trans[InitiativeSkillButton].gameObject.SetActive(true);
            Trans[InitiativeSkillLabel].text = UIUtil.XLAT("Skill");
        }
        else
        {
            Trans[InitiativeSkillButton].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The overview button is shown only in the City scene.
    /// </summary>
    private void UpdateOverviewBtn()
    {
        Trans[OverviewButton].activeSelf = (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City) ? true : false;
    }

    /// <summary>
    /// The localization type is mapped to the language alias AIHelpDataMgr provides before the user
    /// details are passed in.
    /// </summary>
    private void InitAIHelp()
    {
        var language = Singleton<AIHelpDataMgr>.Instance.GetLanguageAlias(LocalizationMgr.Type);
        Singleton<AIHelpMgr>.Instance.Init(language, Singleton<UserDataMgr>.Instance.UserName, Singleton<UserDataMgr>.Instance.UserID.ToString(), Singleton<UserDataMgr>.Instance.LastServer.ToString());
    }

    /// <summary>
    /// Updates the state of the button in pve scene.
    /// 进入城墙 隐藏 "技能", "联盟礼包", "在线礼包", "充值礼包"
    /// </summary>
    public void UpdateButtonStateInPVEScene()
    {
        // Outside PVEStage this does nothing, so it can only hide. Other methods, such as
        // UpdateWorker and InitSearchWorld, show these buttons again in other scenes.
        if(Singleton<SceneMgr>.Instance.CurrSceneType==SceneType.PVEStage)
        {
            Trans[InitiativeSkillButton].activeSelf = false;
            Trans[UnionGiftBtn].activeSelf = false;
            Trans[OnLineGiftBtn].activeSelf = false;
            Trans[RechargeGiftBtn].activeSelf = false;
            Trans[WorkerBtn].activeSelf = false;
            Trans[SearchWorldFloat].activeSelf = false;
        }
    }

    /// <summary>
    /// The worker button appears only in City, and its counts are refreshed whenever it becomes
    /// visible.
    /// </summary>
    public void UpdateWorker()
    {
        if(Singleton<SceneMgr>.Instance.CurrSceneType== SceneType.City)
        {
            Trans[WorkerBtn].activeSelf = true;
            UpdateWorkerView();
        }
        else
        {
            Trans[WorkerBtn].activeSelf = false;
        }
    }

    /// <summary>
    /// Formats idle/working/total in bold. For example, 3 idle and 5 working give 3/5/8. The idle
    /// number uses one color when any worker is idle and the other color at zero.
    /// </summary>
    void UpdateWorkerView()
    {
        var idleNumber = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.IdlePeople);
        var workNumber = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.ProducePeople);

        if(idleNumber > 0)
        {
            Trans[WorkerNumLabel].text = string.Format("[B][30D78B]{0}[-]/{1}/{2}[-]", idleNumber, workNumber, (idleNumber + workNumber));
        }
        else
        {
            Trans[WorkerNumLabel].text = string.Format("[B][d25555]{0}[-]/{1}/{2}[-]", idleNumber, workNumber, (idleNumber + workNumber));
        }
    }
}
