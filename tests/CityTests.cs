using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using UnityEngine;
using Xunit;

public class CityTests : System.IDisposable
{
    static readonly List<System.Action> dropTables = new List<System.Action>();

    // A clean frame loop with no window left open, and none of the rows a city test gave a table;
    // a button takes no click in the first half second of the process (UITransEvent's interval).
    static void Fresh()
    {
        EngineLoop.Reset();
        while (UnityEngine.Time.realtimeSinceStartup < 0.6f) System.Threading.Thread.Sleep(20);
        Singleton<UIMgr>.Instance.CloseAll();
        foreach (System.Action drop in dropTables) drop();
        dropTables.Clear();
    }

    // Each test closes the windows it opened while their objects still live (xunit disposes the
    // test class after each test), so no later test finds them in UIMgr's stacks.
    public void Dispose()
    {
        Singleton<UIMgr>.Instance.CloseAll();
    }

    static T Use<T>() where T : class, ITable, new()
    {
        dropTables.Add(Play.DropTable<T>);
        return Play.UseTable<T>();
    }

    static void Frames(int n = 3)
    {
        for (int i = 0; i < n; i++) EngineLoop.RunFrame();
    }

    // A building of the given type and level as the server describes it, with its build and level
    // rows (and the next level's) in the tables.
    static CityEntityVO Building(BuildType type, int lv, BuildInfo.BuildState state = BuildInfo.BuildState.NONE_BUILD_STATE, Progress work = null)
    {
        int id = (int)type * 100 + lv;
        var builds = new BuildData();
        builds.buildPB.Add(new BuildPB { ID = (int)type, Name = type.ToString() });
        Use<BuildTable>().LoadTable(builds);
        var levels = new BuildLvData();
        levels.buildLvPB.Add(new BuildLvPB { ID = id, BuildType = (int)type, lv = lv, NextID = id + 1, Workder = 2, AddAttribute = new AddAttributeList() });
        levels.buildLvPB.Add(new BuildLvPB { ID = id + 1, BuildType = (int)type, lv = lv + 1, Workder = 3, AddAttribute = new AddAttributeList() });
        Use<BuildLvTable>().LoadTable(levels);
        var info = new BuildInfo { id = 600 + (int)type, config_id = id, build_position = 9000 + (int)type, build_state = state };
        info.building_progress = state == BuildInfo.BuildState.BUILDING ? work : null;
        info.working_progress = state == BuildInfo.BuildState.BUILDING ? null : work;
        return new CityEntityVO(info);
    }

    // An hour's work that starts now on the server clock (as the login reply sets it).
    static Progress HourFromNow()
    {
        int now = Singleton<TimeMgr>.Instance.GetCurrentServerTime();
        Singleton<TimeDataMgr>.Instance.SetServerTime(now);
        return new Progress { begin_time = now, total_time = 3600 };
    }

    // The two clocks (TimeMgr's and TimeDataMgr's) may stand a second apart.
    static void AssertAboutAnHour(string shown)
    {
        Assert.Contains(shown, new[] { DataUtil.SecondsFormat(3601), DataUtil.SecondsFormat(3600), DataUtil.SecondsFormat(3599) });
    }

    static void Args(params string[] nameValues)
    {
        var args = new ArgsData();
        for (int i = 0; i < nameValues.Length; i += 2)
            args.argsPB.Add(new ArgsPB { ID = i + 1, Name = nameValues[i], Value = nameValues[i + 1] });
        Use<ArgsTable>().LoadTable(args);
    }

    // The city scene's camera rig (the scene is not written): a GameCamera over its two cameras.
    static void CityCameras()
    {
        var rig = new GameObject("GameCamera");
        foreach (string name in new[] { "SceneCamera", "ModelCamera" })
            new GameObject(name).AddComponent<Camera>().transform.SetParent(rig.transform, false);
        rig.AddComponent<GameCamera>();
    }

    static string Text(Component window, string path)
    {
        return window.transform.Find(path).GetComponent<UILabel>().text;
    }

    static TroopInfo Troop(int playerId, params int[] nums)
    {
        var troop = new TroopInfo { pinfo = new BitPlayer { id = playerId } };
        foreach (int n in nums) troop.soldiers.Add(new SoldierInfo { num = n });
        return troop;
    }

    // Troop detail (reinforcements, rally members): the server's troop list is kept by player id;
    // a repeated id stops the load there, and the soldiers of a troop add up to its size.
    [Fact]
    public void TroopListKeepsTroopsUpToARepeatedPlayerAndCountsTheirSoldiers()
    {
        SoldierDataMgr mgr = new SoldierDataMgr();
        mgr.UpdateDict(new List<TroopInfo> { Troop(7, 100, 20), Troop(9, 5), Troop(7, 1), Troop(11, 3) });

        Assert.Equal(new[] { 7, 9 }, mgr.GetDict().Keys);
        Assert.Equal(120, mgr.CalSoldierSum(mgr.GetData(7).soldiers));
        Assert.Null(mgr.GetData(11));

        mgr.UpdateDict(new List<TroopInfo> { Troop(11, 3) });
        Assert.Equal(new[] { 11 }, mgr.GetDict().Keys);
    }

    // Resource hot-fix: each listed file is fetched from the resource folder, kept on the device
    // when its MD5 matches the list, and reported as failed when it does not.
    [Fact]
    public void HotFixDownloadKeepsFilesWhoseMd5MatchesAndReportsTheOthers()
    {
        UnityEngine.EngineLoop.Reset();
        string root = Path.Combine(Path.GetTempPath(), "cityhotfix" + System.Guid.NewGuid().ToString("N"));
        string remote = Path.Combine(root, "remote"), device = Path.Combine(root, "device");
        Directory.CreateDirectory(remote);
        byte[] good = { 1, 2, 3 };
        File.WriteAllBytes(Path.Combine(remote, "good.bytes"), good);
        File.WriteAllBytes(Path.Combine(remote, "bad.bytes"), new byte[] { 9 });
        var goodInfo = new ABFileInfo { Name = "good.bytes", MD5 = "5289DF737DF57326FCDD22597AFB1FAC" };
        var badInfo = new ABFileInfo { Name = "bad.bytes", MD5 = "00000000000000000000000000000000" };
        List<ABFileInfo> failed = null;
        ResDownloadMgr mgr = SingletonMB<ResDownloadMgr>.Instance;
        mgr.Init(new List<ABFileInfo> { goodInfo, badInfo }, "file://" + remote, device, 1, 4, null, list => failed = list);
        mgr.StartAll();
        for (int i = 0; i < 60 && failed == null; i++) UnityEngine.EngineLoop.RunFrame();

        Assert.Equal(new[] { badInfo }, failed);
        Assert.Equal(good, File.ReadAllBytes(Path.Combine(device, "good.bytes")));
        Assert.False(File.Exists(Path.Combine(device, "bad.bytes")));
        Assert.False(mgr.IsAllSuccessful());
        Directory.Delete(root, true);
    }

    // Train / dismiss soldiers: the soldier push replaces the city's soldier list in ServerDataMgr
    // and sets the hospital flag in UserDataMgr; a push without a list changes neither.
    [Fact]
    public void SoldiersPushStoresTheCitySoldiersAndHospitalFlag()
    {
        var push = new SoldiersPush { has_hospital = true };
        push.city_soldiers.Add(new SoldierInfo { cfg_id = 101, num = 40, soldier_state = SoldierInfo.Soldier_State.FLAG });
        Play.Deliver(push);

        Assert.Same(push.city_soldiers, Singleton<ServerDataMgr>.Instance.GetSoldierInfoLst());
        Assert.True(Singleton<UserDataMgr>.Instance.IsOwnHurtSoldier);
    }

    // Construct: the build reply stores the new building by its position in ServerDataMgr
    // (outside the city scene no entity is touched); a reply without info stores nothing.
    [Fact]
    public void BuildHouseReplyStoresTheBuildingByPosition()
    {
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Login;
        Play.Deliver(new BuildHouseResp { info = new BuildInfo { build_position = 9301, config_id = 5, id = 77 } });
        Play.Deliver(new BuildHouseResp());

        Assert.Equal(77, Singleton<ServerDataMgr>.Instance.GetBuildInfoByPositionID(9301).id);
    }

    // Workers: the dispatch reply sets the resource field's worker count and next active time,
    // adding the field when it is new and updating it on a later reply.
    [Fact]
    public void DispatchWorkerReplySetsTheFieldPopulation()
    {
        var next = new Progress();
        Play.Deliver(new DispatchedPeopleResp { build_id = 9402, cur_people = 3, next_active_time = new Progress() });
        Play.Deliver(new DispatchedPeopleResp { build_id = 9402, cur_people = 8, next_active_time = next });

        Assert.Equal(8, Singleton<ServerDataMgr>.Instance.GetResFieldPopulationByID(9402));
        Assert.Same(next, Singleton<ServerDataMgr>.Instance.GetResFieldProgressByID(9402));
    }

    // City gains: the gains list shows the table's visible gains; pressing one opens its props,
    // listing those in the bag or sold in the shop.
    [Fact]
    public void CityGainsListVisibleGainsAndOpenTheirProps()
    {
        Fresh();
        var gains = new CityGainData();
        gains.cityGainPB.Add(new CityGainPB { ID = 1, Name = "g1", IsView = 1, ItemSubtypes = 7 });
        gains.cityGainPB.Add(new CityGainPB { ID = 2, Name = "g2", IsView = 0 });
        gains.cityGainPB.Add(new CityGainPB { ID = 3, Name = "g3", IsView = 1 });
        Use<CityGainTable>().LoadTable(gains);
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = 501, Name = "p1", Subtypes = 7, ShopID = 9 });
        items.itemPB.Add(new ItemPB { ID = 502, Name = "p2", Subtypes = 7 });
        Use<ItemTable>().LoadTable(items);
        var goods = new ShopData();
        goods.shopPB.Add(new ShopPB { ID = 9, PropID = new ItemField { ItemID = 501, Count = 1 }, NeedItem = new ItemField { ItemID = 1100005, Count = 500 } });
        Use<ShopTable>().LoadTable(goods);
        var gold = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = 1100005, count = 200 } });

        AppFacade.Instance.SendNotification("chengshizengyi");
        Frames();
        var main = Play.Window<CityGainMainWindow>();
        List<CityGainLoopItem> rows = main.GetComponentInChildren<LoopTool>().GetItemList<CityGainLoopItem>();
        Assert.Equal(2, rows.Count);
        Assert.Equal("g3", Text(rows[1], "mainText"));

        Play.Click(rows[0], "seeBtn");
        Frames();
        var props = Play.Window<CityGainUsePropWindow>();
        var row = Assert.Single(props.GetComponentsInChildren<CityGainUsePropItem>());
        // Not held, it is sold at its shop price: with less gold than that, Buy says so.
        Assert.Equal("500", Text(row, "BuyButton/GoldLabel"));
        Play.Click(row, "BuyButton");
        Assert.Equal("AltarText10", Text(Play.Window<MsgBoxBase>(), "LabelMsg"));
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = 1100005, count = gold } });
    }

    // City info: the server's city totals fill the troop and production panels.
    [Fact]
    public void CityInfoShowsTheServersTroopsAndProduction()
    {
        Fresh();
        AppFacade.Instance.SendNotification("chengshixinxi");
        Frames();
        var resp = new CityTotalInfoResp { soldier_total_num = 1200, city_soldier_num = 800 };
        resp.produce_speed.Add(new AttrKV { id = (int)AttrID.FoodSpeed, value = 3600 });
        Play.Deliver(resp);

        var window = Play.Window<CityInfoMainWindow>();
        Assert.Contains("CityInfo Panel", Play.Windows());
        Assert.Equal("1,200", Text(window, "TroopItem/Item1/ValueLabel"));
        Assert.Equal("3,600/h", Text(window, "ProductionItem/ContainerRes/Food/Label"));
    }

    // Gold speed-up: an upgrading building's window shows the time left; with too little gold the
    // speed-up asks to charge instead of sending the request.
    [Fact]
    public void GoldSpeedUpShowsTheTimeLeftAndNeedsGold()
    {
        Fresh();
        CityEntityVO farm = Building(BuildType.Farm, 3, BuildInfo.BuildState.BUILDING, HourFromNow());
        AppFacade.Instance.SendNotification("jinbijiasu", farm);
        Frames();

        var window = Play.Window<GoldCoinAcceWindow>();
        AssertAboutAnHour(Text(window, "SpriteBottomBG/LabelRemainingTime"));
        Play.Click(window, "SpriteBottomBG/ButtonTrainAcce");
        Assert.Contains(Play.Windows(), name => name.StartsWith("MessageBox"));
        Assert.Contains("GoldCoinAcce Panel", Play.Windows());
    }

    // Prop speed-up: an upgrading building's window lists the speed-up props in the bag that the
    // args table names for building, leaving out empty stacks.
    [Fact]
    public void PropSpeedUpListsTheBagsBuildSpeedUps()
    {
        Fresh();
        var args = new ArgsData();
        args.argsPB.Add(new ArgsPB { ID = 1, Name = "quick_produce_item", Value = "4,1|4,2" });
        Use<ArgsTable>().LoadTable(args);
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = 701, Name = "speed1", Type = 4, Subtypes = 1 });
        items.itemPB.Add(new ItemPB { ID = 702, Name = "speed2", Type = 4, Subtypes = 2 });
        items.itemPB.Add(new ItemPB { ID = 703, Name = "speed3", Type = 4, Subtypes = 2 });
        Use<ItemTable>().LoadTable(items);
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> {
            new ItemsField { item_id = 701, count = 2 }, new ItemsField { item_id = 702, count = 5 }, new ItemsField { item_id = 703, count = 0 } });

        AppFacade.Instance.SendNotification("jiasu", Building(BuildType.Farm, 3, BuildInfo.BuildState.BUILDING, HourFromNow()));
        Frames();

        var window = Play.Window<PropAccelerateWindow>();
        Assert.Equal(2, window.transform.Find("SpriteBG/Scroll View/Grid").childCount);
    }

    // Build progress: an upgrading building's bar shows the upgrade icon and the time left.
    [Fact]
    public void BuildProgressBarShowsTheUpgradeTimeLeft()
    {
        Fresh();
        AppFacade.Instance.SendNotification("ShowBuildProgress", Building(BuildType.Farm, 3, BuildInfo.BuildState.BUILDING, HourFromNow()));
        Frames();

        ProgressItem bar = Play.Window<ProgressWindow>().GetComponentInChildren<ProgressItem>();
        Assert.Equal("JZ_ShengJi", bar.transform.Find("IconSprite").GetComponent<UISprite>().spriteName);
        AssertAboutAnHour(Text(bar, "ProgressLv/TimeLabel"));
    }

    static SoldierPB Soldier(int id, int lv, int food)
    {
        var soldier = new SoldierPB { ID = id, Name = "soldier" + id, Lv = lv, CureConTime = 60, CureNeedItem = new ItemList() };
        soldier.CureNeedItem.Items.Add(new ItemField { ItemID = 1100001, Count = food });
        return soldier;
    }

    // Heal wounded: opening the hospital asks the server for its wounded; the reply opens the
    // window with one row for each soldier in hospital.
    [Fact]
    public void HospitalListsTheServersWoundedSoldiers()
    {
        Fresh();
        AppFacade.Instance.SendNotification("yiliao", Building(BuildType.Hospital, 2));
        Frames();
        Assert.DoesNotContain("MedicalTent Panel", Play.Windows());
        OpenHospital();

        Assert.Equal(new[] { "soldier101", "soldier102" }, HospitalRows());
    }

    // The hospital's reply: 7 of soldier 102 and 5 of soldier 101 wounded, 9 of 101 in the city.
    static void OpenHospital()
    {
        var soldiers = new SoldierData();
        soldiers.soldierPB.Add(Soldier(101, 1, 10));
        soldiers.soldierPB.Add(Soldier(102, 2, 20));
        Use<SoldierTable>().LoadTable(soldiers);
        var resp = new HospitalSoldierResp { hospital_people_max = 500 };
        resp.hospital_soldiers.Add(new SoldierInfo { cfg_id = 102, num = 7, soldier_state = SoldierInfo.Soldier_State.HOSPITAL });
        resp.hospital_soldiers.Add(new SoldierInfo { cfg_id = 101, num = 5, soldier_state = SoldierInfo.Soldier_State.HOSPITAL });
        resp.hospital_soldiers.Add(new SoldierInfo { cfg_id = 101, num = 9, soldier_state = SoldierInfo.Soldier_State.FLAG });
        Play.Deliver(resp);
        Frames();
    }

    static List<string> HospitalRows()
    {
        var rows = new List<string>();
        foreach (Transform row in Play.Window<MedicalTentHealWindow>().transform.Find("ScrollView/Grid"))
            if (row.name == "ItemSoldierClone") rows.Add(Text(row, "LabelName"));
        return rows;
    }

    // Firing all the wounded of a soldier from the hospital removes that soldier's row once the
    // server confirms.
    [Fact]
    public void FiringAllOfASoldiersWoundedRemovesItsRow()
    {
        Fresh();
        OpenHospital();
        Transform first = Play.Window<MedicalTentHealWindow>().transform.Find("ScrollView/Grid/ItemSoldierClone");
        Play.Click(first, "ButtonIcon");
        Frames();
        var fire = Play.Window<MedicalTentFireHurtWindow>();
        Assert.Equal("5", Text(fire, "TrainBGSprite/NumSprite/Label"));

        Play.Click(fire, "TrainBGSprite/FireBtn");
        Play.Deliver(new DemobilizedSoldiersResp());
        Frames();
        Assert.Equal(new[] { "soldier102" }, HospitalRows());
    }

    // Fire wounded: the dismiss window starts at all the wounded of that soldier and counts down
    // with its minus button; the server's reply closes it and tells the hospital what is left.
    [Fact]
    public void FireWoundedSendsTheCountAndReportsWhatIsLeft()
    {
        Fresh();
        AppFacade.Instance.SendNotification("show_medical_tent_fire_hurt", new MedicalTentFireVO { SoliderID = 101, Num = 20 });
        Frames();
        var window = Play.Window<MedicalTentFireHurtWindow>();
        Assert.Equal("20", Text(window, "TrainBGSprite/NumSprite/Label"));
        Play.Click(window, "TrainBGSprite/DecreaseBtn");
        Assert.Equal("19", Text(window, "TrainBGSprite/NumSprite/Label"));

        Play.Heard heard = Play.Listen("fire_hurt_soldier_resp");
        try
        {
            Play.Deliver(new DemobilizedSoldiersResp());
            Frames();
            Assert.Equal(1, ((MedicalTentFireVO)heard.Body).Num);
            Assert.DoesNotContain("FireHurtSoldier Panel", Play.Windows());
        }
        finally { Play.Forget(heard); }
    }

    // A show while the dismiss window is still open starts it again at all the wounded of the new
    // soldier, so the reply reports none left of it.
    [Fact]
    public void FireWoundedShownAgainStartsAtTheNewCount()
    {
        Fresh();
        AppFacade.Instance.SendNotification("show_medical_tent_fire_hurt", new MedicalTentFireVO { SoliderID = 101, Num = 20 });
        Frames();
        var window = Play.Window<MedicalTentFireHurtWindow>();
        Play.Click(window, "TrainBGSprite/DecreaseBtn");
        AppFacade.Instance.SendNotification("show_medical_tent_fire_hurt", new MedicalTentFireVO { SoliderID = 102, Num = 5 });
        Frames();
        Assert.Equal("5", Text(window, "TrainBGSprite/NumSprite/Label"));

        Play.Heard heard = Play.Listen("fire_hurt_soldier_resp");
        try
        {
            Play.Deliver(new DemobilizedSoldiersResp());
            Frames();
            Assert.Equal(0, ((MedicalTentFireVO)heard.Body).Num);
        }
        finally { Play.Forget(heard); }
    }

    // Private soldiers: the camp asks the server for the hidden troops; the reply opens the window
    // with the amount against the cap, and its hide button lists the city's marching troops up to
    // the allowed level, a kind also out on a march by its number at home, counting the picks
    // against the cap until they are sent; the hide reply lists the hidden troops and offers to
    // withdraw them.
    [Fact]
    public void PrivateCampShowsTheReserveAndListsTroopsToHide()
    {
        Fresh();
        var soldiers = new SoldierData();
        soldiers.soldierPB.Add(new SoldierPB { ID = 201, Name = "s201", Type = 1, Lv = 1, CanMarch = 1 });
        soldiers.soldierPB.Add(new SoldierPB { ID = 202, Name = "s202", Type = 2, Lv = 2, CanMarch = 1 });
        soldiers.soldierPB.Add(new SoldierPB { ID = 203, Name = "s203", Type = 2, Lv = 5, CanMarch = 1 });
        PvtSoldierMgr.Instance.ST = Use<SoldierTable>();
        PvtSoldierMgr.Instance.ST.LoadTable(soldiers);
        var push = new SoldiersPush();
        push.city_soldiers.Add(new SoldierInfo { cfg_id = 202, num = 5, soldier_state = SoldierInfo.Soldier_State.BATTLE });
        foreach (int id in new[] { 201, 202, 203 }) push.city_soldiers.Add(new SoldierInfo { cfg_id = id, num = 10 });
        Play.Deliver(push);

        AppFacade.Instance.SendNotification("jinru", Building(BuildType.WonderLand, 1));
        Frames();
        Play.Deliver(new PrivateSoldierInfoResp { max_grade = 3, max_amt = 100 });
        Frames();
        var camp = Play.Window<PvtSoldierWnd>();
        Assert.Equal("0/100", Text(camp, "Top/containerInfo/containerProp/propLbl"));

        Play.Click(camp, "containerBottom/pvtBtn");
        Frames();
        var select = Play.Window<PvtSelWnd>();
        Transform grid = select.transform.Find("scrollview/grid");
        Assert.Equal(3, grid.childCount); // the row template and the two troops up to level 3

        grid.GetChild(1).Find("slider").GetComponent<UISlider>().value = 0.3f; // dragged to 3 of the 10 at home
        grid.GetChild(2).Find("slider").GetComponent<UISlider>().value = 0f;
        Play.Click(grid.GetChild(1), "incBtn");
        Assert.Equal("4/100", Text(select, "containerTop/containerInfo/containerProp/propLbl"));
        Play.Click(select, "containerBottom/pvtBtn");
        Assert.DoesNotContain("PvtSelect Panel", Play.Windows());

        Play.Deliver(new PrivateSoldierResp()); // the hide reply: the picks are now hidden
        Assert.Equal("4/100", Text(camp, "Top/containerInfo/containerProp/propLbl"));
        Transform hidden = camp.transform.Find("scrollview/table").GetChild(1).GetChild(1);
        Assert.True(hidden.gameObject.activeInHierarchy);
        Assert.Equal("4", Text(hidden, "amtLbl"));
        Assert.True(camp.transform.Find("containerBottom/revokeBtn").gameObject.activeSelf);
    }

    // Resource supply: the food tab lists the food packs in the bag, or on sale, to use or buy;
    // the wood tab switches to the wood packs.
    [Fact]
    public void ResourceSupplyListsTheTabsPacks()
    {
        Fresh();
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = 801, Name = "food1", Type = 1, Subtypes = 1101 });
        items.itemPB.Add(new ItemPB { ID = 802, Name = "food2", Type = 1, Subtypes = 1101 });
        items.itemPB.Add(new ItemPB { ID = 803, Name = "food3", Type = 1, Subtypes = 1101 });
        items.itemPB.Add(new ItemPB { ID = 804, Name = "wood1", Type = 1, Subtypes = 1102 });
        Use<ItemTable>().LoadTable(items);
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> {
            new ItemsField { item_id = 801, count = 3 }, new ItemsField { item_id = 803, count = 1 }, new ItemsField { item_id = 804, count = 2 } });

        AppFacade.Instance.SendNotification("SHOW_RES_SUPPLY", (int)ItemSubType.Food);
        Frames();
        var window = Play.Window<ResSupplyWindow>();
        List<ResSupplyItem> rows = window.GetComponentInChildren<LoopTool>().GetItemList<ResSupplyItem>();
        Assert.Equal(2, rows.Count);

        Play.Click(window, "Toggle/WoodTab");
        rows = window.GetComponentInChildren<LoopTool>().GetItemList<ResSupplyItem>();
        Assert.Equal("wood1", Text(Assert.Single(rows), "Content/NameLabel"));
    }

    // Soldier aid: the server's garrison numbers open the aid window with the count against the
    // cap.
    [Fact]
    public void SoldierAidShowsTheGarrisonAgainstItsCap()
    {
        Fresh();
        Play.Deliver(new DefenseInfoResp { defenders_num = 30, defenders_num_max = 120 });
        var window = Play.Window<SoldierAidWindow>();
        Assert.Equal("30/120", Text(window, "SliderProgress/LabelAidNum"));
        Assert.Equal(0.25f, window.transform.Find("SliderProgress").GetComponent<UISlider>().value);
    }

    // Dismiss soldiers: the window starts at all of that soldier kept in the city (not those out
    // marching); the minus button takes one off, and confirming closes it.
    [Fact]
    public void DismissStartsAtTheCitysSoldiersAndCountsDown()
    {
        Fresh();
        var push = new SoldiersPush();
        push.city_soldiers.Add(new SoldierInfo { cfg_id = 301, num = 30, soldier_state = SoldierInfo.Soldier_State.FLAG });
        push.city_soldiers.Add(new SoldierInfo { cfg_id = 301, num = 10, soldier_state = SoldierInfo.Soldier_State.BATTLE });
        push.city_soldiers.Add(new SoldierInfo { cfg_id = 302, num = 5, soldier_state = SoldierInfo.Soldier_State.FLAG });
        Play.Deliver(push);

        AppFacade.Instance.SendNotification("SHOW_SOLDIER_DISMISS", 301);
        Frames();
        var window = Play.Window<SoldierDismissPopup>();
        Assert.Equal("30", Text(window, "Num/Label"));
        Play.Click(window, "Slider/DecBtn");
        Assert.Equal("29", Text(window, "Num/Label"));

        Play.Click(window, "ConfirmBtn");
        Assert.DoesNotContain("SoldierDismiss Panel", Play.Windows());
    }

    // An infantry barracks whose level unlocks level-1 soldiers: 401 (25 in the city, 5 marching)
    // and 402 of level 2, with a cavalry soldier that is not its kind.
    static TrainWindow OpenBarracks()
    {
        var soldiers = new SoldierData();
        foreach (int id in new[] { 401, 402 })
            soldiers.soldierPB.Add(new SoldierPB { ID = id, Name = "s" + id, Icon = "i" + id, Type = (int)SoldierType.Infantry, Lv = id - 400, Atk = 10, DrillNeedItem = new ItemList(), Desc = new KvString { Key = "k", Value = "v" } });
        soldiers.soldierPB.Add(new SoldierPB { ID = 403, Name = "s403", Type = (int)SoldierType.Cavalry, Lv = 1, DrillNeedItem = new ItemList() });
        Use<SoldierTable>().LoadTable(soldiers);
        var push = new SoldiersPush();
        push.city_soldiers.Add(new SoldierInfo { cfg_id = 401, num = 25, soldier_state = SoldierInfo.Soldier_State.FLAG });
        push.city_soldiers.Add(new SoldierInfo { cfg_id = 401, num = 5, soldier_state = SoldierInfo.Soldier_State.BATTLE });
        Play.Deliver(push);
        Args("speed_train", "100");
        CityEntityVO barracks = Building(BuildType.Infantry, 2);
        barracks.LvData.AddAttribute.Attributes.Add(new AddAttributeField { Name = "UnlockInfantryLv", Value = 1 });
        AppFacade.Instance.SendNotification("xunlian", barracks);
        Frames();
        return Play.Window<TrainWindow>();
    }

    // Train soldiers: a barracks opens the train window listing its kind of soldier, showing the
    // one its level unlocks last with all owned; the details button opens that soldier's detail,
    // and its dismiss button the dismiss window for those in the city.
    [Fact]
    public void BarracksListsItsSoldiersAndOpensDetailAndDismiss()
    {
        Fresh();
        TrainWindow window = OpenBarracks();
        Assert.Equal(3, window.transform.Find("Select/ScrollPanel/Grid").childCount);
        Assert.Contains("s401", Text(window, "Info/Name"));
        Assert.EndsWith(":30", Text(window, "Own/Label")); // those marching count as owned

        Play.Click(window, "Info/DetailsBtn");
        Frames();
        var detail = Play.Window<SoldierDetailPopup>();
        Assert.Contains("s401", Text(detail, "Title"));
        Play.Click(detail, "Info/Own/DismissBtn");
        Assert.Equal("25", Text(Play.Window<SoldierDismissPopup>(), "Num/Label"));
    }

    // Opening the barracks again while its train window is open lists its soldiers once.
    [Fact]
    public void BarracksOpenedAgainListsItsSoldiersOnce()
    {
        Fresh();
        OpenBarracks();
        TrainWindow window = OpenBarracks();
        Assert.Equal(3, window.transform.Find("Select/ScrollPanel/Grid").childCount);
    }

    // Storehouse: the materials page lays out the storehouse items held (not the bag's) five to
    // a row, with the number held on each block; the equipment page lays out the equipment held.
    [Fact]
    public void StorehouseLaysMaterialsFiveToARow()
    {
        Fresh();
        var items = new ItemData();
        var held = new List<ItemsField>();
        for (int id = 901; id <= 908; id++)
        {
            items.itemPB.Add(new ItemPB { ID = id, Name = "m" + id, PosType = id == 908 ? 1 : 3 });
            if (id != 907) held.Add(new ItemsField { item_id = id, count = id - 889 });
        }
        Use<ItemTable>().LoadTable(items);
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(held);
        var sword = new EquipVO { ser_id = 81, cfg_id = 908 };
        Singleton<EquipDataMgr>.Instance.AddToEquipBag(sword);
        try
        {
            AppFacade.Instance.SendNotification("OPEN_STOREHOUSE_WINDOW");
            Frames();
            Transform table = Play.Window<StoreHouseMainWindow>().transform.Find("InventoryWnd/scrollViewBg/scrollView/table");
            Assert.Equal(2, table.childCount);
            Assert.Equal("12", Text(table.GetChild(0), "grid/BlockItem0/CountBg/CountLab"));
            Assert.Equal(1, Play.Window<StoreHouseMainWindow>().transform.Find("EquipWnd/scrollViewBg/scrollView/table").childCount);
        }
        finally { Singleton<EquipDataMgr>.Instance.RemoveFromEquipBag(sword); }
    }

    // Storehouse: a material's detail offers neither wear nor take off.
    [Fact]
    public void StorehouseMaterialDetailOffersNoTakeOff()
    {
        Fresh();
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = 901, Name = "m901", PosType = 3 });
        Use<ItemTable>().LoadTable(items);
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = 901, count = 4 } });

        AppFacade.Instance.SendNotification("OPEN_STOREHOUSE_WINDOW");
        Frames();
        Transform table = Play.Window<StoreHouseMainWindow>().transform.Find("InventoryWnd/scrollViewBg/scrollView/table");
        Play.Click(table.GetChild(0), "grid/BlockItem0");
        Frames();
        var detail = Play.Window<StorageItemDetailWindow>();
        Assert.Equal("m901", Text(detail, "Top/Title"));
        Assert.False(detail.transform.Find("Bottom/BtnUnWear").gameObject.activeSelf);
    }

    // Tech main: the idle academy shows its five trees and no research; the last tree is locked
    // and opens nothing, an open tree opens its tree window.
    [Fact]
    public void AcademyShowsItsTreesAndOpensAnOpenTree()
    {
        Fresh();
        AppFacade.Instance.SendNotification("yanjiu", Building(BuildType.University, 1));
        Frames();
        var window = Play.Window<TechMainWindow>();
        TechMainSlotCircle[] trees = window.transform.Find("circleNode").GetComponentsInChildren<TechMainSlotCircle>();
        Assert.Equal(5, trees.Length);
        Assert.False(window.transform.Find("researchingNode").gameObject.activeSelf);
        Assert.True(window.transform.Find("noResearchLab").gameObject.activeSelf);

        Play.Click(trees[4], "");
        Assert.DoesNotContain("TechTree Panel", Play.Windows());
        Play.Click(trees[0], "");
        Assert.Contains("TechTree Panel", Play.Windows());
    }

    // Workers: the manage window shares the idle workers and those on the building up to its
    // cap; the plus button moves one more onto it before confirming.
    [Fact]
    public void WorkerManageMovesIdleWorkersOntoTheBuilding()
    {
        Fresh();
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = (int)ItemBaseType.IdlePeople, count = 3 } });
        CityEntityVO farm = Building(BuildType.Farm, 2);
        farm.LvData.ProduceWorkerVol = 10;
        farm.WorkerNum = 2;

        AppFacade.Instance.SendNotification("SHOW_WORKER_MANAGE", new WorkerVO(farm));
        Frames();
        var window = Play.Window<WorkerManageWindow>();
        Assert.Equal("2", Text(window, "Slider/Upper/Label"));
        Play.Click(window, "Slider/IncBtn");
        Assert.Equal("3", Text(window, "Slider/Upper/Label"));
        Assert.EndsWith("[30D78B]2[-]", Text(window, "WorkerInfo/IdleLabel"));

        Play.Click(window, "ConfirmBtn");
        Assert.DoesNotContain("WorkerManage Panel", Play.Windows());
    }

    // Unlock a building: the unlock window lists the building's unlock items that are held, or
    // sold in the shop; using one asks the server to unlock it. Another locked building tapped
    // while the window is open takes the window's rows.
    [Fact]
    public void UnlockListsTheUnlockItemsAndUsesOne()
    {
        Fresh();
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = 1001, Name = "key" });
        items.itemPB.Add(new ItemPB { ID = 1002, Name = "key2" });
        Use<ItemTable>().LoadTable(items);
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = 1001, count = 5 } });
        CityEntityVO building = Building(BuildType.Prison, 1);
        building.BuildData.UnlockItems = new ItemList();
        building.BuildData.UnlockItems.Items.Add(new ItemField { ItemID = 1001, Count = 2 });
        building.BuildData.UnlockItems.Items.Add(new ItemField { ItemID = 1002, Count = 1 });

        AppFacade.Instance.SendNotification("SHOW_BUILD_UNLOCK", building);
        Frames();
        UnLockBuildItem row = Assert.Single(Play.Window<UnLockBuildPopup>().GetComponentsInChildren<UnLockBuildItem>());
        Assert.Equal("5", Text(row, "BlockItem/CountBg/CountLab"));

        Play.Heard heard = Play.Listen("USE_UNLOCK_ITEM");
        try
        {
            Play.Click(row, "UseButton");
            Assert.Equal(2, ((UnLockBuildVO)heard.Body).ItemNeedNum);
        }
        finally { Play.Forget(heard); }

        CityEntityVO other = Building(BuildType.Prison, 1);
        other.BuildData.UnlockItems = new ItemList();
        other.BuildData.UnlockItems.Items.Add(new ItemField { ItemID = 1001, Count = 4 });
        AppFacade.Instance.SendNotification("SHOW_BUILD_UNLOCK", other);
        Frames();
        row = Assert.Single(Play.Window<UnLockBuildPopup>().GetComponentsInChildren<UnLockBuildItem>());
        Assert.Equal("5", Text(row, "BlockItem/CountBg/CountLab"));
    }

    // Wall defence and repair: opening the wall asks the server for its state; a wall not burning
    // and not at full endurance shows its endurance and the repair buttons, which go once the
    // server's repair reply brings it to full.
    [Fact]
    public void WallShowsTheServersEnduranceUntilRepaired()
    {
        Fresh();
        Args("wall_outfire_pay", "100", "wall_recovery_pay", "50", "wall_pay_recovery_num", "300",
             "wall_recovery_time", "60", "wall_fire_reduce_time", "30");
        AppFacade.Instance.SendNotification("fangyu", Building(BuildType.Walls, 3));
        Frames();
        Play.Deliver(new WallResp { wall = new WallInfo { wall_durable_num = 1500, wall_durable_max = 3000 } });
        Frames();

        var window = Play.Window<WallDefendWindow>();
        Assert.Equal("[B]1500/3000[-]", Text(window, "SpriteTitleBG/ProgressContainer/LabelTip"));
        Assert.Equal(0.5f, window.transform.Find("SpriteTitleBG/ProgressContainer/Slider").GetComponent<UISlider>().value);
        Assert.True(window.transform.Find("NotFullStateContainer").gameObject.activeSelf);
        Assert.False(window.transform.Find("BurningStateContainer").gameObject.activeSelf);

        Play.Deliver(new RecoveryWallResp { wall = new WallInfo { wall_durable_num = 3000, wall_durable_max = 3000 } });
        Assert.Equal("[B]3000/3000[-]", Text(window, "SpriteTitleBG/ProgressContainer/LabelTip"));
        Assert.False(window.transform.Find("NotFullStateContainer").gameObject.activeSelf);
    }

    static WarnPlayer March(int id, TroopModeType purpose)
    {
        return new WarnPlayer { id = id, name = "m" + id, purpose = (int)purpose, progress = HourFromNow(), pos = new Position(), dest_pos = new Position() };
    }

    // Watch tower: the tower window asks the server for the marches coming at the city and lists
    // each one; a row's see button opens the march's army detail with its time left.
    [Fact]
    public void WatchTowerListsTheIncomingMarches()
    {
        Fresh();
        var levels = new WarningItemData();
        levels.warningItemPB.Add(new WarningItemPB { ID = 0, Countdown = 1 });
        Use<WarningItemTable>().LoadTable(levels);
        AppFacade.Instance.SendNotification("jianshi");
        Frames();
        var resp = new WarnResp();
        resp.warn_players.Add(March(1, TroopModeType.TROOP_MODE_ATTACK_CITY));
        resp.warn_players.Add(March(2, TroopModeType.TROOP_MODE_ATTACK_RES));
        Play.Deliver(resp);
        Frames();

        var window = Play.Window<TowerSpyWindow>();
        TowerSpyItem[] rows = window.GetComponentsInChildren<TowerSpyItem>();
        Assert.Equal(2, rows.Length);
        Assert.Equal(new[] { "m1", "m2" }, System.Array.ConvertAll(rows, row => Text(row, "nameLabel")));
        Assert.False(window.transform.Find("noInfoLabel").gameObject.activeSelf);

        Play.Click(rows[1], "seeBtn");
        AssertAboutAnHour(Text(Play.Window<TowerArmyDetailWindow>(), "TowerSpyItem/progress/timeLabel"));
    }

    // Resource trade: a trade march's window shows the march's time left, asks the server for the
    // detail and lists the resources it carries.
    [Fact]
    public void ResourceTradeListsTheCarriedResources()
    {
        Fresh();
        var levels = new WarningItemData();
        levels.warningItemPB.Add(new WarningItemPB { ID = 0, Countdown = 1 });
        Use<WarningItemTable>().LoadTable(levels);
        AppFacade.Instance.SendNotification("show_tower_res_trade", March(3, TroopModeType.TROOP_MODE_ATTACK_CITY));
        Frames();
        var detail = new WarnDetailResp { res_info = new TowerDetailResInfo() };
        detail.res_info.items.Add(new ItemsField { item_id = 1100001, count = 5000 });
        detail.res_info.items.Add(new ItemsField { item_id = 1100002, count = 300 });
        Play.Deliver(detail);

        var window = Play.Window<TowerResTradeWnd>();
        AssertAboutAnHour(Text(window, "TowerSpyItem/progress/timeLabel"));
        Transform grid = window.transform.Find("scrollViewBg/scrollView/content/grid");
        Assert.Equal(2, grid.childCount);
        Assert.Equal("5,000", Text(grid.GetChild(0), "num"));
    }

    // Army detail: an attacking march's window shows what the tower's level lets the player see
    // of it: the troop total, about so many at a low level.
    [Fact]
    public void ArmyDetailShowsWhatTheTowerLevelReveals()
    {
        Fresh();
        var levels = new WarningItemData();
        levels.warningItemPB.Add(new WarningItemPB { ID = 2, Lv = 2, SoldierNum = 1 });
        Use<WarningItemTable>().LoadTable(levels);
        AppFacade.Instance.SendNotification("show_tower_army_detail", March(4, TroopModeType.TROOP_MODE_ATTACK_RES));
        Frames();
        Play.Deliver(new WarnDetailResp { army_info = new TowerDetailArmyInfo { towerLv = 2, soldier_num = 12345 } });
        Frames();

        var window = Play.Window<TowerArmyDetailWindow>();
        CommonHeadBar total = window.transform.Find("scrollViewBg/scrollView/content").GetComponentInChildren<CommonHeadBar>();
        Assert.Equal("≈12345", Text(total, "right"));
    }

    // Construct: building on an empty plot opens the build window for the building's first level;
    // with fewer idle workers than that level needs it offers to find more.
    [Fact]
    public void ConstructOpensTheBuildWindowForTheFirstLevel()
    {
        Fresh();
        CityCameras();
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = (int)ItemBaseType.IdlePeople, count = 2 } });
        CityEntityVO plot = Building(BuildType.Farm, 0);
        AppFacade.Instance.SendNotification("ShowBuildUpgrade", new BuildingVO { configID = plot.ConfigID, positionID = 9008, state = BuildOperationType.Construct });
        Frames();

        var window = Play.Window<UpgradeWindow>();
        Assert.Equal("Farm Lv1", Text(window, "Level/Label"));
        Assert.True(window.transform.Find("Worker/UnEnough").gameObject.activeSelf);
        Assert.Contains("[D25555]2[-]/3", Text(window, "Worker/UnEnough/Label"));

        Play.Click(window, "Top/CloseButton"); // closing moves the camera back, while the rig is there
        Assert.DoesNotContain("BuildUpgrade Panel", Play.Windows());
    }

    static HeroExpPB LordLevel(int lv, int power, params int[] rewardKeyValues)
    {
        var row = new HeroExpPB { ID = lv, Lv = lv, AddAttribute = new AddAttributeField { Value = power }, Reward = new KvList() };
        for (int i = 0; i < rewardKeyValues.Length; i += 2) row.Reward.Kv.Add(new KvField { Key = rewardKeyValues[i], Value = rewardKeyValues[i + 1] });
        return row;
    }

    // Lord level-up: the prompt shows the new level, the power gained over the level before and
    // that level's skill points (its first reward) and other rewards.
    [Fact]
    public void LevelUpPromptShowsTheGainsOverTheLevelBefore()
    {
        Fresh();
        var levels = new HeroExpData();
        levels.heroExpPB.Add(LordLevel(4, 120, 1, 3, 1100001, 500, 1100002, 200));
        levels.heroExpPB.Add(LordLevel(5, 150, 1, 4));
        Use<HeroExpTable>().LoadTable(levels);

        AppFacade.Instance.SendNotification("player_yograde_mag_popup", 5);
        Frames();
        var window = Play.Window<UpgradePromptWindow>();
        Assert.Equal("5", Text(window, "bgTexture/container/dkSpr/magLbl"));
        Assert.Equal("+30", Text(window, "bgTexture/container/powerSpr/powerLbl/powerAddLbl"));
        Assert.Equal("+3", Text(window, "bgTexture/container/skillPointSpr/skillPointLbl/skillPointAddLbl"));
        Assert.Equal("X500", Text(window, "bgTexture/awards/grid/Item/CountBg/CountLab"));
        Assert.False(window.transform.Find("bgTexture/awards/grid/Item2").gameObject.activeSelf);
    }

    // Overview: the window has one section for each home row of the overview table, in order,
    // each named from the table (workers, troops, research).
    [Fact]
    public void OverviewHasASectionForEachHomeQueue()
    {
        Fresh();
        var rows = new OverviewData();
        rows.overviewPB.Add(new OverviewPB { ID = 0, NameKey = "workers", Type = 1 });
        rows.overviewPB.Add(new OverviewPB { ID = 1, NameKey = "troops", Type = 1 });
        rows.overviewPB.Add(new OverviewPB { ID = 2, NameKey = "research", Type = 1 });
        rows.overviewPB.Add(new OverviewPB { ID = 11, NameKey = "barracks", Type = 2, Parameter = (int)BuildType.Infantry });
        Use<OverviewTable>().LoadTable(rows);

        AppFacade.Instance.SendNotification("show_overview_window");
        Frames();
        var names = new List<string>();
        foreach (OverviewItem section in Play.Window<OverviewWindow>().GetComponentsInChildren<OverviewItem>())
            names.Add(Text(section, "Top/NameLabel"));
        Assert.Equal(new[] { "workers", "troops", "research" }, names);
    }

    // Two techs of the resources tree, 301 being researched to level 2 and 302 not started; the
    // tech manager reads the type table once, as the game server's connect reply has it do.
    static void Techs(Progress research)
    {
        var types = new TechTypeData();
        var levels = new TechLevelData();
        foreach (int id in new[] { 301, 302 })
        {
            types.techTypePB.Add(new TechTypePB { TechID = id, Tree = 3, NameKey = "tech" + id, MaxLv = 3, Pos = new PosField() });
            for (int lv = 1; lv <= 3; lv++)
            {
                var level = new TechLevelPB { ID = id * 100 + lv, Attr = new AddAttributeField { Name = "FoodSpeed", Value = 100 * lv }, Power = new AddAttributeField { Value = 10 * lv }, NeedResources = new ItemList() };
                level.NeedResources.Items.Add(new ItemField { ItemID = 1100001, Count = 500 * lv });
                levels.techLevelPB.Add(level);
            }
        }
        Use<TechTypeTable>().LoadTable(types);
        Use<TechLevelTable>().LoadTable(levels);
        // The login's Init may have read the tables before, in another test; the rows given here are read anew.
        typeof(TechMgr).GetField("bInit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Singleton<TechMgr>.Instance, false);
        Singleton<TechMgr>.Instance.Init();
        var list = new TechListResp();
        list.teches.Add(new TechInfo { tech_id = 301, cur_level = 1, state = (int)TechState.Researching, progress = research });
        list.teches.Add(new TechInfo { tech_id = 302, cur_level = 0, state = (int)TechState.Normal });
        Play.Deliver(list);
    }

    // Research detail: with research under way the academy shows the tech being researched; its
    // detail button opens the tech's detail with the time left, and gold can finish it from there.
    [Fact]
    public void ResearchUnderWayShowsItsDetailAndGoldFinish()
    {
        Fresh();
        Progress research = HourFromNow();
        Techs(research);
        CityEntityVO academy = Building(BuildType.University, 2, BuildInfo.BuildState.PRODUCING, research);
        academy.ProductID = 301;

        AppFacade.Instance.SendNotification("yanjiu", academy);
        Frames();
        var main = Play.Window<TechMainWindow>();
        Assert.Equal("tech301", Text(main, "researchingNode/TechSlotCircle/nameBg/nameLabel"));
        Play.Click(main, "researchingNode/TechSlotCircle/detailBtn");
        Frames();
        var detail = Play.Window<TechResearchDetailPopup>();
        Assert.Equal("tech301", Text(detail, "popBg/titleBg/titleLab"));
        AssertAboutAnHour(Text(detail, "popBg/ingNode/progress/timeLabel"));

        Play.Click(detail, "popBg/ingNode/coinAcceBtn");
        Assert.Contains("GoldCoinAcce Panel", Play.Windows());
    }

    // Tech tree: the tree window asks the server for the tree's techs and shows each with its
    // level; the tech being researched opens its research detail.
    [Fact]
    public void TechTreeShowsItsTechsAndOpensTheResearch()
    {
        Fresh();
        AppFacade.Instance.SendNotification("ShowTechTreeWindow", 3);
        Frames();
        Techs(HourFromNow());
        Frames();
        TechTreeSlotCircle[] slots = Play.Window<TechTreeWindow>().GetComponentsInChildren<TechTreeSlotCircle>();
        var levels = new List<string>();
        foreach (TechTreeSlotCircle slot in slots) levels.Add(Text(slot, "nameBg/nameLabel") + " " + Text(slot, "lvCircle/lvLabel"));
        levels.Sort();
        Assert.Equal(new[] { "tech301 1/3", "tech302 0/3" }, levels);

        Play.Click(System.Array.Find(slots, slot => Text(slot, "nameBg/nameLabel") == "tech301"), "");
        Frames();
        Assert.Equal("tech301", Text(Play.Window<TechResearchDetailPopup>(), "popBg/titleBg/titleLab"));
    }

    // Troop detail of an ally's garrison: on the map the server's defence list opens the aid
    // detail with a row for each player's troop and its soldier total.
    [Fact]
    public void GarrisonDetailListsEachPlayersTroop()
    {
        Fresh();
        var soldiers = new SoldierData();
        soldiers.soldierPB.Add(new SoldierPB { ID = 0, Name = "pikeman", Type = 1, Lv = 1 });
        Use<SoldierTable>().LoadTable(soldiers);
        var resp = new DefenseListResp { defenders_num = 150, defenders_num_max = 500 };
        resp.arrived_info.Add(Troop(21, 120));
        resp.arrived_info.Add(Troop(22, 30));
        resp.arrived_info[0].pinfo.name = "ally21";
        SceneType scene = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Map;
        try { Play.Deliver(resp); }
        finally { Singleton<SceneMgr>.Instance.CurrSceneType = scene; }
        Frames();

        var rows = new List<string>();
        foreach (Transform row in Play.Window<SoldierAidDetailWindow>().transform.Find("PopUpFrame/scrollViewBg/scrollView/table"))
            if (row.name != "item") rows.Add(Text(row, "nameDi/nameLab") + ":" + Text(row, "nameDi/totalLab"));
        Assert.Equal(new[] { "ally21:120", ":30" }, rows);
    }

    // City view: in the city the main window shows the resources and gold held; its overview
    // button opens the overview.
    [Fact]
    public void MainWindowShowsTheResourcesAndOpensTheOverview()
    {
        Fresh();
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> {
            new ItemsField { item_id = (int)ItemBaseType.Food, count = 1500 }, new ItemsField { item_id = (int)ItemBaseType.Gold, count = 2345 } });

        SceneType scene = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.City;
        try
        {
            AppFacade.Instance.SendNotification("ShowMainWindow");
            Frames();
            var window = Play.Window<MainWindow>();
            Assert.Equal(DataUtil.NumberFormatShort(1500), Text(window, "ContainerTop/Resources/FoodBtn/FoodLabel"));
            Assert.Contains("2,345", Text(window, "ContainerTop/Gold/GoldLabel"));

            Play.Click(window, "ContainerBottom/OverviewButton");
            Assert.Contains("Overview Panel", Play.Windows());
        }
        finally { Singleton<SceneMgr>.Instance.CurrSceneType = scene; }
    }

    // Recharge gifts: the gift from the list answer shows on the main window's gift button with its
    // time left; when that ends the button asks for the list once, and an answer with no gift hides it.
    [Fact]
    public void RechargeGiftButtonCountsDownItsGiftAndAsksForTheListOnceWhenItEnds()
    {
        Fresh();
        var gifts = new RechargeGiftData();
        gifts.rechargeGiftPB.Add(new RechargeGiftPB { ID = 5 });
        Use<RechargeGiftTable>().LoadTable(gifts);
        Singleton<TimeDataMgr>.Instance.Init();
        int now = Singleton<TimeDataMgr>.Instance.ServerTime;
        var list = new PayGiftListResp();
        list.gift_items.Add(new GiftItem { id = 5, open_time = now - 60, end_time = now + 2 });
        Play.Deliver(list);

        SceneType scene = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.City;
        var asked = Play.Listen("show_child_gift");
        try
        {
            AppFacade.Instance.SendNotification("ShowMainWindow");
            Frames(6);
            var window = Play.Window<MainWindow>();
            Assert.True(window.transform.Find("ContainerTop/RechargeGiftBtn").gameObject.activeSelf);
            Assert.Contains(Text(window, "ContainerTop/RechargeGiftBtn/RechargeGiftTime/Label"),
                new[] { UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat(2)), UIUtil.GetBoldBBCodeString(DataUtil.SecondsFormat(1)) });

            Play.Until(() => asked.Got.Count > 0);
            Play.Deliver(new PayGiftListResp());
            Frames(9);
            Assert.Single(asked.Got);
            Assert.False(window.transform.Find("ContainerTop/RechargeGiftBtn").gameObject.activeSelf);
        }
        finally
        {
            Play.Forget(asked);
            Singleton<SceneMgr>.Instance.CurrSceneType = scene;
        }
    }

    // A building's state follows the server's build state: building at level 0 is a first
    // construction, building above it an upgrade; producing, harvest and dismantling keep theirs.
    [Fact]
    public void BuildingStateFollowsTheServersBuildState()
    {
        Fresh();
        Assert.Equal(CityState.Construct, Building(BuildType.Farm, 0, BuildInfo.BuildState.BUILDING, HourFromNow()).State);
        Assert.Equal(CityState.Upgrade, Building(BuildType.Farm, 4, BuildInfo.BuildState.BUILDING, HourFromNow()).State);
        Assert.Equal(CityState.Product, Building(BuildType.Farm, 4, BuildInfo.BuildState.PRODUCING, HourFromNow()).State);
        Assert.Equal(CityState.Harvest, Building(BuildType.Farm, 4, BuildInfo.BuildState.HARVEST).State);
        Assert.Equal(CityState.Dismantle, Building(BuildType.Farm, 4, BuildInfo.BuildState.DISMANTLING).State);
        Assert.Equal(CityState.Normal, Building(BuildType.Farm, 4).State);
    }

    // A burning wall shows the burning state; a put-out-fire reply without wall data changes
    // nothing.
    [Fact]
    public void BurningWallStaysBurningWithoutWallData()
    {
        Fresh();
        Args("wall_outfire_pay", "100", "wall_recovery_pay", "50", "wall_pay_recovery_num", "300",
             "wall_recovery_time", "60", "wall_fire_reduce_time", "30");
        AppFacade.Instance.SendNotification("fangyu", Building(BuildType.Walls, 3));
        Frames();
        Play.Deliver(new WallResp { wall = new WallInfo { wall_durable_num = 2000, wall_durable_max = 3000, is_fire = true } });
        Play.Deliver(new OutFireResp());

        var window = Play.Window<WallDefendWindow>();
        Assert.True(window.transform.Find("BurningStateContainer").gameObject.activeSelf);
        Assert.False(window.transform.Find("NotFullStateContainer").gameObject.activeSelf);

        // A query reply without wall data is still announced and shows the no-data state: the
        // endurance kept, neither the burning nor the repair buttons.
        Play.Heard heard = Play.Listen("query_wall_resp");
        try
        {
            Play.Deliver(new WallResp());
            Assert.Single(heard.Got);
            Assert.Equal("[B]2000/3000[-]", Text(window, "SpriteTitleBG/ProgressContainer/LabelTip"));
            Assert.False(window.transform.Find("BurningStateContainer").gameObject.activeSelf);
            Assert.False(window.transform.Find("NotFullStateContainer").gameObject.activeSelf);
        }
        finally { Play.Forget(heard); }
    }

    // Gold speed-up with enough gold: the cost (here one coin a second) is shown and the
    // speed-up closes the window at once instead of asking to charge.
    [Fact]
    public void GoldSpeedUpWithEnoughGoldClosesAtOnce()
    {
        Fresh();
        Args("exchange_time_a", "0", "exchange_time_b", "0", "exchange_time_c", "0", "exchange_time_d", "1");
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = (int)ItemBaseType.Gold, count = 5000 } });
        AppFacade.Instance.SendNotification("jinbijiasu", Building(BuildType.Farm, 3, BuildInfo.BuildState.BUILDING, HourFromNow()));
        Frames();
        var window = Play.Window<GoldCoinAcceWindow>();
        AssertAboutAnHour(DataUtil.SecondsFormat(int.Parse(Text(window, "SpriteBottomBG/ButtonTrainAcce/LabelNum"))));

        Play.Click(window, "SpriteBottomBG/ButtonTrainAcce");
        Assert.DoesNotContain("GoldCoinAcce Panel", Play.Windows());
        Assert.DoesNotContain(Play.Windows(), name => name.StartsWith("MessageBox"));
    }

    static List<string> HospitalPicks()
    {
        var picks = new List<string>();
        foreach (Transform row in Play.Window<MedicalTentHealWindow>().transform.Find("ScrollView/Grid"))
            if (row.name == "ItemSoldierClone") picks.Add(row.Find("InputNum").GetComponent<UIInput>().value);
        return picks;
    }

    // Heal selection: the hospital opens picking what the food held can heal, lowest level first;
    // the select button then picks all, then none.
    [Fact]
    public void HospitalPicksWhatTheResourcesCanHealThenAllThenNone()
    {
        Fresh();
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> {
            new ItemsField { item_id = (int)ItemBaseType.Food, count = 60 }, new ItemsField { item_id = (int)ItemBaseType.Wood, count = 0 },
            new ItemsField { item_id = (int)ItemBaseType.Iron, count = 0 }, new ItemsField { item_id = (int)ItemBaseType.Silver, count = 0 } });
        OpenHospital();
        Assert.Equal(new[] { "5", "0" }, HospitalPicks()); // 5 x 10 food for soldier 101, 10 left: none of 102 at 20

        var window = Play.Window<MedicalTentHealWindow>();
        Play.Click(window, "Bottom/ButtonAll");
        Assert.Equal(new[] { "5", "7" }, HospitalPicks());
        System.Threading.Thread.Sleep(510); // the button takes one click each half second
        Play.Click(window, "Bottom/ButtonAll");
        Assert.Equal(new[] { "0", "0" }, HospitalPicks());
    }

    // Unlock with an item held short of the need: when the shop sells it the row offers it at the
    // shop's gold price, shown red while the gold held is less.
    [Fact]
    public void UnlockOffersAnItemHeldShortAtTheShopPrice()
    {
        Fresh();
        var items = new ItemData();
        items.itemPB.Add(new ItemPB { ID = 1003, Name = "key3", ShopID = 77 });
        Use<ItemTable>().LoadTable(items);
        var shop = new ShopData();
        shop.shopPB.Add(new ShopPB { ID = 77, NeedItem = new ItemField { ItemID = (int)ItemBaseType.Gold, Count = 300 } });
        Use<ShopTable>().LoadTable(shop);
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> {
            new ItemsField { item_id = 1003, count = 1 }, new ItemsField { item_id = (int)ItemBaseType.Gold, count = 100 } });
        CityEntityVO building = Building(BuildType.Prison, 1);
        building.BuildData.UnlockItems = new ItemList();
        building.BuildData.UnlockItems.Items.Add(new ItemField { ItemID = 1003, Count = 2 });

        AppFacade.Instance.SendNotification("SHOW_BUILD_UNLOCK", building);
        Frames();
        UnLockBuildItem row = Assert.Single(Play.Window<UnLockBuildPopup>().GetComponentsInChildren<UnLockBuildItem>());
        Assert.False(row.transform.Find("UseButton").gameObject.activeSelf);
        Assert.Equal("300", Text(row, "BuyButton/BuyLabel"));
        Assert.Equal(Color.red, row.transform.Find("BuyButton/BuyLabel").GetComponent<UILabel>().color);
    }

    // Heal at once: the hospital prices the time of the picked heals in gold, and its instant
    // heal asks to confirm that price.
    [Fact]
    public void HealAtOnceConfirmsTheGoldShown()
    {
        Fresh();
        Args("exchange_time_a", "0", "exchange_time_b", "0", "exchange_time_c", "0", "exchange_time_d", "1");
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = (int)ItemBaseType.Food, count = 1000 } });
        OpenHospital();
        var hospital = Play.Window<MedicalTentHealWindow>();
        Assert.Equal("720", Text(hospital, "Bottom/ButtonHealAtOnce/LabelGoldIconNum")); // 12 soldiers of a minute each, a coin a second
        Play.Click(hospital, "Bottom/ButtonHealAtOnce");

        var confirm = Play.Window<AcceConfirmWindow>();
        Assert.Equal(Text(hospital, "Bottom/ButtonHealAtOnce/LabelGoldIconNum"), Text(confirm, "ButtonAcceAtOnce/LabelNum"));
    }

    // Watch tower alarm: the push of marches heading for the city turns the screen red.
    [Fact]
    public void IncomingMarchesTurnTheScreenRed()
    {
        Fresh();
        var push = new PushWarnRemind();
        push.visitor_ids.AddRange(new[] { 31, 32 });
        Play.Deliver(push);

        Transform alarm = null;
        foreach (Transform child in GameObject.Find("UI Root").transform)
            if (child.name.StartsWith("RedWarning")) alarm = child;
        Assert.NotNull(alarm);
        Play.Deliver(new PushWarnRemind());
    }

    // A barracks shows a soldier above the level it unlocks as locked, without the training
    // panel.
    [Fact]
    public void BarracksShowsSoldiersAboveItsUnlockLevelLocked()
    {
        Fresh();
        TrainWindow window = OpenBarracks();
        Assert.True(window.transform.Find("Bottom/Train/UnLock").gameObject.activeSelf);

        Play.Click(window.transform.Find("Select/ScrollPanel/Grid/i402"), "BackSprite");
        Assert.True(window.transform.Find("Bottom/Train/Lock").gameObject.activeSelf);
        Assert.False(window.transform.Find("Bottom/Train/UnLock").gameObject.activeSelf);
    }

    // Workers: the worker window counts the idle workers and all of them (idle and producing).
    [Fact]
    public void WorkerWindowCountsIdleAndAllWorkers()
    {
        Fresh();
        Singleton<ServerDataMgr>.Instance.UpdateItemInfoDic(new List<ItemsField> {
            new ItemsField { item_id = (int)ItemBaseType.IdlePeople, count = 3 }, new ItemsField { item_id = (int)ItemBaseType.ProducePeople, count = 5 } });

        AppFacade.Instance.SendNotification("SHOW_WORKER");
        Frames();
        var window = Play.Window<WorkerWindow>();
        Assert.EndsWith(": 3", Text(window, "Bottom/IdleLabel"));
        Assert.EndsWith(": 8", Text(window, "Bottom/TotalLabel"));
    }
}
