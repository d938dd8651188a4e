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

    // Entity states are single bits: a burning entity is not building, producing or being
    // dismantled, and clearing one of those flags leaves it burning.
    [Fact]
    public void BurningIsAStateBitOfItsOwn()
    {
        var state = MapEntityGlobalState.Burning;
        Assert.False(state.HasFlag(MapEntityGlobalState.Building) || state.HasFlag(MapEntityGlobalState.Produce) || state.HasFlag(MapEntityGlobalState.Desmantle));
        Assert.Equal(MapEntityGlobalState.Burning, state & ~MapEntityGlobalState.Produce);
    }

    // A monster's machine starts idle and can be switched to its attack state.
    [Fact]
    public void MonsterMachineSwitchesToAttack()
    {
        var machine = new MonsterFSMComponent(new MonsterEntity { EntityObj = new GameObject("Wolf") });
        Assert.True(machine.IsCurrentState(MonsterState.IdleState));
        machine.ChangeState(MonsterState.AttackState);
        Assert.True(machine.IsCurrentState(MonsterState.AttackState));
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
        EngineLoop.Reset();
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
        EngineLoop.Reset();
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

    static SoltaTo.PB.Proto.FindEntityResp Found(params int[] xy)
    {
        var resp = new SoltaTo.PB.Proto.FindEntityResp();
        for (int i = 0; i < xy.Length; i += 2) resp.postions.Add(new SoltaTo.PB.Proto.Position { x = xy[i], y = xy[i + 1] });
        return resp;
    }

    // Search answers: repeated searches within ten seconds point at the next nearest find not yet
    // shown, and start over once all were shown; a failed search tells the player nothing was found.
    [Fact]
    public void RepeatedSearchesWalkTheFindsNearestFirstAndAFailureSaysSo()
    {
        EngineLoop.Reset();
        var tiles = Singleton<TileGridDataMgr>.Instance;
        Vector2 castle = tiles.SelfCastlePos;
        tiles.SelfCastlePos = new Vector2(500, 500);
        var search = Singleton<SearchWorldDataMgr>.Instance;
        var heard = Play.Listen(NotificationName.QUERY_FIND_ENTITY_RESP, NotificationName.COULD_NOT_FIND);
        try
        {
            var shown = new System.Collections.Generic.List<Vector2>();
            for (int i = 0; i < 3; i++)
            {
                search.UpdateSearchTime();
                Play.Deliver(Found(520, 520, 505, 505));
                shown.Add(((FoundEntityVO)heard.Body).positions[0]);
            }
            Assert.True(search.oneTimeSearch);
            Assert.Equal(new[] { new Vector2(505, 505), new Vector2(520, 520), new Vector2(505, 505) }, shown);

            Play.Deliver(new SoltaTo.PB.Proto.FindEntityResp { result = 1 });
            Assert.Equal(NotificationName.COULD_NOT_FIND, heard.Got[heard.Got.Count - 1]);
            Assert.Contains(UIUtil.XLAT("CouldNotFind"), Play.Window<MsgBoxBase>().GetComponentsInChildren<UILabel>().Select(l => l.text));
        }
        finally { Play.Forget(heard); tiles.SelfCastlePos = castle; }
    }

    internal static SoltaTo.PB.Proto.MarchQueue Queue(int id, int action, int total, int passed) =>
        new SoltaTo.PB.Proto.MarchQueue { id = id, client_action = action, pos = new SoltaTo.PB.Proto.Position { x = id, y = id },
            progress = new SoltaTo.PB.Proto.LineProgress { total_time = total, pass_time = passed } };

    // March queue: the pushed queue keeps marches with time left and gathering troops, drops
    // idle and finished ones, and the queue views are told to redraw.
    [Fact]
    public void MarchQueuePushKeepsRunningAndGatheringMarches()
    {
        EngineLoop.Reset();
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
    // On the world map, as entering it leaves it: the scene type and the map's camera rig (the one
    // MapScenceController loads, its scene camera tagged MainCamera), set up by GameCameraMgr.
    internal static SceneType OnMap()
    {
        SceneType was = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Map;
        Object.Instantiate(Resources.Load<GameObject>("GameMaps/Prefabs/Camera"));
        Singleton<GameCameraMgr>.Instance.Init();
        return was;
    }

    // Entering the map as GoToMapCommand does: MapScenceController loads the map and its camera rig.
    // A test that enters it leaves it with the controller's OnDestroy, as the way out does, so no
    // later test's camera hears the map.
    static SceneType EnterMap()
    {
        SceneType was = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Map;
        Singleton<MapScenceController>.Instance.InitControlObj();
        Singleton<GameCameraMgr>.Instance.Init();
        return was;
    }

    // The tile at the centre of the map camera's view.
    static Vector2 Centre() => CoordinateTransformationUtil.WorldPointToTiledPosition(Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f)));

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

    // Going to a coordinate: Go in the location window moves the map's camera onto the typed tile,
    // and the coordinate bar shows it.
    [Fact]
    public void GoingToACoordinateMovesTheCameraThereAndTheBarShowsIt()
    {
        OnMapWithTheBar(() =>
        {
            AppFacade.Instance.SendNotification("ShowLocationWindow");
            EngineLoop.RunFrame();
            var location = Play.Window<SoltaTo.Map.UI.LocationWindow>();
            location.transform.Find("XInputField").GetComponent<UIInput>().value = "250";
            location.transform.Find("YInputField").GetComponent<UIInput>().value = "480";
            location.transform.Find("KingdomInputField").GetComponent<UIInput>().value = "1";
            Play.Click(location, "GoToButton");
            Assert.Equal(new Vector2(250, 480), Centre());
            Assert.Equal(UIUtil.XLAT("KingDom") + ": K7   X: 250   Y: 480", Text(Play.Window<SoltaTo.Map.UI.CoordinateWindow>(), "CoordinateBg/CoordinateLabel"));
        });
    }

    // On the entered map of kingdom K7 with the coordinate bar up; left as the way out leaves it.
    static void OnMapWithTheBar(System.Action play)
    {
        EngineLoop.Reset();
        SceneType was = EnterMap();
        var set = Singleton<SetDataMgr>.Instance;
        var server = set.Servers;
        set.Servers = new SoltaTo.PB.Proto.GameServer { name = "K7" };
        try
        {
            AppFacade.Instance.SendNotification("ShowCoordinateWindow");
            play();
        }
        finally { Singleton<MapScenceController>.Instance.OnDestroy(); Play.NoReconnect(); set.Servers = server; Singleton<SceneMgr>.Instance.CurrSceneType = was; }
    }

    // Dragging the map: GameCameraMgr moves its camera by the drag, as it measured a screen pixel
    // on the map's plane, so the tile at the centre changes and the coordinate bar follows it.
    [Fact]
    public void DraggingTheMapMovesTheCentreAndTheBarFollows()
    {
        OnMapWithTheBar(() =>
        {
            Singleton<GameCameraMgr>.Instance.JumpToPosition(CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(300, 400)));
            EngineLoop.RunFrame();
            Singleton<GameCameraMgr>.Instance.OnDragEvent(new DragGesture { Phase = ContinuousGesturePhase.Started });
            Singleton<GameCameraMgr>.Instance.OnDragEvent(new DragGesture { Phase = ContinuousGesturePhase.Updated, DeltaMove = new Vector2(-200, 0) });
            Singleton<GameCameraMgr>.Instance.OnDragEvent(new DragGesture { Phase = ContinuousGesturePhase.Ended });
            EngineLoop.RunFrame();
            Vector2 centre = Centre();
            Assert.NotEqual(new Vector2(300, 400), centre);
            Assert.Equal(UIUtil.XLAT("KingDom") + ": K7   X: " + (int)centre.x + "   Y: " + (int)centre.y, Text(Play.Window<SoltaTo.Map.UI.CoordinateWindow>(), "CoordinateBg/CoordinateLabel"));
        });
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
    // kill level it offers a search instead of an attack; a second monster shown in the open
    // popup replaces the first one's drops; the mark button opens the mark popup at the tile of
    // the monster shown.
    [Fact]
    public void MonsterPopupShowsTheMonsterAndMarksItsTile()
    {
        EngineLoop.Reset();
        // The object pools live for the whole run (DontDestroyOnLoad); Reset has destroyed them.
        Singleton<ResourceMgr>.Instance.Init();
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 30003, Name = "Wolf", Type = 3, lv = 3, Range = 1 });
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 30004, Name = "Bear", Type = 3, lv = 1, Range = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var monsters = new SoltaTo.PB.Table.MonsterData();
        var wolf = new SoltaTo.PB.Table.MonsterPB { ID = 30003, Type = 3, Enargy = 5, RecommendPower = 900 };
        wolf.Dic.Add("Howl");
        wolf.ViewDrop.Add(1100001);
        wolf.ViewDrop.Add(1100002);
        monsters.monsterPB.Add(wolf);
        var bear = new SoltaTo.PB.Table.MonsterPB { ID = 30004, Type = 3, Enargy = 2 };
        bear.Dic.Add("Growl");
        bear.ViewDrop.Add(1100002);
        monsters.monsterPB.Add(bear);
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

            AppFacade.Instance.SendNotification("ShowMonsterWindow", new MonsterEntityVO(new SoltaTo.PB.Proto.MapEntity { id = 10, type = 3, cfg_id = 30004, pos = new SoltaTo.PB.Proto.Position { x = 7, y = 8 } }));
            Assert.Same(popup, Play.Window<SoltaTo.Map.UI.MonsterWindow>());
            Assert.Equal("[b]Lv [30D78BFF]1[-] Bear[-]", Text(popup, "widget/titleLab"));
            Assert.Equal(1, popup.transform.Find("widget/DropShowScrollView/DropShowGrid").childCount);

            Play.Click(popup, "widget/markBtn");
            Assert.Equal("K:0 X:7 Y:8", Text(Play.Window<MapMarkPopupWindow>(), "widget/posLabel"));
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

    // What the PVE stage scene holds: the camera under its rig and the mission list with its road.
    static void PveSceneObjects(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
        if (scene.name != "PVEStage") return;
        var rig = new GameObject("Camera");
        new GameObject("SceneCamera") { tag = "MainCamera" }.AddComponent<Camera>().transform.SetParent(rig.transform);
        var missions = new GameObject("MissionList");
        new GameObject("RoadLine").transform.SetParent(missions.transform);
        missions.AddComponent<MissionList>();
    }

    // PVE stage scene: entering a chapter takes the player to the PVE scene, whose mission
    // list lays out the chapter's stages at their places, named chapter-stage, the newest one with
    // its arrow.
    [Fact]
    public void EnteredChapterLaysOutItsStages()
    {
        EngineLoop.Reset();
        Stages((1, 1), (2, 1), (3, 2));
        foreach (int id in new[] { 1, 2, 3 })
        {
            var stage = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.PveStageTable>().GetData(id);
            stage.Mode = "101";
            stage.Postion = id + ",5";
            stage.Monster = "101,5";
        }
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Icon = "pike" });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        SceneType was = Singleton<SceneMgr>.Instance.CurrSceneType;
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += PveSceneObjects;
        try
        {
            // The stars the stage list answer left (see the select test), and the first chapter's enter button.
            SingletonMB<PVEStageDataMgr>.Instance.ResetStarData(new System.Collections.Generic.List<SoltaTo.PB.Proto.PVEStageInfo> {
                new SoltaTo.PB.Proto.PVEStageInfo { id = 1, star = 3 }, new SoltaTo.PB.Proto.PVEStageInfo { id = 2, star = 0 }, new SoltaTo.PB.Proto.PVEStageInfo { id = 3, star = 0 } });
            SingletonMB<PVEStageDataMgr>.Instance.CurSectionID = 1;
            AppFacade.Instance.SendNotification("GoToPVEStage");
            var watch = System.Diagnostics.Stopwatch.StartNew();     // the loading bar runs up to its end
            while (Singleton<SceneMgr>.Instance.CurrSceneType != SceneType.PVEStage && watch.ElapsedMilliseconds < 15000) EngineLoop.RunFrame();
            Assert.Equal(SceneType.PVEStage, Singleton<SceneMgr>.Instance.CurrSceneType);

            var stages = GameObject.Find("MissionList").GetComponentsInChildren<PVEMissionItem>();
            Assert.Equal(new[] { "1-1", "1-2" }, stages.Select(s => s.transform.Find("Item/LevelName/TextLevelName").GetComponent<TextMesh>().text));
            Assert.Equal(new Vector3(2, 5, 0), stages[1].transform.localPosition);
            Assert.Equal(new[] { false, true }, stages.Select(s => s.transform.Find("Item/Arrow").gameObject.activeSelf));

            // A tap on a stage (its view tags it as a stage) opens its detail window.
            Singleton<GameCameraMgr>.Instance.OnTapEvent(new TapGesture { Raycast = new ScreenRaycastData { GameObject = stages[1].gameObject } });
            EngineLoop.RunFrame();
            Assert.NotNull(Play.Window<SoltaTo.PVEStage.PVEStageDetailWindow>());
            Assert.Equal(2, SingletonMB<PVEStageDataMgr>.Instance.stageID);
        }
        finally
        {
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= PveSceneObjects;
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
            Singleton<UIMgr>.Instance.CloseAll();
            AppFacade.Instance.RemovePVEStageMediator();
            DropStages();
            Play.DropTable<SoltaTo.PB.Table.SoldierTable>();
        }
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
        Play.Deliver(new SoltaTo.PB.Proto.SoldiersPush());   // no soldiers at home, whichever test ran before
        var pve = SingletonMB<PVEStageDataMgr>.Instance;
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

    static SoltaTo.PB.Proto.TroopInfo Troop(string name, string union, int unionId, int icon) =>
        new SoltaTo.PB.Proto.TroopInfo { pinfo = new SoltaTo.PB.Proto.BitPlayer { name = name, union_name = union, union_id = unionId, icon = icon } };

    // Mass marches: the union's war list shows each fight; an enemy's attack on a member's city is
    // a defence, with the member on the left, the attacker on the right and the time to arrival.
    [Fact]
    public void MassWarListShowsADefenceWithBothSidesAndTheTimeLeft()
    {
        EngineLoop.Reset();
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 20005, Type = 2, lv = 5 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var heads = new SoltaTo.PB.Table.PlayerImageData();
        heads.playerImagePB.Add(new SoltaTo.PB.Table.PlayerImagePB { ID = 1, Icon = "head1" });
        heads.playerImagePB.Add(new SoltaTo.PB.Table.PlayerImagePB { ID = 2, Icon = "head2" });
        Play.UseTable<SoltaTo.PB.Table.PlayerImageTable>().LoadTable(heads);
        try
        {
            AppFacade.Instance.SendNotification("ShowMassWnd");
            EngineLoop.RunFrame();
            var report = new SoltaTo.PB.Proto.FightingReport { id = 4, action_type = 1001,
                atk_entity = new SoltaTo.PB.Proto.MapEntity { id = 8, cfg_id = 20005, pos = new SoltaTo.PB.Proto.Position { x = 30, y = 40 } },
                def_entity = new SoltaTo.PB.Proto.MapEntity { id = 7, cfg_id = 20005, pos = new SoltaTo.PB.Proto.Position { x = 10, y = 20 } },
                progress = new SoltaTo.PB.Proto.Progress { begin_time = Singleton<TimeDataMgr>.Instance.ServerTime, total_time = 600 } };
            report.atk_info.Add(Troop("Foe", "EN", 9, 2));
            report.def_info.Add(Troop("Me", "AL", Singleton<UserDataMgr>.Instance.UnionID, 1));
            // A fight between places the world table does not know still gets its row, with both positions.
            var unknown = new SoltaTo.PB.Proto.FightingReport { id = 5, action_type = 1001,
                atk_entity = new SoltaTo.PB.Proto.MapEntity { id = 9, cfg_id = 99, pos = new SoltaTo.PB.Proto.Position { x = 50, y = 60 } },
                def_entity = new SoltaTo.PB.Proto.MapEntity { id = 7, cfg_id = 99, pos = new SoltaTo.PB.Proto.Position { x = 10, y = 20 } },
                progress = report.progress };
            unknown.atk_info.Add(Troop("Foe", "EN", 9, 2));
            unknown.def_info.Add(Troop("Me", "AL", Singleton<UserDataMgr>.Instance.UnionID, 1));
            var list = new SoltaTo.PB.Proto.UnionMemberFightingListResp();
            list.reports.Add(report);
            list.reports.Add(unknown);
            Play.Deliver(list);

            Transform item = Play.Window<MassWnd>().transform.Find("scrollview/table/itemCom(Clone)");
            Transform other = item.parent.GetChild(item.parent.childCount - 1);
            Assert.Equal(new[] { "10:20", "50:60" }, new[] { Text(other, "CNTRL/posLbl"), Text(other, "CNTRR/posLbl") });
            Assert.Equal(UIUtil.XLAT("Defense"), Text(item, "titleBgSpr/lbl"));
            Assert.Equal(new[] { "(AL)Me", "10:20", "head1" }, new[] { Text(item, "CNTRL/nameLbl"), Text(item, "CNTRL/posLbl"), item.Find("CNTRL/CNTRPer/avatarSpr").GetComponent<UISprite>().spriteName });
            Assert.Equal(new[] { "(EN)Foe", "30:40", "head2" }, new[] { Text(item, "CNTRR/nameLbl"), Text(item, "CNTRR/posLbl"), item.Find("CNTRR/CNTRPer/avatarSpr").GetComponent<UISprite>().spriteName });
            Assert.Contains(Text(item, "timeLbl"), new[] { DataUtil.SecondsFormat(600), DataUtil.SecondsFormat(599) });   // a second may tick over
            Singleton<UIMgr>.Instance.PopUI(Play.Window<MassWnd>());
        }
        finally { Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.PlayerImageTable>(); }
    }

    // Mass timing: without an alliance and a war lobby a mass is refused; the timing dialog lists the gathering
    // times with the first chosen, a pressed time is chosen instead, and Mass hands it, in seconds, to the troop selection.
    [Fact]
    public void MassTimingOffersTheGatheringTimesAndLaunchesWithTheChosenOne()
    {
        EngineLoop.Reset();
        // No alliance, or no war lobby built: no mass.
        AppFacade.Instance.SendNotification("StartMass");
        EngineLoop.RunFrame();
        Assert.DoesNotContain("MassSetTime Panel", Play.Windows());

        AppFacade.Instance.SendNotification("ShowMassSetTimeDlg");
        EngineLoop.RunFrame();
        var dialog = Play.Window<MassSetTimeDlg>();
        var times = dialog.GetComponentsInChildren<MassSetTimeItem>().Where(i => i.name.EndsWith("(Clone)")).ToList();
        Assert.Equal(new[] { "1", "3", "5", "10" }, times.Select(i => Text(i, "lbl").Split(' ')[0]));
        Assert.True(times[0].transform.Find("beSelectedSpr").gameObject.activeSelf);
        Play.Click(times[1], "");
        Assert.Equal(new[] { false, true, false, false }, times.Select(i => i.transform.Find("beSelectedSpr").gameObject.activeSelf));
        Play.Click(dialog, "dialogSpr/btn");
        Assert.Equal(180, Singleton<MapMarchDataCenter>.Instance.MassingAttackConveneTime);
    }

    // Map entities: a resource field in the map's view answer becomes an entity on its tile with
    // its level shown over it; pressed, its gather description names the field.
    [Fact]
    public void ViewAnswerPutsAResourceFieldOnItsTileAndItsGatherDescriptionNamesIt()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        new GameObject("MapEntityRoot");
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 10103, Name = "Farm", Model = "Farm", Icon = "farm", Type = 1, Child = 1, lv = 3, Range = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var res = new SoltaTo.PB.Table.WorldResData();
        res.worldResPB.Add(new SoltaTo.PB.Table.WorldResPB { ID = 10103, Type = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldResTable>().LoadTable(res);
        var tiles = Singleton<TileGridDataMgr>.Instance;
        try
        {
            // The view answer is for the tiles around the camera.
            Vector3 seen = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(50, 60));
            Camera.main.transform.position = new Vector3(seen.x, seen.y, -10);
            var view = new SoltaTo.PB.Proto.UpdateViewResp();
            view.entitys.Add(new SoltaTo.PB.Proto.MapEntity { id = 11, type = 1, cfg_id = 10103, pos = new SoltaTo.PB.Proto.Position { x = 50, y = 60 } });
            Play.Deliver(view);
            EngineLoop.RunFrame();
            EngineLoop.RunFrame();
            var field = Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(11);
            Assert.NotNull(field);
            Assert.Equal(11, tiles[50, 60].ServerID);
            Assert.Equal("3", field.EntityObj.transform.Find("hudLevel").GetComponentInChildren<TextMesh>().text);

            tiles.CurrentClickTile = new Vector2(50, 60);
            AppFacade.Instance.SendNotification("ShowResourceFieldGatherDescriptionWindow");
            var gather = Play.Window<SoltaTo.Map.UI.ResourceFieldGatherDescriptionWindow>();
            Assert.Equal(string.Format(LocalizationMgr.GetLanguage("ResGatherTittle2"), LocalizationMgr.GetLanguage("Farm")), Text(gather, "SpriteOccupyTitle/LabelOccupyTitle"));
            Assert.Equal("farm", gather.transform.Find("TextureOccupyExplain/SpriteResourceOccupy").GetComponent<UISprite>().spriteName);
        }
        finally
        {
            Singleton<MapEntityMgr>.Instance.OnDestroy();
            Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.WorldResTable>();
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // March queue and speed-up: the queue window lists a running march with its time left, and
    // its speed-up button opens the speed-up window on that march's progress.
    [Fact]
    public void QueuedMarchShowsItsTimeAndOpensItsSpeedUp()
    {
        MarchingRows();
        try
        {
            var push = new SoltaTo.PB.Proto.PushMarchQueueInfo();
            push.queue.Add(WorldJobTests.Queue(7, 1, 600, 150));
            Play.Deliver(push);
            AppFacade.Instance.SendNotification("ShowMarchQueueWindow");
            EngineLoop.RunFrame();
            var row = Play.Window<SoltaTo.Map.UI.MarchQueueWindow>().GetComponentsInChildren<SoltaTo.Map.UI.MarchQueueItemView>().First(i => i.name.EndsWith("(Clone)"));
            Assert.Equal(DataUtil.SecondsFormat(450), Text(row, "LabelRemainTime"));
            Assert.Equal(UIUtil.XLAT("SpeedUp"), Text(row, "ButtonFunction/LabelFuncName"));

            Play.Click(row, "ButtonFunction");
            var speedUp = Play.Window<SoltaTo.Map.UI.MarchSpeedUp.MarchSpeedUpWindow>();
            Assert.Equal("[b]" + DataUtil.SecondsFormat(450) + "[-]", Text(speedUp, "Progress/TimeLabel"));
            Assert.Equal(0.25f, speedUp.transform.Find("Progress").GetComponent<UISlider>().value, 2);
            Singleton<UIMgr>.Instance.PopUI(speedUp);
        }
        finally
        {
            Singleton<SoltaTo.Map.MapMarchQueueMgr>.Instance.ClearMarchQueue();
            Play.DropTable<SoltaTo.PB.Table.WorldQueueTable>(); Play.DropTable<SoltaTo.PB.Table.WorldButtonTable>();
        }
    }

    // The queue and button rows of a running march (action 1) with its speed-up button.
    static void MarchingRows()
    {
        EngineLoop.Reset();
        var queues = new SoltaTo.PB.Table.WorldQueueData();
        var marching = new SoltaTo.PB.Table.WorldQueuePB { ID = 1, Action = 1, Step = (int)MarchStepType.Forward, Button = 1000, Icon = "flag", Text = "Marching" };
        marching.Request.AddRange(new[] { 3, 1 });
        queues.worldQueuePB.Add(marching);
        Play.UseTable<SoltaTo.PB.Table.WorldQueueTable>().LoadTable(queues);
        var buttons = new SoltaTo.PB.Table.WorldButtonData();
        buttons.worldButtonPB.Add(new SoltaTo.PB.Table.WorldButtonPB { ID = 1000, Name = "SpeedUp" });
        Play.UseTable<SoltaTo.PB.Table.WorldButtonTable>().LoadTable(buttons);
    }

    // March queue fold: with three marches the queue window lists all three and offers to shrink;
    // its fold button folds the list to two rows and tells how many are hidden.
    [Fact]
    public void MarchQueueListsItsRowsAndFolds()
    {
        MarchingRows();
        try
        {
            var push = new SoltaTo.PB.Proto.PushMarchQueueInfo();
            for (int id = 7; id < 10; id++) push.queue.Add(WorldJobTests.Queue(id, 1, 600, 150));
            Play.Deliver(push);
            AppFacade.Instance.SendNotification("ShowMarchQueueWindow");
            var window = Play.Window<SoltaTo.Map.UI.MarchQueueWindow>();
            Play.Until(() => window.transform.Find("SpriteExtra").gameObject.activeSelf);
            int Rows() => window.GetComponentsInChildren<SoltaTo.Map.UI.MarchQueueItemView>().Count(i => i.name.EndsWith("(Clone)"));
            Assert.Equal(3, Rows());
            Assert.Equal(UIUtil.XLAT("ShrinkTips"), Text(window, "SpriteExtra/LabelExtra"));

            Play.Click(window, "SpriteExtra");
            Assert.Equal(2, Rows());
            Assert.Equal(UIUtil.XLAT("UnfoldTips") + 1, Text(window, "SpriteExtra/LabelExtra"));
        }
        finally
        {
            Singleton<UIMgr>.Instance.CloseAll();
            Singleton<SoltaTo.Map.MapMarchQueueMgr>.Instance.ClearMarchQueue();
            Play.DropTable<SoltaTo.PB.Table.WorldQueueTable>(); Play.DropTable<SoltaTo.PB.Table.WorldButtonTable>();
        }
    }

    // Recall: the recall window shows the recall item named in the settings; with none owned it
    // offers to buy one at the shop price, refused while the gold does not exceed it.
    [Fact]
    public void RecallWindowOffersTheRecallItemAtItsPrice()
    {
        EngineLoop.Reset();
        var args = new SoltaTo.PB.Table.ArgsData();
        args.argsPB.Add(new SoltaTo.PB.Table.ArgsPB { ID = 2, Name = "marchrecall", Value = "1102028" });
        Play.UseTable<SoltaTo.PB.Table.ArgsTable>().LoadTable(args);
        var items = new SoltaTo.PB.Table.ItemData();
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 1102028, Name = "Recall", Txt = "RecallTxt", ShopID = 5 });
        Play.UseTable<SoltaTo.PB.Table.ItemTable>().LoadTable(items);
        var shop = new SoltaTo.PB.Table.ShopData();
        shop.shopPB.Add(new SoltaTo.PB.Table.ShopPB { ID = 5, NeedItem = new SoltaTo.PB.Table.ItemField { Count = 300 } });
        Play.UseTable<SoltaTo.PB.Table.ShopTable>().LoadTable(shop);
        try
        {
            AppFacade.Instance.SendNotification("ShowRecallWindow");
            var recall = Play.Window<SoltaTo.Map.UI.MarchRecallBuyWindow>();
            Assert.Equal(UIUtil.XLAT("Recall"), Text(recall, "SpriteItemIcon/LabelName"));
            Assert.Equal(UIUtil.XLAT("Own") + ":0", Text(recall, "SpriteItemIcon/LabelNum"));
            Assert.False(recall.transform.Find("SpriteButtonUse").gameObject.activeSelf);
            Assert.Equal("300", Text(recall, "SpriteButtonBuy/SpritePropIcon/LabelPropNum"));
            Assert.Equal(Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold) > 300, recall.transform.Find("SpriteButtonBuy").GetComponent<BoxCollider>().enabled);
        }
        finally { Play.DropTable<SoltaTo.PB.Table.ArgsTable>(); Play.DropTable<SoltaTo.PB.Table.ItemTable>(); Play.DropTable<SoltaTo.PB.Table.ShopTable>(); }
    }

    // Magic mine not yet active: the mine's power answer opens its window (and only that one, not
    // the activation window) with the power charged out of the maximum and the return rate.
    [Fact]
    public void InactiveMagicMineShowsItsChargeAndReturnRate()
    {
        EngineLoop.Reset();
        AppFacade.Instance.SendNotification("ShowMagicMineNoActiveWin");
        Play.Deliver(new SoltaTo.PB.Proto.ReadMagicPowerResp { power = new SoltaTo.PB.Proto.Proportion { num = 300, max = 1000 }, return_rate = 2000 });
        EngineLoop.RunFrame();
        var mine = Play.Window<MagicMineNoActiveWindow>();
        Assert.Null(Play.Window<ActiveInvestWindow>());
        Assert.Equal("300/[30D78B]1000[-]", Text(mine, "containerTop/containerInfo/containerPowerInto/valLbl"));
        Assert.Equal(string.Format(UIUtil.XLAT("ReturnTip"), string.Format("[30D78B]{0:P}[-]", 0.2f)), Text(mine, "containerTop/containerInfo/containerReturnRate/valLbl"));
        Play.Click(mine, "containerTop/backBtn");
        Assert.False(Singleton<MagicMineDataMgr>.Instance.IsShowNoActive);
    }

    // Magic mine activation: the power answer opens the activation window on the mine's charge and
    // yearly return; while charging it offers the power injection, and a full charge turns it to
    // activation.
    [Fact]
    public void MagicMineActivationChargesThenOffersActivation()
    {
        EngineLoop.Reset();
        var mine = new ActiveInvestVO { BuildID = 3, State = ActiveInvestState.PowerInto, BuildData = new SoltaTo.PB.Table.WorldPB { Name = "MagicMine", Icon = "mine" } };
        AppFacade.Instance.SendNotification("ShowActiveInvestWin", mine);
        Play.Deliver(new SoltaTo.PB.Proto.ReadMagicPowerResp { power = new SoltaTo.PB.Proto.Proportion { num = 300, max = 1000 }, return_rate = 1250 });
        EngineLoop.RunFrame();
        var window = Play.Window<ActiveInvestWindow>();
        Assert.Null(Play.Window<MagicMineNoActiveWindow>());
        Assert.Equal("300[30D78B]/1000[-]", Text(window, "containerProgressDesc/lbl"));
        Assert.Equal(0.3f, window.transform.Find("progress").GetComponent<UIProgressBar>().value, 3);
        Assert.Equal(UIUtil.XLAT("MagicMine"), Text(window, "titleBgSpr/titleLbl"));
        Assert.True(window.transform.Find("powerIntoBtn").gameObject.activeSelf);
        Assert.False(window.transform.Find("activateBtn").gameObject.activeSelf);

        Play.Deliver(new SoltaTo.PB.Proto.PowerIntoResp { power = new SoltaTo.PB.Proto.Proportion { num = 1000, max = 1000 } });
        Assert.Equal(ActiveInvestState.Active, Singleton<MagicMineDataMgr>.Instance.ActivatePanelState);
        Assert.False(window.transform.Find("powerIntoBtn").gameObject.activeSelf);
        Assert.True(window.transform.Find("activateBtn").gameObject.activeSelf);
        Singleton<UIMgr>.Instance.PopUI(window);
    }

    // Magic mine investment: the mine's survey answer opens the investment window with the times
    // plundered, the income left and the power's time left; the investor list fills its rows.
    [Fact]
    public void MagicMineInvestmentShowsTheSurveyAndTheInvestors()
    {
        EngineLoop.Reset();
        var heads = new SoltaTo.PB.Table.PlayerImageData();
        heads.playerImagePB.Add(new SoltaTo.PB.Table.PlayerImagePB { ID = 4, Icon = "head4" });
        Play.UseTable<SoltaTo.PB.Table.PlayerImageTable>().LoadTable(heads);
        try
        {
            AppFacade.Instance.SendNotification("ShowMagicMineInvestWin");
            Play.Deliver(new SoltaTo.PB.Proto.ReadInvestSurveyResp { be_rob_times = new SoltaTo.PB.Proto.Proportion { num = 1, max = 3 }, cur_return_num = 700,
                magic_time = new SoltaTo.PB.Proto.Progress { begin_time = Singleton<TimeDataMgr>.Instance.ServerTime, total_time = 3600 } });
            EngineLoop.RunFrame();
            var invest = Play.Window<MagicMineInvestWindow>();
            Assert.Equal(string.Format(UIUtil.XLAT("RobFormat"), 1, 3), Text(invest, "top/basicInfoSpr/containerPlundered/valLbl"));
            Assert.Equal(DataUtil.NumberFormatShort(700), Text(invest, "top/basicInfoSpr/containerRemainIncome/valLbl"));
            Assert.Contains(Text(invest, "top/basicInfoSpr/containerRemainPower/valLbl"), new[] { DataUtil.SecondsFormat(3600), DataUtil.SecondsFormat(3599) });   // a second may tick over

            var list = new SoltaTo.PB.Proto.InvestorListResp();
            list.investors.Add(new SoltaTo.PB.Proto.InvestorInfo { owner = new SoltaTo.PB.Proto.BitPlayer { id = -5, name = "Ann", icon = 4 }, total_num = 2000 });
            Play.Deliver(list);
            Transform row = invest.transform.Find("scrollview/table/itemMember(Clone)");
            Assert.Equal(new[] { "Ann", UIUtil.XLAT("Invested") + " : " + DataUtil.NumberFormatShort(2000) }, new[] { Text(row, "nameLbl"), Text(row, "investedLbl") });
            Assert.Equal("head4", row.Find("avatarSpr").GetComponent<UISprite>().spriteName);
            Singleton<UIMgr>.Instance.PopUI(invest);
        }
        finally { Play.DropTable<SoltaTo.PB.Table.PlayerImageTable>(); }
    }

    // Territory: the union's build list answer opens the territory window, one section for each
    // kind of building; a planned building the union has opened can be placed, another is not open.
    [Fact]
    public void TerritoryListsThePlannedBuildingsAndWhichCanBePlaced()
    {
        EngineLoop.Reset();
        var plans = new SoltaTo.PB.Table.UnionCityPlanData();
        plans.unionCityPlanPB.Add(new SoltaTo.PB.Table.UnionCityPlanPB { ID = 1, BuildID = 40001, Type = 1, Sort = 1 });
        plans.unionCityPlanPB.Add(new SoltaTo.PB.Table.UnionCityPlanPB { ID = 2, BuildID = 40002, Type = 1, Sort = 2 });
        Play.UseTable<SoltaTo.PB.Table.UnionCityPlanTable>().LoadTable(plans);
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 40001, Name = "Fort", Icon = "fort", Type = 4 });
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 40002, Name = "Tower", Icon = "tower", Type = 4 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        try
        {
            AppFacade.Instance.SendNotification("ShowTerritoryWnd");
            var list = new SoltaTo.PB.Proto.UnionBuildListResp();
            list.plans.Add(new SoltaTo.PB.Proto.UnionBuildPlan { plan_id = 1 });
            Play.Deliver(list);
            EngineLoop.RunFrame();
            var territory = Play.Window<TerritoryWindow>();
            Assert.Equal(3, territory.GetComponentsInChildren<TerritoryItem>(true).Count(i => i.name.EndsWith("(Clone)")));
            var builds = territory.GetComponentsInChildren<TerritoryBuildItem>(true).Where(i => i.name.EndsWith("(Clone)")).ToList();
            Assert.Equal(new[] { UIUtil.XLAT("Fort"), UIUtil.XLAT("Tower") }, builds.Select(b => Text(b, "titleBgSpr/lbl")));
            Assert.Equal(UIUtil.XLAT("CanPlace"), Text(builds[0], "containerPlace/placeLbl"));
            Assert.Equal(UIUtil.XLAT("NotOpen"), Text(builds[1], "containerPlaced/stateLbl"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.UnionCityPlanTable>(); Play.DropTable<SoltaTo.PB.Table.WorldTable>(); }
    }

    // Reinforcements (in the city): the castle's defence list answer opens the reinforcement window
    // with the troops against the limit and a row for each ally's troops.
    [Fact]
    public void DefenceListShowsTheAlliedReinforcements()
    {
        EngineLoop.Reset();
        SceneType was = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.City;
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Name = "Pikeman", Icon = "pike", Type = 1, Lv = 2 });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        try
        {
            var list = new SoltaTo.PB.Proto.DefenseListResp { defenders_num = 180, defenders_num_max = 500 };
            var ally = Troop("Bo", "AL", 3, 1);
            ally.pinfo.id = 21;
            ally.soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { cfg_id = 101, num = 180 });
            list.arrived_info.Add(ally);
            list.arrived_info.Add(new SoltaTo.PB.Proto.TroopInfo());   // a troop without player info gets its row too
            Play.Deliver(list);
            Play.Deliver(list);   // a second list while the window is open replaces the rows
            var window = Play.Window<ReinforceInfoWindow>();
            Assert.Equal(UIUtil.XLAT("dashiguan01") + ":180/500", Text(window, "SpriteForceNum/LabelForceNum"));
            Transform row = window.transform.Find("ScrollView/UITable/ReinForceDetailItem(Clone)");
            Assert.Equal("Bo", Text(row, "nameLabel"));
            Assert.Equal(UIUtil.XLAT("ForcesQuanity") + ":[30d78b]180[-]", Text(row, "LabelTroopsNum"));
            Assert.Equal(2, window.GetComponentsInChildren<ReinForceDetailItem>().Count(i => i.name.EndsWith("(Clone)")));
            Singleton<UIMgr>.Instance.PopUI(window);
        }
        finally { Singleton<SceneMgr>.Instance.CurrSceneType = was; Play.DropTable<SoltaTo.PB.Table.SoldierTable>(); }
    }

    // Troop detail: pressing a tent on the map asks for its troops, and the answer opens the troop
    // detail window with the owner and the number of soldiers.
    [Fact]
    public void TentTroopsAnswerOpensTheTroopDetail()
    {
        EngineLoop.Reset();
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Name = "Pikeman", Icon = "pike", Type = 1, Lv = 2 });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        var tiles = Singleton<TileGridDataMgr>.Instance;
        var tent = new Vector2(70, 80);
        tiles[tent] = new TileData(31, 0, 5, new Coordinate(0, 70, 80));
        tiles.CurrentClickTile = tent;
        try
        {
            var answer = new SoltaTo.PB.Proto.ReadBuildSoldierResp();
            var troop = Troop("Bo", "AL", 3, 1);
            troop.soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { cfg_id = 101, num = 180 });
            answer.troops.Add(troop);
            Play.Deliver(answer);
            Transform item = Play.Window<SoltaTo.Map.UI.MarchTroopDetailWindow>().transform.Find("bgSpr/scrollViewBg/scrollView/table/item");
            Assert.Contains("Bo", Text(item, "nameDi/nameLab"));
            Assert.Equal(string.Format("{0}: {1}", UIUtil.XLAT("Total number of soldiers"), 180), Text(item, "nameDi/totalLab"));
        }
        finally { tiles[tent] = null; Play.DropTable<SoltaTo.PB.Table.SoldierTable>(); }
    }

    // World map and kingdom border: entering the map loads the map with its roots and the kingdom
    // border under the entity root, drawn round the four corners of the map.
    [Fact]
    public void EnteringTheMapLoadsItWithTheKingdomBorderAlongItsCorners()
    {
        EngineLoop.Reset();
        SceneType was = EnterMap();
        try
        {
            for (int i = 0; i < 3; i++) EngineLoop.RunFrame();
            Assert.NotNull(Singleton<MapScenceController>.Instance.MapObj);
            var border = Singleton<MapEntityMgr>.Instance.MapEntityRoot.GetComponentInChildren<KingdomBorder>();
            // The four corners, then the first corner and a step along the first edge to close it.
            Assert.Equal(6, border.GetComponent<LineRenderer>().positionCount);
        }
        finally { Singleton<MapScenceController>.Instance.OnDestroy(); Singleton<SceneMgr>.Instance.CurrSceneType = was; }
    }

    // March: attacking a monster opens the march window; with no troops at home it says so.
    [Fact]
    public void MarchWindowWithoutTroopsAtHomeSaysSo()
    {
        EngineLoop.Reset();
        var home = Singleton<ServerDataMgr>.Instance;
        var soldiers = home.GetSoldierInfoLst();
        home.UpdateSoliderInfoLst(new System.Collections.Generic.List<SoltaTo.PB.Proto.SoldierInfo>());
        try
        {
            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.None);
            EngineLoop.RunFrame();
            EngineLoop.RunFrame();
            var march = Play.Window<SoltaTo.Map.UI.MarchWindow>();
            Assert.Equal(0, Singleton<MapMarchDataCenter>.Instance.AllSelectedSoliderNum);
            Assert.True(march.transform.Find("LabelTips").gameObject.activeSelf);
            Assert.Equal(UIUtil.XLAT("MarchTips"), Text(march, "LabelTips"));
        }
        finally { Singleton<MapMarchDataCenter>.Instance.Clear(); home.UpdateSoliderInfoLst(soldiers); }
    }

    // March with troops: the city's soldiers (the server's push) are all chosen for a march to an
    // empty tile, with the time there by the slowest; Start sends the camp request and the
    // server's queue push then lists the march.
    [Fact]
    public void MarchWithTroopsShowsItsTimeAndTheQueueListsItOnceSent()
    {
        var server = Play.Serve(("pushes", "{\"CampReq\": [\"PushMarchQueueInfo\"]}"), ("PushMarchQueueInfo",
            "{\"queue\": [{\"id\": 3, \"client_action\": 1, \"pos\": {\"x\": 110, \"y\": 101}, \"progress\": {\"total_time\": 18, \"pass_time\": 0}}]}"));
        Singleton<MapTileDataJsonLoader>.Instance.LoadMapData(null);   // as the start's loading leaves it
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Name = "Pikeman", Type = 1, Lv = 1, SpeedSer = 2 });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        var tiles = Singleton<TileGridDataMgr>.Instance;
        Vector2 castle = tiles.SelfCastlePos;
        tiles.SelfCastlePos = new Vector2(100, 100);
        tiles.CurrentClickTile = new Vector2(110, 101);
        var before = Singleton<ServerDataMgr>.Instance.GetSoldierInfoLst();
        var home = new SoltaTo.PB.Proto.SoldiersPush();
        home.city_soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { id = 5, cfg_id = 101, num = 40, soldier_state = SoltaTo.PB.Proto.SoldierInfo.Soldier_State.FLAG });
        Play.Deliver(home);
        var queue = Singleton<SoltaTo.Map.MapMarchQueueMgr>.Instance;
        try
        {
            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.None);
            EngineLoop.RunFrame();
            EngineLoop.RunFrame();
            var march = Play.Window<SoltaTo.Map.UI.MarchWindow>();
            Assert.Equal("40/40", Text(march, "SpriteAtrrBg/LabelMarchValue1"));
            // From the tile beside the castle (101, 101), nine straight steps at 2 s each.
            Assert.Equal(DataUtil.SecondsFormat(18), Text(march, "SpriteAtrrBg/LabelMarchValue4"));
            // A count typed above the soldiers at home is cut to what there is.
            march.GetComponentInChildren<SoltaTo.Map.UI.MarchSoliderInfoItemView>().transform.Find("InputNum").GetComponent<UIInput>().value = "99";
            Assert.Equal(40, Singleton<MapMarchDataCenter>.Instance.AllSelectedSoliderNum);

            Play.Click(march, "ButtonContainer/SpriteConResBG/ButtonStartMarch");
            Assert.Null(Play.Window<SoltaTo.Map.UI.MarchWindow>());
            Play.Until(() => queue.GetMarchQueueAll().Count > 0);
            Assert.Equal(new Vector2(110, 101), queue.GetMarchQueueAll()[0].TargetTilePos);
        }
        finally
        {
            NetController.Instance.CloseAllSocket();
            server.Stop();
            queue.ClearMarchQueue();
            Singleton<ServerDataMgr>.Instance.UpdateSoliderInfoLst(before);
            Singleton<MapMarchDataCenter>.Instance.Clear();
            tiles.SelfCastlePos = castle;
            Play.DropTable<SoltaTo.PB.Table.SoldierTable>();
        }
    }

    // March quick pick for gathering: only as many troops as the field's load needs are chosen, the
    // strongest first, whether on opening or when pressed after a type was raised by hand.
    [Fact]
    public void GatherQuickPickChoosesOnlyTheTroopsTheFieldNeeds()
    {
        SceneType was = OnMapWithTheFarm();
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Name = "Pikeman", Type = 1, Lv = 2, Load = 2, SpeedSer = 2 });
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 102, Name = "Archer", Type = 2, Lv = 1, Load = 1, SpeedSer = 2 });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        var before = Singleton<ServerDataMgr>.Instance.GetSoldierInfoLst();
        var home = new SoltaTo.PB.Proto.SoldiersPush();
        home.city_soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { id = 5, cfg_id = 101, num = 40, soldier_state = SoltaTo.PB.Proto.SoldierInfo.Soldier_State.FLAG });
        home.city_soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { id = 6, cfg_id = 102, num = 30, soldier_state = SoltaTo.PB.Proto.SoldierInfo.Soldier_State.FLAG });
        Play.Deliver(home);
        try
        {
            Play.Deliver(new SoltaTo.PB.Proto.ReadFieldResp { id = 11, produce_value = 50, time = Singleton<TimeDataMgr>.Instance.ServerTime });
            Singleton<TileGridDataMgr>.Instance.CurrentClickTile = new Vector2(50, 60);
            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.None);
            EngineLoop.RunFrame();
            EngineLoop.RunFrame();
            var march = Play.Window<SoltaTo.Map.UI.MarchWindow>();
            // A load of 50 is 25 pikemen at 2 each; no archer is needed.
            Assert.Equal(25, Singleton<MapMarchDataCenter>.Instance.AllSelectedSoliderNum);

            var archers = march.ItemViews.Find(v => v.SoliderID == 102);
            Play.Click(archers, "SliderContainer/IncreaseBtn");
            Assert.Equal(26, Singleton<MapMarchDataCenter>.Instance.AllSelectedSoliderNum);
            Play.Click(march, "ButtonContainer/SpriteConResBG/ButtonFastSelect");
            Assert.Equal(25, Singleton<MapMarchDataCenter>.Instance.AllSelectedSoliderNum);
            Singleton<UIMgr>.Instance.PopUI(march);
        }
        finally
        {
            LeaveTheFarm(was);
            Singleton<ServerDataMgr>.Instance.UpdateSoliderInfoLst(before);
            Singleton<MapMarchDataCenter>.Instance.Clear();
            Play.DropTable<SoltaTo.PB.Table.SoldierTable>();
        }
    }

    // Moving the city: the place window follows the map's centre; a spot another entity stands on
    // is refused and the window stays; on a free spot the move is sent and the server's answer
    // puts the castle there.
    [Fact]
    public void MoveCityRefusesATakenSpotAndSendsTheMoveOnAFreeOne()
    {
        var server = Play.Serve(("MoveCityResp", "{\"pos\": {\"x\": 299, \"y\": 299}}"));
        SceneType was = EnterMap();
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 20005, Type = 2, Model = "Castle", Range = 2 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var ground = new SoltaTo.PB.Table.WorldIndividaulFuncData();
        ground.worldIndividaulFuncPB.Add(new SoltaTo.PB.Table.WorldIndividaulFuncPB { ID = 1, canClick = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldIndividaulFuncTable>().LoadTable(ground);
        Singleton<MapTileDataJsonLoader>.Instance.LoadMapData(null);
        var tiles = Singleton<TileGridDataMgr>.Instance;
        int cfg = tiles.SelfCastleCfgID;
        Vector2 castle = tiles.SelfCastlePos;
        tiles.SelfCastleCfgID = 20005;
        var bag = new SoltaTo.PB.Proto.QueryBagResp { pos_type = 2 };
        bag.items.Add(new SoltaTo.PB.Proto.ItemsField { item_id = (int)ItemBaseType.Gold_Move_City, count = 1 });
        Play.Deliver(bag);
        Vector2 taken = Vector2.zero;
        try
        {
            Vector3 seen = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(300, 300));
            Camera.main.transform.position = new Vector3(seen.x, seen.y, -10);
            for (int i = 0; i < 3; i++) EngineLoop.RunFrame();
            AppFacade.Instance.SendNotification("MessageMoveCity");
            taken = tiles.CurrentCenterTopPos + Vector2.one;
            tiles[taken] = new TileData(31, 0, 5, new Coordinate(0, (int)taken.x, (int)taken.y));
            EngineLoop.RunFrame();
            var place = Play.Window<SoltaTo.Map.UI.PlaceWindow>();
            Assert.False(place.transform.Find("ButtonMoveCity").GetComponent<BoxCollider>().enabled);
            Play.Click(place, "ButtonMoveCity");
            Assert.NotNull(Play.Window<SoltaTo.Map.UI.PlaceWindow>());

            tiles[taken] = null;
            EngineLoop.RunFrame();
            System.Threading.Thread.Sleep(500);   // a second press on the button within 0.5 s is dropped
            Play.Click(place, "ButtonMoveCity");
            Assert.Null(Play.Window<SoltaTo.Map.UI.PlaceWindow>());
            Play.Until(() => tiles.SelfCastlePos == new Vector2(299, 299));
            Assert.Equal(new Vector2(299, 299), tiles.SelfCastlePos);
        }
        finally
        {
            tiles[taken] = null;
            NetController.Instance.CloseAllSocket();
            server.Stop();
            bag.items[0].count = 0;
            Play.Deliver(bag);
            tiles.SelfCastleCfgID = cfg;
            tiles.SelfCastlePos = castle;
            Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.WorldIndividaulFuncTable>();
            Singleton<MapScenceController>.Instance.OnDestroy();
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // City troop detail: the soldier list answer opens the troop detail with the totals, the
    // troops in the city and a row for each kind of soldier at home (the server's soldier push).
    [Fact]
    public void SoldierListAnswerOpensTheCityTroopDetail()
    {
        EngineLoop.Reset();
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Name = "Pikeman", Icon = "pike", Type = 1, Lv = 2 });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        var before = Singleton<ServerDataMgr>.Instance.GetSoldierInfoLst();
        var home = new SoltaTo.PB.Proto.SoldiersPush();
        home.city_soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { id = 5, cfg_id = 101, num = 180, soldier_state = SoltaTo.PB.Proto.SoldierInfo.Soldier_State.FLAG });
        Play.Deliver(home);
        try
        {
            Play.Deliver(new SoltaTo.PB.Proto.SoldierListResp { totalNum = 200, foodConsumption = 36, outUnit = 1, totalUnit = 3, hospitalNum = 5,
                hospitalMaxNum = 50, city_soldiers_num = 180, pvt_prop = new SoltaTo.PB.Proto.Proportion { num = 0, max = 100 } });
            EngineLoop.RunFrame();
            EngineLoop.RunFrame();
            var detail = Play.Window<TroopDetailWnd>();
            var statics = detail.GetComponentInChildren<TDStaticItem>();
            Assert.Equal(new[] { "200", "36/h", "1/3", "5/50" }, new[] { Text(statics, "soldierValLbl"), Text(statics, "conValLbl"), Text(statics, "marchValLbl"), Text(statics, "woundedValLbl") });
            Assert.Equal(UIUtil.XLAT("CityTroops") + " : [F5F0B7FF]180[-]", Text(detail.GetComponentInChildren<TDTipItem>(), "lbl"));
            var row = detail.GetComponentsInChildren<TDSoldierItem>().Single();
            Assert.Equal(new[] { "Pikeman", "2", "180" }, new[] { Text(row, "nameLbl"), Text(row, "lvLbl"), Text(row, "amtLbl") });
            Singleton<UIMgr>.Instance.PopUI(detail);
        }
        finally { Singleton<ServerDataMgr>.Instance.UpdateSoliderInfoLst(before); Play.DropTable<SoltaTo.PB.Table.SoldierTable>(); }
    }

    // The farm (field 11, level 3) on the map at 50,60, in the camera's view, with the tables the
    // occupy description reads (the food icon and the food gathering speed); LeaveTheFarm undoes it.
    static SceneType OnMapWithTheFarm()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        new GameObject("MapEntityRoot");
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 10103, Name = "Farm", Model = "Farm", Icon = "farm", Type = 1, Child = 1, lv = 3, Range = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var res = new SoltaTo.PB.Table.WorldResData();
        res.worldResPB.Add(new SoltaTo.PB.Table.WorldResPB { ID = 10103, Type = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldResTable>().LoadTable(res);
        var items = new SoltaTo.PB.Table.ItemData();
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 1, Icon = "food" });
        Play.UseTable<SoltaTo.PB.Table.ItemTable>().LoadTable(items);
        var attrs = new SoltaTo.PB.Table.AttributeData();
        attrs.attributePB.Add(new SoltaTo.PB.Table.AttributePB { ID = (int)AttrID.FoodGatherSpeed, Index = "FoodGatherSpeed", DefaultNum = 1500 });
        Play.UseTable<SoltaTo.PB.Table.AttributeTable>().LoadTable(attrs);
        Vector3 seen = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(50, 60));
        Camera.main.transform.position = new Vector3(seen.x, seen.y, -10);
        var view = new SoltaTo.PB.Proto.UpdateViewResp();
        view.entitys.Add(new SoltaTo.PB.Proto.MapEntity { id = 11, type = 1, cfg_id = 10103, pos = new SoltaTo.PB.Proto.Position { x = 50, y = 60 } });
        Play.Deliver(view);
        EngineLoop.RunFrame();
        EngineLoop.RunFrame();
        return was;
    }

    static void LeaveTheFarm(SceneType was)
    {
        Singleton<MapEntityMgr>.Instance.OnDestroy();
        Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.WorldResTable>();
        Play.DropTable<SoltaTo.PB.Table.ItemTable>(); Play.DropTable<SoltaTo.PB.Table.AttributeTable>();
        Singleton<SceneMgr>.Instance.CurrSceneType = was;
    }

    // Occupying a resource field: the field's read answer (its yield and the troops gathering)
    // reaches the field on the map, and the occupy description shows what is left, the speed and
    // the troops.
    [Fact]
    public void FieldReadAnswerFillsTheOccupyDescription()
    {
        SceneType was = OnMapWithTheFarm();
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Name = "Pikeman", Icon = "pike", Type = 1, Lv = 2 });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        try
        {
            var read = new SoltaTo.PB.Proto.ReadFieldResp { id = 11, produce_value = 1000, produce_speed = 0.5f, time = Singleton<TimeDataMgr>.Instance.ServerTime };
            read.soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { cfg_id = 101, num = 30 });
            Play.Deliver(read);

            Singleton<TileGridDataMgr>.Instance.CurrentClickTile = new Vector2(50, 60);
            AppFacade.Instance.SendNotification(NotiConst.ShowResourceFieldOccupyDescriptionWindow);
            var occupy = Play.Window<GatherDetailWnd>();
            Assert.Equal(UIUtil.XLAT("Farm") + " Level3 (50,60)", Text(occupy, "resBar/center"));
            Assert.Equal("1000", Text(occupy, "basicInfo/totalRes/totalResNum"));
            Assert.Equal("food", occupy.transform.Find("basicInfo/totalRes/totalResNum/resIcon").GetComponent<UISprite>().spriteName);
            Assert.Contains(Text(occupy, "basicInfo/remainTimeT/remainTimeV"), new[] { DataUtil.SecondsFormat(2000), DataUtil.SecondsFormat(1999) });   // a second may tick over
            Transform row = occupy.transform.Find("scrollViewBg/scrollView/soldierDetail/table/grid").GetChild(1);
            Assert.Equal(new[] { "Pikeman", "30" }, new[] { Text(row, "nameLbl"), Text(row, "amtLbl") });
            Singleton<UIMgr>.Instance.PopUI(occupy);
        }
        finally { LeaveTheFarm(was); Play.DropTable<SoltaTo.PB.Table.SoldierTable>(); }
    }

    // A field gathered for 100 s at 0.5 a second: the occupy description counts the 50 gathered at
    // that speed the first time it opens, and the 950 left.
    [Fact]
    public void OccupyDescriptionCountsWhatWasGatheredAtTheFieldsSpeed()
    {
        SceneType was = OnMapWithTheFarm();
        try
        {
            Play.Deliver(new SoltaTo.PB.Proto.ReadFieldResp { id = 11, produce_value = 1000, produce_speed = 0.5f, time = Singleton<TimeDataMgr>.Instance.ServerTime - 100 });

            Singleton<TileGridDataMgr>.Instance.CurrentClickTile = new Vector2(50, 60);
            AppFacade.Instance.SendNotification(NotiConst.ShowResourceFieldOccupyDescriptionWindow);
            var occupy = Play.Window<GatherDetailWnd>();
            Assert.Equal(new[] { "950", "50" }, new[] { Text(occupy, "basicInfo/totalRes/totalResNum"), Text(occupy, "basicInfo/EdRes/EdResNum") });
            Singleton<UIMgr>.Instance.PopUI(occupy);
        }
        finally { LeaveTheFarm(was); }
    }

    // The tile menu: on an empty tile it offers the empty tile's functions round the tile with its
    // coordinates; pressing Occupy opens the march there and closes the menu.
    [Fact]
    public void EmptyTileMenuOffersItsFunctionsAndOccupyOpensTheMarch()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        Singleton<MapTileDataJsonLoader>.Instance.LoadMapData(null);
        var funcs = new SoltaTo.PB.Table.WorldFuncData();
        var empty = new SoltaTo.PB.Table.WorldFuncPB { ID = 1 };
        empty.Button.AddRange(new[] { 1, 13 });
        funcs.worldFuncPB.Add(empty);
        Play.UseTable<SoltaTo.PB.Table.WorldFuncTable>().LoadTable(funcs);
        var buttons = new SoltaTo.PB.Table.WorldButtonData();
        buttons.worldButtonPB.Add(new SoltaTo.PB.Table.WorldButtonPB { ID = 1, Name = "OccupyArea", Icon = "occupy" });
        buttons.worldButtonPB.Add(new SoltaTo.PB.Table.WorldButtonPB { ID = 13, Name = "MoveCity", Icon = "move" });
        Play.UseTable<SoltaTo.PB.Table.WorldButtonTable>().LoadTable(buttons);
        var tiles = Singleton<TileGridDataMgr>.Instance;
        tiles.CurrentClickTile = new Vector2(110, 101);
        try
        {
            Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.OpenPopUpMenu(new Vector2(110, 101), FloorAreaType.OneGrid, false);
            var menu = Play.Window<SoltaTo.Map.UI.WorldMapPopUpMenuWindow>();
            Assert.Equal("X:110 Y:101", Text(menu, "SpriteMarchAndGoBack/MarchCoordinateLabel"));
            var items = menu.GetComponentsInChildren<SoltaTo.Map.UI.MapPopUpItemView>();
            Assert.Equal(new[] { LocalizationMgr.GetLanguage("OccupyArea"), LocalizationMgr.GetLanguage("MoveCity") }, items.Select(i => Text(i, "Label")));

            Play.Click(items[0], "");
            EngineLoop.RunFrame();
            Assert.NotNull(Play.Window<SoltaTo.Map.UI.MarchWindow>());
            Assert.Null(Play.Window<SoltaTo.Map.UI.WorldMapPopUpMenuWindow>());
            Singleton<UIMgr>.Instance.PopUI(Play.Window<SoltaTo.Map.UI.MarchWindow>(), UIMgr.Layer.UI);
        }
        finally
        {
            Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.HidePopUpMenu();
            Singleton<MapMarchDataCenter>.Instance.Clear();
            Play.DropTable<SoltaTo.PB.Table.WorldFuncTable>(); Play.DropTable<SoltaTo.PB.Table.WorldButtonTable>();
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // A second visit: after leaving the map, the city's world button enters it again with the camera
    // on the own castle and its coordinate in the bar, the view answer shows the castle and a
    // monster again, and a tap on empty ground opens the tile menu.
    [Fact]
    public void SecondVisitStandsOnTheCastleAndATapOnEmptyGroundOpensTheTileMenu()
    {
        EngineLoop.Reset();
        SceneType was = EnterMap();
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 20005, Type = 2, lv = 5, Model = "Castle", Range = 2 });
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 30003, Name = "Wolf", Model = "Wolf", Type = 3, lv = 1, Range = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var monsters = new SoltaTo.PB.Table.MonsterData();
        monsters.monsterPB.Add(new SoltaTo.PB.Table.MonsterPB { ID = 30003, Type = 3 });
        Play.UseTable<SoltaTo.PB.Table.MonsterTable>().LoadTable(monsters);
        var view = new SoltaTo.PB.Proto.UpdateViewResp();
        view.entitys.Add(new SoltaTo.PB.Proto.MapEntity { id = 1, type = SoltaTo.PB.Table.WorldType.WorldCastle, cfg_id = 20005,
            pos = new SoltaTo.PB.Proto.Position { x = 300, y = 400 }, owner = new SoltaTo.PB.Proto.BitPlayer { id = Singleton<UserDataMgr>.Instance.UserID, name = "Me" } });
        view.entitys.Add(new SoltaTo.PB.Proto.MapEntity { id = 9, type = SoltaTo.PB.Table.WorldType.WorldMonster, cfg_id = 30003, pos = new SoltaTo.PB.Proto.Position { x = 299, y = 398 } });
        Play.Deliver(view);
        EngineLoop.RunFrame();
        var tiles = Singleton<TileGridDataMgr>.Instance;
        Vector2 castle = tiles.SelfCastlePos;
        tiles.SelfCastlePos = new Vector2(300, 400);
        var set = Singleton<SetDataMgr>.Instance;
        var server = set.Servers;
        set.Servers = new SoltaTo.PB.Proto.GameServer { name = "K7" };
        var ground = new SoltaTo.PB.Table.WorldIndividaulFuncData();
        ground.worldIndividaulFuncPB.Add(new SoltaTo.PB.Table.WorldIndividaulFuncPB { ID = 1, canClick = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldIndividaulFuncTable>().LoadTable(ground);
        var funcs = new SoltaTo.PB.Table.WorldFuncData();
        funcs.worldFuncPB.Add(new SoltaTo.PB.Table.WorldFuncPB { ID = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldFuncTable>().LoadTable(funcs);
        try
        {
            SceneController.DestroyMapScene();   // leaving, as the way back to the city does
            Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.City;
            AppFacade.Instance.SendNotification("ShowMainWindow");
            EngineLoop.RunFrame();
            Play.Click(Play.Window<MainWindow>(), "ContainerBottom/Function/WorldBtn");
            Play.Until(() => Play.Window<SoltaTo.Map.UI.CoordinateWindow>() != null);
            Play.Until(() => Play.Window<Clouding>() == null);    // the clouds part before the test ends, so their tween reaches no later test's clouds
            EngineLoop.RunFrame();
            Assert.Equal(new Vector2(300, 400), Centre());
            Assert.Equal(UIUtil.XLAT("KingDom") + ": K7   X: 300   Y: 400", Text(Play.Window<SoltaTo.Map.UI.CoordinateWindow>(), "CoordinateBg/CoordinateLabel"));
            Play.Deliver(view);
            EngineLoop.RunFrame();
            Assert.True(Singleton<MapEntityMgr>.Instance.GetMapBuildingEntity(1).EntityObj.activeInHierarchy);
            Assert.True(Singleton<MapEntityMgr>.Instance.GetMapMonsterEntity(9).EntityObj.activeInHierarchy);
            Assert.Equal(9, tiles[299, 398].ServerID);

            Vector3 empty = Camera.main.WorldToScreenPoint(CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(302, 400)));
            Singleton<GameCameraMgr>.Instance.OnTapEvent(new TapGesture { Position = empty });
            EngineLoop.RunFrame();
            Assert.NotNull(Play.Window<SoltaTo.Map.UI.WorldMapPopUpMenuWindow>());
        }
        finally
        {
            Singleton<SoltaTo.Map.UI.PopUpMenuMgr>.Instance.HidePopUpMenu();
            Singleton<MapEntityMgr>.Instance.OnDestroy();
            Singleton<MapScenceController>.Instance.OnDestroy();
            AppFacade.Instance.InitCityMediator();
            tiles.SelfCastlePos = castle; set.Servers = server;
            Play.DropTable<SoltaTo.PB.Table.WorldIndividaulFuncTable>(); Play.DropTable<SoltaTo.PB.Table.WorldFuncTable>();
            Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.MonsterTable>();
            Play.NoReconnect();
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // Select resource (magic mine investment): the invest limit answer opens the resource choice
    // with what is left to invest and the times used; used up, confirming is off; a resource the
    // city holds less of than the minimum investment is not enough.
    [Fact]
    public void SelectResourceShowsTheInvestLimitsAndWhatIsNotEnough()
    {
        EngineLoop.Reset();
        var args = new SoltaTo.PB.Table.ArgsData();
        args.argsPB.Add(new SoltaTo.PB.Table.ArgsPB { ID = 3, Name = "investment_limit", Value = "1000" });
        Play.UseTable<SoltaTo.PB.Table.ArgsTable>().LoadTable(args);
        try
        {
            AppFacade.Instance.SendNotification("ShowSelectResWin");
            Play.Deliver(new SoltaTo.PB.Proto.MyInvestLimitResp { res_process = new SoltaTo.PB.Proto.Proportion { num = 2000, max = 10000 },
                times_process = new SoltaTo.PB.Proto.Proportion { num = 3, max = 3 } });
            EngineLoop.RunFrame();
            var select = Play.Window<SelectResourceWindow>();
            Assert.Equal(8000, Singleton<MagicMineDataMgr>.Instance.InvestTopLimit);
            Assert.Equal("3/3", Text(select, "containerHas/containerTimes/valLbl"));
            Assert.False(select.transform.Find("containerBottom/confirmBtn").GetComponent<UIButton>().isEnabled);
            var resources = select.GetComponentsInChildren<ItemSelectResView>().Where(i => i.name.EndsWith("(Clone)")).ToList();
            Assert.Equal(4, resources.Count);
            var food = resources[0];
            Assert.Equal(Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Food) < 1000, food.transform.Find("resNotEnoughLbl").gameObject.activeSelf);
            Singleton<UIMgr>.Instance.PopUI(select);
        }
        finally { Play.DropTable<SoltaTo.PB.Table.ArgsTable>(); }
    }

    // The search starts from the main window's button on the world map, by the levels the
    // player's castle opens (its entity from the map's view answer); the answer hides the spinner,
    // shows the main window again and points the arrow at the tile found.
    [Fact]
    public void SearchFromTheMainWindowAsksTheServerAndPointsTheArrowAtTheFind()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        new GameObject("MapEntityRoot");
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 20005, Type = 2, lv = 5, Model = "Castle", Range = 2 });
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 30002, Type = 3, Child = 2, lv = 2, Range = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var grades = new SoltaTo.PB.Table.SearchGradeData();
        grades.searchGradePB.Add(new SoltaTo.PB.Table.SearchGradePB { ID = 5, MonsterMaxLv = 3, CampsiteMaxLv = 3 });
        Play.UseTable<SoltaTo.PB.Table.SearchGradeTable>().LoadTable(grades);
        var tiles = Singleton<TileGridDataMgr>.Instance;
        int castleId = tiles.SelfCastleID;
        tiles.SelfCastleID = 1;
        try
        {
            // The player's castle in the view around the camera, as the login and the map's view
            // answer leave it.
            Vector3 seen = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(20, 20));
            Camera.main.transform.position = new Vector3(seen.x, seen.y, -10);
            var view = new SoltaTo.PB.Proto.UpdateViewResp();
            view.entitys.Add(new SoltaTo.PB.Proto.MapEntity { id = 1, type = SoltaTo.PB.Table.WorldType.WorldCastle, cfg_id = 20005,
                pos = new SoltaTo.PB.Proto.Position { x = 20, y = 20 }, owner = new SoltaTo.PB.Proto.BitPlayer { id = Singleton<UserDataMgr>.Instance.UserID, name = "Me" } });
            Play.Deliver(view);
            EngineLoop.RunFrame();

            AppFacade.Instance.SendNotification("ShowMainWindow");
            EngineLoop.RunFrame();
            Assert.Equal(new[] { "MainUI Panel", "Coordinate Panel", "MarchQueue Panel", "Compass Panel" }, Play.Windows());
            Play.Click(Play.Window<MainWindow>(), "ContainerBottom/SearchWorldBtn");
            var options = Play.Window<SearchWorldOptionsWindow>();
            Assert.Equal(UIUtil.XLAT("KillWildMonsterDesc"), Text(options, "LabelTitle"));
            Assert.Equal("/3", Text(options, "SearchLevel/SearchLvlNum/LabelMaxLvl"));
            Assert.True(options.transform.Find("TypeToggle/NongTian/LockSprite").gameObject.activeSelf);
            Assert.False(options.transform.Find("TypeToggle/YeWaiDiBing/LockSprite").gameObject.activeSelf);
            Play.Click(options, "SearchButton/SearchBtn");
            Assert.DoesNotContain("SearchWorldOptions Panel", Play.Windows());
            Assert.Equal(UIUtil.XLAT("Searching") + "...", Text(Play.Window<SearchingWorldWindow>(), "Label"));

            var resp = new SoltaTo.PB.Proto.FindEntityResp();
            resp.postions.Add(new SoltaTo.PB.Proto.Position { x = 30, y = 40 });
            Play.Deliver(resp);
            EngineLoop.RunFrame();
            Assert.DoesNotContain("SearchingWorld Panel", Play.Windows());
            Assert.Equal(new Vector2(30, 40), Play.Window<FoundHereArrowWindow>().ArrowTile);
        }
        finally
        {
            Singleton<MapEntityMgr>.Instance.OnDestroy();
            tiles.SelfCastleID = castleId;
            Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.SearchGradeTable>();
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // A union building of the alliance "AL" in the map's view answer, around the camera: its World
    // and WorldBuild rows, then the entity on its tile.
    static void UnionBuildingOnMap(SoltaTo.PB.Table.WorldPB row, int id, int x, int y, params SoltaTo.PB.Proto.AttrKV[] state)
    {
        new GameObject("MapEntityRoot");
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(row);
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var builds = new SoltaTo.PB.Table.WorldBuildData();
        builds.worldbuilds.Add(new SoltaTo.PB.Table.WorldBuildPB { ID = row.ID });
        Play.UseTable<SoltaTo.PB.Table.WorldBuildTable>().LoadTable(builds);
        Vector3 seen = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(x, y));
        Camera.main.transform.position = new Vector3(seen.x, seen.y, -10);
        var entity = new SoltaTo.PB.Proto.MapEntity { id = id, type = SoltaTo.PB.Table.WorldType.WorldUnion, cfg_id = row.ID,
            pos = new SoltaTo.PB.Proto.Position { x = x, y = y }, owner = new SoltaTo.PB.Proto.BitPlayer { id = 8, union_id = 77, union_name = "AL" } };
        entity.state_pairs.AddRange(state);
        var view = new SoltaTo.PB.Proto.UpdateViewResp();
        view.entitys.Add(entity);
        Play.Deliver(view);
        EngineLoop.RunFrame();
        EngineLoop.RunFrame();
    }

    // The alliance's garrisoned tower (state 3), building 21 on tile (40, 50).
    static void GarrisonedTowerOnMap()
    {
        UnionBuildingOnMap(new SoltaTo.PB.Table.WorldPB { ID = 40002, Name = "Tower", Model = "Tower", Icon = "tower", Type = 4, Child = 2, lv = 1, Range = 1 },
            21, 40, 50, new SoltaTo.PB.Proto.AttrKV { id = 3, value = 1 });
    }

    // The answer to looking at that tower: garrisoned, its durability and troops.
    static void DeliverTowerLook()
    {
        Play.Deliver(new SoltaTo.PB.Proto.ReadBuildingResp { id = 21, cfg_id = 40002, state = SoltaTo.PB.Proto.ReadBuildingResp.MBSTATE.STATE_GARRISON,
            durable = new SoltaTo.PB.Proto.Proportion { num = 800, max = 1000 }, soldier = new SoltaTo.PB.Proto.Proportion { num = 50, max = 300 } });
    }

    // Union buildings: a garrisoned union building in the map's view answer stands on its tile with
    // its union, name and state over it; looking at it asks for the building, and the answer opens
    // the look window with its state, durability and troops.
    [Fact]
    public void UnionBuildingOnTheMapOpensItsLookWindowWithItsState()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        var tiles = Singleton<TileGridDataMgr>.Instance;
        try
        {
            GarrisonedTowerOnMap();
            var tower = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(21);
            Assert.Equal(21, tiles[40, 50].ServerID);
            Assert.Equal(new[] { "(AL)" + UIUtil.XLAT("Tower"), "(" + UIUtil.XLAT("Defensively") + ")" }, tower.EntityObj.transform.Find("hud").GetComponentsInChildren<TextMesh>().Select(t => t.text));

            tiles.CurrentClickTile = new Vector2(40, 50);
            AppFacade.Instance.SendNotification("MessageLookUnionBuilding");
            DeliverTowerLook();
            EngineLoop.RunFrame();
            var look = Play.Window<UnionBuildLookWindow>();
            Assert.Equal(UIUtil.XLAT("Zhufangzhong"), Text(look, "top/basicInfoSpr/stateLbl"));
            Assert.Equal(new[] { "800/1000", "50/300", UIUtil.XLAT("Tower") }, new[] { Text(look, "top/basicInfoSpr/defendValLbl"), Text(look, "top/basicInfoSpr/troopsValLbl"), Text(look, "top/basicInfoSpr/buildFrameSpr/lbl") });
            Assert.False(look.transform.Find("top/basicInfoSpr/timeValLbl").gameObject.activeSelf);
            Singleton<UIMgr>.Instance.PopUI(look, UIMgr.Layer.UI);
        }
        finally
        {
            Singleton<MapEntityMgr>.Instance.OnDestroy();
            Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.WorldBuildTable>();
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // Union building troops: the building's soldier answer lists its garrison; a row's detail
    // button opens the detail row under it with the troop's lion and soldiers.
    [Fact]
    public void UnionBuildingTroopRowOpensItsLionAndSoldiers()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 201, Name = "s201", Lv = 2 });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        try
        {
            GarrisonedTowerOnMap();
            Singleton<TileGridDataMgr>.Instance.CurrentClickTile = new Vector2(40, 50);
            DeliverTowerLook();
            EngineLoop.RunFrame();
            var troop = new SoltaTo.PB.Proto.TroopInfo { pinfo = new SoltaTo.PB.Proto.BitPlayer { id = 8, name = "Ash" },
                petinfo = new SoltaTo.PB.Proto.PetInfo { character_cfg_id = 1, lv = 3, name = "Leo", power = 40 } };
            troop.soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { cfg_id = 201, num = 50 });
            var answer = new SoltaTo.PB.Proto.ReadBuildSoldierResp();
            answer.troops.Add(troop);
            Play.Deliver(answer);
            EngineLoop.RunFrame();
            var look = Play.Window<UnionBuildLookWindow>();
            Assert.Single(look.GetComponentsInChildren<UnionLookItem>());
            Play.Click(look, "scrollview/table/itemTroopsDetail(Clone)/detailBtn");
            var detail = look.GetComponentInChildren<DetailItem>();
            Assert.Equal("Leo(" + UIUtil.XLAT("Grade") + ":3)", Text(detail, "table/itemLion/nameLbl"));
            Assert.Equal(new[] { "50" }, detail.GetComponentsInChildren<SoldierItem>().Select(s => Text(s, "amtLbl")));
            Singleton<UIMgr>.Instance.PopUI(look, UIMgr.Layer.UI);
        }
        finally
        {
            Singleton<MapEntityMgr>.Instance.OnDestroy();
            Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.WorldBuildTable>(); Play.DropTable<SoltaTo.PB.Table.SoldierTable>();
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // Super mine: looking at a union food mine from the map opens its window with the troop panel
    // inside; the mine's answer shows what is left, what was gathered and the gathering rate above
    // the base, and the troops answer lists who gathers there.
    [Fact]
    public void SuperMineWindowShowsTheMineAndItsGatherers()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        var res = new SoltaTo.PB.Table.WorldResData();
        res.worldResPB.Add(new SoltaTo.PB.Table.WorldResPB { ID = 40004, Type = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldResTable>().LoadTable(res);
        var attrs = new SoltaTo.PB.Table.AttributeData();
        attrs.attributePB.Add(new SoltaTo.PB.Table.AttributePB { ID = 10048, Index = "FoodMineSpeed", DefaultNum = 1500 });
        Play.UseTable<SoltaTo.PB.Table.AttributeTable>().LoadTable(attrs);
        var heads = new SoltaTo.PB.Table.PlayerImageData();
        heads.playerImagePB.Add(new SoltaTo.PB.Table.PlayerImagePB { ID = 2, Icon = "head2" });
        Play.UseTable<SoltaTo.PB.Table.PlayerImageTable>().LoadTable(heads);
        try
        {
            UnionBuildingOnMap(new SoltaTo.PB.Table.WorldPB { ID = 40004, Name = "FoodMine", Model = "FoodMine", Type = 4, Child = 4, lv = 1, Range = 2 }, 31, 60, 70);

            Singleton<TileGridDataMgr>.Instance.CurrentClickTile = new Vector2(60, 70);
            AppFacade.Instance.SendNotification("MessageCheckSuperMine");
            EngineLoop.RunFrame();
            var mine = Play.Window<SuperMineWnd>();
            Assert.Equal("[B][AL]" + UIUtil.XLAT("UnionSuperMine") + "[-]", Text(mine, "containerInfo/containerTitle/lbl"));
            Assert.Equal("item_food", mine.transform.Find("containerInfo/containerBasic/containerRemain/remainResSpr").GetComponent<UISprite>().spriteName);
            Play.Deliver(new SoltaTo.PB.Proto.ReadSuperMineResp { produce_value = 5000, produce_speed = 0.5f, total_produce_speed = 2f, time = Singleton<TimeDataMgr>.Instance.ServerTime });
            Assert.Equal(new[] { "5000", "0" }, new[] { Text(mine, "containerInfo/containerBasic/containerRemain/remainValLbl"), Text(mine, "containerInfo/containerBasic/containerObtain/obtainValLbl") });
            Assert.Equal(UIUtil.XLAT("PickingRate") + ": 1500/h[30D78BFF] + 300/h[-]", Text(mine, "containerInfo/containerBasic/gatherDescLbl"));

            var troops = new SoltaTo.PB.Proto.ReadBuildSoldierResp();
            var troop = Troop("Bo", "AL", 77, 2);
            troop.soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { cfg_id = 101, num = 120 });
            troops.troops.Add(troop);
            Play.Deliver(troops);
            Transform row = mine.GetComponentInChildren<SoldierWnd>().transform.Find("table/itemTroop(Clone)");
            Assert.Equal(new[] { "[B]Bo[/B]", "head2" }, new[] { Text(row, "nameLbl"), row.Find("avatarSpr").GetComponent<UISprite>().spriteName });
            Assert.EndsWith("[FFFFFF]120[-]", Text(row, "troopsLbl"));
            Singleton<UIMgr>.Instance.PopUI(mine, UIMgr.Layer.UI);
        }
        finally
        {
            Singleton<MapEntityMgr>.Instance.OnDestroy();
            Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.WorldBuildTable>(); Play.DropTable<SoltaTo.PB.Table.WorldResTable>();
            Play.DropTable<SoltaTo.PB.Table.AttributeTable>(); Play.DropTable<SoltaTo.PB.Table.PlayerImageTable>();
            Singleton<SoldierDataMgr>.Instance.UpdateDict(new System.Collections.Generic.List<SoltaTo.PB.Proto.TroopInfo>());
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // World mini-map: the main window's map button lays the mini-map under the scene's WorldMap
    // object, marks the current spot and the castle, and shows its window alone; the resource
    // button shows the resource belts, and Back sends the camera to the spot it was opened from.
    [Fact]
    public void MiniWorldMapOpensFromTheMainWindowAndBackReturnsToTheSpot()
    {
        EngineLoop.Reset();
        SceneType was = OnMap();
        var set = Singleton<SetDataMgr>.Instance;
        var server = set.Servers;
        set.Servers = new SoltaTo.PB.Proto.GameServer { name = "K7" };
        var tiles = Singleton<TileGridDataMgr>.Instance;
        Vector2 castle = tiles.SelfCastlePos, centre = tiles.CurrentCenterPos;
        tiles.SelfCastlePos = new Vector2(600, 500);
        tiles.CurrentCenterPos = new Vector2(30, 40);
        Vector3 seen = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(tiles.CurrentCenterPos);
        Camera.main.transform.position = new Vector3(seen.x, seen.y, -10);
        var scene = new GameObject("WorldMap") { tag = "WorldMapTag" };
        var got = Transmitted(out var hear);
        try
        {
            AppFacade.Instance.SendNotification("ShowMainWindow");
            EngineLoop.RunFrame();
            Vector2 spot = tiles.CurrentCenterPos;   // the map's own update keeps it at the camera's centre tile
            Play.Click(Play.Window<MainWindow>(), "ContainerBottom/WorldMapBtn");
            EngineLoop.RunFrame();
            Assert.Contains("WorldMap Panel", Play.Windows());
            Assert.DoesNotContain("MainUI Panel", Play.Windows());
            var window = Play.Window<WorldMapWindow>();
            Assert.Equal(UIUtil.XLAT("KingDom") + ":K7", Text(window, "Top/Title/Label"));
            Transform map = scene.transform.GetChild(0);
            Assert.Equal(new[] { "CurPos(Clone)", "MyCastle(Clone)" }, map.Find("Icon").GetComponentsInChildren<SpriteRenderer>().Select(r => r.name));
            // A player in a union: the answer marks the union's leader and each member; no union castle.
            var union = new SoltaTo.PB.Proto.WorldMapInfoResp { unionLeader = new SoltaTo.PB.Proto.Position { x = 10, y = 20 }, unionCastle = new SoltaTo.PB.Proto.Position { x = -1, y = -1 } };
            union.unionMember.Add(new SoltaTo.PB.Proto.Position { x = 5, y = 6 });
            Play.Deliver(union);
            Assert.Equal(new[] { "CurPos(Clone)", "MyCastle(Clone)", "UnionLeader(Clone)", "UnionMember(Clone)" }, map.Find("Icon").GetComponentsInChildren<SpriteRenderer>().Select(r => r.name));
            Assert.Equal(UIUtil.XLAT("ResourceBelt01"), map.Find("Resource/Text1/Text").GetComponent<TextMesh>().text);

            Play.Click(window, "Bottom/ResourceButton");
            Assert.True(map.Find("Resource").gameObject.activeSelf);
            Assert.False(window.transform.Find("Bottom/ResourceButton/Stop").gameObject.activeSelf);
            Play.Click(window, "Top/BackButton");
            Assert.Equal(new[] { spot }, got);
            Assert.False(map);
            Assert.Contains("MainUI Panel", Play.Windows());
        }
        finally
        {
            Singleton<GlobalEventMgr>.Instance.RemoveListener("GlobalTransmitCoordinate", hear);
            tiles.SelfCastlePos = castle; tiles.CurrentCenterPos = centre; set.Servers = server;
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // Attacking a monster: with less stamina than the monster costs, Start in the march window
    // says so in a toast and the window closes.
    [Fact]
    public void MonsterAttackWithoutEnoughStaminaIsRefusedWithAToast()
    {
        EngineLoop.Reset();
        Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Clear();
        SceneType was = OnMap();
        new GameObject("MapEntityRoot");
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 30003, Name = "Wolf", Model = "Wolf", Type = 3, lv = 1, Range = 1 });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
        var monsters = new SoltaTo.PB.Table.MonsterData();
        monsters.monsterPB.Add(new SoltaTo.PB.Table.MonsterPB { ID = 30003, Type = 3, Enargy = 5 });
        Play.UseTable<SoltaTo.PB.Table.MonsterTable>().LoadTable(monsters);
        int stamina = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.LordPhysical);
        SoltaTo.PB.Proto.QueryBagResp Stamina(int count) => new SoltaTo.PB.Proto.QueryBagResp { pos_type = 2,
            items = { new SoltaTo.PB.Proto.ItemsField { item_id = (int)ItemBaseType.LordPhysical, count = count } } };
        Play.Deliver(Stamina(4));
        Singleton<MapTileDataJsonLoader>.Instance.LoadMapData(null);   // as the start's loading leaves it
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 101, Name = "Pikeman", Type = 1, Lv = 1, SpeedSer = 2 });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        var before = Singleton<ServerDataMgr>.Instance.GetSoldierInfoLst();
        var home = new SoltaTo.PB.Proto.SoldiersPush();
        home.city_soldiers.Add(new SoltaTo.PB.Proto.SoldierInfo { id = 5, cfg_id = 101, num = 40, soldier_state = SoltaTo.PB.Proto.SoldierInfo.Soldier_State.FLAG });
        Play.Deliver(home);
        try
        {
            Vector3 seen = CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(40, 50));
            Camera.main.transform.position = new Vector3(seen.x, seen.y, -10);
            var view = new SoltaTo.PB.Proto.UpdateViewResp();
            view.entitys.Add(new SoltaTo.PB.Proto.MapEntity { id = 9, type = SoltaTo.PB.Table.WorldType.WorldMonster, cfg_id = 30003, pos = new SoltaTo.PB.Proto.Position { x = 40, y = 50 } });
            Play.Deliver(view);
            EngineLoop.RunFrame();
            EngineLoop.RunFrame();
            Singleton<TileGridDataMgr>.Instance.CurrentClickTile = new Vector2(40, 50);
            Assert.Equal(3, Singleton<TileGridDataMgr>.Instance.CurrentClickTileData.Type);

            AppFacade.Instance.SendNotification("ShowMarchWindow", MarchWindowType.None);
            EngineLoop.RunFrame();
            EngineLoop.RunFrame();
            Play.Click(Play.Window<SoltaTo.Map.UI.MarchWindow>(), "ButtonContainer/SpriteConResBG/ButtonStartMarch");
            Assert.Null(Play.Window<SoltaTo.Map.UI.MarchWindow>());
            for (int i = 0; i < 10; i++) EngineLoop.RunFrame();
            Assert.Contains(UIUtil.XLAT("NotEnoughStamina"), GameObject.Find("UI Root").GetComponentsInChildren<UILabel>().Select(l => l.text));
        }
        finally
        {
            Play.Deliver(Stamina(stamina));
            Singleton<ServerDataMgr>.Instance.UpdateSoliderInfoLst(before);
            Singleton<MapEntityMgr>.Instance.OnDestroy();
            Singleton<MapMarchDataCenter>.Instance.Clear();
            Play.DropTable<SoltaTo.PB.Table.WorldTable>(); Play.DropTable<SoltaTo.PB.Table.MonsterTable>(); Play.DropTable<SoltaTo.PB.Table.SoldierTable>();
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }
}
