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
    static SoltaTo.PB.Proto.MapLabel Mark(string name, int type, int x, int y) =>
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
    // The search starts from the main window's button on the world map; the answer hides the
    // spinner, shows the main window again and points the arrow at the tile found.
    [Fact]
    public void SearchFromTheMainWindowAsksTheServerAndPointsTheArrowAtTheFind()
    {
        EngineLoop.Reset();
        var scene = Singleton<SceneMgr>.Instance;
        SceneType was = scene.CurrSceneType;
        scene.CurrSceneType = SceneType.Map;
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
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
        finally { scene.CurrSceneType = was; }
    }
}
