using System.Collections.Generic;
using SoltaTo.PB.Proto;
using Xunit;

// Items, shop, tasks, events and ranks. The proxies and windows of these jobs wait for AppFacade;
// what is reached without it are the data centres the proxies hand the server's answers to.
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
}
