using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using SoltaTo.Net;
using SoltaTo.PB.Proto;
using UnityEngine;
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

    // The texts of the labels that are showing under the UI Root (toasts and message boxes too).
    static List<string> Texts()
    {
        var texts = new List<string>();
        foreach (UILabel label in GameObject.Find("UI Root").GetComponentsInChildren<UILabel>())
            texts.Add(label.text);
        return texts;
    }

    static string Text(Component window, string path)
    {
        return window.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The rows a window's list shows: active list items under path, the template left aside.
    static int Rows(Component window, string path)
    {
        Transform list = window.transform.Find(path);
        int rows = 0;
        foreach (LoopItem item in list.GetComponentsInChildren<LoopItem>())
            if (item.transform != list.GetChild(0)) rows++;
        return rows;
    }

    // Toasts wait their turn in a queue that outlives the windows; the queue starts empty. A button
    // takes no click in the first half second of the clock (UITransEvent's click interval).
    static void Reset()
    {
        EngineLoop.Reset();
        while (UnityEngine.Time.realtimeSinceStartup < 0.6f) System.Threading.Thread.Sleep(20);
        Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Clear();
    }

    static bool Toasted(string text)
    {
        for (int i = 0; i < 60; i++, EngineLoop.RunFrame())
            if (Texts().Contains(text)) return true;
        return false;
    }

    static void Show(string name)
    {
        AppFacade.Instance.SendNotification(name);
        EngineLoop.RunFrame();
    }

    static void Show<T>(string name, T arg)
    {
        AppFacade.Instance.SendNotification(name, arg);
        EngineLoop.RunFrame();
    }

    [Fact]
    public void MyUnionReplyOpensTheMainWindowWithTheUnionAndItsButtonsOpenTheSubWindows()
    {
        Reset();
        var grades = new UnionNormalGradePush();
        grades.kvstring_lst.Add(new AttrKVString { id = 105, str = "" });
        grades.kvstring_lst.Add(new AttrKVString { id = 104, str = "Captain" });
        Play.Deliver(grades);
        Assert.Equal("Captain", Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[104]);

        var info = new UnionInfo { name = "Knights", short_name = "KNT", boss = new BitPlayer { name = "Ash" }, flag = "7",
            cur_num = 12, max_num = 50, level = 3, exp = 40, max_exp = 80, announce = "Hello" };
        Play.Deliver(new MyUnionResp { info = info });
        EngineLoop.RunFrame();
        UnionMainWindow main = Play.Window<UnionMainWindow>();
        Assert.NotNull(main);
        Assert.Same(info, Singleton<UnionDataMgr>.Instance.BasicData.info);
        Assert.Equal("[B](KNT)Knights[-]", Text(main, "bgTex/msgBgSpr/unionNameSpr/unionNameLbl"));
        Assert.Equal("Ash", Text(main, "bgTex/msgBgSpr/unionBoss/unionBossLbl"));
        Assert.Equal("R5:", Text(main, "bgTex/msgBgSpr/unionBoss"));
        Assert.Equal("12/50", Text(main, "bgTex/msgBgSpr/memberNumSpr/memberNumLbl"));
        Assert.Equal("TY_QiZhi07", main.transform.Find("bgTex/msgBgSpr/unionLogoSpr").GetComponent<UISprite>().spriteName);

        Play.Click(main, "bgTex/unionBodySpr/uiGrid/unionHelp");
        Assert.Contains("UnionHelp Panel", Play.Windows());
    }

    [Fact]
    public void CreateFormEnablesCreateOnceNameAndShortNameAreValidAndTheCheckedReplyAsksForGold()
    {
        Reset();
        var args = new SoltaTo.PB.Table.ArgsData();
        args.argsPB.Add(new SoltaTo.PB.Table.ArgsPB { ID = 1, Name = "create_union", Value = "500" });
        Play.UseTable<SoltaTo.PB.Table.ArgsTable>().LoadTable(args);
        try
        {
            Show(SysNotifyMsg.SHOW_UNION_CREATE_WINDOW);
            UnionCreateWindow form = Play.Window<UnionCreateWindow>();
            Assert.Equal("X500", Text(form, "bgSpr/createBtn/consumeGoldSpr/consumeGoldLbl"));
            BoxCollider create = form.transform.Find("bgSpr/createBtn").GetComponent<BoxCollider>();
            Assert.False(create.enabled);

            UIInput name = form.transform.Find("bgSpr/nameLbl/nameInput").GetComponent<UIInput>();
            name.value = "Kn";
            name.Submit();
            Assert.True(Toasted("GuildNameLess"));
            name.value = "Knights";
            name.Submit();
            UIInput shortName = form.transform.Find("bgSpr/shortNameLbl/shortNameInput").GetComponent<UIInput>();
            shortName.value = "KNTX";
            Assert.Equal("KNT", shortName.value);
            shortName.Submit();
            Assert.True(create.enabled);

            // The server found the names free; the player has no gold for the cost.
            Play.Deliver(new CreateUnionResp { is_test = true, test_code = 0 });
            Assert.True(Toasted("ShortageOfGold"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.ArgsTable>(); }
    }

    static UnionEnterInfo Entry(int id, string name)
    {
        return new UnionEnterInfo { unions = new UnionInfo { id = id, name = name } };
    }

    [Fact]
    public void SearchListsTheFoundUnionsAndAWaitingApplicationMarksItsRow()
    {
        Reset();
        Show("show_union_search_wnd");
        UnionSearchWindow search = Play.Window<UnionSearchWindow>();
        Assert.NotNull(search);

        var found = new UnionListResp { page = 2 };
        found.unions.Add(Entry(7, "Knights"));
        found.unions.Add(Entry(8, "Rooks"));
        Play.Deliver(found);
        EngineLoop.RunFrame();
        UnionSearchMediator mediator = BaseMediator<UnionSearchMediator, UnionSearchWindow>.Instance;
        Assert.Equal(2, mediator.curPage);
        Assert.Equal(2, Rows(search, "scrollViewBg/scrollView/loopTool"));
        Assert.False(search.transform.Find("noCanJoinUnion").gameObject.activeSelf);

        Play.Deliver(new ApplyResp { union_id = 8, apply_state = ApplyResp.APPLY_STATE.WAIT_CHECK });
        Assert.True(mediator.GetDataByIndex(2).bWaite);
        Assert.False(mediator.GetDataByIndex(1).bWaite);

        Play.Click(search, "CreateNode/CreateBtn");
        Assert.Contains("UnionCreate Panel", Play.Windows());
    }

    [Fact]
    public void InvitationPushCountsTheInvitesAndTheInviteWindowListsThem()
    {
        Reset();
        Show("show_union_search_wnd");
        UnionSearchWindow search = Play.Window<UnionSearchWindow>();
        var push = new PushInviteList();
        push.unions.Add(Entry(7, "Knights"));
        push.unions.Add(Entry(9, "Bishops"));
        push.unions.Add(Entry(11, "Pawns"));
        Play.Deliver(push);
        Assert.Equal(3, Singleton<UnionHelper>.Instance.beInvitedNum);
        Assert.Equal("3", Text(search, "invitationBtn/numberSprite/number"));

        Play.Click(search, "invitationBtn");
        UnionInviteWindow invites = Play.Window<UnionInviteWindow>();
        Assert.NotNull(invites);
        Assert.Equal(3, Rows(invites, "scrollViewBg/scrollView/loopTool"));
        Assert.Equal(2, BaseMediator<UnionInviteMediator, UnionInviteWindow>.Instance.GetDataByIndex(1).showType);
    }

    static LoopItem Row(Component window, string list, int index)
    {
        return window.transform.Find(list).GetComponent<LoopTool>().GetItemByIndex(index);
    }

    [Fact]
    public void AnnouncementHistoryFillsItsRowsFromTheNoticeTable()
    {
        Reset();
        var prompts = new SoltaTo.PB.Table.EventPromptData();
        prompts.eventPromptPB.Add(new SoltaTo.PB.Table.EventPromptPB { ID = 2, Key = "{0} joined" });
        Play.UseTable<SoltaTo.PB.Table.UnionAoonuncementTable>().LoadTable(prompts);
        try
        {
            Show("show_union_announcement_wnd");
            UnionAnnouncementWnd history = Play.Window<UnionAnnouncementWnd>();
            var resp = new HistoryNoticeResp();
            var joined = new UnionNoticePack { type = 2 };
            joined.strs.Add("Ash");
            resp.packs.Add(joined);
            Play.Deliver(resp);
            EngineLoop.RunFrame();
            Assert.Equal(1, Rows(history, "bgTex/announcementSpr/scrollView/loopTool"));
            Assert.Equal("Ash joined", Text(Row(history, "bgTex/announcementSpr/scrollView/loopTool", 1), "msgLbl"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.UnionAoonuncementTable>(); }
    }

    static SimplePlayer Player(int id, string name, int union = 0)
    {
        return new SimplePlayer { id = id, name = name, city_level = 5, power = 900, union_id = union };
    }

    [Fact]
    public void ApplicantsAreListedAndAnExaminedOneLeavesTheList()
    {
        Reset();
        Show("show_union_approvemember_popup");
        UnionApproveMemberWnd approve = Play.Window<UnionApproveMemberWnd>();
        Assert.NotNull(approve);
        var resp = new ApplyListResp { page = 1 };
        resp.players.Add(Player(21, "Ash"));
        resp.players.Add(Player(22, "Bo"));
        Play.Deliver(resp);
        EngineLoop.RunFrame();
        const string list = "scrollViewBg/scrollView/loopTool";
        Assert.Equal(2, Rows(approve, list));
        Assert.Equal("Bo", Text(Row(approve, list, 2), "heroName"));

        Play.Click(Row(approve, list, 1), "receiveBtn");
        Assert.Contains("Union_Agree_member_apply", Texts());
        Play.Deliver(new ExamineResp { player_id = 21 });
        EngineLoop.RunFrame();
        Assert.Equal(1, Rows(approve, list));
        Assert.Equal(22, BaseMediator<UnionApproveMemberMediator, UnionApproveMemberWnd>.Instance.GetDataByIndex(1).ID);
    }

    [Fact]
    public void ManageWindowShowsTheButtonsTheGradeMaySeeAndEachOpensItsPopup()
    {
        Reset();
        var grades = new SoltaTo.PB.Table.UnionNormalGradeData();
        var r4 = new SoltaTo.PB.Table.UnionNormalGradePB { ID = 104 };
        r4.LookPermission.AddRange(new[] { 101, 117 });
        grades.unionNormalGradePB.Add(r4);
        Play.UseTable<SoltaTo.PB.Table.UnionNormalGradeTable>().LoadTable(grades);
        try
        {
            Show("show_union_manage_wnd", 104);
            UnionManageWnd manage = Play.Window<UnionManageWnd>();
            Transform grid = manage.transform.Find("mainBg/secondBg/grid");
            Assert.NotNull(grid.Find("item101"));
            Assert.Null(grid.Find("item102"));
            Assert.Equal("[b]DropOut[-]", Text(grid, "item117/label"));

            Play.Click(grid, "item117");
            Assert.Contains("UnionQuitPopup", Play.Windows());
        }
        finally { Play.DropTable<SoltaTo.PB.Table.UnionNormalGradeTable>(); }
    }

    [Fact]
    public void InviteListShowsPlayersAndRefusesThoseAlreadyInAUnion()
    {
        Reset();
        Show("show_unionmanageinvite_wnd");
        UnionManageInviteWnd invite = Play.Window<UnionManageInviteWnd>();
        var resp = new PlayerListForUnionResp { page = 0 };
        resp.players.Add(Player(31, "Ash"));
        resp.players.Add(Player(32, "Bo", 9));
        Play.Deliver(resp);
        EngineLoop.RunFrame();
        const string list = "scrollViewBg/scrollView/loopTool";
        Assert.Equal(2, Rows(invite, list));
        Assert.Equal("[b]Ash[-]", Text(Row(invite, list, 1), "heroName"));

        Play.Click(Row(invite, list, 2), "btn");
        Assert.True(Toasted("Error3014"));
        Play.Click(Row(invite, list, 1), "btn");
        Assert.Contains("InvitePlayer", Texts());
    }

    static UnionMemberInfo Member(int id, string name, int grade, int special = 0)
    {
        return new UnionMemberInfo { id = id, name = name, normal_grade = grade, special_grade = special, login_state = true };
    }

    [Fact]
    public void MemberListShowsOfficersAndMembersAndAMemberRowOpensItsActions()
    {
        Reset();
        var names = new UnionNormalGradePush();
        for (int id = 101; id <= 105; id++) names.kvstring_lst.Add(new AttrKVString { id = id, str = "" });
        Play.Deliver(names);
        var me = new PermissionPush { normal_grade = 105 };
        me.permission.Add(113);
        Play.Deliver(me);

        var resp = new UnionMembersResp();
        resp.special_member.Add(Member(42, "Bo", 104, (int)ECustomerMember.mars));
        resp.normal_member.Add(Member(41, "Ash", 105));
        resp.normal_member.Add(Member(42, "Bo", 104));
        Play.Deliver(resp);
        EngineLoop.RunFrame();
        UnionMemberWindow members = Play.Window<UnionMemberWindow>();
        Assert.NotNull(members);
        Assert.Equal("Bo", Text(members, "bgTex/officer/marsBtn/marsNameLbl"));
        Assert.Equal(42, Singleton<UnionPermisssionDataCenter>.Instance.MArsPlayerId);
        Assert.Equal(1, Singleton<UnionMemberDataCenter>.Instance.R4Num);
        const string list = "bgTex/scrollView/loopTool";
        Assert.Equal(2, Rows(members, list));
        LoopItem bo = Row(members, list, 2);
        Assert.Equal("[B]Bo[-]", Text(bo, "nameLbl"));
        Assert.Equal("(R4)", Text(bo, "postLbl"));

        Play.Click(bo, "memberSetBtn");
        UnionMemberSetWindow actions = Play.Window<UnionMemberSetWindow>();
        Assert.NotNull(actions);
        // A leader with the grade permission may change Bo's grade, but not kick him out (no 128).
        Assert.True(actions.transform.Find("bgSpr/normalPermissionBtn").GetComponent<BoxCollider>().enabled);
        Assert.False(actions.transform.Find("bgSpr/kickedOutUnionBtn").GetComponent<BoxCollider>().enabled);
    }
}
