using System.Linq;
using SoltaTo.Map;
using TiledSharp;
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void WorldMapReadsItsTmxAndTilesRoundTripThroughWorldPoints()
    {
        TmxMap map = Singleton<MapScenceDataCenter>.Instance.MainMap;
        Assert.Equal(OrientationType.Isometric, map.Orientation);
        Assert.Equal(1200 * 1200, map.Layers[0].Tiles.Count);
        Assert.Equal(1, map.Layers[0].Tiles[1200 * 600 + 37].Gid);

        foreach (Vector2 tile in new[] { new Vector2(0, 0), new Vector2(600, 37), new Vector2(1199, 1199) })
        {
            Vector2 world = CONTransUtil.MapToWorldPosition(tile);
            Assert.Equal(tile, CONTransUtil.WorldToMapPosition(world));
        }
        // The top corner of a tile lies half a tile above its centre.
        Vector2 centre = CONTransUtil.MapToWorldPosition(new Vector2(10, 10));
        Vector2 top = CONTransUtil.MapToWorldTopPosition3(new Vector2(10, 10));
        Assert.Equal(centre.x, top.x, 3);
        Assert.True(top.y > centre.y);
    }
}

// World jobs reached the way the program reaches them: AppFacade registers the proxies, whose
// handlers NetMgr holds; a server reply is dispatched through NetMgr to them.
public class WorldJobTests
{
    internal static SoltaTo.PB.Proto.MapLabel Mark(string name, int type, int x, int y) =>
        new SoltaTo.PB.Proto.MapLabel { name = name, type = type, position = new SoltaTo.PB.Proto.Position { x = x, y = y } };

    // Map marks: fetched marks fill the cache newest first and by type, a new mark goes in front,
    // a deleted position leaves both lists and the main view is told to redraw.
    [Fact]
    public void MapMarksFetchAddAndDeleteThroughTheProxy()
    {
        var center = Singleton<MapMarkDataCenter>.Instance;
        center.Init();
        var heard = Play.Listen(MapMarkPublic.RefreshMapMarkMainView);
        try
        {
            var fetch = new SoltaTo.PB.Proto.FetchMarkResp();
            fetch.marks.Add(Mark("a", 1, 1, 1));
            fetch.marks.Add(Mark("b", 2, 2, 2));
            Play.Deliver(fetch);
            Assert.True(center.netInit);
            Assert.Equal(new[] { "b", "a" }, center.GetDataList().ConvertAll(m => m.Info.name));

            Play.Deliver(new SoltaTo.PB.Proto.MarkLocationResp { mark = Mark("c", 1, 3, 3), total = 3 });
            Assert.Equal(new[] { "c", "a" }, center.GetDataList(1).ConvertAll(m => m.Info.name));

            var del = new SoltaTo.PB.Proto.DeleteMarkResp();
            del.ids.Add(new SoltaTo.PB.Proto.Position { x = 1, y = 1 });
            Play.Deliver(del);
            Assert.Equal(new[] { "c", "b" }, center.GetDataList().ConvertAll(m => m.Info.name));
            Assert.Equal(new[] { "c" }, center.GetDataList(1).ConvertAll(m => m.Info.name));
            Assert.Single(heard.Got);
        }
        finally { Play.Forget(heard); center.ClearData(); }
    }

    // Mass marches: the union's fighting list replaces the mass data and the mass windows hear it.
    [Fact]
    public void MassFightingListReachesMassDataAndWindows()
    {
        var heard = Play.Listen(MapNetNotifyPublic.MsgFightLstResp);
        try
        {
            MassDataMgr.Instance.Dict[5] = null;
            var resp = new SoltaTo.PB.Proto.UnionMemberFightingListResp();
            resp.reports.Add(new SoltaTo.PB.Proto.FightingReport { id = 7 });
            resp.reports.Add(new SoltaTo.PB.Proto.FightingReport { id = 9 });
            Play.Deliver(resp);
            Assert.Equal(9, MassDataMgr.Instance.GetFightReportByMassID(9).id);
            Assert.Null(MassDataMgr.Instance.GetFightReportByMassID(8));
            Assert.Empty(MassDataMgr.Instance.Dict);
            Assert.Single(heard.Got);
        }
        finally { Play.Forget(heard); }
    }

    static SoltaTo.PB.Proto.MarchQueue Queue(int id, int action, int total, int passed) =>
        new SoltaTo.PB.Proto.MarchQueue { id = id, client_action = action, pos = new SoltaTo.PB.Proto.Position { x = id, y = id },
            progress = new SoltaTo.PB.Proto.LineProgress { total_time = total, pass_time = passed } };

    // March queue: the pushed queue keeps marches with time left and gathering troops, drops
    // idle and finished ones, and the queue views are told to redraw.
    [Fact]
    public void MarchQueuePushKeepsRunningAndGatheringMarches()
    {
        var heard = Play.Listen("UpdateMarchQueue");
        try
        {
            var push = new SoltaTo.PB.Proto.PushMarchQueueInfo();
            push.queue.Add(Queue(1, 1, 600, 150));
            push.queue.Add(Queue(2, 0, 600, 150));
            push.queue.Add(Queue(3, 1, 600, 600));
            push.queue.Add(Queue(4, 2, -1, 0));
            Play.Deliver(push);
            var queue = Singleton<SoltaTo.Map.MapMarchQueueMgr>.Instance.GetMarchQueueAll();
            Assert.Equal(new[] { 1, 4 }, queue.ConvertAll(vo => vo.QueueID));
            Assert.Equal(new Vector2(4, 4), queue[1].TargetTilePos);
            Assert.Single(heard.Got);
        }
        finally { Play.Forget(heard); Singleton<SoltaTo.Map.MapMarchQueueMgr>.Instance.ClearMarchQueue(); }
    }
}

public class WorldWindowTests
{
    // On the world map, as the map scene leaves it: the scene type and its main camera.
    static SceneType OnMap()
    {
        SceneType was = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Map;
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        return was;
    }

    // The tile that the map's camera is asked to move to (GlobalTransmitCoordinate).
    static System.Collections.Generic.List<Vector2> Transmitted(out Callback<int, int, System.Action> hear)
    {
        var got = new System.Collections.Generic.List<Vector2>();
        hear = (x, y, done) => got.Add(new Vector2(x, y));
        Singleton<GlobalEventMgr>.Instance.AddListener("GlobalTransmitCoordinate", hear);
        return got;
    }

    static string Text(Component window, string path) => window.transform.Find(path).GetComponent<UILabel>().text;

    // Coordinates: the bar shows the kingdom and the tile the camera reports; pressing it opens
    // the location window filled with the tile at the centre of the view.
    [Fact]
    public void CoordinateBarShowsTheTileAndOpensTheLocationWindow()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        var set = Singleton<SetDataMgr>.Instance;
        var server = set.Servers;
        set.Servers = new SoltaTo.PB.Proto.GameServer { name = "K7" };
        try
        {
            AppFacade.Instance.SendNotification("ShowCoordinateWindow");
            EngineLoop.RunFrame();
            var bar = Play.Window<SoltaTo.Map.UI.CoordinateWindow>();
            AppFacade.Instance.SendNotification("UpdateCoordinateLabel", new CurrentCoordinateVO { X = 12, Y = 34 });
            Assert.Equal(UIUtil.XLAT("KingDom") + ": K7   X: 12   Y: 34", Text(bar, "CoordinateBg/CoordinateLabel"));

            Vector3 view = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(100, 200));
            Camera.main.transform.position = new Vector3(view.x, view.y, -10);
            Play.Click(bar, "CoordinateBg");
            var location = Play.Window<SoltaTo.Map.UI.LocationWindow>();
            Vector2 centre = CoordinateTransformationUtil.WorldPointToTiledPosition(Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f)));
            Assert.Equal(((int)centre.x).ToString(), location.transform.Find("XInputField").GetComponent<UIInput>().value);
            Assert.Equal(((int)centre.y).ToString(), location.transform.Find("YInputField").GetComponent<UIInput>().value);
            Assert.InRange(centre.x, 99, 101);
            Assert.Equal("1001", location.transform.Find("KingdomInputField").GetComponent<UIInput>().value);
        }
        finally { set.Servers = server; Singleton<SceneMgr>.Instance.CurrSceneType = was; }
    }

    // Location: typed coordinates are held inside the map, and Go closes the window and asks the
    // map camera to move there.
    [Fact]
    public void LocationGoToSendsTheTypedTileToTheMapCamera()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        var got = Transmitted(out var hear);
        try
        {
            AppFacade.Instance.SendNotification("ShowLocationWindow");
            EngineLoop.RunFrame();
            var location = Play.Window<SoltaTo.Map.UI.LocationWindow>();
            Assert.Equal(UIUtil.XLAT("InputCordinates"), Text(location, "PopUpFrame/PopUpTop/LabelPopUpTitle"));
            location.transform.Find("XInputField").GetComponent<UIInput>().value = "5000";
            location.transform.Find("YInputField").GetComponent<UIInput>().value = "77";
            location.transform.Find("KingdomInputField").GetComponent<UIInput>().value = "1";
            Assert.Equal("1199", location.transform.Find("XInputField").GetComponent<UIInput>().value);

            Play.Click(location, "GoToButton");
            Assert.Equal(new[] { new Vector2(1199, 77) }, got);
            Assert.DoesNotContain("Location Panel", Play.Windows());
        }
        finally { Singleton<GlobalEventMgr>.Instance.RemoveListener("GlobalTransmitCoordinate", hear); Singleton<SceneMgr>.Instance.CurrSceneType = was; }
    }

    // Compass: with the castle out of view it shows the distance to it, and pressing it sends the
    // camera back to the castle.
    [Fact]
    public void CompassShowsTheWayHomeAndSendsTheCameraThere()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        var tiles = Singleton<TileGridDataMgr>.Instance;
        Vector2 castle = tiles.SelfCastlePos;
        tiles.SelfCastlePos = new Vector2(600, 500);
        var got = Transmitted(out var hear);
        try
        {
            AppFacade.Instance.SendNotification("ShowWorldCompassWindow");
            EngineLoop.RunFrame();
            var compass = Play.Window<SoltaTo.Map.UI.CompassWindow>();
            Assert.True(compass.transform.Find("SpriteCompass").gameObject.activeSelf);
            Vector2 centre = CoordinateTransformationUtil.WorldPointToTiledPosition(Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f)));
            Assert.Equal(Mathf.RoundToInt(Vector2.Distance(centre, tiles.SelfCastlePos)) + " km", Text(compass, "SpriteCompass/LabelDistance"));

            Play.Click(compass, "SpriteCompass");
            Assert.Equal(new[] { new Vector2(600, 500) }, got);
        }
        finally { Singleton<GlobalEventMgr>.Instance.RemoveListener("GlobalTransmitCoordinate", hear); tiles.SelfCastlePos = castle; Singleton<SceneMgr>.Instance.CurrSceneType = was; }
    }

    // Map marks: the list shows the fetched marks of the tab (newest first); the Important tab
    // keeps type 1; pressing a mark sends the camera to it and closes the list.
    [Fact]
    public void MapMarkListShowsEachTabAndJumpsToAPressedMark()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        Singleton<MapMarkMgr>.Instance.Init();
        var got = Transmitted(out var hear);
        try
        {
            var fetch = new SoltaTo.PB.Proto.FetchMarkResp();
            fetch.marks.Add(WorldJobTests.Mark("a", 1, 1, 2));
            fetch.marks.Add(WorldJobTests.Mark("b", 2, 3, 4));
            Play.Deliver(fetch);
            AppFacade.Instance.SendNotification(MapMarkPublic.OpenMapMarkMainWindow);
            EngineLoop.RunFrame();
            var marks = Play.Window<MapMarkMainWindow>();
            Assert.Equal(new[] { "b", "a" }, marks.loopTool.GetItemList<MapMarkLoopItem>().ConvertAll(i => Text(i, "view/sender")));
            Assert.Equal("K:0 X:3 Y:4", Text(marks.loopTool.GetItemList<MapMarkLoopItem>()[0], "view/theme"));

            Play.Click(marks, "Toggle/tab2");
            var important = marks.loopTool.GetItemList<MapMarkLoopItem>();
            Assert.Equal(new[] { "a" }, important.ConvertAll(i => Text(i, "view/sender")));
            Play.Click(important[0], "");
            Assert.Equal(new[] { new Vector2(1, 2) }, got);
            Assert.DoesNotContain("MapMarkMain Panel", Play.Windows());
        }
        finally
        {
            Singleton<GlobalEventMgr>.Instance.RemoveListener("GlobalTransmitCoordinate", hear);
            Singleton<MapMarkDataCenter>.Instance.ClearData();
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // Marking a place: the popup shows the tile and what stands there; confirming sends the mark
    // and closes it.
    [Fact]
    public void MarkPopupShowsTheTileAndClosesOnConfirm()
    {
        EngineLoop.Reset();
        AppFacade.Instance.SendNotification(MapMarkPublic.OpenMapMarkPopupWindow, new Vector2(7, 8));
        EngineLoop.RunFrame();
        var popup = Play.Window<MapMarkPopupWindow>();
        Assert.Equal("K:0 X:7 Y:8", Text(popup, "widget/posLabel"));
        Assert.Equal(UIUtil.XLAT("EmptyArea"), Text(popup, "widget/desInput"));
        Assert.Equal(UIUtil.XLAT("Important"), Text(popup, "widget/Toggle/toggle_1"));

        Play.Click(popup, "widget/ensureBtn");
        Assert.DoesNotContain("MapMarkPop Panel", Play.Windows());
    }

    // Monsters: the popup shows the monster's level, cost and drops; one above the player's
    // kill level it offers a search instead of an attack; the mark button opens the mark popup
    // at the monster's tile.
    [Fact]
    public void MonsterPopupShowsTheMonsterAndMarksItsTile()
    {
        EngineLoop.Reset();
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 30003, Name = "Wolf", Type = 3, lv = 3, Range = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var monsters = new SoltaTo.PB.Table.MonsterData();
        var wolf = new SoltaTo.PB.Table.MonsterPB { ID = 30003, Type = 3, Enargy = 5, RecommendPower = 900 };
        wolf.Dic.Add("Howl");
        wolf.ViewDrop.Add(1100001);
        wolf.ViewDrop.Add(1100002);
        monsters.monsterPB.Add(wolf);
        Play.UseTable<SoltaTo.PB.Table.MonsterTable>().LoadTable(monsters);
        var items = new SoltaTo.PB.Table.ItemData();
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 1100001, Quality = 1 });
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 1100002, Quality = 2 });
        Play.UseTable<SoltaTo.PB.Table.ItemTable>().LoadTable(items);
        RenderTextureCamera.Init();
        try
        {
            var vo = new MonsterEntityVO(new SoltaTo.PB.Proto.MapEntity { id = 9, type = 3, cfg_id = 30003, pos = new SoltaTo.PB.Proto.Position { x = 5, y = 6 } });
            AppFacade.Instance.SendNotification("ShowMonsterWindow", vo);
            EngineLoop.RunFrame();
            var popup = Play.Window<SoltaTo.Map.UI.MonsterWindow>();
            Assert.Equal("[b]Lv [30D78BFF]3[-] Wolf[-]", Text(popup, "widget/titleLab"));
            Assert.Equal(UIUtil.XLAT("Coast_enegy") + " 5", Text(popup, "widget/consumeLabel"));
            Assert.Equal(2, popup.transform.Find("widget/DropShowScrollView/DropShowGrid").childCount);
            Assert.Equal(Singleton<UserDataMgr>.Instance.KillMonsterMaxLv + 1 >= 3, popup.transform.Find("widget/attackBtn").gameObject.activeSelf);
            Assert.NotEqual(popup.transform.Find("widget/attackBtn").gameObject.activeSelf, popup.transform.Find("widget/searchBtn").gameObject.activeSelf);

            Play.Click(popup, "widget/markBtn");
            Assert.Equal("K:0 X:5 Y:6", Text(Play.Window<MapMarkPopupWindow>(), "widget/posLabel"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.MonsterTable>(); Play.DropTable<SoltaTo.PB.Table.ItemTable>(); }
    }

    static void Stages(params (int id, int group)[] stages)
    {
        var rows = new SoltaTo.PB.Table.PveStageData();
        foreach (var (id, group) in stages) rows.pveStagePB.Add(new SoltaTo.PB.Table.PveStagePB { ID = id, Group = group, BattleName = "Battle" + id });
        Play.UseTable<SoltaTo.PB.Table.PveStageTable>().LoadTable(rows);
        var rewards = new SoltaTo.PB.Table.PveStageRewardData();
        foreach (var (id, group) in stages) rewards.pveStageRewardPB.Add(new SoltaTo.PB.Table.PveStageRewardPB { ID = id, Section = id, Star = 3, Reward = "1100001,5" });
        Play.UseTable<SoltaTo.PB.Table.PveStageRewardTable>().LoadTable(rewards);
        var items = new SoltaTo.PB.Table.ItemData();
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 1100001, Name = "Food", Quality = 1 });
        Play.UseTable<SoltaTo.PB.Table.ItemTable>().LoadTable(items);
    }

    static void DropStages()
    {
        Play.DropTable<SoltaTo.PB.Table.PveStageTable>();
        Play.DropTable<SoltaTo.PB.Table.PveStageRewardTable>();
        Play.DropTable<SoltaTo.PB.Table.ItemTable>();
    }

    // PVE stage select: the stage list answer opens the chapter list with the attempts left, each
    // chapter's stars and current stage, and a chapter locked until the previous one is won.
    [Fact]
    public void PveStageListOpensTheChaptersWithStarsAndLocks()
    {
        EngineLoop.Reset();
        Stages((1, 1), (2, 1), (3, 2));
        var args = new SoltaTo.PB.Table.ArgsData();
        args.argsPB.Add(new SoltaTo.PB.Table.ArgsPB { ID = 1, Name = "pve_free_num", Value = "5" });
        Play.UseTable<SoltaTo.PB.Table.ArgsTable>().LoadTable(args);
        var heads = new SoltaTo.PB.Table.PlayerImageData();
        heads.playerImagePB.Add(new SoltaTo.PB.Table.PlayerImagePB { ID = Singleton<UserDataMgr>.Instance.IconID, Icon = "head7" });
        Play.UseTable<SoltaTo.PB.Table.PlayerImageTable>().LoadTable(heads);
        var user = Singleton<UserDataMgr>.Instance;
        // The lord's experience, as the lord info answer leaves it after login.
        user.UpdateUserInfo(new SoltaTo.PB.Proto.HeroInfoResp { name = user.UserName, lv = user.Level, exp = 30, max_exp = 120,
            icon_id = user.IconID, castle_lv = user.CastleLv, union_name = user.UnionShortName });
        try
        {
            AppFacade.Instance.SendNotification("ShowPVESelectWindow");
            var list = new SoltaTo.PB.Proto.PVEStageListResp { remain_num = 2 };
            list.info.Add(new SoltaTo.PB.Proto.PVEStageInfo { id = 1, star = 3 });
            list.info.Add(new SoltaTo.PB.Proto.PVEStageInfo { id = 2, star = 0 });
            list.info.Add(new SoltaTo.PB.Proto.PVEStageInfo { id = 3, star = 0 });
            Play.Deliver(list);
            EngineLoop.RunFrame();
            var select = Play.Window<PVEStageSelectWindow>();
            Assert.Equal("2/5", Text(select, "Middle/RemainNumProgress/ProgressLabel"));
            Assert.Equal("25%", Text(select, "Middle/LvProgress/ProgressLabel"));
            Assert.Equal("head7", select.transform.Find("Middle/HeadIconBG/HeadIcon").GetComponent<UISprite>().spriteName);
            Transform grid = select.transform.Find("ScrollView/Grid");
            Assert.Equal(2, grid.childCount);
            Assert.Equal("3/6", Text(grid.GetChild(0), "Top/StarNumSpr/StarNumLabel"));
            Assert.Equal("1 - 2", Text(grid.GetChild(0), "CurProgressLabel/Label"));
            Assert.Equal(1, grid.GetChild(0).Find("RewardContainer/ScrollView/Grid").childCount);
            Assert.True(grid.GetChild(1).Find("LockSpr").gameObject.activeSelf);
            Assert.False(grid.GetChild(1).Find("EnterButton").GetComponent<BoxCollider>().enabled);
            Singleton<UIMgr>.Instance.PopUI(select);
        }
        finally { DropStages(); Play.DropTable<SoltaTo.PB.Table.ArgsTable>(); Play.DropTable<SoltaTo.PB.Table.PlayerImageTable>(); }
    }

    // PVE stage detail: the stage's name in its chapter, star drops, the enemy troops (counts hidden
    // below the recommended watchtower level) and the energy; too little energy refuses the fight.
    [Fact]
    public void PveStageDetailShowsDropsAndTroopsAndRefusesAFightWithoutEnergy()
    {
        EngineLoop.Reset();
        Stages((1, 1), (2, 1), (3, 2));
        var stage = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.PveStageTable>().GetData(3);
        stage.Mode = "101";
        stage.Monster = "101,50";
        stage.RecLevel = 5;
        stage.UseEnergy = 6;
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Name = "Pikeman", Icon = "pike", Lv = 2 });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        try
        {
            // The stars and energy the stage list answer left (see the select test).
            var pve = SingletonMB<PVEStageDataMgr>.Instance;
            pve.ResetStarData(new System.Collections.Generic.List<SoltaTo.PB.Proto.PVEStageInfo> { new SoltaTo.PB.Proto.PVEStageInfo { id = 3, star = 2 } });
            pve.RemainNum = 2;
            // Entering the PVE stage scene registers its mediators (GoToPVEStageCommand); the scene
            // itself, with its camera rig, is not written.
            AppFacade.Instance.InitPVEStageMediator();
            AppFacade.Instance.SendNotification("ShowPVEStageDetailWindow", 3);
            EngineLoop.RunFrame();
            var detail = Play.Window<SoltaTo.PVEStage.PVEStageDetailWindow>();
            Assert.Equal(UIUtil.GetBoldBBCodeString("2-1  " + UIUtil.XLAT("Battle3")), Text(detail, "Spritebg/Title/NameLabel"));
            Assert.Equal(1, detail.transform.Find("Spritebg/SpriteDropInfo/SpriteDropStar1/DropScrollView/Grid").childCount);
            Transform troop = detail.transform.Find("Spritebg/SpriteSpyInfo/SpyScrollView/Grid").GetChild(0);
            Assert.Equal(new[] { "Pikeman", "2", "?" }, new[] { Text(troop, "NameLabel"), Text(troop, "LevelLabel"), Text(troop, "NumLabel") });
            Assert.Equal(Color.gray, detail.transform.Find("Spritebg/Star/Star3").GetComponent<UIShaderSprite>().color);
            Assert.NotEqual(Color.gray, detail.transform.Find("Spritebg/Star/Star2").GetComponent<UIShaderSprite>().color);
            Assert.Equal("2/6", Text(detail, "Spritebg/ButtonFight/LeftNum"));

            Play.Click(detail, "Spritebg/ButtonFight");
            Assert.Equal(0, SingletonMB<PVEStageDataMgr>.Instance.fightStageID);
            Assert.Contains(UIUtil.XLAT("PVE_Txt03"), Play.Window<MsgBoxBase>().GetComponentsInChildren<UILabel>().Select(l => l.text));
        }
        finally { AppFacade.Instance.RemovePVEStageMediator(); DropStages(); Play.DropTable<SoltaTo.PB.Table.SoldierTable>(); }
    }

    // PVE stage fight and result: the battle answer starts the march to the stage, and when it has
    // arrived the result window shows the win, stars, losses and rewards, and the energy left.
    [Fact]
    public void PveBattleMarchesToTheStageThenShowsTheResult()
    {
        EngineLoop.Reset();
        Stages((1, 1), (2, 1), (3, 2));
        var stage = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.PveStageTable>().GetData(3);
        stage.Mode = "101";
        stage.Postion = "2,3";
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Icon = "pike" });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        AppFacade.Instance.InitPVEStageMediator();
        var pve = SingletonMB<PVEStageDataMgr>.Instance;
        Singleton<ServerDataMgr>.Instance.UpdateSoliderInfoLst(new System.Collections.Generic.List<SoltaTo.PB.Proto.SoldierInfo>());   // none left by a city test
        try
        {
            pve.ResetStarData(new System.Collections.Generic.List<SoltaTo.PB.Proto.PVEStageInfo> { new SoltaTo.PB.Proto.PVEStageInfo { id = 3, star = 1 } });
            pve.fightStageID = 3;
            BaseProxy<PVEStageProxy>.Instance.SendPVEStageBattleReq();
            var battle = new SoltaTo.PB.Proto.PVEStageBattleResp { result = true, star = 2, hurt_num = 10, hurt_percent = 5, remain_num = 1 };
            battle.items.Add(new SoltaTo.PB.Proto.ItemsField { item_id = 1100001, count = 5 });
            Play.Deliver(battle);
            Assert.True(pve.isMarching);
            for (int i = 0; i < 70; i++) EngineLoop.RunFrame();

            var result = Play.Window<SoltaTo.PVEStage.PVEStageResultWindow>();
            Assert.False(pve.isMarching);
            Assert.Equal(1, pve.RemainNum);
            Assert.Equal(2, pve.GetMissionStarData(3));
            Assert.Equal(UIUtil.XLAT("PVE_Txt04", true), Text(result, "Spritebg/Title/NameLabel"));
            Assert.Equal(UIUtil.XLAT("PVE_Txt06"), Text(result, "Spritebg/LabelTips"));
            Assert.Equal("10", Text(result, "Spritebg/SpriteSituationInfo/CasualtiesNumLabel"));
            Assert.Equal("5", Text(result.transform.Find("Spritebg/SpriteAwardInfo/AwardScrollView/Grid").GetChild(0), "ItemBG/ItemNumLabel"));
            Assert.Equal(Color.gray, result.transform.Find("Spritebg/Star/Star3").GetComponent<UIShaderSprite>().color);
        }
        finally { AppFacade.Instance.RemovePVEStageMediator(); DropStages(); Play.DropTable<SoltaTo.PB.Table.SoldierTable>(); }
    }

    // The search starts from the main window's button on the world map; the answer hides the
    // spinner, shows the main window again and points the arrow at the tile found.
    [Fact]
    public void SearchFromTheMainWindowAsksTheServerAndPointsTheArrowAtTheFind()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        try
        {
            AppFacade.Instance.SendNotification("ShowMainWindow");
            EngineLoop.RunFrame();
            Assert.Equal(new[] { "MainUI Panel", "Coordinate Panel", "MarchQueue Panel", "Compass Panel" }, Play.Windows());
            Play.Click(Play.Window<MainWindow>(), "ContainerBottom/SearchWorldBtn");
            var options = Play.Window<SearchWorldOptionsWindow>();
            Assert.NotNull(options);
            Play.Click(options, "SearchButton/SearchBtn");
            Assert.DoesNotContain("SearchWorldOptions Panel", Play.Windows());
            Assert.Equal(UIUtil.XLAT("Searching") + "...", Play.Window<SearchingWorldWindow>().transform.Find("Label").GetComponent<UILabel>().text);

            var resp = new SoltaTo.PB.Proto.FindEntityResp();
            resp.postions.Add(new SoltaTo.PB.Proto.Position { x = 30, y = 40 });
            Play.Deliver(resp);
            EngineLoop.RunFrame();
            Assert.DoesNotContain("SearchingWorld Panel", Play.Windows());
            Assert.Equal(new Vector2(30, 40), Play.Window<FoundHereArrowWindow>().ArrowTile);
        }
        finally { Singleton<SceneMgr>.Instance.CurrSceneType = was; }
    }
}
