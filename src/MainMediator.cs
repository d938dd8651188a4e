/*
 * Connects the main game screen to the rest of the game through PureMVC notifications. It names
 * the notifications it wants and routes each to a handler that reads current values from singleton
 * managers and data centers and pushes them into the MainWindow view. It also turns the window's
 * button events into outgoing notifications or proxy requests. The ShowMainWindow handler creates
 * the window, wires listeners through AddEvent and fills every panel; the window's PreClose event
 * removes those listeners and clears View. Almost every handler checks View first, so
 * notifications that arrive while the window is not shown update at most the cached fields. Three
 * fields carry state between calls: the union gift count, the recommended recharge gift ID and the
 * last VIP buff.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class MainMediator : BaseMediator<MainMediator, MainWindow>
{
    //当前联盟礼物数量
    private int unionGiftNum = 0;
    //推荐充值礼包ID
    private int commendGiftID = 0;
    //当前vipBuff
    GlobalBuff buff;


    /// <summary>
    /// View stays unset here and is assigned later in HandleShowMainWindow.
    /// </summary>
    public MainMediator(): base(null)
    {
    }

    /// <summary>
    /// Each name added here has a matching case in HandleNotification. A name added in only one of
    /// the two places is either never delivered or never handled.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> notices = new List<string>();
        notices.Add("ShowMainWindow");
        notices.Add("Update_Item_Push");
        notices.Add("query_hero_attr");
        notices.Add("UpdateBuildInfo");
        notices.Add("OnTotalUnreadChange");
        notices.Add("update_tower_working_state");
        notices.Add("update_tower_ally_working_state");
        notices.Add("res_field_harvest_state");
        notices.Add("update_task_data");
        notices.Add("OpenPanel");
        notices.Add("MainUIRecvChatMsg");
        notices.Add("net_invitelist_push");
        notices.Add("update_recharge_gift_remain_time");
        notices.Add("show_commend_recharge_gift_btn");
        notices.Add("update_union_gift_num");
        notices.Add("globalBuffChange");
        notices.Add("update_vip_data");
        notices.Add("jump_to_main_window_pos");
        notices.Add("update_lord_icon_data");
        notices.Add("jinru");
        notices.Add("BUILD_WORKER_UPDATE");
        notices.Add("UPDATE_BUILD_PUSH");
        notices.Add("refresh_union_notice");
        return notices;
    }

    public override void HandleNotification(INotification notification)
    {
        // Handlers given a type argument take one value of that type from the notification; the
        // rest take no argument.
        switch (notification.Name)
        {
            case "ShowMainWindow":
                notification.Receive(HandleShowMainWindow);
                break;
            case "Update_Item_Push":
                notification.Receive(HandleUpdateItem);
                break;
            case "OnTotalUnreadChange":
                notification.Receive<int>(HandleUpdateMailUnreadNum);
                break;
            // Invite list pushes and union notice refreshes both redraw the same notice badge from
            // UnionHelper's current count.
            case "net_invitelist_push":
                notification.Receive(HandleUnionNoticeNum);
                break;
            case "refresh_union_notice":
                notification.Receive(HandleUnionNoticeNum);
                break;
            case "query_hero_attr":
                notification.Receive(HandleQueryHeroAttr);
                break;
            // Building pushes and worker updates share one handler, which only redraws the worker
            // display.
            case "UPDATE_BUILD_PUSH":
            case "BUILD_WORKER_UPDATE":
                notification.Receive(HandleBuildWorkerUpdate);
                break;
            case "UpdateBuildInfo":
                notification.Receive<BuildInfo>(HandleUpdateBuildInfo);
                break;
            case "update_tower_working_state":
                notification.Receive<bool>(HandleUpdateTowerSpyBtn);
                break;
            case "update_tower_ally_working_state":
                notification.Receive<bool>(HandleUpdateTowerSpyBtnForAlly);
                break;
            case "res_field_harvest_state":
                notification.Receive<CityEntityVO>(HandleResFieldHarvest);
                break;
            case "update_task_data":
                notification.Receive(HandleUpdateTaskData);
                break;
            case "OpenPanel":
                notification.Receive(HandleOpenPanel);
                break;
            case "MainUIRecvChatMsg":
                notification.Receive<ChatVO>(HandleMainUIRecvChatMsg);
                break;
            case "update_recharge_gift_remain_time":
                notification.Receive(HandleUpdateRechargeGiftRemainTime);
                break;
            case "show_commend_recharge_gift_btn":
                notification.Receive(HandleShowCommendRechargeGiftBtn);
                break;
            case "update_union_gift_num":
                notification.Receive(HandleUpdateUnionGiftNum);
                break;
            case "globalBuffChange":
                notification.Receive<int>(HandleVipBuffChange);
                break;
            case "update_vip_data":
                notification.Receive(HandleUpdateVipData);
                break;
            case "jump_to_main_window_pos":
                notification.Receive<int>(HandleJumpToMainWindowPos);
                break;
            case "update_lord_icon_data":
                notification.Receive(HandleUpdateLordIconData);
                break;
            case "jinru": 
                notification.Receive<CityEntityVO>(HandleShowPveStageScene);
                break;
        }
    }

    /// <summary>
    /// Called from HandleShowMainWindow right after the window is created. The item change
    /// subscription sits outside the View check, so it is made even when ChangeUI gives back no
    /// window. RemoveEvent drops it the same way.
    /// </summary>
    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
            View.AddListener<ItemSubType>("ResourcesClick", OnResourcesClick);
            View.AddListener("WorldButtonClick", OnWorldButtonClick);
            View.AddListener("UnionBtnClick", OnUnionButtonClick);
            View.AddListener("MailBtnClick", OnMailButtonClick);
            View.AddListener("ItemsBtnClick", OnKnapsackButtonClick);
            View.AddListener("TaskBtnClick", OnTaskButtonClick);
            View.AddListener("GoldBtnClick", OnGoldButtonClick);
            View.AddListener<int>("RechargeGiftBtnClick", OnRechargeGiftButtonClick);
            View.AddListener("UnionGiftBtnClick", OnUnionGiftButtonClick);
            View.AddListener("MapMarkBtnClick", OnMapMarkButtonClick);
            View.AddListener("TowerSpyBtnClick", OnTowerSpyBtnClick);
            View.AddListener("LordDetailClick", OnLordDetailBtnClick);
            View.AddListener("TipBtnClick", OnTipBtnClick);
            View.AddListener("ChatEntryClick", OnChatEntryClick);
            View.AddListener("OnLineGiftBtnClick", OnLineGiftBtn);
            View.AddListener("CampaignBtnClick", OnCampaignBtnClick);
            View.AddListener("VIPBtnClick", OnVIPClick);
            View.AddListener("WorkerBtnClick", OnPopulationBtn);
            View.AddListener("WorldMapBtnClick", OnWorldMapBtnClick);
            View.AddListener("OverviewBtnClick", OnOverviewBtnClick);
            View.AddListener("InitiativeSkillBtnClick", OnInitiativeSkillBtnClick);
            View.AddListener("SearchWorldFloatClick", OnSearchWorldFloatClick);
        }

        ServerDataMgr.Instance.OnItemChanged += OnItemChangedEvent;
    }

    /// <summary>
    /// Undoes the registrations made in AddEvent; it runs when the window raises PreClose.
    /// </summary>
    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener<ItemSubType>("ResourcesClick", OnResourcesClick);
            View.RemoveListener("WorldButtonClick", OnWorldButtonClick);
            View.RemoveListener("UnionBtnClick", OnUnionButtonClick);
            View.RemoveListener("MailBtnClick", OnMailButtonClick);
            View.RemoveListener("ItemsBtnClick", OnKnapsackButtonClick);
            View.RemoveListener("TaskBtnClick", OnTaskButtonClick);
            View.RemoveListener("GoldBtnClick", OnGoldButtonClick);
            View.RemoveListener<int>("RechargeGiftBtnClick", OnRechargeGiftButtonClick);
            View.RemoveListener("UnionGiftBtnClick", OnUnionGiftButtonClick);
            View.RemoveListener("MapMarkBtnClick", OnMapMarkButtonClick);
            View.RemoveListener("TowerSpyBtnClick", OnTowerSpyBtnClick);
            View.RemoveListener("LordDetailClick", OnLordDetailBtnClick);
            View.RemoveListener("TipBtnClick", OnTipBtnClick);
            View.RemoveListener("ChatEntryClick", OnChatEntryClick);
            View.RemoveListener("OnLineGiftBtnClick", OnLineGiftBtn);
            View.RemoveListener("CampaignBtnClick", OnCampaignBtnClick);
            View.RemoveListener("VIPBtnClick", OnVIPClick);
            View.RemoveListener("WorldMapBtnClick", OnWorldMapBtnClick);
            View.RemoveListener("OverviewBtnClick", OnOverviewBtnClick);
            View.RemoveListener("InitiativeSkillBtnClick", OnInitiativeSkillBtnClick);
            View.RemoveListener("SearchWorldFloatClick", OnSearchWorldFloatClick);
        }

        ServerDataMgr.Instance.OnItemChanged -= OnItemChangedEvent;
    }

    /// <summary>
    /// Listeners are removed while View still refers to the closing window. Clearing View
    /// afterwards makes every later View check fail, so pushes that arrive while the main UI is
    /// closed leave the UI untouched.
    /// </summary>
    void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    /// <summary>
    /// Opening any panel hides the task guide finger on the main window.
    /// </summary>
    void HandleOpenPanel()
    {
        if (View)
        {
            View.DeactiveTaskFinger();
        }
    }

    void HandleUpdateTaskData()
    {
        UpateTaskView();
    }

    /// <summary>
    /// If the task list has not arrived yet, the top entry is null. The tip label and the task view
    /// then keep their previous content and only a log line is written.
    /// </summary>
    void UpateTaskView()
    {
        if (View)
        {
            TaskItemData taskData = TaskDataCenter.Instance.GetTopData();
            if (taskData == null)
            {
                Debuger.Log("MainMediator HandleUpdateTaskData() TopData is null! When Load MainUI Panel before No Recv TaskList Resp!");
                return;
            }

            View.UpdateTipLabel(taskData);
            View.UpdateTaskView();
        }
    }

    void HandleBuildWorkerUpdate()
    {
        if (View)
        {
            View.UpdateWorker();
        }
    }

    //更新建筑信息及相应的面板
    void HandleUpdateBuildInfo(BuildInfo buildInfo)
    {
        // A null building info skips the filter and refreshes the resource strip and the workers
        // anyway. A non-null one triggers the refresh only when its level row's BuildType is
        // UpResult. A missing row is logged and nothing is refreshed.
        if (buildInfo != null)
        {
            BuildLvPB buildLvPB = TableDataMgr.GetTable<BuildLvTable>().GetData(buildInfo.config_id);
            if (buildLvPB == null)
            {
                Debuger.LogError("MainMediator HandleUpdateResStrip() buildLvPB is null! " + buildInfo.config_id);
                return;
            }

            if (buildLvPB.BuildType != (int)BuildType.UpResult)
                return;
        }

        if (View)
        {
            View.UpdateResStrip();
            View.UpdateWorker();
        }
    }

    void HandleQueryHeroAttr()
    {
        int power;
        // When this lookup fails, neither the stored power nor the labels change. On success the
        // power is saved in UserDataMgr before View is checked, so the stored value stays current
        // even while the window is closed.
        bool isGet = ServerDataMgr.Instance.GetHeroAttrByID(40001, out power);
        if (isGet)
        {
            UserDataMgr.Instance.UpdatePower(power);
            if (View)
            {
                View.UpdatePowerLabel(power);
                View.UpdateLordPhysical();
            }
        }
    }

    void HandleShowMainWindow()
    {
        // ChangeUI loads the main UI prefab onto the UI layer and returns its MainWindow, which
        // becomes View. Every later step, including listener wiring, depends on this assignment.
        View = UIMgr.Instance.ChangeUI<MainWindow>("Prefabs/UI/Panel/MainUI/MainUI Panel", UIMgr.Layer.UI);        
        AddEvent();

        if (View)
        {
            //只有在世界地图才弹出坐标窗口
            if(SceneMgr.Instance.CurrSceneType == SceneType.Map)
            {
                // Coordinate, march queue and compass windows are requested only in the world map
                // scene; in the city or a PVE stage they are not opened.
                AppFacade.Instance.SendNotification("ShowCoordinateWindow");
                AppFacade.Instance.SendNotification("ShowMarchQueueWindow");
                AppFacade.Instance.SendNotification("ShowWorldCompassWindow");
            }

            //vip图标
            if(buff == null || buff.cfgTable.Type != 14)
            {
                // The button shows as normal only when HandleVipBuffChange cached a type-14 buff
                // earlier. Before any such change it stays gray.
                View.SetVipBtnGray();
            }
            else
            {
                View.SetVipBtnNormal(buff);
            }
            //推荐礼包
            if (RechargeGiftDataCenter.Instance.IsGiftIdExistInDic(commendGiftID))
            {
                // The previously recommended gift is kept while the data center still holds it, so
                // reopening the window does not reroll the choice.
                View.ShowCommendGiftBtn(commendGiftID);
            }
            else
            {
                // A result of -1 is treated as no gift: commendGiftID keeps its old value and no
                // button is shown here. For example, on the first show commendGiftID is 0. If ID 0
                // is not in the dictionary and the pick returns 7, then 7 is stored and shown.
                int id = RechargeGiftDataCenter.Instance.GetRandomGiftID();
                if (View != null && id != -1)
                {
                    commendGiftID = id;
                    View.ShowCommendGiftBtn(id);
                }
            }
            View.UpdateOnLineGiftTimeInfo();
            // InitMainView does not check View itself and relies on the enclosing check.
            InitMainView();
            //最新消息
            InitLatestMsg();
            UpateTaskView();
            //联盟礼物
            HandleUpdateUnionGiftNum();
            //初始化搜索面板
            View.InitSearchWorld();
            View.UpdateWorker();
            View.UpdateButtonStateInPVEScene();
        }
    }

    /// <summary>
    /// Only the item ID is read here. Gold or population changes redraw the worker display. Food,
    /// wood, iron, silver or honor changes re-read the four base resources and push them to the
    /// resource view, so an honor change refreshes those four values but passes no honor value.
    /// </summary>
    void OnItemChangedEvent(int id, int count, int variable)
    {
        if (View)
        {
            if (id == (int)PlayerInitialItemID.Gold || id == (int)PlayerInitialItemID.Population)
            {
                View.UpdateWorker();
            }

            if (id == (int)PlayerInitialItemID.Food || id == (int)PlayerInitialItemID.Wood ||
                id == (int)PlayerInitialItemID.Iron || id == (int)PlayerInitialItemID.Silver || id == (int)PlayerInitialItemID.Honor)
            {
                int food = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Food);
                int wood = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Wood);
                int iron = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Iron);
                int silver = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Silver);

                View.UpdateItemBaseView(food, wood, iron, silver);
            }
        }
    }

    void HandleUpdateItem()
    {
        // An item push rebuilds the whole main view, not just the resource that changed.
        if (View)
            InitMainView();
    }

    void HandleUpdateMailUnreadNum(int num)
    {
        if (View)
        {
            View.InitMailUnReadNum(num);
        }
    }

    void HandleUnionNoticeNum()
    {
        if (View)
        {
            View.InitUnionNoticeNum(UnionHelper.Instance.NoticeNum);
        }
    }

    void HandleUpdateTowerSpyBtn(bool flag)
    {
        if(View)
        {
            View.InitTowerSpyBtn(flag);
        }
    }

    void HandleUpdateTowerSpyBtnForAlly(bool flag)
    {
        if(View)
        {
            View.InitTowerSpyBtnForAlly(flag);
        }
    }

    void HandleResFieldHarvest(CityEntityVO vo)
    {
        // Both the view and the entity must be present. The effect is placed at the entity's
        // position and tagged with its building data ID.
        if (View != null && vo != null)
        {
            View.PlayHarvestEffect(vo.Position, vo.BuildData.ID);
        }
    }

    void HandleUpdateRechargeGiftRemainTime()
    {
        if (View)
        {
            // Each remaining-time update picks a gift again and stores it as the recommended ID. A
            // result of -1 hides the recharge gift button and leaves the stored ID unchanged.
            int rGiftID = RechargeGiftDataCenter.Instance.GetRandomGiftID();
            if (rGiftID != -1)
            {
                commendGiftID = rGiftID;
                View.UpdateRechargeGiftRemainTime(rGiftID);
            }
            else
            {
                View.HideRechargeGiftBtn();
            }
        }
    }

    void HandleShowCommendRechargeGiftBtn()
    {
        if (View)
        {
            //显示推荐礼包
            int crGiftId = RechargeGiftDataCenter.Instance.GetRandomGiftID();
            // The picked ID is stored even when the button is already showing. The button itself
            // is shown only when it is inactive, so a visible button is not redrawn with the new
            // ID.
            if (crGiftId != -1)
            {
                commendGiftID = crGiftId;
            }
            if (!View.IsCommendGiftBtnActive() && crGiftId != -1)
            {
                View.ShowCommendGiftBtn(crGiftId);
            }
        }
    }

    void HandleUpdateUnionGiftNum()
    {
        if (View)
        {
            // For example, a gift count of 3 with union ID 12 shows the label 3 and the button. A
            // count of 0 with union ID 12 hides the label but shows the button. Union ID 0 hides
            // both, whatever the count. The count is cached in unionGiftNum in every case.
            unionGiftNum = UnionGiftDataCenter.Instance.GetUnionGiftNum();
            int unionID = UserDataMgr.Instance.UnionID;
            if (unionGiftNum != 0 && unionID != 0)
            {
                View.UpdateUnionGiftNum(unionGiftNum);
            }
            else
            {
                View.HideUnionGiftNumLbl();
            }

            if (unionID != 0)
            {
                View.ShowUnionGiftBtn();
            }
            else
            {
                View.HideUnionGiftBtn();
            }
        }
    }

    //领取vip点击成功后刷新主界面显示
    void HandleVipBuffChange(int id)
    {
        // An unknown buff ID returns early and leaves both the cached buff and the button
        // untouched.
        GlobalBuff currBuff = GlobalBuffMgr.Instance.GetGlobalBuff(id);
        if (currBuff == null)
            return;

        // Only a type-14 buff replaces the cached one. Any other type grays the button below,
        // while the cached buff keeps its earlier value for the next window show.
        if (currBuff.cfgTable.Type == 14)
        {
            buff = currBuff;
        }

        if (View)
        {
            //vip图标
            if (currBuff.cfgTable.Type == 14)
            {
                View.SetVipBtnNormal(buff);
            }
            else
            {
                View.SetVipBtnGray();
            }
        }
    }

    void HandleUpdateVipData()
    {
        if (View)
        {
            View.UpdataVipInfo();
        }
    }

    void HandleMainUIRecvChatMsg(ChatVO vo)
    {
        if (View != null && vo != null)
        {
            View.ShowChatMessage(vo);
        }
    }

    //如果有消息记录，那么最新消息面板显示最后一次聊天记录
    void InitLatestMsg()
    {
        if (View)
        {
            // A null last entry leaves the latest message panel as it was.
            ChatQueue queue = ChatDataCenter.Instance.GetCurChatQueue();
            ChatVO vo = queue.GetLast();
            if (vo != null)
            {
                View.ShowChatMessage(vo);
            }
        }
    }    

    void OnResourcesClick(ItemSubType type)
    {
        // The resource subtype is sent as an int body.
        AppFacade.Instance.SendNotification<int>("SHOW_RES_SUPPLY", (int)type);
    }

    //切换到地图
    void OnWorldButtonClick()
    {
        // The same button goes to the map from the city, and back to the city from the map or a
        // PVE stage. In any other scene type it does nothing. GoToMap is sent with a null
        // coordinate, which is cast so the generic overload can take it.
        if (SceneMgr.Instance.CurrSceneType == SceneType.City)
        {
            AppFacade.Instance.SendNotification<CurrentCoordinateVO>("GoToMap", (CurrentCoordinateVO)null);
        }
        else if (SceneMgr.Instance.CurrSceneType == SceneType.Map ||
                SceneMgr.Instance.CurrSceneType == SceneType.PVEStage)
        {
            AppFacade.Instance.SendNotification("BackToCity");
        }
    }

    //联盟界面
    void OnUnionButtonClick()
    {
        // A union ID of 0 opens the union search window; any other value sends a union request
        // through UnionProxy.
        if (UserDataMgr.Instance.UnionID == 0)
        {
            AppFacade.Instance.SendNotification("show_union_search_wnd");
        }
        else
        {
            BaseProxy<UnionProxy>.Instance.SendUnionReq();
        }        
    }

    //邮件界面
    void OnMailButtonClick()
    {
        AppFacade.Instance.SendNotification("OpenMailMain");
    }

    void OnGoldButtonClick()
    {
        AppFacade.Instance.SendNotification("show_recharge_gift_window");
    }

    //充值礼包
    void OnRechargeGiftButtonClick(int id)
    {
        AppFacade.Instance.SendNotification<int>("click_commend_recharge_gift", id);                
    }

    //联盟礼包
    void OnUnionGiftButtonClick()
    {
        AppFacade.Instance.SendNotification("show_union_gift_window");
    }

    //地图标记界面
    void OnMapMarkButtonClick()
    {
        AppFacade.Instance.SendNotification("OpenMapMarkMainWindow");
    }

    void OnChatEntryClick()
    {
        AppFacade.Instance.SendNotification("OpenChatMainWindow");
    }

    //监视器界面
    void OnTowerSpyBtnClick()
    {
        AppFacade.Instance.SendNotification("jianshi");
    }

    //玩家信息界面
    void OnLordDetailBtnClick()
    {
        // The local player's own user ID is sent, so the detail window opens on the local player.
        AppFacade.Instance.SendNotification<int>("show_lord_detail_win",UserDataMgr.Instance.UserID);
    }

    void OnTipBtnClick()
    {
        TaskItemData taskData = TaskDataCenter.Instance.GetTopData();
        if (taskData == null)
        {
            Debuger.LogError("MainMediator HandleUpdateTaskData() TopData is null!");
            return;
        }

        // A finished task is claimed by sending its config ID to TaskProxy. An unfinished one
        // follows the Jump string from its table row. That string must parse as an int, or the
        // click is logged and dropped.
        if(taskData.task.state == SoltaTo.PB.Proto.Task.TaskState.FINISHED)
        {
            TaskProxy taskProxy = AppFacade.Instance.RetrieveProxy(BaseProxy<TaskProxy>.NAME) as TaskProxy;
            taskProxy.SendRecvRewardReq(taskData.task.cfg_id);
        }
        else
        {
            int index;
            bool ps = Int32.TryParse(taskData.taskPB.Jump, out index);
            if(!ps)
            {
                Debuger.LogError("MainMediator OnTipBtnClick() Can Not Parse Int!" + taskData.taskPB.Jump);
                return;
            }

            Jump(index);
        }
    }

    /// <summary>
    /// A directive above DefaultConstantsValue.taskBorder scrolls the main window; one at or below
    /// it is sent as a building jump. Because the comparison is strict, a directive equal to the
    /// border takes the building branch. View is not checked here: callers reach it either through
    /// the check in HandleJumpToMainWindowPos or through the window's own tip button.
    /// </summary>
    void Jump(int Directive)
    {
        int taskBorder = DefaultConstantsValue.taskBorder;
        if (Directive > taskBorder)
        {
            View.JumpToMainPos(Directive);
        }
        else
        {
            AppFacade.Instance.SendNotification<int>("task_jump_to_building", Directive);
        }
    }

    void HandleJumpToMainWindowPos(int Directive)
    {
        if (View)
        {
            Jump(Directive);
        }
    }

    void HandleUpdateLordIconData()
    {
        if (View)
        {
            View.UpdateLordIcon();
        }
    }

    void OnKnapsackButtonClick()
    {
        AppFacade.Instance.SendNotification("OpenBagShopMainWindow");
    }

    void OnTaskButtonClick()
    {
        AppFacade.Instance.SendNotification("show_task_main_wnd");
    }

    void InitMainView()
    {
        // Reads five base resources, power, unread mail, union notices and both tower flags from
        // their owners and pushes all of them into the window. View is used without a check, so
        // callers check it first.
        int food = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Food);
        int wood = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Wood);
        int iron = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Iron);
        int silver = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Silver);
        int gold = ServerDataMgr.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);

        View.InitItemBaseView(food, wood, iron, silver, gold);

        View.UpdatePowerLabel(UserDataMgr.Instance.Power);
        View.InitMailUnReadNum(MailDataCenter.Instance.TotalUnreadNum);
        View.InitUnionNoticeNum(UnionHelper.Instance.NoticeNum);
        View.UpdateSceneIcon();
        View.InitTaskGuide();
        View.InitMapMark();
        View.UpdateResStrip();
        View.InitTowerSpyBtn(TowerMediator.EnemyIconFlag);
        View.InitTowerSpyBtnForAlly(TowerMediator.AllyIconFlag);
        View.UpdateLordIcon();
        View.UpdateLordPhysical();
    }

    void OnLineGiftBtn()
    {
        AppFacade.Instance.SendNotification("show_gift_bag_main_wnd");
    }

    void OnVIPClick()
    {
        AppFacade.Instance.SendNotification("SHOW_VIP_WND");
    }

    void OnPopulationBtn()
    {
        AppFacade.Instance.SendNotification("SHOW_WORKER");
    }

    void OnCampaignBtnClick()
    {
        // From the city or the map the button enters the PVE stage. Inside a stage it opens stage
        // selection instead. Other scene types do nothing.
        if (SceneMgr.Instance.CurrSceneType == SceneType.City ||
            SceneMgr.Instance.CurrSceneType == SceneType.Map)
        {
            AppFacade.Instance.SendNotification("GoToPVEStage");
        }
        else if (SceneMgr.Instance.CurrSceneType == SceneType.PVEStage)
        {
            AppFacade.Instance.SendNotification("ShowPVESelectWindow");
        }
    }

    void OnWorldMapBtnClick()
    {
        // Calls the world map data center directly instead of sending a notification.
        WorldMapDataCenter.Instance.ShowMiniWorldMap();
    }

    void OnOverviewBtnClick()
    {
        AppFacade.Instance.SendNotification("show_overview_window");
    }

    void OnInitiativeSkillBtnClick()
    {
        AppFacade.Instance.SendNotification("show_initiative_skill_window");
    }

    void OnSearchWorldFloatClick()
    {
        AppFacade.Instance.SendNotification("OpenSearchWorldOptionsWindow");
    }

    void HandleShowPveStageScene(CityEntityVO vo)
    {
        // Only prison entities open the PVE select window; other entities sent with jinru are
        // ignored.
        if(vo != null && vo.Type == BuildType.Prison)
        {
            AppFacade.Instance.SendNotification("ShowPVESelectWindow");
        }
    }
}
