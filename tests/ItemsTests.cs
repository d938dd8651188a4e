using System.Collections.Generic;
using System.Reflection;
using PureMVC.Interfaces;
using PureMVC.Patterns.Mediator;
using SoltaTo.PB.Proto;
using Xunit;

// Items, shop, tasks, events and ranks: the data centres the proxies hand the server's answers to,
// and the proxies' response handlers fed those answers as NetMgr would.
public class ItemsTests
{
    static RankInfoPack Info(int type, int ranking)
    {
        return new RankInfoPack { type = type, ranking = ranking };
    }

    [Fact]
    public void RankInfoGivesOneBasedPlacesAndKeepsUnranked()
    {
        // What RankProxy hands on from RankChartInfoResp; a later answer overwrites only its types.
        var rank = new RankDataCenter();
        var resp = new RankChartInfoResp();
        resp.rank_info_lst.Add(Info((int)LordRankType.LordPower, 0));
        resp.rank_info_lst.Add(Info((int)LordRankType.LordLv, -1));
        resp.rank_info_lst.Add(Info((int)RankInfoType.UnionPower, 41));
        rank.UpdateRankInfo(resp);
        var later = new RankChartInfoResp();
        later.rank_info_lst.Add(Info((int)LordRankType.LordPower, 4));
        rank.UpdateRankInfo(later);

        Assert.Equal(5, rank.GetRank((int)LordRankType.LordPower));
        Assert.Equal(-1, rank.GetRank((int)LordRankType.LordLv));
        // RankMainWindow reads the alliance boards under 5 and 6.
        Assert.Equal(42, rank.GetRank(5));
        Assert.Throws<KeyNotFoundException>(() => rank.GetRank((int)LordRankType.LordCastle));
    }

    [Fact]
    public void RankBoardsReplaceTheirRowsAndCountByTheBoardShown()
    {
        var rank = new RankDataCenter();
        var lords = new RankChartLordResp { self_rank = 2 };
        lords.rank_lst.Add(new LordRankPack { ranking = 1, player_name = "Ash", val = 900 });
        lords.rank_lst.Add(new LordRankPack { ranking = 2, player_name = "Birch", val = 800 });
        rank.AdaptLordRank(lords);
        var unions = new RankChartUnionResp { union_rank = 0 };
        unions.rank_lst.Add(new UnionRankPack { ranking = 1, union_name = "Oak" });
        rank.AdaptUnionRank(unions);

        rank.rankState = RankState.Lord;
        Assert.Equal(2, rank.GetDataCount());
        Assert.Equal("Birch", rank.GetLordRankDataByIndex(2).PlayerName);
        rank.rankState = RankState.Union;
        Assert.Equal(1, rank.GetDataCount());
        Assert.Equal("Oak", rank.GetUnionRankDataByIndex(1).UnionName);
        // The last board read sets the viewer's own rank.
        Assert.Equal(0, rank.rank);

        rank.AdaptLordRank(new RankChartLordResp { self_rank = -1 });
        rank.rankState = RankState.Lord;
        Assert.Equal(0, rank.GetDataCount());
    }

    [Fact]
    public void DailyTaskBoxesReadClaimedUntilTheServerListsThem()
    {
        var daily = new DailyTaskDataCenter();
        Assert.True(daily.GetBoxState(1));
        daily.ResetBoxState(new List<BoxState> { new BoxState { box_id = 1, state = false }, new BoxState { box_id = 2, state = true } });
        Assert.False(daily.GetBoxState(1));
        daily.UpdateBoxState(1);
        daily.UpdateBoxState(9);
        Assert.True(daily.GetBoxState(1));
        Assert.True(daily.GetBoxState(9));

        daily.ResetData(new List<DailyTaskItem> { new DailyTaskItem { task_id = 7, finished_num = 3 } });
        Assert.Equal(3, daily.GetDicData(7));
        daily.ResetData(new List<DailyTaskItem> { new DailyTaskItem { task_id = 8, finished_num = 1 } });
        Assert.Equal(0, daily.GetDicData(7));
        // A list that repeats an id it already holds is refused.
        Assert.Throws<System.ArgumentException>(() => daily.UpdateItems(new List<DailyTaskItem> { new DailyTaskItem { task_id = 8, finished_num = 2 } }));
    }

    [Fact]
    public void WishTreeCountsAreUpdatedOnlyForItemsTheListNamed()
    {
        var wish = new WishTreeDataMgr();
        var list = new WishTreeListResp { remain_free_num = 2, remain_prop_num = 3, remain_total_num = 9 };
        list.useGoldInfo.Add(new WishTreeItemNum { item_id = 1100001, num = 1 });
        list.itemClickInfo.Add(new WishTreeItemNum { item_id = 1100001, num = 4 });
        wish.InitWishTreeData(list);
        Assert.Equal(5, wish.FreeNum);

        wish.UpdateWishTreeData(new UseWishTreeItemResp
        {
            remain_free_num = 1,
            remain_prop_num = 3,
            remain_total_num = 8,
            useGoldInfo = new WishTreeItemNum { item_id = 1100001, num = 2 },
            itemClickInfo = new WishTreeItemNum { item_id = 1100002, num = 1 },
        });
        Assert.Equal(4, wish.FreeNum);
        Assert.Equal(8, wish.RemainTotalNum);
        Assert.Equal(2, wish.GetUseGoldNumData(1100001));
        Assert.Equal(4, wish.GetItemClickNumData(1100001));
        Assert.Equal(0, wish.GetItemClickNumData(1100002));
    }

    [Fact]
    public void DailyTaskClaimAnswerMarksTheRequestedBoxAndShowsTheRewards()
    {
        UnityEngine.EngineLoop.Reset();
        object proxy = AppFacade.Instance.RetrieveProxy("DailyTaskProxy");
        var heard = Play.Listen("ShowBagRewardItemWindow", "update_box_btn_state");
        try
        {
            Singleton<DailyTaskDataCenter>.Instance.ResetBoxState(new List<BoxState> { new BoxState { box_id = 1, state = false } });
            // The claim answer names no box; the id of the request sent is the one marked.
            typeof(DailyTaskProxy).GetField("rewardID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(proxy, 1);
            var claim = new RecvDailyTaskRewardResp();
            claim.item.Add(new ItemsField { item_id = 1100001, count = 5 });
            Play.Deliver(claim);
            Assert.True(Singleton<DailyTaskDataCenter>.Instance.GetBoxState(1));
            Assert.Equal(new[] { "ShowBagRewardItemWindow", "update_box_btn_state" }, heard.Got);
            Assert.Same(claim.item, heard.Body);
        }
        finally { Play.Forget(heard); }
    }

    [Fact]
    public void MonthCardBoughtThenDrawnCountsADayOffAndIsNoLongerClaimable()
    {
        UnityEngine.EngineLoop.Reset();
        var gifts = Singleton<GiftBagDataMgr>.Instance;
        int card = (int)WindowID.GiftBagWindowId.MonthCardWindow;
        // UpdateMonthCardInfo reads the card's Importance from GiftGradeTable, as loaded at start.
        var rows = new SoltaTo.PB.Table.GiftGradeData();
        rows.giftGradePB.Add(new SoltaTo.PB.Table.GiftGradePB { ID = (int)GiftBagType.MonthCard, Importance = 3 });
        Play.UseTable<SoltaTo.PB.Table.GiftGradeTable>().LoadTable(rows);
        var heard = Play.Listen("draw_month_card_resp", "buy_month_card_resp");
        try
        {
            Play.Deliver(new BuyMonthCardResp());
            Assert.Equal(30, gifts.monthCardInfo.remainingDays);
            Assert.Contains(card, gifts.drawGift);

            Play.Deliver(new DrawMonthCardResp { isBuy = 1, nextTime = 86400 });
            Assert.Equal(29, gifts.monthCardInfo.remainingDays);
            Assert.Equal(1, gifts.monthCardInfo.isDraw);
            Assert.Equal(86400, gifts.monthCardInfo.nextTime);
            Assert.DoesNotContain(card, gifts.drawGift);
            Assert.Equal(new[] { "buy_month_card_resp", "draw_month_card_resp" }, heard.Got);
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<SoltaTo.PB.Table.GiftGradeTable>();
        }
    }

    [Fact]
    public void LordBoardAnswerIsStoredAndTheDetailWindowAsked()
    {
        UnityEngine.EngineLoop.Reset();
        var heard = Play.Listen(RankNotifypublic.SHOW_RANK_DETAIL_WIN);
        try
        {
            var resp = new RankChartLordResp { self_rank = 0 };
            resp.rank_lst.Add(new LordRankPack { ranking = 1, player_name = "Ash", val = 900 });
            Singleton<RankDataCenter>.Instance.rankState = RankState.Lord;
            Play.Deliver(resp);
            Assert.Equal(new[] { RankNotifypublic.SHOW_RANK_DETAIL_WIN }, heard.Got);
            Assert.Equal(1, Singleton<RankDataCenter>.Instance.GetDataCount());
            Assert.Equal("Ash", Singleton<RankDataCenter>.Instance.GetLordRankDataByIndex(1).PlayerName);
        }
        finally { Play.Forget(heard); }
    }
}
