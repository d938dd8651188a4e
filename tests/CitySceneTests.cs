using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The city as the program enters it: the enter-game reply sends the player to the City scene, whose
// objects (the camera rig, the city root with its plots and the seeker) the engine would load
// from the scene; the test creates them when the scene is loaded, as the host creates the start scene.
public class CitySceneTests : System.IDisposable
{
    static readonly List<System.Action> dropTables = new List<System.Action>();

    static T Use<T>() where T : class, ITable, new()
    {
        dropTables.Add(Play.DropTable<T>);
        return Play.UseTable<T>();
    }

    public void Dispose()
    {
        // The city's entities go (the city mediators, registered at the start, stay).
        if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City) CitySceneController.Instance.Destroy();
        // The map's camera and transmit listeners, wired on entering it, go as the way out takes them.
        else if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map) Singleton<SoltaTo.Map.MapScenceController>.Instance.OnDestroy();
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Login;
        Singleton<UIMgr>.Instance.CloseAll();
        foreach (System.Action drop in dropTables) drop();
        dropTables.Clear();
        Play.NoReconnect();        // no answer or reconnect of this test's server reaches the next test
    }

    // What the City scene holds: the camera rig, the city root (plots under Area, fog groups under
    // AreaGroup, buildings under Build) and the navigation seeker.
    static void CitySceneObjects(Scene scene, LoadSceneMode mode)
    {
        if (scene.name != "City") return;
        var rig = new GameObject("Camera");
        foreach (string name in new[] { "SceneCamera", "ModelCamera" })
            new GameObject(name).AddComponent<Camera>().transform.SetParent(rig.transform, false);
        rig.AddComponent<GameCamera>();
        var city = new GameObject("City");
        foreach (string name in new[] { "Area", "AreaGroup", "Build" })
            new GameObject(name).transform.SetParent(city.transform, false);
        foreach (int plot in new[] { 1001, 1002 })
        {
            var area = new GameObject(plot.ToString());
            area.AddComponent<SpriteRenderer>();
            area.transform.SetParent(city.transform.Find("Area"), false);
            area.transform.position = new Vector3(plot - 1000, 0, 0);
        }
        var forest = new GameObject("9");               // a locked land group, over plot 1002
        foreach (System.Type type in new[] { typeof(SpriteRenderer), typeof(PolygonCollider2D), typeof(Animator) }) forest.AddComponent(type);
        new GameObject("EF_newspark").transform.SetParent(forest.transform, false);
        forest.transform.SetParent(city.transform.Find("AreaGroup"), false);
        city.AddComponent<CityScene>();
        var seeker = new GameObject("Seeker");
        seeker.AddComponent<Pathfinding.Seeker>().tag = "Seeker";
    }

    // The build, level and plot rows of buildings of the given type at levels one and two, on the given plots.
    static void Buildings(params (BuildType type, int plot)[] buildings)
    {
        var builds = new BuildData();
        var levels = new BuildLvData();
        var plots = new BuildPositionData();
        foreach (var b in buildings)
        {
            builds.buildPB.Add(new BuildPB { ID = (int)b.type, Name = b.type.ToString(), About = CityMgr.IsResField(b.type) ? 2 : 0 });   // 2: a type of many buildings
            levels.buildLvPB.Add(new BuildLvPB { ID = (int)b.type * 100 + 1, BuildType = (int)b.type, lv = 1, NextID = (int)b.type * 100 + 2, AddAttribute = new AddAttributeList() });
            levels.buildLvPB.Add(new BuildLvPB { ID = (int)b.type * 100 + 2, BuildType = (int)b.type, lv = 2, AddAttribute = new AddAttributeList() });
            plots.buildPositionPB.Add(new BuildPositionPB { ID = b.plot });
        }
        Use<BuildTable>().LoadTable(builds);
        Use<BuildLvTable>().LoadTable(levels);
        Use<BuildPositionTable>().LoadTable(plots);
    }

    // Frames, with the server's answers handed to the main thread, until the main window is open.
    static void UntilTheMainWindow()
    {
        SceneManager.sceneLoaded += CitySceneObjects;
        var watch = System.Diagnostics.Stopwatch.StartNew();
        while (Play.Window<MainWindow>() == null && watch.ElapsedMilliseconds < 15000)
        {
            ThreadHelper.Instance.Update();
            EngineLoop.RunFrame();
        }
        SceneManager.sceneLoaded -= CitySceneObjects;
    }


    static void Fresh()
    {
        Play.NoReconnect();        // what an earlier test left queued
        Singleton<ResourceMgr>.Instance.Init();
    }

    // Entering the city: after the login, a player with a role is sent to the City scene, whose main
    // window opens and whose buildings stand on the plots that the server's building list names.
    [Fact]
    public void EnteringTheCityOpensTheMainWindowAndLaysOutTheBuildings()
    {
        Fresh();
        Buildings((BuildType.Castle, 1001));
        var online = new OnLineGiftData();                // the online gift the server names
        online.onLineGiftPB.Add(new OnLineGiftPB { ID = 1, Time = 60 });
        Use<OnLineGiftTable>().LoadTable(online);
        var grades = new GiftGradeData();
        grades.giftGradePB.Add(new GiftGradePB { ID = (int)GiftBagType.OnLineGift, Importance = 1 });
        Use<GiftGradeTable>().LoadTable(grades);
        var server = Play.Server(("EnterGameServerResp", "{\"is_create_role\": true, \"castle_pos\": {}, " +
            "\"info\": {\"id\": 9, \"name\": \"p\", \"level\": 1}, \"build_info\": [{\"id\": 1, \"config_id\": 101, \"build_position\": 1001}], " +
            "\"system_set\": {}, \"role_vip_info\": {}}"), ("OnLineGiftResp", "{\"gift_id\": 1}"));
        try
        {
            var login = new LoginResp { userid = 9, session = 3 };
            login.servers.Add(new GameServer { id = 1, name = "S1", ip = "127.0.0.1", port = server.Port });
            Play.Deliver(login);
            UntilTheMainWindow();
        }
        finally
        {
            Singleton<NetController>.Instance.CloseAllSocket();
            server.Stop();
        }

        Assert.Equal(SceneType.City, Singleton<SceneMgr>.Instance.CurrSceneType);
        Assert.NotNull(Play.Window<MainWindow>());
        Transform castle = CityMgr.GetEntityByPID(1001).EntityVO.EntityTrans;
        Assert.Same(CityScene.BuildTrans, castle.parent);
        Assert.Equal(new Vector3(1, 0, 0), castle.position);
    }

    // The city entered from the scene change (GoToCityCommand) with the server's buildings, given
    // as (type, level, plot), already in ServerDataMgr.
    static void City(params (BuildType type, int lv, int plot)[] buildings)
    {
        Fresh();
        var infos = new List<BuildInfo>();
        var rows = new List<(BuildType, int)>();
        foreach (var b in buildings)
        {
            infos.Add(new BuildInfo { id = b.plot, config_id = (int)b.type * 100 + b.lv, build_position = b.plot });
            rows.Add((b.type, b.plot));
        }
        Buildings(rows.ToArray());
        Singleton<ServerDataMgr>.Instance.UpdateBuildInfoDic(infos);
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.None;
        AppFacade.Instance.SendNotification("BackToCity");
        UntilTheMainWindow();
    }

    static string Text(Component window, string path)
    {
        return window.transform.Find(path).GetComponent<UILabel>().text;
    }

    // Over each building in the city stand its level (the HUD's level sprite) and its name (the
    // label shown while the camera slides), hung on the model's HudPos and InfoPos.
    [Fact]
    public void EnteredCityShowsABuildingsLevelAndNameOverIt()
    {
        City((BuildType.Castle, 2, 1001));
        EngineLoop.RunFrame();
        Transform model = CityMgr.GetEntityByPID(1001).Model;
        Assert.Equal("Lv2", model.Find("HudPos").GetComponentInChildren<SpriteRenderer>().sprite.name);
        Assert.Equal("CASTLE", model.Find("InfoPos").GetChild(0).Find("Name").GetComponent<TextMesh>().text);
    }

    // Upgrade: the upgrade window of a building in the city offers its next level, and the
    // server's push of the upgraded building brings the building's entity to that level.
    [Fact]
    public void UpgradeOffersTheNextLevelAndThePushRaisesTheBuilding()
    {
        City((BuildType.Castle, 1, 1001));
        BuildLvPB next = CityMgr.GetEntityByPID(1001).EntityVO.NextLvData;
        next.BuildValue = 3600; next.BuildValueAssist = 1;                 // level two takes 3600 / (workers × build speed) seconds
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = (int)ItemBaseType.IdlePeople, count = 2 } });
        Play.Deliver(new PushAttributes { attrs = { new AttrKV { id = (int)AttrID.BuildSpeed, value = 1 } } });
        AppFacade.Instance.SendNotification("ShowBuildUpgrade", new BuildingVO { positionID = 1001, state = BuildOperationType.Upgrade });
        EngineLoop.RunFrame();
        Assert.Equal("NextLevel 2", Text(Play.Window<UpgradeWindow>(), "Level/Label"));      // the key NextLevel (no language rows) and the level
        Assert.Equal(DataUtil.SecondsFormat(1800), Text(Play.Window<UpgradeWindow>(), "ConfirmButton/NeedTime/TimeLabel"));

        // A pushed rise of the build speed refreshes the open window: with the same two workers the time halves.
        Play.Deliver(new PushAttributes { attrs = { new AttrKV { id = (int)AttrID.BuildSpeed, value = 2 } } });
        Assert.Equal(DataUtil.SecondsFormat(900), Text(Play.Window<UpgradeWindow>(), "ConfirmButton/NeedTime/TimeLabel"));

        Play.Deliver(new UpdateBuildPush { buildinfo = new BuildInfo { id = 1001, config_id = 102, build_position = 1001 } });
        Assert.Equal(2, CityMgr.GetEntityByPID(1001).EntityVO.Level);

        // The window asked for a plot with no building (1002) closes at once, without an error.
        AppFacade.Instance.SendNotification("ShowBuildUpgrade", new BuildingVO { positionID = 1002, state = BuildOperationType.Upgrade });
        EngineLoop.RunFrame();
        Assert.DoesNotContain("BuildUpgrade Panel", Play.Windows());
    }

    // City to map: the main window's world button draws the clouds over the city, loads the Map
    // scene behind them and draws them apart on the map, whose main window opens.
    [Fact]
    public void WorldButtonTakesTheCityToTheMapBehindTheClouds()
    {
        City((BuildType.Castle, 1, 1001));
        Play.Click(Play.Window<MainWindow>(), "ContainerBottom/Function/WorldBtn");
        Assert.NotNull(Play.Window<Clouding>());
        Play.Until(() => Play.Window<Clouding>() == null);
        Assert.Equal(SceneType.Map, Singleton<SceneMgr>.Instance.CurrSceneType);
        Assert.NotNull(Play.Window<MainWindow>());
    }

    // Dismantle: the push of a building whose dismantling has run its time takes the building out
    // of the city (a frame later) and shows its empty plot again.
    [Fact]
    public void DismantledBuildingLeavesItsPlotEmpty()
    {
        City((BuildType.Castle, 1, 1001), (BuildType.Farm, 1, 1002));
        Assert.False(CityScene.AreaTrans.Find("1002").gameObject.activeSelf);

        var done = new Progress { begin_time = Singleton<TimeMgr>.Instance.GetCurrentServerTime() - 60, total_time = 60, pass_time = 60 };
        Play.Deliver(new UpdateBuildPush { buildinfo = new BuildInfo { id = 1002, config_id = 801, build_position = 1002,
            build_state = BuildInfo.BuildState.DISMANTLING, building_progress = done } });
        for (int i = 0; i < 3; i++) EngineLoop.RunFrame();
        Assert.Null(CityMgr.GetEntityByPID(1002));
        Assert.True(CityScene.AreaTrans.Find("1002").gameObject.activeSelf);
    }

    // The label of each row that the window's list fills (its template row stays blank).
    static List<string> Rows<T>(UIBase window, string label) where T : Component
    {
        var rows = new List<string>();
        foreach (T row in window.GetComponentsInChildren<T>())
            if (Text(row, label) != "") rows.Add(Text(row, label));
        return rows;
    }

    // Workers: a building that the server's push puts to upgrading, with its workers, takes its row
    // in the worker list, which opens on the development tab, with the level it is going to.
    [Fact]
    public void WorkerListShowsTheUpgradingBuilding()
    {
        City((BuildType.Castle, 1, 1001));
        var work = new Progress { begin_time = Singleton<TimeMgr>.Instance.GetCurrentServerTime(), total_time = 3600 };
        Play.Deliver(new UpdateBuildPush { buildinfo = new BuildInfo { id = 1001, config_id = 101, build_position = 1001,
            build_state = BuildInfo.BuildState.BUILDING, building_progress = work, worker_num = 2 } });
        AppFacade.Instance.SendNotification("SHOW_WORKER");
        EngineLoop.RunFrame();

        Assert.Equal(WorkerShowType.Development, Singleton<WorkerDataMgr>.Instance.TabType);
        Assert.Equal(new[] { "[b][F5F0B7]Castle[-] [30D78B]Lv:2[-][-]" }, Rows<WorkerLoopItem>(Play.Window<WorkerWindow>(), "Content/BuildLabel"));
    }

    // Progress bar: a building that the server's push puts to upgrading shows, over the model, the
    // bar with the upgrade icon, the time left and the part of the time gone; an idle building
    // asked to show it keeps it hidden.
    [Fact]
    public void UpgradingBuildingShowsItsProgressBar()
    {
        City((BuildType.Castle, 1, 1001));
        CityEntity castle = CityMgr.GetEntityByPID(1001);
        castle.Progress.ShowView();
        Assert.False(castle.Model.Find("ProgressPos").GetChild(0).gameObject.activeSelf);
        int now = Singleton<TimeMgr>.Instance.GetCurrentServerTime();
        Singleton<TimeDataMgr>.Instance.SetServerTime(now);              // the clock the bar reads, as the city tests set it
        var work = new Progress { begin_time = now - 1800, total_time = 3600 };
        Play.Deliver(new UpdateBuildPush { buildinfo = new BuildInfo { id = 1001, config_id = 101, build_position = 1001,
            build_state = BuildInfo.BuildState.BUILDING, building_progress = work } });
        for (int i = 0; i < 3; i++) EngineLoop.RunFrame();

        Transform bar = CityMgr.GetEntityByPID(1001).Model.Find("ProgressPos").GetChild(0);
        Assert.True(bar.gameObject.activeSelf);
        Assert.Equal("Upgrade", bar.Find("Icon").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Matches("^00:(30:0[01]|29:5[89])$", bar.Find("Time").GetComponent<TextMesh>().text);     // the two clocks may stand a second apart either way, and a second may tick over
        Assert.InRange(bar.Find("Progress").localScale.x, 0.49f, 0.51f);
    }

    // Overview: the worker queue lists the building being upgraded and the troop queue the
    // barracks that the city has, idle (its go button shown).
    [Fact]
    public void OverviewQueuesListTheUpgradingBuildingAndTheBarracks()
    {
        City((BuildType.Castle, 1, 1001), (BuildType.Infantry, 1, 1002));
        var rows = new OverviewData();
        rows.overviewPB.Add(new OverviewPB { ID = 0, NameKey = "workers", Type = 1 });
        rows.overviewPB.Add(new OverviewPB { ID = 1, NameKey = "troops", Type = 1 });
        rows.overviewPB.Add(new OverviewPB { ID = 2, NameKey = "research", Type = 1 });     // the rows OverviewDataMgr keeps once read, as the city tests give them
        rows.overviewPB.Add(new OverviewPB { ID = 11, NameKey = "barracks", Type = 2, Parameter = (int)BuildType.Infantry });
        Use<OverviewTable>().LoadTable(rows);
        var work = new Progress { begin_time = Singleton<TimeMgr>.Instance.GetCurrentServerTime(), total_time = 3600 };
        Play.Deliver(new UpdateBuildPush { buildinfo = new BuildInfo { id = 1001, config_id = 101, build_position = 1001,
            build_state = BuildInfo.BuildState.BUILDING, building_progress = work } });

        AppFacade.Instance.SendNotification("show_overview_window");
        EngineLoop.RunFrame();
        var sections = Play.Window<OverviewWindow>().GetComponentsInChildren<OverviewItem>();
        Assert.Equal(new[] { "Castle" }, Rows<OverviewQueueItem>(sections[0], "NameLabel"));
        Assert.Equal(new[] { "Infantry" }, Rows<OverviewQueueItem>(sections[1], "NameLabel"));
        Assert.True(sections[1].GetComponentInChildren<OverviewQueueItem>().transform.Find("GoButton").gameObject.activeSelf);
    }

    // Unlock land: a locked land group that the castle's level allows opens its unlock window, and
    // the server's answer fades the group out (no longer clickable) and frees its plots.
    [Fact]
    public void UnlockedLandGroupFadesOutAndFreesItsPlots()
    {
        City((BuildType.Castle, 1, 1001));
        var plots = new BuildPositionData();
        plots.buildPositionPB.Add(new BuildPositionPB { ID = 1001 });
        plots.buildPositionPB.Add(new BuildPositionPB { ID = 1002, Group = 9 });
        Use<BuildPositionTable>().LoadTable(plots);
        var groups = new BuildPositionGroupData();
        groups.buildPositionGroupPB.Add(new BuildPositionGroupPB { ID = 9, OpenLv = 1 });
        Use<BuildPositionGroupTable>().LoadTable(groups);
        Singleton<ServerDataMgr>.Instance.InitLandGroup();          // as the enter-game reply does
        AppFacade.Instance.SendNotification("update_land_group");
        Assert.False(CityScene.AreaTrans.Find("1002").gameObject.activeSelf);

        AppFacade.Instance.SendNotification("on_click_forest", "9");
        EngineLoop.RunFrame();
        Assert.NotNull(Play.Window<UnlockLandGroupWindow>());
        Play.Deliver(new OpenPosGroupResp { new_group_id = 9 });
        EngineLoop.RunFrame();
        Assert.Null(Play.Window<UnlockLandGroupWindow>());
        Assert.False(CityScene.AreaGroupTrans.Find("9").GetComponent<PolygonCollider2D>().enabled);
        Assert.True(CityScene.AreaTrans.Find("1002").gameObject.activeSelf);
    }

    // Resource-field harvest: a producing field that fills up turns to its harvest look; a tap on
    // it asks to collect, and the server's answer sets it producing again.
    [Fact]
    public void TappedFullFieldIsHarvestedAndProducesAgain()
    {
        City((BuildType.Castle, 1, 1001), (BuildType.Farm, 1, 1002));
        var work = new Progress { begin_time = Singleton<TimeMgr>.Instance.GetCurrentServerTime(), total_time = 3600 };
        Play.Deliver(new UpdateBuildPush { buildinfo = new BuildInfo { id = 1002, config_id = 801, build_position = 1002,
            build_state = BuildInfo.BuildState.PRODUCING, working_progress = work } });
        AppFacade.Instance.SendNotification("notify_res_field_harvest", 1002);       // as ResFieldProxy does when the field is full
        CityEntity farm = CityMgr.GetEntityByPID(1002);
        Assert.True(farm.Model.Find("Harvest").gameObject.activeSelf);

        var heard = Play.Listen("res_field_harvest_state");
        Tap(farm);
        Play.Forget(heard);
        Assert.Same(farm.EntityVO, heard.Body);         // ResFieldMediator sends the collect request for it

        var collected = new CollectResourceResp();
        collected.ids.Add(1002);
        Play.Deliver(collected);
        Assert.Equal(CityState.Product, farm.EntityVO.State);
        Assert.True(farm.Model.Find("Normal").gameObject.activeSelf);
    }

    // A building of another type than the first five models (the hospital) keeps its model from
    // its view on entry, and a tap on it opens its function window.
    [Fact]
    public void HospitalStaysOnEntryAndOffersItsFunctions()
    {
        City((BuildType.Castle, 1, 1001), (BuildType.Hospital, 1, 1002));
        CityEntity hospital = CityMgr.GetEntityByPID(1002);
        Assert.NotNull(hospital.Model);

        Tap(hospital);
        EngineLoop.RunFrame();
        Assert.Same(hospital.EntityVO, Play.Window<FunctionWindow>().GetBuildingEntityVO());
    }

    // A tap on the building's model, as the scene camera's tap gesture hands it on (the model's view
    // tags it as a building).
    static void Tap(CityEntity building)
    {
        Singleton<GameCameraMgr>.Instance.OnTapEvent(new TapGesture { Raycast = new ScreenRaycastData { GameObject = building.Model.gameObject } });
    }

    // To-research popup: a tech that needs the academy at a level above the city's own lists that
    // level as a requirement not met, and cannot be researched.
    [Fact]
    public void ToResearchPopupListsTheAcademyLevelTheTechNeeds()
    {
        City((BuildType.Castle, 1, 1001), (BuildType.University, 1, 1002));
        var types = new TechTypeData();
        types.techTypePB.Add(new TechTypePB { TechID = 302, Tree = 3, NameKey = "tech302", MaxLv = 3, Pos = new PosField() });   // as the city tests give it (TechMgr keeps the first it reads)
        Use<TechTypeTable>().LoadTable(types);
        var levels = new TechLevelData();
        foreach (int id in new[] { 30200, 30201 })
            levels.techLevelPB.Add(new TechLevelPB { ID = id, NeedOtherConditions = 1402, Attr = new AddAttributeField { Name = "FoodSpeed", Value = 100 }, Power = new AddAttributeField(), NeedResources = new ItemList() });
        Use<TechLevelTable>().LoadTable(levels);
        // The login's Init may have read the tables before, in another test; the rows given here are read anew.
        typeof(TechMgr).GetField("bInit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(Singleton<TechMgr>.Instance, false);
        Singleton<TechMgr>.Instance.Init();
        var list = new TechListResp();
        list.teches.Add(new TechInfo { tech_id = 302, cur_level = 0, state = (int)TechState.Normal });
        Play.Deliver(list);
        var args = new ArgsData();                      // the workers' speed-up of the research time
        args.argsPB.Add(new ArgsPB { ID = 1, Name = "speed_train", Value = "100" });
        Use<ArgsTable>().LoadTable(args);

        AppFacade.Instance.SendNotification(TechNotifyPublic.ShowToResearchPopup, 302);
        for (int i = 0; i < 3; i++) EngineLoop.RunFrame();
        var popup = Play.Window<TechToResearchPopup>();
        Assert.Equal(new[] { "[FF0024]University Lv 2[-]" }, Rows<TechDemandItem>(popup, "DemandLabel"));       // red: not met
        Assert.False(popup.transform.Find("popBg/researchBtn").GetComponent<BoxCollider>().enabled);
    }
}

