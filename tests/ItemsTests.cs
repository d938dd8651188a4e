/*
 * Drives the item, shop, task, event, rank and gift features through the PureMVC facade the way
 * the running game does. Each test loads its own config rows through Play.UseTable and feeds
 * server answers through Play.Deliver. Window tests then send the notification that opens a
 * window, step frames with EngineLoop.RunFrame, and read labels or click buttons by transform
 * path. Data centres, tables, listeners and the facade are shared singletons, so most tests start
 * with EngineLoop.Reset and, in finally, drop the tables they loaded, forget their listeners and
 * undo singleton fields they changed. Other tests call the data centres directly to pin their
 * rules.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using PureMVC.Interfaces;
using PureMVC.Patterns.Mediator;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using UnityEngine;
using Xunit;

// Items, shop, tasks, events and ranks: each job's window opened as the program opens it, the
// server's answers handed to the proxies' handlers as NetMgr would, clicks on the window's buttons,
// and the rules of the data centres those answers fill.
public class ItemsTests : System.IDisposable
{
    // The windows close as a scene change closes them, so their mediators let them go (and their
    // timer handlers with them).
    public void Dispose()
    {
        // xUnit builds a new ItemsTests for each test and disposes it afterwards, so every test
        // ends with the UI emptied, even when one of its asserts has thrown.
        Singleton<UIMgr>.Instance.CloseAll();
    }

    /// <summary>
    /// Builds one row of RankChartInfoResp. The type is a board id, a LordRankType or RankInfoType
    /// value cast to int. The ranking is the server's place, which GetRank shows one higher (0
    /// becomes 1); -1 means not ranked.
    /// </summary>
    static RankInfoPack Info(int type, int ranking)
    {
        return new RankInfoPack { type = type, ranking = ranking };
    }

    [Fact]
    public void RankInfoGivesOneBasedPlacesAndKeepsUnranked()
    {
        // What RankProxy hands on from RankChartInfoResp; a later answer overwrites only its types.
        var rank = new RankDataCenter();
        // The first answer fills three boards: LordPower at place 0, LordLv unranked at -1, and
        // the alliance UnionPower board at 41.
        var resp = new RankChartInfoResp();
        resp.rank_info_lst.Add(Info((int)LordRankType.LordPower, 0));
        resp.rank_info_lst.Add(Info((int)LordRankType.LordLv, -1));
        resp.rank_info_lst.Add(Info((int)RankInfoType.UnionPower, 41));
        // UpdateRankInfo stores each row under its type, so a row for a board already stored
        // overwrites that board's value.
        rank.UpdateRankInfo(resp);
        var later = new RankChartInfoResp();
        later.rank_info_lst.Add(Info((int)LordRankType.LordPower, 4));
        // This later answer names only LordPower. LordLv and UnionPower keep what the first answer
        // gave rather than being cleared.
        rank.UpdateRankInfo(later);

        // The stored 4 from the later answer reads as 5. The first answer's 0 for this board is
        // gone.
        Assert.Equal(5, rank.GetRank((int)LordRankType.LordPower));
        // -1 is not shifted to 0, so an unranked board cannot be mistaken for first place.
        Assert.Equal(-1, rank.GetRank((int)LordRankType.LordLv));
        // RankMainWindow reads the alliance boards under 5 and 6.
        Assert.Equal(42, rank.GetRank(5));
        // No answer named LordCastle, so it has no entry and no default. The dictionary lookup
        // behind GetRank throws.
        Assert.Throws<KeyNotFoundException>(() => rank.GetRank((int)LordRankType.LordCastle));
    }

    [Fact]
    public void RankBoardsReplaceTheirRowsAndCountByTheBoardShown()
    {
        // A fresh RankDataCenter rather than the singleton, so boards left by other tests cannot
        // change the counts read here.
        var rank = new RankDataCenter();
        // self_rank is the viewer's own place on the lord board, carried next to the board's rows.
        var lords = new RankChartLordResp { self_rank = 2 };
        lords.rank_lst.Add(new LordRankPack { ranking = 1, player_name = "Ash", val = 900 });
        lords.rank_lst.Add(new LordRankPack { ranking = 2, player_name = "Birch", val = 800 });
        // Rows are kept per board. Adapting the alliance board next leaves these two lord rows in
        // place.
        rank.AdaptLordRank(lords);
        var unions = new RankChartUnionResp { union_rank = 0 };
        unions.rank_lst.Add(new UnionRankPack { ranking = 1, union_name = "Oak" });
        rank.AdaptUnionRank(unions);

        // GetDataCount and the index readers follow rankState, not the board adapted last, so the
        // state is set before each count.
        rank.rankState = RankState.Lord;
        Assert.Equal(2, rank.GetDataCount());
        // Index 2 returns the second row, the one ranked 2. The readers start from 1, not 0.
        Assert.Equal("Birch", rank.GetLordRankDataByIndex(2).PlayerName);
        rank.rankState = RankState.Union;
        // The alliance board holds its one row while the lord board still holds two, which shows
        // the boards are stored apart.
        Assert.Equal(1, rank.GetDataCount());
        Assert.Equal("Oak", rank.GetUnionRankDataByIndex(1).UnionName);
        // The last board read sets the viewer's own rank.
        Assert.Equal(0, rank.rank);

        // An answer with no rows replaces the lord board's two rows instead of adding to them, and
        // its self_rank of -1 is read last.
        rank.AdaptLordRank(new RankChartLordResp { self_rank = -1 });
        // rankState is set back to Lord after the alliance reads above, since the count follows
        // the state and not the answer just adapted.
        rank.rankState = RankState.Lord;
        // The board emptied by the rowless answer counts 0.
        Assert.Equal(0, rank.GetDataCount());
    }

    [Fact]
    public void DailyTaskBoxesReadClaimedUntilTheServerListsThem()
    {
        // A fresh DailyTaskDataCenter, so box states and task counts left by the window tests do
        // not leak in.
        var daily = new DailyTaskDataCenter();
        // Before any server list, a box the centre has never heard of reads as claimed.
        Assert.True(daily.GetBoxState(1));
        // ResetBoxState loads the server's list: box 1 unclaimed (false), box 2 claimed (true).
        daily.ResetBoxState(new List<BoxState> { new BoxState { box_id = 1, state = false }, new BoxState { box_id = 2, state = true } });
        // Box 1 now reads from the list, so it is no longer reported claimed.
        Assert.False(daily.GetBoxState(1));
        // UpdateBoxState marks a box claimed. Box 9 was never listed, and the call on it does not
        // throw.
        daily.UpdateBoxState(1);
        daily.UpdateBoxState(9);
        // Box 1 went from false to true through UpdateBoxState alone.
        Assert.True(daily.GetBoxState(1));
        // Box 9 reads true after the update, as an unknown box did before.
        Assert.True(daily.GetBoxState(9));

        // ResetData keys each finished_num by task_id, so task 7 has 3 done.
        daily.ResetData(new List<DailyTaskItem> { new DailyTaskItem { task_id = 7, finished_num = 3 } });
        Assert.Equal(3, daily.GetDicData(7));
        // A second ResetData replaces the whole set rather than merging into it.
        daily.ResetData(new List<DailyTaskItem> { new DailyTaskItem { task_id = 8, finished_num = 1 } });
        // Task 7 is gone after the replacement, and GetDicData answers 0 for a task it does not
        // hold instead of throwing.
        Assert.Equal(0, daily.GetDicData(7));
        // A list that repeats an id it already holds is refused.
        Assert.Throws<System.ArgumentException>(() => daily.UpdateItems(new List<DailyTaskItem> { new DailyTaskItem { task_id = 8, finished_num = 2 } }));
    }

    [Fact]
    public void WishTreeCountsFollowEachUseAnswer()
    {
        // A fresh WishTreeDataMgr, so no earlier counts are present.
        var wish = new WishTreeDataMgr();
        // The list answer carries three counts plus per-item lists of gold uses and clicks.
        var list = new WishTreeListResp { remain_free_num = 2, remain_prop_num = 3, remain_total_num = 9 };
        list.useGoldInfo.Add(new WishTreeItemNum { item_id = 1100001, num = 1 });
        list.itemClickInfo.Add(new WishTreeItemNum { item_id = 1100001, num = 4 });
        // InitWishTreeData stores the three counts and fills the two per-item tables from the
        // lists.
        wish.InitWishTreeData(list);
        // FreeNum adds the free and prop counts: 2 + 3 = 5. remain_total_num, 9, is kept apart.
        Assert.Equal(5, wish.FreeNum);

        // A use answer carries a single WishTreeItemNum for gold use and one for clicks, not
        // lists, each with its own item id.
        wish.UpdateWishTreeData(new UseWishTreeItemResp
        {
            remain_free_num = 1,
            remain_prop_num = 3,
            remain_total_num = 8,
            useGoldInfo = new WishTreeItemNum { item_id = 1100001, num = 2 },
            itemClickInfo = new WishTreeItemNum { item_id = 1100002, num = 1 },
        });
        // From the use answer: 1 free + 3 prop = 4.
        Assert.Equal(4, wish.FreeNum);
        // RemainTotalNum takes the answer's 8 as it stands.
        Assert.Equal(8, wish.RemainTotalNum);
        // The gold-use count for 1100001 becomes the answer's 2. It replaces the earlier 1 rather
        // than adding to it.
        Assert.Equal(2, wish.GetUseGoldNumData(1100001));
        // The click entry in the answer was for 1100002, so 1100001 keeps the 4 it got from the
        // list.
        Assert.Equal(4, wish.GetItemClickNumData(1100001));
        // An item the list never named gets an entry of its own from the use answer.
        Assert.Equal(1, wish.GetItemClickNumData(1100002));   // an item that the list did not name
    }

    [Fact]
    public void DailyTaskClaimAnswerMarksTheRequestedBoxAndShowsTheRewards()
    {
        // Reset destroys what earlier tests left in the scene, so only this test's windows react
        // to the claim.
        UnityEngine.EngineLoop.Reset();
        // The registered DailyTaskProxy instance is fetched because its private field is set by
        // reflection below.
        object proxy = AppFacade.Instance.RetrieveProxy("DailyTaskProxy");
        // Records the reward popup request and the box button refresh that the claim handler
        // sends, in the order sent.
        var heard = Play.Listen("ShowBagRewardItemWindow", "update_box_btn_state");
        try
        {
            // Box 1 starts unclaimed, so the handler's change to claimed can be seen.
            Singleton<DailyTaskDataCenter>.Instance.ResetBoxState(new List<BoxState> { new BoxState { box_id = 1, state = false } });
            // The claim answer names no box; the id of the request sent is the one marked.
            typeof(DailyTaskProxy).GetField("rewardID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(proxy, 1);
            // The claim answer carries only the rewarded items, here 5 of 1100001.
            var claim = new RecvDailyTaskRewardResp();
            claim.item.Add(new ItemsField { item_id = 1100001, count = 5 });
            // Delivered as the network layer would hand it on. The proxy marks the box whose id it
            // holds in rewardID, then notifies.
            Play.Deliver(claim);
            // Box 1, the id set in rewardID, is now claimed, though the answer named no box.
            Assert.True(Singleton<DailyTaskDataCenter>.Instance.GetBoxState(1));
            // The popup request comes before the box button refresh.
            Assert.Equal(new[] { "ShowBagRewardItemWindow", "update_box_btn_state" }, heard.Got);
            // The popup's body is the answer's own item list object, not a new list built from it.
            Assert.Same(claim.item, heard.Body);
        }
        finally { Play.Forget(heard); }
    }

    [Fact]
    public void MonthCardBoughtThenDrawnCountsADayOffAndIsNoLongerClaimable()
    {
        UnityEngine.EngineLoop.Reset();
        // The singleton is used because the proxy's month card handlers write to it.
        var gifts = Singleton<GiftBagDataMgr>.Instance;
        // drawGift holds the month card under its window id from WindowID.GiftBagWindowId. The
        // card's GiftBagType is only the grade table key.
        int card = (int)WindowID.GiftBagWindowId.MonthCardWindow;
        // UpdateMonthCardInfo reads the card's Importance from GiftGradeTable, as loaded at start.
        var rows = new SoltaTo.PB.Table.GiftGradeData();
        // One grade row for the card is enough. Its Importance 3 is the value UpdateMonthCardInfo
        // looks up.
        rows.giftGradePB.Add(new SoltaTo.PB.Table.GiftGradePB { ID = (int)GiftBagType.MonthCard, Importance = 3 });
        Play.UseTable<SoltaTo.PB.Table.GiftGradeTable>().LoadTable(rows);
        // Both answers' notifications are recorded, so their order can be checked.
        var heard = Play.Listen("draw_month_card_resp", "buy_month_card_resp");
        try
        {
            // The buy answer carries no fields. Buying alone sets 30 remaining days and lists the
            // card as claimable.
            Play.Deliver(new BuyMonthCardResp());
            Assert.Equal(30, gifts.monthCardInfo.remainingDays);
            Assert.Contains(card, gifts.drawGift);

            // Claiming takes one day off, 30 to 29, sets isDraw to 1 and stores the answer's
            // nextTime of 86400.
            Play.Deliver(new DrawMonthCardResp { isBuy = 1, nextTime = 86400 });
            Assert.Equal(29, gifts.monthCardInfo.remainingDays);
            Assert.Equal(1, gifts.monthCardInfo.isDraw);
            Assert.Equal(86400, gifts.monthCardInfo.nextTime);
            // A drawn card leaves drawGift, so the gift list stops offering it as claimable.
            Assert.DoesNotContain(card, gifts.drawGift);
            // The notifications follow the order of the answers: buy first, then draw.
            Assert.Equal(new[] { "buy_month_card_resp", "draw_month_card_resp" }, heard.Got);
        }
        finally
        {
            Play.Forget(heard);
            // The grade table is dropped so later tests load grades of their own.
            Play.DropTable<SoltaTo.PB.Table.GiftGradeTable>();
        }
    }

    /// <summary>
    /// Counts the T components under a window. GetComponentsInChildren without its includeInactive
    /// flag skips inactive objects, so hidden pooled rows are not counted.
    /// </summary>
    static int Rows<T>(Component window) where T : Component
    {
        return window.GetComponentsInChildren<T>().Length;
    }

    [Fact]
    public void TaskListOpensTheTaskWindowAndTheMainTaskOpensItsDetail()
    {
        EngineLoop.Reset();
        var rows = new TaskData();
        // Task 101 has Type 1 and is the main task, with a long Note for its detail. Task 201 is a
        // side task of Type 2.
        rows.taskPB.Add(new TaskPB { ID = 101, Type = 1, ShortNote = "BuildFarm", Note = "Farms feed troops" });
        rows.taskPB.Add(new TaskPB { ID = 201, Type = 2, ShortNote = "TrainTroops" });
        Play.UseTable<TaskTable>().LoadTable(rows);
        try
        {
            // The task window is asked for first. It is read only after the list answer and a
            // frame have run.
            AppFacade.Instance.SendNotification("show_task_main_wnd");
            var list = new TaskListResp();
            // times 7 exceeds max_times 5, and the window shows 5/5, so progress is capped at the
            // maximum.
            list.items.Add(new Task { cfg_id = 101, times = 7, max_times = 5, state = Task.TaskState.FINISHED });
            list.items.Add(new Task { cfg_id = 201, times = 1, max_times = 4 });
            Play.Deliver(list);
            // One frame lets the window build from the list before its labels are read.
            EngineLoop.RunFrame();
            var main = Play.Window<TaskMainWnd>();
            // The middle button shows the main task's ShortNote.
            Assert.Equal("BuildFarm", Play.Text(main, "middleBtn/taskDescLbl"));
            Assert.Equal("[b]5/5[-]", Play.Text(main, "middleBtn/progressBar/progressLbl"));
            // A finished main task shows its claim button in the middle button.
            Assert.True(main.transform.Find("middleBtn/recvRewardBtn").gameObject.activeSelf);
            // The LoopTool lists one row: only side task 201. The main task sits in the middle
            // button instead of the list.
            Assert.Equal(1, main.GetComponentInChildren<LoopTool>().maxCount);

            // Clicking the middle button opens the main task's detail window.
            Play.Click(main, "middleBtn");
            var detail = Play.Window<TaskDetailWnd>();
            // The detail's title label takes ShortNote and its description takes Note, two
            // different fields of the same row.
            Assert.Equal("BuildFarm", Play.Text(detail, "bgSpr/containerTop/taskNoteLbl"));
            Assert.Equal("Farms feed troops", Play.Text(detail, "bgSpr/containerTop/taskDescLbl"));
        }
        finally
        {
            // The data centre's IsOpenWnd flag is cleared by hand so that later tests start with
            // it false.
            Singleton<TaskDataCenter>.Instance.IsOpenWnd = false;
            Play.DropTable<TaskTable>();
        }
    }

    /// <summary>
    /// Loads the item table with the given rows first, followed by three items used across the
    /// tests. 1100001 Food and 1100002 Wood are bag items with PosType 1 and PkgType 1, sorted 1
    /// and 2, and Wood is sold under shop id 7. 1100005 Gold has no bag position and is the price
    /// item of most goods. The loaded table is returned.
    /// </summary>
    static ItemTable UseItems(params ItemPB[] more)
    {
        var items = new ItemData();
        items.itemPB.AddRange(more);
        items.itemPB.Add(new ItemPB { ID = 1100001, Name = "Food", Icon = "item_food", Quality = 1, Type = 1, Subtypes = 1101, PosType = 1, PkgType = 1, Sort = 1 });
        items.itemPB.Add(new ItemPB { ID = 1100002, Name = "Wood", Icon = "item_wood", Quality = 1, Type = 1, Subtypes = 1102, PosType = 1, PkgType = 1, Sort = 2, ShopID = 7 });
        items.itemPB.Add(new ItemPB { ID = 1100005, Name = "Gold", Icon = "item_gold", Quality = 5, Type = 1, Subtypes = 1100 });
        ItemTable table = Play.UseTable<ItemTable>();
        table.LoadTable(items);
        return table;
    }

    /// <summary>
    /// Loads the items and the daily task and box tables. Task 1, Hunt, needs 5 and gives 2 points
    /// each time; task 2, Gather, needs 3 and gives 4. Box 1 opens at 20 points and gives id,count
    /// pairs split by |: 5 Food and 2 Wood.
    /// </summary>
    static void UseDailyTables()
    {
        UseItems();
        var tasks = new DailyTaskData();
        tasks.dailyTaskPB.Add(new DailyTaskPB { ID = 1, Name = "Hunt", Num = 5, SinglePoints = 2, TaskNote = "Hunt monsters" });
        tasks.dailyTaskPB.Add(new DailyTaskPB { ID = 2, Name = "Gather", Num = 3, SinglePoints = 4 });
        Play.UseTable<DailyTaskTable>().LoadTable(tasks);
        var boxes = new DailyTaskRewardData();
        boxes.dailyTaskRewardPB.Add(new DailyTaskRewardPB { ID = 1, Level = 1, Points = 20, BoxID = 1, Reward = "1100001,5|1100002,2" });
        Play.UseTable<DailyTaskRewardTable>().LoadTable(boxes);
    }

    /// <summary>
    /// Drops all three tables that UseDailyTables loaded, the item table included.
    /// </summary>
    static void DropDailyTables()
    {
        Play.DropTable<DailyTaskTable>();
        Play.DropTable<DailyTaskRewardTable>();
        Play.DropTable<ItemTable>();
    }

    [Fact]
    public void DailyTaskListOpensTheWindowAndARowOpensTheTaskDetail()
    {
        EngineLoop.Reset();
        UseDailyTables();
        try
        {
            // The daily task window's own notification. The list answer delivered next fills it.
            AppFacade.Instance.SendNotification("meirirenwu");
            // total_score 10 ends up at the end of the score label.
            var list = new DailyTaskListResp { total_score = 10 };
            list.item.Add(new DailyTaskItem { task_id = 1, finished_num = 2 });
            Play.Deliver(list);
            EngineLoop.RunFrame();
            var window = Play.Window<DailyTaskWindow>();
            // Only the end of the label is checked because the score follows other text in it.
            Assert.EndsWith("10", Play.Text(window, "Middle/scoreLbl"));
            // The first box node shows its Points value, 20, from the reward table.
            Assert.Equal("20", Play.Text(window, "Middle/ProgressScrollview/taskProgress/node1/Sprite/Label"));
            ItemDailyTask[] rows = window.GetComponentsInChildren<ItemDailyTask>();
            // Task 2 is not in the answer, yet there are two rows: the rows come from the task
            // table and the progress from the answer.
            Assert.Equal(2, rows.Length);
            // Task 1 has 2 done of its table Num of 5.
            Assert.Equal("2/5", Play.Text(rows[0], "progressBar/progressLbl"));

            // An empty path clicks the row's own object.
            Play.Click(rows[0], "");
            var detail = Play.Window<DailyTaskDetailWindow>();
            // The detail opens on the clicked row's task and shows its table Name.
            Assert.Equal("Hunt", Play.Text(detail, "BgTex/TitleLbl"));
        }
        finally { DropDailyTables(); }
    }

    [Fact]
    public void DailyBoxDetailShowsTheRewardsAndItsClaimMarksTheBox()
    {
        EngineLoop.Reset();
        UseDailyTables();
        var daily = Singleton<DailyTaskDataCenter>.Instance;
        // Box 1 starts unclaimed.
        daily.ResetBoxState(new List<BoxState> { new BoxState { box_id = 1, state = false } });
        // 30 points is past the box's 20, so the box can be claimed.
        daily.UpdateTotalScore(30);
        var heard = Play.Listen("ShowBagRewardItemWindow");
        try
        {
            // The box detail is opened with the level-1 row of the reward table as its body.
            AppFacade.Instance.SendNotification("show_box_reward_detail_window", TableDataMgr.GetTable<DailyTaskRewardTable>().GetDataByLevel(1)[0]);
            var window = Play.Window<BoxRewardDetailWindow>();
            // Two reward cells, one for each id,count pair in the box's Reward string.
            Assert.Equal(2, Rows<BoxRewardItem>(window));
            // The claim button sends the claim and closes the window at once, before any answer
            // arrives.
            Play.Click(window, "RecRewardBtn");
            Assert.Null(Play.Window<BoxRewardDetailWindow>());

            var claim = new RecvDailyTaskRewardResp();
            claim.item.Add(new ItemsField { item_id = 1100001, count = 5 });
            // No rewardID is set by hand here, so marking box 1 shows that the window's claim told
            // the proxy which box was asked for.
            Play.Deliver(claim);
            Assert.True(daily.GetBoxState(1));
            // The popup's body is the answer's own item list.
            Assert.Same(claim.item, heard.Body);
        }
        finally { Play.Forget(heard); DropDailyTables(); }
    }

    /// <summary>
    /// Keeps only the bag's BlockView cells that hold an item. Cells with null data are the empty
    /// slots that pad a row out to five.
    /// </summary>
    static BlockView[] Held(Component window)
    {
        return System.Array.FindAll(window.GetComponentsInChildren<BlockView>(), b => b.data != null);
    }

    [Fact]
    public void BagShowsTheHeldItemsAndOneIsUsedFromItsTips()
    {
        EngineLoop.Reset();
        UseItems();
        // As the login answer does before the bag is asked for.
        Singleton<BagMgr>.Instance.Init();
        try
        {
            // pos_type 1 is the store the bag shows. Answers for other stores leave it unchanged,
            // as BagShowsTheTabsHeldItemsInSortOrderFiveToARow shows.
            var bag = new QueryBagResp { pos_type = 1 };
            bag.items.Add(new ItemsField { item_id = 1100001, count = 3 });
            bag.items.Add(new ItemsField { item_id = 1100002, count = 2 });
            Play.Deliver(bag);
            // The bag and the shop share one main window, which opens on the bag tab.
            AppFacade.Instance.SendNotification("OpenBagShopMainWindow");
            EngineLoop.RunFrame();
            var window = Play.Window<BagWindow>();
            BlockView[] held = Held(window);
            // Two cells hold items: Food and Wood.
            Assert.Equal(2, held.Length);
            // The first cell is Food with 3, in bold markup.
            Assert.Equal("[b]3[-]", Play.Text(held[0], "CountBg/CountLab"));

            // Clicking a cell shows its tips inside the bag's own scroll table, not as a separate
            // window.
            Play.Click(held[0], "");
            // The tips panel's path under the bag window, used for its name label and its use
            // button.
            const string tips = "scrollViewBg/scrollView/table/BagItemTips2/di/";
            Assert.Equal("[b]Food[-]", Play.Text(window, tips + "itemName"));
            // The use button opens the bag's use window, which exists only after the next frame.
            Play.Click(window, tips + "useBtn");
            EngineLoop.RunFrame();
            var use = Play.Window<BagUseItemWindow>();
            Assert.Equal("Food", Play.Text(use, "nameLab"));
            // The use window's button sends the use and closes the window without waiting for an
            // answer.
            Play.Click(use, "useBtn");
            Assert.Null(Play.Window<BagUseItemWindow>());

            // The server takes the used item off with a push of the change.
            var push = new UpdateIncItemPush();
            // Counts in this push are changes, not totals, so -1 takes Food from 3 to 2.
            push.items.Add(new ItemsField { item_id = 1100001, count = -1 });
            Play.Deliver(push);
            // Held is called again because the cells are refreshed from the bag data once the push
            // arrives.
            Assert.Equal("[b]2[-]", Play.Text(Held(window)[0], "CountBg/CountLab"));
        }
        finally { Play.DropTable<ItemTable>(); }
    }

    // ShopDataCenter builds its tab lists once, from the tables as they stand.
    static void ForgetShopLists()
    {
        // shopDic is private, so it is reached by reflection and cleared. The next Init then
        // rebuilds the tab lists from the shop table the test has just loaded. Tests call this
        // again in finally so later tests do not see these goods.
        var lists = (IDictionary)typeof(ShopDataCenter).GetField("shopDic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Singleton<ShopDataCenter>.Instance);
        lists.Clear();
    }

    [Fact]
    public void ShopTabListsTheGoodsAndTheBuyWindowSendsThePurchase()
    {
        EngineLoop.Reset();
        UseItems();
        var goods = new ShopData();
        // One good, Wood, on the Supply tab for 50 Gold. Its ItemPB row names it through ShopID 7.
        goods.shopPB.Add(new ShopPB { ID = 7, Name = "Wood", SubType = (int)ShopShowType.Supply, Sold = 1, Sort = 1, NeedItem = new ItemField { ItemID = 1100005, Count = 50 } });
        Play.UseTable<ShopTable>().LoadTable(goods);
        ForgetShopLists();
        var heard = Play.Listen("buy_item_success_tips");
        try
        {
            var held = new QueryBagResp();
            // 120 Gold is enough for two at 50, so the buy label below is white.
            held.items.Add(new ItemsField { item_id = 1100005, count = 120 });
            Play.Deliver(held);
            AppFacade.Instance.SendNotification("OpenBagShopMainWindow");
            EngineLoop.RunFrame();
            var main = Play.Window<BagShopMainWindow>();
            // The right tab hides the bag panel and shows the shop panel.
            Play.Click(main, "TypeToggle/rightTab");
            Assert.False(main.transform.Find("BagWnd").gameObject.activeSelf);
            // The row is taken from the window's shopWnd field, not found by path.
            ShopItem row = main.shopWnd.GetComponentInChildren<ShopItem>();
            Assert.Equal("Wood", Play.Text(row, "Content/NameLabel"));
            Assert.Equal(Color.white, row.transform.Find("BuyButton/BuyLabel").GetComponent<UILabel>().color);

            // The row's buy button opens the buy window for that good.
            Play.Click(row, "BuyButton");
            var buy = Play.Window<ShopBuyItemWindow>();
            Assert.Equal("Wood", Play.Text(buy, "NameLabel"));
            // Buying sends the purchase and closes the window at once.
            Play.Click(buy, "BuyButton");
            Assert.Null(Play.Window<ShopBuyItemWindow>());

            // The buy answer wraps the items in a Reward. That inner list, not the answer, is what
            // the success notification carries.
            var bought = new BuyItemResp { reward = new Reward() };
            bought.reward.items.Add(new ItemsField { item_id = 1100002, count = 1 });
            Play.Deliver(bought);
            Assert.Same(bought.reward.items, heard.Body);
            // Closed by its button, so the bag mediator is back on the bag tab.
            Play.Click(main, "Top/CloseButton");
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
            // Cleared again so the tab lists built from this test's goods do not outlive it.
            ForgetShopLists();
        }
    }

    [Fact]
    public void RewardPopupFloatsTheKnownItemsAndClosesItselfAfterwards()
    {
        EngineLoop.Reset();
        UseItems();
        try
        {
            // Item 999 is not in the item table.
            var rewards = new List<ItemsField> { new ItemsField { item_id = 1100001, count = 5 }, new ItemsField { item_id = 999, count = 1 } };
            AppFacade.Instance.SendNotification("ShowBagRewardItemWindow", rewards);
            EngineLoop.RunFrame();
            var popup = Play.Window<BagCommomRewardWnd>();
            BagFloatItem[] floats = popup.transform.Find("root").GetComponentsInChildren<BagFloatItem>();
            // Only the known item floats. 999 is skipped rather than shown empty.
            Assert.Single(floats);
            // The float label shows the count signed and in bold: +5.
            Assert.Equal("[b]+5[-]", floats[0].GetComponent<UILabel>().text);
            // The four tween steps and the closing delay take under three seconds.
            for (int i = 0; i < 100; i++) EngineLoop.RunFrame();
            // The popup closed itself after the 100 frames, with no click.
            Assert.Null(Play.Window<BagCommomRewardWnd>());
        }
        finally { Play.DropTable<ItemTable>(); }
    }

    [Fact]
    public void BagFragmentOpensItsRecipeAndTheComposeIsSent()
    {
        EngineLoop.Reset();
        // Sword's recipe, in ComNeed, asks for 3 of 1100003.
        var sword = new ItemPB { ID = 1100004, Name = "Sword", Txt = "Sharp", Type = 1, ComNeed = new ItemList() };
        sword.ComNeed.Items.Add(new ItemField { ItemID = 1100003, Count = 3 });
        // The Shard is a bag item of Type 2. Sword is loaded into the table but not held.
        UseItems(new ItemPB { ID = 1100003, Name = "Shard", Type = 2, PosType = 1, PkgType = 1 }, sword);
        Singleton<BagMgr>.Instance.Init();
        try
        {
            var bag = new QueryBagResp { pos_type = 1 };
            // 7 Shards held.
            bag.items.Add(new ItemsField { item_id = 1100003, count = 7 });
            Play.Deliver(bag);
            AppFacade.Instance.SendNotification("OpenBagShopMainWindow");
            EngineLoop.RunFrame();
            var window = Play.Window<BagWindow>();
            // The only held cell is the Shard.
            Play.Click(Held(window)[0], "");
            // For a fragment, the use button in the tips opens the compose window instead of the
            // use window.
            Play.Click(window, "scrollViewBg/scrollView/table/BagItemTips2/di/useBtn");
            EngineLoop.RunFrame();

            var compose = Play.Window<BagComposeItemWindow>();
            Assert.Equal("Sword", Play.Text(compose, "nameLab"));
            // The recipe's needs, one cell for each ingredient in the Grid.
            BlockView[] needs = compose.transform.Find("needBg/NeedScrollView/Grid").GetComponentsInChildren<BlockView>();
            Assert.Single(needs);
            // The count reads held over needed, 7/3, with the held part wrapped in a colour tag.
            Assert.Equal("[28FF00FF]7[-]/3", Play.Text(needs[0], "CountBg/CountLab"));
            // The compose button sends the compose and closes the window at once.
            Play.Click(compose, "composeBtn");
            Assert.Null(Play.Window<BagComposeItemWindow>());
        }
        finally { Play.DropTable<ItemTable>(); }
    }

    [Fact]
    public void RankInfoOpensTheRankWindowAndABoardOpensItsDetail()
    {
        EngineLoop.Reset();
        // The rank window is asked for first. The info answer below fills its board buttons.
        AppFacade.Instance.SendNotification(RankNotifypublic.SHOW_RANK_MAIN_WIN);
        var info = new RankChartInfoResp();
        // Boards 1 to 6, each ranked at ten times its number, except LordLv, which is -1.
        for (int type = 1; type <= 6; type++)
            info.rank_info_lst.Add(Info(type, type == (int)RankInfoType.LordLv ? -1 : type * 10));
        Play.Deliver(info);
        EngineLoop.RunFrame();
        var main = Play.Window<RankMainWindow>();
        // Board 1, LordPower, stored 10, shows as 11.
        Assert.Equal("11", Play.Text(main, "Top/LordPowerRankBtn/StateBgSpr/StateLbl"));
        // Board 6 stored 60 and shows 61 on the alliance elimination button.
        Assert.Equal("61", Play.Text(main, "Top/UnionEliminateRankBtn/StateBgSpr/StateLbl"));
        // The unranked LordLv board shows the text GoldActivity_Txt05 instead of a number.
        Assert.Equal("GoldActivity_Txt05", Play.Text(main, "Top/LordLvRankBtn/StateBgSpr/StateLbl"));

        // A board button asks for that board. The lord answer delivered next opens the detail.
        Play.Click(main, "Top/LordPowerRankBtn");
        var lords = new RankChartLordResp { self_rank = 1 };
        lords.rank_lst.Add(new LordRankPack { ranking = 1, player_name = "Ash", val = 900 });
        lords.rank_lst.Add(new LordRankPack { ranking = 2, player_name = "Birch", val = 800 });
        Play.Deliver(lords);
        EngineLoop.RunFrame();
        var detail = Play.Window<RankDetailWindow>();
        Assert.Equal("LordPower", Play.Text(detail, "Top/NameLabel"));
        // Two RankItem rows, one for each row of the answer.
        Assert.Equal(2, Rows<RankItem>(detail));
        // The answer also fills the singleton RankDataCenter that the detail reads.
        Assert.Equal("Birch", Singleton<RankDataCenter>.Instance.GetLordRankDataByIndex(2).PlayerName);
    }

    // The gift list ranks each gift by its Importance in GiftGradeTable, as loaded at start.
    static void UseGiftGrades()
    {
        // One grade row for each GiftBagType, with the enum's name and an Importance equal to its
        // value. Gifts therefore rank in enum order.
        var rows = new GiftGradeData();
        foreach (GiftBagType type in System.Enum.GetValues(typeof(GiftBagType)))
            rows.giftGradePB.Add(new GiftGradePB { ID = (int)type, Name = type.ToString(), Importance = (int)type });
        Play.UseTable<GiftGradeTable>().LoadTable(rows);
    }

    [Fact]
    public void SignInListsTheSevenDaysAndTheDayClaimedShowsItsGift()
    {
        EngineLoop.Reset();
        // The object pools live for the whole run (DontDestroyOnLoad); Reset has destroyed them.
        Singleton<ResourceMgr>.Instance.Init();
        // The sign-in rows give Food, so the item table is needed for their cells.
        UseItems();
        var days = new SignInGiftData();
        // Only days 1 and 2 are in the table, each giving 100 times its day in Food.
        for (int day = 1; day <= 2; day++)
        {
            var row = new SignInGiftPB { ID = day, Day = "Day" + day, Gift = new KvList() };
            row.Gift.Kv.Add(new KvField { Key = 1100001, Value = 100 * day });
            days.signInGiftPB.Add(row);
        }
        Play.UseTable<SignInGiftTable>().LoadTable(days);
        UseGiftGrades();
        var heard = Play.Listen("ShowBagRewardItemWindow");
        try
        {
            // drawNum 1 with isDraw 0: one day claimed, and today not yet claimed.
            Play.Deliver(new SignInGiftPush { drawNum = 1, isDraw = 0 });
            AppFacade.Instance.SendNotification(GiftBagNotifyPublic.SHOW_SIGN_IN_WND);
            EngineLoop.RunFrame();
            SignInDayItem[] rows = Play.Window<SignInDayWindow>().GetComponentsInChildren<SignInDayItem>();
            // Seven rows, though the table holds only two days.
            Assert.Equal(7, rows.Length);
            // Day 1 is shown as received.
            Assert.Equal("HasBeenReceived", Play.Text(rows[0], "getBtn/getLbl"));
            // Day 2 is the one that can be received today.
            Assert.Equal("[b]Receive[-]", Play.Text(rows[1], "getBtn/getLbl"));
            // Day 2's gift is 200 Food, shown as X200.
            Assert.Equal("X200", Play.Text(rows[1], "GridItem/iconFrameSpr/CountBg/CountLab"));

            // The row's button sends the claim. The answer then moves drawNum to 2.
            Play.Click(rows[1], "getBtn");
            Play.Deliver(new SignInGiftDrawResp { drawNum = 2 });
            // The popup body is the day's gift as an item list.
            var gift = (List<ItemsField>)heard.Body;
            // Day 2's 100 × 2 = 200 Food.
            Assert.Equal(200, gift[0].count);
            // The rows are drawn again from the pool, in the pool's order.
            rows = Play.Window<SignInDayWindow>().GetComponentsInChildren<SignInDayItem>();
            // Rows are found by their day label, since the rows drawn again come back in pool
            // order.
            SignInDayItem second = System.Array.Find(rows, r => Play.Text(r, "daySpr/dayLbl") == "[B]DAY2[-]");
            // Day 2 is now shown as received.
            Assert.Equal("HasBeenReceived", Play.Text(second, "getBtn/getLbl"));
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<SignInGiftTable>();
            Play.DropTable<ItemTable>();
            Play.DropTable<GiftGradeTable>();
        }
    }

    [Fact]
    public void RechargeGiftDetailShowsTheGiftAndTheServerAnswersItsPurchaseUnpaid()
    {
        // Starts a server for this test. The purchase below is really sent to it, and the sockets
        // are closed and the server stopped in finally.
        var server = Play.Serve();
        UseItems();
        var gifts = new RechargeGiftData();
        // Gift 3: two purchases allowed, 600 gold given, price 30 (was 60), and 500 Food in its
        // reward string.
        gifts.rechargeGiftPB.Add(new RechargeGiftPB { ID = 3, Num = 2, GetGold = 600, CurrentPrice = 30, OriginalPrice = 60, Discount = 50, GiftReward = "1100001,500" });
        Play.UseTable<RechargeGiftTable>().LoadTable(gifts);
        // Records the error code and any reward popup, to show which one the purchase produced.
        var heard = Play.Listen("NET_ERROR_CODE", "ShowBagRewardItemWindow");
        try
        {
            var list = new PayGiftListResp();
            // The gift listed as on offer from 0 to 86400.
            list.gift_items.Add(new GiftItem { id = 3, open_time = 0, end_time = 86400 });
            Play.Deliver(list);
            // The detail window opens on the gift id as its body.
            AppFacade.Instance.SendNotification(GlobalEvent.show_recharge_gift_detail_window, 3);
            var detail = Play.Window<RechargeGiftDetailWindow>();
            // The gold given by the gift, shown with a plus sign.
            Assert.Equal("+600", Play.Text(detail, "middleContainer/BgBottom/goldLbl"));
            // The current price, in bold with the currency sign.
            Assert.Equal("[b]￥30[-]", Play.Text(detail, "purchaseBtn/currentPrice"));
            // The first reward cell under the grid shows the 500 Food.
            Assert.Equal("X500", Play.Text(detail.transform.Find("ScrollView/uigrid").GetChild(0), "countLbl"));

            // The purchase button sends the purchase to the server.
            Play.Click(detail, "purchaseBtn");
            // Play.Until waits until the server's reply has produced a notification.
            Play.Until(() => heard.Got.Count > 0);
            // No payment is made: an error code comes back, no reward, the purchases left stay.
            Assert.Equal(new[] { "NET_ERROR_CODE" }, heard.Got);
            // Purchases left are still the table's Num, 2.
            Assert.Equal(2, Singleton<RechargeGiftDataCenter>.Instance.GetCurBuyNum(3));
        }
        finally
        {
            Play.Forget(heard);
            // The sockets are closed before the server stops.
            NetController.Instance.CloseAllSocket();
            server.Stop();
            Play.DropTable<RechargeGiftTable>();
            Play.DropTable<ItemTable>();
        }
    }

    // A gift that ends while its detail is open asks for the gift list once, not on every tick after.
    [Fact]
    public void RechargeGiftDetailAsksForTheListOnceWhenItsGiftEnds()
    {
        EngineLoop.Reset();
        UseItems();
        var gifts = new RechargeGiftData();
        gifts.rechargeGiftPB.Add(new RechargeGiftPB { ID = 4, Num = 1, GiftReward = "1100001,500" });
        Play.UseTable<RechargeGiftTable>().LoadTable(gifts);
        Singleton<TimeDataMgr>.Instance.Init();
        // The gift's window of time is set around the current server time.
        int now = Singleton<TimeDataMgr>.Instance.ServerTime;
        var asked = Play.Listen("show_child_gift");
        try
        {
            var list = new PayGiftListResp();
            // The gift ends one second from now, so it ends while its detail is open.
            list.gift_items.Add(new GiftItem { id = 4, open_time = now - 60, end_time = now + 1 });
            Play.Deliver(list);
            AppFacade.Instance.SendNotification(GlobalEvent.show_recharge_gift_detail_window, 4);
            // Waits for the first request for the gift list once the gift has ended.
            Play.Until(() => asked.Got.Count > 0);
            // 30 more frames let the detail's timer keep ticking past the end.
            for (int i = 0; i < 30; i++) EngineLoop.RunFrame();
            // Only one request was sent in all those frames.
            Assert.Single(asked.Got);
        }
        finally
        {
            Play.Forget(asked);
            Play.DropTable<RechargeGiftTable>();
            Play.DropTable<ItemTable>();
        }
    }

    static void UseActivityTables()
    {
        // The chests and bands give Food, so the item table is loaded with them.
        UseItems();
        var events = new ActivityData();
        foreach (int id in new[] { 1, 2 })
        {
            // Events 1 (GoldRush) and 2 (Hunt), each with a Priority equal to its id.
            var row = new ActivityDataPB { ID = id, Name = id == 1 ? "GoldRush" : "Hunt", Priority = id, Duration = new KvList() };
            row.Duration.Kv.Add(new KvField { Key = 1, Value = 2 });
            events.ActivityDataPB.Add(row);
        }
        Play.UseTable<ActivityDataTable>().LoadTable(events);
        var chests = new GoldActivityRewardData();
        for (int i = 1; i <= 3; i++)
        {
            // Chests 1001 to 1003 of Type 1 need 100, 200 and 300 points and give 10, 20 and 30
            // Food.
            var chest = new GoldActivityRewardPB { ID = 1000 + i, Name = "Chest" + i, Type = 1, RequiredPoint = 100 * i, Reward = new ItemList() };
            chest.Reward.Items.Add(new ItemField { ItemID = 1100001, Count = 10 * i });
            chests.goldActivityRewardPB.Add(chest);
        }
        // The rewards of the ranking's bands, by the places they span.
        for (int i = 0; i < 2; i++)
        {
            var band = new GoldActivityRewardPB { ID = 2001 + i, Type = (int)GoldActivityBoxType.RankingReward, Reward = new ItemList() };
            // RequiredRanking holds the first and last place of a band: 2001 spans 1 to 1, and
            // 2002 spans 2 to 5.
            band.RequiredRanking.AddRange(i == 0 ? new[] { 1, 1 } : new[] { 2, 5 });
            // 50 Food for the first band and 50 − 30 = 20 for the second.
            band.Reward.Items.Add(new ItemField { ItemID = 1100001, Count = 50 - 30 * i });
            chests.goldActivityRewardPB.Add(band);
        }
        Play.UseTable<GoldActivityRewardTable>().LoadTable(chests);
        var aims = new GoldActivityData();
        // One aim: Gather 5 times for 20 points.
        aims.goldActivityPB.Add(new GoldActivityPB { ID = 1, Desc = "Gather", Type = 1, TargetNumber = 5, TargetPoint = 20 });
        Play.UseTable<GoldActivityTable>().LoadTable(aims);
    }

    /// <summary>
    /// Drops the four tables that UseActivityTables loaded, the item table included.
    /// </summary>
    static void DropActivityTables()
    {
        Play.DropTable<ActivityDataTable>();
        Play.DropTable<GoldActivityRewardTable>();
        Play.DropTable<GoldActivityTable>();
        Play.DropTable<ItemTable>();
    }

    [Fact]
    public void ActivityCentreListsTheEventsAndARunningOneOpensTheGoldEvent()
    {
        EngineLoop.Reset();
        UseActivityTables();
        try
        {
            AppFacade.Instance.SendNotification(ActivityNotifyPublic.SHOW_ACTIVITY_CENTER_WIN);
            var list = new ActivityListResp();
            // Event 1 is running and event 2 is waiting. The field name satrt_time is as the
            // message defines it.
            list.start_activity_list.Add(new ActivityInfo { activity_id = 1, satrt_time = 100 });
            list.quiet_activity_list.Add(new ActivityInfo { activity_id = 2, satrt_time = 900 });
            Play.Deliver(list);
            var centre = Play.Window<ActivityCenterWindow>();
            ActivityItem[] rows = centre.GetComponentsInChildren<ActivityItem>();
            // One row for each event across both lists.
            Assert.Equal(2, rows.Length);
            // The running event is in bold with (Ongoing) after its name.
            Assert.Equal("[B]GoldRush(Ongoing)[-]", Play.Text(rows[0], "nameLbl"));
            // The waiting event has the text Activity_Txt01 after its name.
            Assert.Equal("Hunt(Activity_Txt01)", Play.Text(rows[1], "nameLbl"));

            // The running event's button opens the gold event window.
            Play.Click(rows[0], "activitySetBtn");
            Assert.NotNull(Play.Window<GoldActivityWindow>());
        }
        finally { DropActivityTables(); }
    }

    [Fact]
    public void GoldEventShowsTheScoreAndAReachedChestIsClaimed()
    {
        EngineLoop.Reset();
        UseActivityTables();
        var heard = Play.Listen("ShowBagRewardItemWindow");
        try
        {
            AppFacade.Instance.SendNotification(ActivityNotifyPublic.SHOW_GOLD_ACTIVITY_WIN);
            // 150 points is past chest 1's 100 and short of chest 2's 200.
            Play.Deliver(new GoldActivityResp { my_integral = 150, subactivity = 1 });
            var gold = Play.Window<GoldActivityContainer>();
            const string chest = "progress/jiantou01/treasureBox01";
            Assert.Equal("150", Play.Text(gold, "bottomBorderSpr/integralNumLbl"));
            // Chest 1 shows sprite _02, reached but not drawn.
            Assert.Equal("TY_HuoYueBXiang_02", gold.transform.Find(chest).GetComponent<UISprite>().spriteName);
            // Chest 2 shows sprite _01, not yet reached.
            Assert.Equal("TY_HuoYueBXiang_01", gold.transform.Find("progress/jiantou02/treasureBox02").GetComponent<UISprite>().spriteName);

            // Clicking a reached chest opens its award window.
            Play.Click(gold, chest);
            var award = Play.Window<BoxAwardShowWindow>();
            Assert.Equal("Chest1", Play.Text(award, "bgSpr/titleLbl"));
            // One reward cell for the chest's single Food entry.
            Assert.Single(award.GetComponentsInChildren<BoxShowItem>());
            Play.Click(award, "bgSpr/drawBtn");
            // The draw answer carries no items. The popup shows chest 1's table reward, 10 Food.
            Play.Deliver(new GoldActivityBoxDrawResp());
            Assert.Equal(10, ((List<ItemsField>)heard.Body)[0].count);
            // Once drawn, the chest shows sprite _03.
            Assert.Equal("TY_HuoYueBXiang_03", gold.transform.Find(chest).GetComponent<UISprite>().spriteName);
            // The award window closes on the next frame.
            EngineLoop.RunFrame();
            Assert.Null(Play.Window<BoxAwardShowWindow>());
        }
        finally { Play.Forget(heard); DropActivityTables(); }
    }

    [Fact]
    public void GoldEventRankingListsThePlayersAndItsRewardsWindowTheRankBands()
    {
        EngineLoop.Reset();
        UseActivityTables();
        try
        {
            AppFacade.Instance.SendNotification(ActivityNotifyPublic.SHOW_GOLD_ACTIVITY_WIN);
            // The gold event window is open before its ranking is asked for.
            Play.Deliver(new GoldActivityResp { my_integral = 40, subactivity = 1 });
            var window = Play.Window<GoldActivityWindow>();
            // The individual ranking button asks for the ranking, which the answer below fills.
            Play.Click(window, "bgTex/bodyContainer/indicidualRankBtn");
            var ranks = new GoldIntegralRankResp { integral_rank = 4, my_integral = 40 };
            // The rows arrive out of rank order: 4 before 1.
            ranks.rangk_info.Add(new GoldActivityInfo { rank = 4, name = "Me", integral = 40 });
            ranks.rangk_info.Add(new GoldActivityInfo { rank = 1, name = "Ash", integral = 90 });
            Play.Deliver(ranks);
            var ranking = Play.Window<GoldActivityContainer1>();
            DicidualRankItem[] rows = ranking.GetComponentsInChildren<DicidualRankItem>();
            // One row for each entry in the answer.
            Assert.Equal(2, rows.Length);
            // The row ranked 1 is shown first, though it came second in the answer.
            Assert.Equal("[b]Ash[-]", Play.Text(rows[0], "nameLbl"));
            // The viewer's own place, integral_rank 4, follows the title text.
            Assert.Equal("GoldActivity_Title05:4", Play.Text(ranking, "myRankBgSpr/myRankLbl1"));

            // The ranking's reward button opens the band rewards.
            Play.Click(ranking, "rewardBtn1");
            RankAwardItem[] awards = Play.Window<RankAwardWindow>().GetComponentsInChildren<RankAwardItem>();
            // Two bands: the two ranking rows of the reward table.
            Assert.Equal(2, awards.Length);
            // A band whose first and last places are the same shows one place: No.1.
            Assert.Equal("No.1", Play.Text(awards[0], "No1Spr/No1Lbl"));
            // A band spanning places shows them as a range: No.2-5.
            Assert.Equal("No.2-5", Play.Text(awards[1], "No1Spr/No1Lbl"));
            // The second band's 20 Food.
            Assert.Equal("20", Play.Text(awards[1], "Grid/boxShowitem/awardNumLbl"));
        }
        finally
        {
            // rankAward is a static field that outlives the window, so it is set back to
            // GoldActivityLogin for later tests.
            RankAwardMediator.rankAward = GoldActivityBoxType.GoldActivityLogin;
            DropActivityTables();
        }
    }

    [Fact]
    public void GiftListShowsTheGiftsAndTheMonthCardIsClaimedFromIt()
    {
        EngineLoop.Reset();
        UseItems();
        UseGiftGrades();
        var card = new MonthCardData();
        // The month card row gives 100 Gold as its reward.
        var cardRow = new MonthCardPB { ID = 1, Title = 30, Pic = 5, Reward = new KvList() };
        cardRow.Reward.Kv.Add(new KvField { Key = 1100005, Value = 100 });
        card.monthCardPB.Add(cardRow);
        Play.UseTable<MonthCardTable>().LoadTable(card);
        var gifts = Singleton<GiftBagDataMgr>.Instance;
        // giftInfo is cleared so only the gifts pushed below are listed.
        gifts.giftInfo.Clear();
        var heard = Play.Listen("ShowBagRewardItemWindow");
        try
        {
            // Sign-in with one day claimed and today claimed.
            Play.Deliver(new SignInGiftPush { drawNum = 1, isDraw = 1 });
            // A bought card, not claimed today, with 12 days left.
            Play.Deliver(new MonthCardPush { isBuy = 1, isDraw = 0, remainingDays = 12 });
            AppFacade.Instance.SendNotification(GiftBagNotifyPublic.SHOW_GIFT_BAG_MAIN_WND);
            GiftBagMainItem[] rows = Play.Window<GiftBagMainWindow>().GetComponentsInChildren<GiftBagMainItem>();
            // Two rows: the month card and the sign-in gift.
            Assert.Equal(2, rows.Length);
            // The month card's push ranks the gifts by importance.
            Assert.Equal("MonthCard", Play.Text(rows[0], "giftIconSpr/nameLbl"));
            // The sign-in row's name comes from its GiftBagType name in the grade table.
            Assert.Equal("SginGift", Play.Text(rows[1], "giftIconSpr/nameLbl"));

            // The month card row's button opens the card window.
            Play.Click(rows[0], "getBtn");
            var window = Play.Window<MonthCardWindow>();
            // The window shows the 12 days left.
            Assert.Equal("RemainingTime:12", Play.Text(window, "bgTex/goodsBgSpr/remainDayLbl"));
            // The card's 100 Gold reward cell.
            Assert.Equal("X100", Play.Text(window, "bgTex/goodsBgSpr/Grid/MonthCardItem/CountBg/CountLab"));
            // The claim button sends the draw. Its answer follows.
            Play.Click(window, "bgTex/inputBtn");
            Play.Deliver(new DrawMonthCardResp { isBuy = 1, nextTime = 86400 });
            // The popup shows the card's 100 Gold.
            Assert.Equal(100, ((List<ItemsField>)heard.Body)[0].count);
            // Claiming takes a day off: 12 to 11.
            Assert.Equal(11, gifts.monthCardInfo.remainingDays);
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<MonthCardTable>();
            Play.DropTable<GiftGradeTable>();
            Play.DropTable<ItemTable>();
        }
    }

    [Fact]
    public void NewcomerGiftListsItsDaysAndTheLastClaimEndsIt()
    {
        EngineLoop.Reset();
        Singleton<ResourceMgr>.Instance.Init();
        UseItems();
        UseGiftGrades();
        var days = new NewPlayerGiftData();
        for (int day = 1; day <= 7; day++)
        {
            // Seven days, each giving 10 times its day in Food.
            var row = new NewPlayerGiftPB { ID = day, Name = "Day" + day, Gift = new KvList() };
            row.Gift.Kv.Add(new KvField { Key = 1100001, Value = 10 * day });
            days.newPlayerGiftPB.Add(row);
        }
        Play.UseTable<NewPlayerGiftTable>().LoadTable(days);
        var gifts = Singleton<GiftBagDataMgr>.Instance;
        gifts.giftInfo.Clear();
        var heard = Play.Listen("ShowBagRewardItemWindow");
        try
        {
            // Shown, with six days claimed and today not yet claimed.
            Play.Deliver(new NewGiftBagPush { isShow = 1, drawNum = 6, isDraw = 0 });
            // A shown newcomer gift is added to giftInfo.
            Assert.True(gifts.giftInfo.ContainsKey((int)GiftBagType.NewGiftBag));
            AppFacade.Instance.SendNotification(GiftBagNotifyPublic.SHOW_NEW_GIFT_BAG_WND);
            EngineLoop.RunFrame();
            NewGiftBagItem[] rows = Play.Window<NewGiftBagWindow>().GetComponentsInChildren<NewGiftBagItem>();
            // One row for each of the seven days.
            Assert.Equal(7, rows.Length);
            NewGiftBagItem last = System.Array.Find(rows, r => Play.Text(r, "daySpr/dayLbl") == "[B]DAY7[-]");
            // Day 7 is the one that can be received.
            Assert.Equal("Receive", Play.Text(last, "getBtn/getLbl"));

            Play.Click(last, "getBtn");
            // The claim answer moves drawNum to 7.
            Play.Deliver(new NewGiftBagDrawResp { drawNum = 7 });
            // Day 7's 10 × 7 = 70 Food.
            Assert.Equal(70, ((List<ItemsField>)heard.Body)[0].count);
            // The seventh day ends the newcomer gift: its window closes and it leaves the gift list.
            EngineLoop.RunFrame();
            Assert.Null(Play.Window<NewGiftBagWindow>());
            Assert.False(gifts.giftInfo.ContainsKey((int)GiftBagType.NewGiftBag));
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<NewPlayerGiftTable>();
            Play.DropTable<GiftGradeTable>();
            Play.DropTable<ItemTable>();
        }
    }

    [Fact]
    public void OnlineGiftShowsItsRewardsAndItsClaimMovesToTheNextGift()
    {
        EngineLoop.Reset();
        Singleton<ResourceMgr>.Instance.Init();
        UseItems();
        UseGiftGrades();
        var online = new OnLineGiftData();
        for (int id = 1; id <= 2; id++)
        {
            // Gift 1 is due after 60 seconds online and gift 2 after 120.
            var row = new OnLineGiftPB { ID = id, Time = 60 * id, Gift = new KvList() };
            // Gift 1 gives 30 Food and gift 2 gives 60.
            row.Gift.Kv.Add(new KvField { Key = 1100001, Value = 30 * id });
            // Both gifts also give 20 Wood.
            row.Gift.Kv.Add(new KvField { Key = 1100002, Value = 20 });
            online.onLineGiftPB.Add(row);
        }
        Play.UseTable<OnLineGiftTable>().LoadTable(online);
        var heard = Play.Listen("ShowBagRewardItemWindow");
        try
        {
            // The gift's 60 seconds online ran out 40 seconds ago.
            Play.Deliver(new OnLineGiftResp { open_time = Singleton<TimeDataMgr>.Instance.ServerTime - 100, gift_id = 1 });
            AppFacade.Instance.SendNotification(GiftBagNotifyPublic.SHOW_ON_LINE_AWARD_WND);
            var window = Play.Window<OnLineAwardWindow>();
            OnLineAwardItem[] rewards = window.GetComponentsInChildren<OnLineAwardItem>();
            // Two reward cells for gift 1: Food and Wood.
            Assert.Equal(2, rewards.Length);
            // Gift 1's 30 Food.
            Assert.Equal("X30", Play.Text(rewards[0], "CountBg/CountLab"));
            // Its time is up, so the button offers the gift.
            Assert.Equal("[B]RECEIVE[-]", Play.Text(window, "bgSpr/getBtn/Label"));

            // The claim is sent. The answer names the next gift.
            Play.Click(window, "bgSpr/getBtn");
            Play.Deliver(new OnLineGiftDrawResp { gift_id = 2 });
            // The popup shows gift 1's 30 Food.
            Assert.Equal(30, ((List<ItemsField>)heard.Body)[0].count);
            // The answer's gift_id becomes the current online gift.
            Assert.Equal(2, Singleton<GiftBagDataMgr>.Instance.onLineGiftBagId);
            EngineLoop.RunFrame();
            // The window closes on the next frame.
            Assert.Null(Play.Window<OnLineAwardWindow>());
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<OnLineGiftTable>();
            Play.DropTable<GiftGradeTable>();
            Play.DropTable<ItemTable>();
        }
    }

    // The online gift's row in the gift list, with no main window running to mark the gift due (the
    // list covers it): after a claim the row's claim is greyed while the next gift counts down.
    [Fact]
    public void GiftListOnlineClaimIsGreyedWhileTheNextGiftCountsDown()
    {
        EngineLoop.Reset();
        Singleton<ResourceMgr>.Instance.Init();
        UseGiftGrades();
        var online = new OnLineGiftData();
        for (int id = 1; id <= 2; id++)
            online.onLineGiftPB.Add(new OnLineGiftPB { ID = id, Time = 60 * id, Gift = new KvList() });
        Play.UseTable<OnLineGiftTable>().LoadTable(online);
        Singleton<TimeDataMgr>.Instance.Init();
        var gifts = Singleton<GiftBagDataMgr>.Instance;
        gifts.giftInfo.Clear();
        // The online gift is taken out of drawGift, so the list has to find it due on its own.
        gifts.drawGift.Remove((int)GiftBagType.OnLineGift);
        try
        {
            // Gift 1 opened 100 seconds ago, past its 60.
            Play.Deliver(new OnLineGiftResp { open_time = Singleton<TimeDataMgr>.Instance.ServerTime - 100, gift_id = 1 });
            AppFacade.Instance.SendNotification(GiftBagNotifyPublic.SHOW_GIFT_BAG_MAIN_WND);
            GiftBagMainItem row = Play.Window<GiftBagMainWindow>().GetComponentInChildren<GiftBagMainItem>();
            BoxCollider claim = row.transform.Find("getBtn").GetComponent<BoxCollider>();
            // Waits until the row turns its claim collider on, once the list has found the gift
            // due.
            Play.Until(() => claim.enabled);

            // The claim is sent. The answer names gift 2, due after 120 seconds.
            Play.Click(row, "getBtn");
            Play.Deliver(new OnLineGiftDrawResp { gift_id = 2 });
            // A few frames for the row's timer to refresh its label.
            for (int i = 0; i < 6; i++) EngineLoop.RunFrame();
            // The row shows the next gift's time left, formatted by DataUtil.SecondsFormat from
            // onLineTimeInfo.
            Assert.Equal(DataUtil.SecondsFormat(gifts.onLineTimeInfo.RemainTime), Play.Text(row, "getBtn/getLbl"));
            // The claim is greyed: its collider is off while the next gift counts down.
            Assert.False(claim.enabled);
        }
        finally
        {
            Play.DropTable<OnLineGiftTable>();
            Play.DropTable<GiftGradeTable>();
        }
    }

    [Fact]
    public void QuickBuyAndUseListsTheSupplyItemsAndOneHeldIsUsed()
    {
        EngineLoop.Reset();
        // FoodPack shares subtype 1101 with Food, is sold under shop id 9, and gives 1000 Food per
        // pack through Params.
        var pack = new ItemPB { ID = 1100010, Name = "FoodPack", Type = 1, Subtypes = 1101, PosType = 1, PkgType = 1, ShopID = 9, Params = new ItemList() };
        pack.Params.Items.Add(new ItemField { ItemID = 1100001, Count = 1000 });
        UseItems(pack);
        var goods = new ShopData();
        // Shop 9 sells it with PurchaseType 1 for 30 Gold.
        goods.shopPB.Add(new ShopPB { ID = 9, PurchaseType = 1, Sold = 1, NeedItem = new ItemField { ItemID = 1100005, Count = 30 } });
        Play.UseTable<ShopTable>().LoadTable(goods);
        try
        {
            var held = new QueryBagResp { pos_type = 1 };
            // Two packs held.
            held.items.Add(new ItemsField { item_id = 1100010, count = 2 });
            Play.Deliver(held);
            // The window is opened on subtype 1101.
            AppFacade.Instance.SendNotification("open_quickbuyuse_window", new QuickBuyMsgBody(1101));
            EngineLoop.RunFrame();
            var window = Play.Window<QuickBuyAndUseWindow>();
            // The title is Food, the name of the base item of subtype 1101.
            Assert.Equal("Food", Play.Text(window, "Title/Label"));
            QuickBuyUseItem[] rows = window.GetComponentsInChildren<QuickBuyUseItem>();
            // A single row: FoodPack.
            Assert.Single(rows);
            Assert.Equal("[b]FoodPack[-]", Play.Text(rows[0], "ItemUpper/ItemName"));
            // The 2 packs held.
            Assert.Equal("2", Play.Text(rows[0], "ItemUpper/ItemIcon/Num"));
            // A held pack hides its buy button.
            Assert.False(rows[0].transform.Find("ItemUpper/BtnBuy").gameObject.activeSelf);

            // A held pack is used through the bag's use window, with the amount one pack gives.
            Play.Click(rows[0], "ItemUpper/BtnUse");
            // The use window opens only after the next frame.
            EngineLoop.RunFrame();
            // The use window is the bag's own, opened on the pack.
            Assert.Equal("FoodPack", Play.Text(Play.Window<BagUseItemWindow>(), "nameLab"));
        }
        finally
        {
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
        }
    }

    [Fact]
    public void UseConfirmationRunsTheActionForAHeldItemAndRefusesAnUnpayableOne()
    {
        EngineLoop.Reset();
        // Two items of Type 4. Only the first is held.
        UseItems(new ItemPB { ID = 1100020, Name = "RenameCard", Type = 4 }, new ItemPB { ID = 1100021, Name = "ResetBook", Type = 4 });
        var goods = new ShopData();
        // Shop 21 sells 1 ResetBook for 5000 Gold.
        goods.shopPB.Add(new ShopPB { ID = 21, PropID = new ItemField { ItemID = 1100021, Count = 1 }, NeedItem = new ItemField { ItemID = 1100005, Count = 5000 } });
        Play.UseTable<ShopTable>().LoadTable(goods);
        // done counts how many times a confirmed action has run.
        int done = 0;
        try
        {
            var held = new QueryBagResp();
            held.items.Add(new ItemsField { item_id = 1100020, count = 1 });
            Play.Deliver(held);
            // The notification carries the item id and the action to run once the use is
            // confirmed.
            AppFacade.Instance.SendNotification<int, System.Action>("use_item_sub_ensure", 1100020, () => done++);
            EngineLoop.RunFrame();
            var popup = Play.Window<UseItemSubEnsurePopup>();
            Assert.Equal("RenameCard", Play.Text(popup, "PropNameLab"));
            // The popup shows the 1 held.
            Assert.Equal("Own:1", Play.Text(popup, "numLab"));
            // Confirming with the held item runs the action once.
            Play.Click(popup, "ensureBtnProp");
            Assert.Equal(1, done);
            // The popup closes after confirming.
            Assert.Null(Play.Window<UseItemSubEnsurePopup>());

            // None held: the gold price is asked, and without the gold the action does not run.
            AppFacade.Instance.SendNotification<int, System.Action>("use_item_sub_ensure", 1100021, () => done++);
            EngineLoop.RunFrame();
            popup = Play.Window<UseItemSubEnsurePopup>();
            // The gold price of ResetBook, with a thousands separator.
            Assert.Equal("[b]5,000[-]", Play.Text(popup, "ensureBtnGold"));
            // No Gold is held, so the action does not run and done stays 1.
            Play.Click(popup, "ensureBtnGold");
            Assert.Equal(1, done);
            // The popup closes even though the action did not run.
            Assert.Null(Play.Window<UseItemSubEnsurePopup>());
        }
        finally
        {
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
        }
    }

    [Fact]
    public void ItemTipsFromAnotherWindowUseTheItemThroughTheBagUseWindow()
    {
        EngineLoop.Reset();
        UseItems();
        try
        {
            // The tips are opened from the VIP notification with an ItemBase, not from a bag cell.
            AppFacade.Instance.SendNotification(VIPNotifyPublic.SHOW_USE_VIP_PROP_TIPS, new ItemBase(1100001, ItemType.propItem));
            var tips = Play.Window<BagItemTips>();
            // The third function button reads USE.
            Assert.Equal("[B]USE[-]", Play.Text(tips, "bg/funcBtn_3"));
            // USE closes the tips and opens the bag's use window on the next frame.
            Play.Click(tips, "bg/funcBtn_3");
            EngineLoop.RunFrame();
            Assert.Null(Play.Window<BagItemTips>());
            Assert.Equal("Food", Play.Text(Play.Window<BagUseItemWindow>(), "nameLab"));
        }
        finally { Play.DropTable<ItemTable>(); }
    }

    // A fragment that no recipe in the table needs: its compound button opens nothing and closes the tips.
    [Fact]
    public void ItemTipsOfAFragmentNoRecipeNeedsCloseOnItsButton()
    {
        EngineLoop.Reset();
        // The Shard is loaded, but no item names it in ComNeed.
        UseItems(new ItemPB { ID = 1100003, Name = "Shard", Type = 2, PosType = 1, PkgType = 1 });
        try
        {
            AppFacade.Instance.SendNotification(VIPNotifyPublic.SHOW_USE_VIP_PROP_TIPS, new ItemBase(1100003, ItemType.propItem));
            // The compound button of the Shard's tips.
            Play.Click(Play.Window<BagItemTips>(), "bg/funcBtn_3");
            EngineLoop.RunFrame();
            // The tips close.
            Assert.Null(Play.Window<BagItemTips>());
            // No compose window opens, since no recipe needs the Shard.
            Assert.Null(Play.Window<BagComposeItemWindow>());
        }
        finally { Play.DropTable<ItemTable>(); }
    }

    // The wish tree job: entering the city finds the wish tree building, whose menu asks for the
    // wishes; the answer opens the window and stores the wishes left.
    [Fact]
    public void WishTreeOpensOnItsListAnswer()
    {
        EngineLoop.Reset();
        // A bare city object stands in for the city scene.
        var city = new GameObject("City");
        // Area, AreaGroup and Build are added as children before CityScene, so they exist when the
        // component is attached.
        foreach (string part in new[] { "Area", "AreaGroup", "Build" }) new GameObject(part).transform.SetParent(city.transform, false);
        city.AddComponent<CityScene>();
        var builds = new BuildData();
        // The WishingTree build type.
        builds.buildPB.Add(new BuildPB { ID = (int)BuildType.WishingTree, Name = "WishingTree" });
        Play.UseTable<BuildTable>().LoadTable(builds);
        var levels = new BuildLvData();
        // Level row 2401 of the tree. CreateEntity reads it through config_id.
        levels.buildLvPB.Add(new BuildLvPB { ID = 2401, BuildType = (int)BuildType.WishingTree, lv = 1, AddAttribute = new AddAttributeList() });
        Play.UseTable<BuildLvTable>().LoadTable(levels);
        // The waiting indicator is counted to see how many requests were sent.
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            // The tree building, with server id 624, at position 9024.
            CityMgr.CreateEntity(new BuildInfo { id = 624, config_id = 2401, build_position = 9024 });
            BaseProxy<WishTreeProxy>.Instance.SendWishTreeFreeNumReq();
            // The tree's notification, sent after the direct request.
            AppFacade.Instance.SendNotification("xuyuan");
            // Two requests so far.
            Assert.Equal(2, heard.Got.Count);
            // The list answer opens the window.
            Play.Deliver(new WishTreeListResp { remain_free_num = 2, remain_prop_num = 1, remain_total_num = 9 });
            Assert.NotNull(Play.Window<WishTreeWindow>());
            // 2 free + 1 prop = 3.
            Assert.Equal(3, Singleton<WishTreeDataMgr>.Instance.FreeNum);

            // A city entered before its tree was built: the tree built later still asks for its
            // wishes from its menu, and the answer opens the window.
            Singleton<UIMgr>.Instance.CloseAll();
            // A frame lets the closed window go.
            EngineLoop.RunFrame();
            Assert.Null(Play.Window<WishTreeWindow>());
            // The first tree is removed before the second is built.
            Singleton<CityEntityMgr>.Instance.DestroyCityEntityBySID(624);
            BaseProxy<WishTreeProxy>.Instance.SendWishTreeFreeNumReq();
            // A new tree, with server id 625, at the same position.
            CityMgr.CreateEntity(new BuildInfo { id = 625, config_id = 2401, build_position = 9024 });
            AppFacade.Instance.SendNotification("xuyuan");
            // The count reaches 3.
            Assert.Equal(3, heard.Got.Count);
            // The answer opens the window for the new tree.
            Play.Deliver(new WishTreeListResp { remain_free_num = 1, remain_prop_num = 1, remain_total_num = 9 });
            Assert.NotNull(Play.Window<WishTreeWindow>());
        }
        finally
        {
            Play.Forget(heard);
            // Both server ids are destroyed, whichever is still in the city.
            Singleton<CityEntityMgr>.Instance.DestroyCityEntityBySID(624);
            Singleton<CityEntityMgr>.Instance.DestroyCityEntityBySID(625);
            Play.DropTable<BuildTable>();
            Play.DropTable<BuildLvTable>();
        }
    }

    [Fact]
    public void DailyResetKeepsAClaimedSignInRunAndCountsDownTheMonthCard()
    {
        EngineLoop.Reset();
        UseGiftGrades();
        var online = new OnLineGiftData();
        // The online gift row uses GiftBagType.OnLineGift as its id.
        online.onLineGiftPB.Add(new OnLineGiftPB { ID = (int)GiftBagType.OnLineGift, Time = 60, Gift = new KvList() });
        Play.UseTable<OnLineGiftTable>().LoadTable(online);
        var gifts = Singleton<GiftBagDataMgr>.Instance;
        try
        {
            // Day 3 claimed and a card with its last day unclaimed: the run goes on, the card ends.
            Play.Deliver(new SignInGiftPush { drawNum = 3, isDraw = 1 });
            // A card with one day left, not claimed today.
            Play.Deliver(new MonthCardPush { isBuy = 1, isDraw = 0, remainingDays = 1 });
            // The daily reset push carries no fields.
            Play.Deliver(new DailyUpdatePush());
            // A claimed day keeps the run: drawNum stays 3.
            Assert.Equal(3, gifts.signIngift.drawNum);
            // Today's claim is cleared for the new day.
            Assert.Equal(0, gifts.signIngift.isDraw);
            // The unclaimed last day ends the card: isBuy is 0.
            Assert.Equal(0, gifts.monthCardInfo.isBuy);

            // The seventh day claimed starts a new run; a claimed card is claimable again, its days kept.
            Play.Deliver(new SignInGiftPush { drawNum = 7, isDraw = 1 });
            // A push with isDraw 1 and 5 days left.
            Play.Deliver(new MonthCardPush { isBuy = 1, isDraw = 1, remainingDays = 5 });
            // It reads as 4 days.
            Assert.Equal(4, gifts.monthCardInfo.remainingDays);
            Play.Deliver(new DailyUpdatePush());
            // drawNum 7 claimed is reset to 0.
            Assert.Equal(0, gifts.signIngift.drawNum);
            // The card can be claimed again.
            Assert.Equal(0, gifts.monthCardInfo.isDraw);
            // Its 4 days are kept through the reset.
            Assert.Equal(4, gifts.monthCardInfo.remainingDays);
            // The card is listed in drawGift as claimable.
            Assert.Contains((int)GiftBagType.MonthCard, gifts.drawGift);

            // A day not claimed breaks the run.
            Play.Deliver(new SignInGiftPush { drawNum = 2, isDraw = 0 });
            // drawNum 2 with isDraw 0, then the reset.
            Play.Deliver(new DailyUpdatePush());
            // The run falls to 0.
            Assert.Equal(0, gifts.signIngift.drawNum);
        }
        finally
        {
            Play.DropTable<OnLineGiftTable>();
            Play.DropTable<GiftGradeTable>();
        }
    }

    [Fact]
    public void TaskListKeepsTheMainTaskApartAndFeaturesTheFinishedOnes()
    {
        var rows = new TaskData();
        // Task 101 is the main task (Type 1).
        rows.taskPB.Add(new TaskPB { ID = 101, Type = 1 });
        // Tasks 201 and 202 are side tasks.
        rows.taskPB.Add(new TaskPB { ID = 201, Type = 2 });
        rows.taskPB.Add(new TaskPB { ID = 202, Type = 2 });
        Play.UseTable<TaskTable>().LoadTable(rows);
        var tasks = Singleton<TaskDataCenter>.Instance;
        try
        {
            var list = new TaskListResp();
            list.items.Add(new Task { cfg_id = 101, max_times = 1 });
            list.items.Add(new Task { cfg_id = 201, max_times = 1, state = Task.TaskState.FINISHED });
            list.items.Add(new Task { cfg_id = 202, max_times = 1, state = Task.TaskState.FINISHED });
            // A task the table does not know is dropped.
            list.items.Add(new Task { cfg_id = 999, max_times = 1 });
            // The list answer fills the singleton TaskDataCenter.
            Play.Deliver(list);
            // Two side tasks. The main task 101 is kept apart and 999 is dropped.
            Assert.Equal(2, tasks.GetDataCount());
            // The top task is 202, the last finished one in the answer.
            Assert.Equal(202, tasks.GetTopData().task.cfg_id);
            // Two finished side tasks.
            Assert.Equal(2, tasks.GetFinishedTaskNum());

            // Claiming 202 removes it, and 201 becomes the top task.
            Play.Deliver(new RecvTaskRewardResp { id = 202 });
            Assert.Equal(201, tasks.GetTopData().task.cfg_id);

            // A finished main task comes before every side task.
            var push = new TaskPush();
            // The push finishes main task 101.
            push.items.Add(new Task { cfg_id = 101, max_times = 1, state = Task.TaskState.FINISHED });
            Play.Deliver(push);
            // The finished main task is now top.
            Assert.Equal(101, tasks.GetTopData().task.cfg_id);
            // The count still covers only side tasks: just 201.
            Assert.Equal(1, tasks.GetDataCount());
        }
        finally { Play.DropTable<TaskTable>(); }
    }

    [Fact]
    public void BagShowsTheTabsHeldItemsInSortOrderFiveToARow()
    {
        // Speed is in package tab 2. Hay is in tab 1 with Sort 0.
        UseItems(new ItemPB { ID = 1200001, Name = "Speed", Type = 1, PosType = 1, PkgType = 2, Sort = 1 },
                 new ItemPB { ID = 1200002, Name = "Hay", Type = 1, PosType = 1, PkgType = 1, Sort = 0 });
        var bag = Singleton<BagDataCenter>.Instance;
        var heard = Play.Listen("RefreshBagWindow");
        try
        {
            var held = new QueryBagResp { pos_type = 1 };
            held.items.Add(new ItemsField { item_id = 1100001, count = 4 });
            // Wood with 0 held.
            held.items.Add(new ItemsField { item_id = 1100002, count = 0 });
            held.items.Add(new ItemsField { item_id = 1200001, count = 1 });
            held.items.Add(new ItemsField { item_id = 1200002, count = 2 });
            // pos_type 1, the bag's store.
            Play.Deliver(held);
            // 2 counted: Food and Hay. Speed is in another tab, and Wood's 0 is left out.
            Assert.Equal(2, bag.totalCount);
            // Block 1 is the first row of five cells.
            List<ItemBase> row = bag.GetBlockData(1);
            // Hay (Sort 0) comes before Food (Sort 1).
            Assert.Equal(new[] { 1200002, 1100001 }, new[] { row[0].Id, row[1].Id });
            // The other three cells of the row are null.
            Assert.Equal(new ItemBase[] { null, null, null }, row.GetRange(2, 3));

            // Another store's answer and a push of items kept out of the bag leave it as it was.
            var other = new QueryBagResp { pos_type = 2 };
            // Store 2's answer, with 9 Food.
            other.items.Add(new ItemsField { item_id = 1100001, count = 9 });
            Play.Deliver(other);
            var gold = new UpdateIncItemPush();
            // 50 Gold pushed. Gold has no bag position.
            gold.items.Add(new ItemsField { item_id = 1100005, count = 50 });
            Play.Deliver(gold);
            // The bag still counts 2.
            Assert.Equal(2, bag.totalCount);
            // No RefreshBagWindow was sent.
            Assert.Empty(heard.Got);
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<ItemTable>();
        }
    }

    [Fact]
    public void ShopListsKeepTheGoodsOnSaleInSortOrderAndABuyBeyondTheGoldIsRefused()
    {
        EngineLoop.Reset();
        // Axe is sold under 8 and Old under 10.
        UseItems(new ItemPB { ID = 1100030, Name = "Axe", ShopID = 8 }, new ItemPB { ID = 1100031, Name = "Old", ShopID = 10 });
        var goods = new ShopData();
        // Good 7, Wood, sort 2, for 50 Gold.
        goods.shopPB.Add(new ShopPB { ID = 7, SubType = (int)ShopShowType.Supply, Sold = 1, Sort = 2, NeedItem = new ItemField { ItemID = 1100005, Count = 50 } });
        // Good 8, Axe, sort 1, for 10 Gold.
        goods.shopPB.Add(new ShopPB { ID = 8, SubType = (int)ShopShowType.Supply, Sold = 1, Sort = 1, NeedItem = new ItemField { ItemID = 1100005, Count = 10 } });
        // Not on sale, and on sale with no item to sell.
        goods.shopPB.Add(new ShopPB { ID = 10, SubType = (int)ShopShowType.Supply, Sold = 0, NeedItem = new ItemField { ItemID = 1100005, Count = 1 } });
        // Good 11 is on sale, but no item names ShopID 11.
        goods.shopPB.Add(new ShopPB { ID = 11, SubType = (int)ShopShowType.Supply, Sold = 1, NeedItem = new ItemField { ItemID = 1100005, Count = 1 } });
        Play.UseTable<ShopTable>().LoadTable(goods);
        // Cleared so that Init below builds from these goods.
        ForgetShopLists();
        var shop = Singleton<ShopDataCenter>.Instance;
        try
        {
            var held = new QueryBagResp();
            // 20 Gold held.
            held.items.Add(new ItemsField { item_id = 1100005, count = 20 });
            Play.Deliver(held);
            // Init builds the tab lists again from the shop table.
            shop.Init();
            // TabType picks which list TotalCount and GetShopItemVO read.
            shop.TabType = ShopShowType.Supply;
            // Only 7 and 8 remain.
            Assert.Equal(2, shop.TotalCount());
            // Row 1 starts with good 8, which has sort 1.
            Assert.Equal(8, shop.GetShopItemVO(1)[0].ShopInfo.ID);
            // Row 2 holds good 7. Its CurrentNum is 20, the Gold held, the item it is priced in.
            Assert.Equal(20, shop.GetShopItemVO(2)[0].CurrentNum);
            // Row 3 is padding, with a null entry.
            Assert.Null(shop.GetShopItemVO(3)[0]);

            // 20 gold buys no good at 50: the buy window shows the refusal and stays open.
            AppFacade.Instance.SendNotification("ShowShopBuyItem", 7, false);
            // The buy window is opened directly on good 7.
            var buy = Play.Window<ShopBuyItemWindow>();
            // 20 Gold buys no Wood at 50.
            Play.Click(buy, "BuyButton");
            Assert.NotNull(Play.Window<ShopBuyItemWindow>());
            // A MessageBox is among the open windows.
            Assert.Contains(Play.Windows(), name => name.StartsWith("MessageBox"));
        }
        finally
        {
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
            ForgetShopLists();
        }
    }

    // A good sold for silver: the buy window's slider reaches as many as the silver held pays for.
    [Fact]
    public void BuyWindowCountsTheCurrencyTheGoodIsPricedIn()
    {
        EngineLoop.Reset();
        // Silver, item 1100004.
        UseItems(new ItemPB { ID = 1100004, Name = "Silver", Icon = "item_silver", Type = 1 });
        var goods = new ShopData();
        // Good 7 priced at 100 Silver.
        goods.shopPB.Add(new ShopPB { ID = 7, Sold = 1, NeedItem = new ItemField { ItemID = 1100004, Count = 100 } });
        Play.UseTable<ShopTable>().LoadTable(goods);
        try
        {
            var held = new QueryBagResp();
            held.items.Add(new ItemsField { item_id = 1100004, count = 300 });
            // No Gold held.
            held.items.Add(new ItemsField { item_id = 1100005, count = 0 });
            Play.Deliver(held);
            AppFacade.Instance.SendNotification("ShowShopBuyItem", 7, false);
            EngineLoop.RunFrame();
            var buy = Play.Window<ShopBuyItemWindow>();
            // The slider is set to its top.
            buy.transform.Find("CommonSlider/Slider").GetComponent<UISlider>().value = 1f;
            // 300 Silver buys 3.
            Assert.Contains("[f5f0b7]3[-]", Play.Text(buy, "TotalQuantityLabel"));
            // 3 × 100 = 300 Silver.
            Assert.Equal("300", Play.Text(buy, "BuyButton/BuyLabel"));
        }
        finally
        {
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
        }
    }

    [Fact]
    public void EventListsRunByTablePriorityAndTheGoldAnswerMarksTheChestsDrawn()
    {
        UseActivityTables();
        var events = Singleton<ActivityDataMgr>.Instance;
        try
        {
            var list = new ActivityListResp();
            // Events 2 and 1 are sent in that order.
            list.start_activity_list.Add(new ActivityInfo { activity_id = 2 });
            list.start_activity_list.Add(new ActivityInfo { activity_id = 1 });
            // An event the table lacks counts as priority 0.
            list.start_activity_list.Add(new ActivityInfo { activity_id = 9 });
            Play.Deliver(list);
            // Sorted by ascending priority: 9 (0), then 1 (1), then 2 (2).
            Assert.Equal(new[] { 9, 1, 2 }, events.StartActivitList.ConvertAll(a => a.activity_id));

            // One chest state is set to 1 by hand before the answer.
            events.BoxDrawState[1] = 1;
            var gold = new GoldActivityResp { my_integral = 500, subactivity = 1 };
            // Chest 1002 is listed as drawn.
            gold.box_draw_info.Add(1002);
            Play.Deliver(gold);
            // The entry set to 1 reads 3 once 1002 is listed as drawn.
            Assert.Equal(3, events.BoxDrawState[1]);
            // The answer object itself is stored as MyGoldActivityInfo.
            Assert.Same(gold, events.MyGoldActivityInfo);
        }
        finally { DropActivityTables(); }
    }

    [Fact]
    public void RechargeGiftsKeepTheTableKnownOnesAndCountThePurchasesLeft()
    {
        var table = new RechargeGiftData();
        table.rechargeGiftPB.Add(new RechargeGiftPB { ID = 5, Num = 2, GiftReward = "1100001,5" });
        Play.UseTable<RechargeGiftTable>().LoadTable(table);
        var gifts = Singleton<RechargeGiftDataCenter>.Instance;
        try
        {
            var list = new PayGiftListResp();
            list.gift_items.Add(new GiftItem { id = 5 });
            // Gift 6 is not in the table.
            list.gift_items.Add(new GiftItem { id = 6 });
            Play.Deliver(list);
            // Only gift 5 is kept.
            Assert.Equal(1, gifts.GetDataCount());
            // Gift 6 is not found.
            Assert.Null(gifts.GetGiftItemDataByID(6));
            // Purchases left start at the table's Num, 2.
            Assert.Equal(2, gifts.GetCurBuyNum(5));
            // UpdateCurBuyNum sets the purchases left to 1.
            gifts.UpdateCurBuyNum(5, 1);
            Assert.Equal(1, gifts.GetCurBuyNum(5));
            // A gift the centre does not hold reads 0.
            Assert.Equal(0, gifts.GetCurBuyNum(6));

            // The server's push replaces the gifts offered.
            Play.Deliver(new UpdateRechargeGiftPush());
            // The push with no gifts empties the list.
            Assert.Equal(0, gifts.GetDataCount());
        }
        finally { Play.DropTable<RechargeGiftTable>(); }
    }

    [Fact]
    public void HiddenNewcomerGiftPushChangesNothing()
    {
        var gifts = Singleton<GiftBagDataMgr>.Instance;
        // giftInfo and drawGift start without the newcomer gift.
        gifts.giftInfo.Clear();
        gifts.drawGift.Remove((int)GiftBagType.NewGiftBag);
        // isShow 0.
        Play.Deliver(new NewGiftBagPush { isShow = 0, drawNum = 3, isDraw = 0 });
        // Nothing is added to giftInfo.
        Assert.Empty(gifts.giftInfo);
        // Nor to drawGift.
        Assert.DoesNotContain((int)GiftBagType.NewGiftBag, gifts.drawGift);
    }

    [Fact]
    public void RechargeEntryToldNotOpenOpensNoWindow()
    {
        EngineLoop.Reset();
        // The recharge entry's notification.
        AppFacade.Instance.SendNotification("show_recharge_gift_window");
        // The notice goes up on the toast layer (its text follows after the toasts queued before it).
        Assert.NotNull(Play.Window<Toast>());
        // No recharge window opens.
        Assert.Null(Play.Window<RechargeGiftWindow>());
    }

    [Fact]
    public void TaskDetailClaimClosesItAndTheAnswerShowsTheRewards()
    {
        EngineLoop.Reset();
        UseItems();
        var rows = new TaskData();
        var side = new TaskPB { ID = 201, Type = 2, ShortNote = "TrainTroops" };
        // The side task's reward: 300 Food.
        side.Reward.Add(new ItemField { ItemID = 1100001, Count = 300 });
        rows.taskPB.Add(side);
        Play.UseTable<TaskTable>().LoadTable(rows);
        var heard = Play.Listen("ShowBagRewardItemWindow");
        try
        {
            var list = new TaskListResp();
            // Task 201, finished at 4 of 4.
            list.items.Add(new Task { cfg_id = 201, times = 4, max_times = 4, state = Task.TaskState.FINISHED });
            Play.Deliver(list);
            // The detail is opened on the task id.
            AppFacade.Instance.SendNotification("show_task_detail_wnd", 201);
            var detail = Play.Window<TaskDetailWnd>();
            // The detail's progress is 4/4.
            Assert.Equal("[b]4/4[-]", Play.Text(detail, "bgSpr/containerTop/progressBar/progressLbl"));
            // The second cell of the reward grid shows x300.
            Assert.Equal("x300", Play.Text(detail.transform.Find("bgSpr/containerSV/scrollview/grid").GetChild(1), "amtLbl"));

            // The claim button closes the detail at once.
            Play.Click(detail, "bgSpr/btn");
            Assert.Null(Play.Window<TaskDetailWnd>());
            var claim = new RecvTaskRewardResp { id = 201, rewards = new Reward() };
            claim.rewards.items.Add(new ItemsField { item_id = 1100001, count = 300 });
            // The claim answer for task 201.
            Play.Deliver(claim);
            // The popup body is the reward's item list.
            Assert.Same(claim.rewards.items, heard.Body);
            // The claimed task leaves the list.
            Assert.Equal(0, Singleton<TaskDataCenter>.Instance.GetDataCount());
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<TaskTable>();
            Play.DropTable<ItemTable>();
        }
    }
    // Resource supply, as the main window's wood button opens it: wood not held is offered at its
    // shop price, and with the gold held, buying asks to confirm and then sends the purchase.
    [Fact]
    public void ResourceSupplyBuysAPackNotHeld()
    {
        EngineLoop.Reset();
        UseItems();
        var goods = new ShopData();
        // Good 7 sells 1 Wood for 500 Gold.
        goods.shopPB.Add(new ShopPB { ID = 7, PropID = new ItemField { ItemID = 1100002, Count = 1 }, NeedItem = new ItemField { ItemID = 1100005, Count = 500 } });
        Play.UseTable<ShopTable>().LoadTable(goods);
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            var held = new QueryBagResp();
            // 800 Gold held, enough for one.
            held.items.Add(new ItemsField { item_id = 1100005, count = 800 });
            Play.Deliver(held);
            // The window is opened on the Wood subtype.
            AppFacade.Instance.SendNotification("SHOW_RES_SUPPLY", (int)ItemSubType.Wood);
            EngineLoop.RunFrame();
            // The first row from the window's LoopTool.
            ResSupplyItem row = Play.Window<ResSupplyWindow>().GetComponentInChildren<LoopTool>().GetItemList<ResSupplyItem>()[0];
            // The Wood is offered at its price, 500.
            Assert.Equal("500", Play.Text(row, "BuyButton/BuyLabel"));
            // No Wood is held, so the use button is hidden.
            Assert.False(row.transform.Find("UseButton").gameObject.activeSelf);

            Play.Click(row, "BuyButton");
            // The buy asks for confirmation first. Nothing has been sent yet.
            Assert.Empty(heard.Got);
            // The confirmation box is found under UI Root.
            MsgBoxBase box = GameObject.Find("UI Root").GetComponentInChildren<MsgBoxBase>();
            Play.Click(box, "BtnConfirm");
            // Confirming sends the purchase: one SHOW_WAITING.
            Assert.Equal(new[] { "SHOW_WAITING" }, heard.Got);
        }
        finally
        {
            Play.Forget(heard);
            // The window is closed by its close button in finally, so it closes through its own
            // path even when an assert has failed.
            Play.Click(Play.Window<ResSupplyWindow>(), "Top/CloseButton");
            Play.DropTable<ShopTable>();
            Play.DropTable<ItemTable>();
        }
    }
}
