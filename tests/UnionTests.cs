using SoltaTo.PB.Proto;
using Xunit;

// The union (alliance) part. Its proxies, mediators and windows wait for the UI frame (UIBase,
// BaseMediator, BaseProxy) and AppFacade, so these tests reach the jobs through the data centers
// that the proxies fill.
public class UnionTests
{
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
