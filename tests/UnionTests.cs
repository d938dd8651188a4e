using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using SoltaTo.Net;
using SoltaTo.PB.Proto;
using Xunit;

// The union (alliance) part. The job tests hand a server message to the handler that the proxy
// registered (AppFacade registers the proxies) along NetMgr's own dispatch path, then read the data
// the handler stores.
public class UnionTests
{
    static UnionDonateRank Donor(int user, int score, int grade, int power)
    {
        return new UnionDonateRank { user_id = user, score = score, normal_grade = grade, power = power };
    }

    [Fact]
    public void DonationRankReplyIsFiledUnderTheChosenTabSortedByScoreGradePower()
    {
        UnionDonateRankProxy proxy = BaseProxy<UnionDonateRankProxy>.Instance;
        proxy.RankType = UnionDonateRankType.Weekly;
        var resp = new UnionDonateRankResp();
        resp.items.Add(Donor(1, 10, 1, 500));
        resp.items.Add(Donor(2, 30, 1, 100));
        resp.items.Add(Donor(3, 10, 2, 100));
        resp.items.Add(Donor(4, 10, 1, 900));
        Play.Deliver(resp);

        Assert.Equal(4, proxy.GetDonateRankDataCount());
        var order = new List<int>();
        for (int i = 0; i < 4; i++)
            order.Add(proxy.GetItemDataByIndex(i).user_id);
        Assert.Equal(new[] { 2, 3, 4, 1 }, order);
        Assert.Null(proxy.GetItemDataByIndex(4));
        Assert.Same(resp.items, proxy.UnionDonateRankDic[UnionDonateRankType.Weekly]);
    }

    [Fact]
    public void PersonalGiftListReplySetsTheGiftsAndTheBadgeCount()
    {
        var resp = new PersonalGiftListResp();
        resp.gift_id.AddRange(new[] { 11, 12, 13 });
        Play.Deliver(resp);

        UnionGiftDataCenter gifts = Singleton<UnionGiftDataCenter>.Instance;
        Assert.Equal(new[] { 11, 12, 13 }, gifts.GetPersonalGiftData());
        Assert.Equal(3, gifts.GetPersonalGiftNum());
        Assert.Equal(3, gifts.GetUnionGiftNum());
    }

    [Fact]
    public void ShopItemListReplySetsThePlayerAndUnionScores()
    {
        var resp = new UnionShopItemListResp { self_score = 120, union_score = 4500 };
        Play.Deliver(resp);

        SelfUnionData data = Singleton<UnionDataMgr>.Instance.BasicData;
        Assert.Equal(120, data.PlayerScore);
        Assert.Equal(4500, data.UnionScore);
    }

    static UnionHelpPack Help(int user, int build, int time)
    {
        return new UnionHelpPack { user_id = user, build_id = build, timestamp = time };
    }

    [Fact]
    public void HelpRequestsListOwnFirstThenOthersNewestFirst()
    {
        var center = new UnionMemberDataCenter();
        center.UpdateMyHelpInfoDic(Help(1, 7, 100));
        center.UpdateHelpInfoDic(Help(2, 5, 10));
        center.UpdateHelpInfoDic(Help(3, 5, 30));
        // A second request of the same player for the same building replaces the first.
        center.UpdateHelpInfoDic(Help(2, 5, 20));
        Assert.Equal(2, center.helpInfoDic.Count);

        center.SortUnionHelpDic();
        Assert.Equal(7, center.GetMyHelpInfo(1).build_id);
        // Rows continue after the player's own request: row 2 is the newest other request.
        Assert.Equal(3, center.GetHelpInfo(2).user_id);
        Assert.Equal(20, center.GetHelpInfo(3).timestamp);
        Assert.Null(center.GetHelpInfo(4));

        center.RemoveHelpInfoDic(3, 5);
        center.RemoveMyHelpInfoDic(7);
        Assert.Equal(2, center.GetHelpInfo(1).user_id);
        Assert.Empty(center.MyHelpInfoDic);
    }

    [Fact]
    public void PermissionsComeFromThePushedMemberMessage()
    {
        var center = new UnionMemberDataCenter();
        Assert.False(center.CheckPerms((int)PermissionType.TECHNOLOGY_UPLEVELE));

        var push = new PermissionPush();
        push.permission.Add(111);
        center.MyMemberMsg = push;
        Assert.True(center.CheckPerms((int)PermissionType.TECHNOLOGY_UPLEVELE));
        Assert.False(center.CheckPerms((int)UnionPerms.IN_GOODS));
    }
}
