/*
 * Drives the union screens and their data stores end to end, and ends with one ally equipment
 * check. Each test builds protobuf replies or pushes with the small factory helpers and hands them
 * to Play.Deliver. It then runs engine frames and reads the labels, colliders, open window names
 * and singleton fields that the handlers left behind. Config rows come from tables loaded with
 * Play.UseTable, and every test that loads one drops it again in a finally block. Windows open
 * through AppFacade notifications followed by one frame. Singletons, proxies and mediators keep
 * state from one test to the next, so most tests begin with Reset, and the tests treat each
 * SHOW_WAITING notification they hear as one request sent to the server.
 */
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
public class UnionTests : System.IDisposable
{
    // The windows close as a scene change closes them, so their mediators let them go.
    public void Dispose()
    {
        // xUnit builds a fresh class instance for each test and disposes it afterwards, so every
        // test ends with all windows closed, even one whose assertion failed partway through.
        Singleton<UIMgr>.Instance.CloseAll();
    }

    /// <summary>
    /// Builds one donation rank row; the arguments come in the same order as the keys the rank sort
    /// is checked against: score, then grade, then power.
    /// </summary>
    static UnionDonateRank Donor(int user, int score, int grade, int power)
    {
        return new UnionDonateRank { user_id = user, score = score, normal_grade = grade, power = power };
    }

    [Fact]
    public void DonationRankReplyIsFiledUnderTheChosenTabSortedByScoreGradePower()
    {
        // The proxy is one shared instance. RankType chooses the dictionary key the reply is filed
        // under, and the value set here stays for any later test that reads it.
        UnionDonateRankProxy proxy = BaseProxy<UnionDonateRankProxy>.Instance;
        proxy.RankType = UnionDonateRankType.Weekly;
        var resp = new UnionDonateRankResp();
        // The rows go in unsorted. The expected order is by score, highest first, then grade,
        // highest first, then power, highest first: user 2 (score 30) leads, then among the
        // score-10 rows user 3 (grade 2), user 4 (power 900) and user 1 (power 500).
        resp.items.Add(Donor(1, 10, 1, 500));
        resp.items.Add(Donor(2, 30, 1, 100));
        resp.items.Add(Donor(3, 10, 2, 100));
        resp.items.Add(Donor(4, 10, 1, 900));
        // The handler that the proxy registered receives the reply through NetMgr's dispatch path,
        // so the sort and the filing happen inside that handler and not in the test.
        Play.Deliver(resp);

        Assert.Equal(4, proxy.GetDonateRankDataCount());
        var order = new List<int>();
        for (int i = 0; i < 4; i++)
            order.Add(proxy.GetItemDataByIndex(i).user_id);
        Assert.Equal(new[] { 2, 3, 4, 1 }, order);
        // GetItemDataByIndex counts from 0 here, so index 4 is one past the four rows and must
        // return null, not throw.
        Assert.Null(proxy.GetItemDataByIndex(4));
        // Assert.Same expects the proxy to keep the reply's own list object under the Weekly key,
        // not a copy of it.
        Assert.Same(resp.items, proxy.UnionDonateRankDic[UnionDonateRankType.Weekly]);
    }

    [Fact]
    public void PersonalGiftListReplySetsTheGiftsAndTheBadgeCount()
    {
        // Three personal gift ids arrive in one reply; the data center has to keep them in the
        // order they arrived.
        var resp = new PersonalGiftListResp();
        resp.gift_id.AddRange(new[] { 11, 12, 13 });
        Play.Deliver(resp);

        UnionGiftDataCenter gifts = Singleton<UnionGiftDataCenter>.Instance;
        Assert.Equal(new[] { 11, 12, 13 }, gifts.GetPersonalGiftData());
        Assert.Equal(3, gifts.GetPersonalGiftNum());
        // The union gift count also reads 3. The gift window test delivers an empty union gift
        // list in its finally block, so no union gifts are left from it, and the three personal
        // gifts are all that is counted.
        Assert.Equal(3, gifts.GetUnionGiftNum());
    }

    /// <summary>
    /// Builds one help request row; the player name is optional and stays null when a test has no
    /// label to check.
    /// </summary>
    static UnionHelpPack Help(int user, int build, int time, string name = null)
    {
        return new UnionHelpPack { user_id = user, build_id = build, timestamp = time, player_name = name };
    }

    [Fact]
    public void HelpRequestsListOwnFirstThenOthersNewestFirst()
    {
        // A new data center rather than the singleton, so help rows filed by other tests cannot
        // change the counts checked here.
        var center = new UnionMemberDataCenter();
        // The player's own request goes into MyHelpInfoDic, kept apart from the other members'
        // requests in helpInfoDic.
        center.UpdateMyHelpInfoDic(Help(1, 7, 100));
        center.UpdateHelpInfoDic(Help(2, 5, 10));
        center.UpdateHelpInfoDic(Help(3, 5, 30));
        // A second request of the same player for the same building replaces the first.
        center.UpdateHelpInfoDic(Help(2, 5, 20));
        // The replacement keeps the dictionary at two entries, player 2 at building 5 and player 3
        // at building 5, because rows are keyed by player and building.
        Assert.Equal(2, center.helpInfoDic.Count);

        // SortUnionHelpDic builds the list that the row getters read, so it has to run before
        // GetMyHelpInfo and GetHelpInfo return anything useful.
        center.SortUnionHelpDic();
        Assert.Equal(7, center.GetMyHelpInfo(1).build_id);
        // Rows continue after the player's own request: row 2 is the newest other request.
        Assert.Equal(3, center.GetHelpInfo(2).user_id);
        // Row 3 is player 2 with timestamp 20, the replacement value and not the first value of
        // 10; player 3's 30 is newer and took row 2.
        Assert.Equal(20, center.GetHelpInfo(3).timestamp);
        // One own request plus two others fill rows 1 to 3, so row 4 is past the end and comes
        // back null.
        Assert.Null(center.GetHelpInfo(4));

        // Other members' requests are removed by player and building together, while the player's
        // own are removed by building alone on the next line.
        center.RemoveHelpInfoDic(3, 5);
        center.RemoveMyHelpInfoDic(7);
        // With the own request gone, the others' rows start at row 1. Player 3's row no longer
        // appears even though SortUnionHelpDic was not called again after the removal.
        Assert.Equal(2, center.GetHelpInfo(1).user_id);
        Assert.Empty(center.MyHelpInfoDic);
    }

    [Fact]
    public void PermissionsComeFromThePushedMemberMessage()
    {
        var center = new UnionMemberDataCenter();
        // With no member message stored yet, CheckPerms answers false rather than failing.
        Assert.False(center.CheckPerms((int)PermissionType.TECHNOLOGY_UPLEVELE));

        var push = new PermissionPush();
        push.permission.Add(111);
        // Assigning MyMemberMsg directly is enough for CheckPerms. The test expects permission 111
        // in the list to grant TECHNOLOGY_UPLEVELE and not IN_GOODS.
        center.MyMemberMsg = push;
        Assert.True(center.CheckPerms((int)PermissionType.TECHNOLOGY_UPLEVELE));
        Assert.False(center.CheckPerms((int)UnionPerms.IN_GOODS));
    }

    // The texts of the labels that are showing under the UI Root (toasts and message boxes too).
    static List<string> Texts()
    {
        var texts = new List<string>();
        // GetComponentsInChildren leaves out inactive objects by default, so hidden labels and
        // closed toasts do not count. GameObject.Find returns only an active object named UI Root.
        foreach (UILabel label in GameObject.Find("UI Root").GetComponentsInChildren<UILabel>())
            texts.Add(label.text);
        return texts;
    }

    // The rows a window's list shows: active list items under path, the template left aside.
    static int Rows(Component window, string path)
    {
        // The list's first child is the template item that LoopTool copies, so it is skipped below
        // even if it carries a LoopItem component.
        Transform list = window.transform.Find(path);
        int rows = 0;
        // Only active LoopItems count, so rows that LoopTool has parked as inactive after a
        // shorter list are not counted.
        foreach (LoopItem item in list.GetComponentsInChildren<LoopItem>())
            if (item.transform != list.GetChild(0)) rows++;
        return rows;
    }

    // Toasts wait their turn in a queue that outlives the windows; the queue starts empty.
    static void Reset()
    {
        // Resetting the engine loop clears the frame state that earlier tests left behind; the
        // toast queue is cleared separately because it is not part of that state.
        EngineLoop.Reset();
        // A toast left over from an earlier test would sit ahead of new ones in the queue and
        // delay or hide them, so the queue is emptied before every test that calls Reset.
        Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Clear();
    }

    /// <summary>
    /// Toasts take their turn from the queue over several frames, so a single check right after an
    /// action could miss one that is still waiting.
    /// </summary>
    static bool Toasted(string text)
    {
        // The check runs before each frame: up to 60 checks with 59 frames between them, and on a
        // miss the loop runs a 60th frame before it returns false.
        for (int i = 0; i < 60; i++, EngineLoop.RunFrame())
            if (Texts().Contains(text)) return true;
        return false;
    }

    static void Show(string name)
    {
        // PureMVC routes the notification to the mediator registered for it, and that mediator
        // opens its window.
        AppFacade.Instance.SendNotification(name);
        // One frame lets whatever the notification started in the frame loop finish before the
        // test looks for the window.
        EngineLoop.RunFrame();
    }

    static void Show<T>(string name, T arg)
    {
        // The argument arrives as the notification body, which is how the grade, member or tech id
        // reaches the mediator in the tests that use this overload.
        AppFacade.Instance.SendNotification(name, arg);
        EngineLoop.RunFrame();
    }

    [Fact]
    public void MyUnionReplyOpensTheMainWindowWithTheUnionAndItsHelpButtonOpensTheHelpWindow()
    {
        Reset();
        var grades = new UnionNormalGradePush();
        // Grade 105 gets an empty name and grade 104 is named Captain, so the test can check both
        // a stored name and the caption shown for an empty one.
        grades.kvstring_lst.Add(new AttrKVString { id = 105, str = "" });
        grades.kvstring_lst.Add(new AttrKVString { id = 104, str = "Captain" });
        Play.Deliver(grades);
        // UnionNormalGradeCall is keyed by the grade id that the push carried.
        Assert.Equal("Captain", Singleton<UnionDataMgr>.Instance.UnionNormalGradeCall[104]);

        var info = new UnionInfo { name = "Knights", short_name = "KNT", boss = new BitPlayer { name = "Ash" }, flag = "7",
            cur_num = 12, max_num = 50, level = 3, exp = 40, max_exp = 80, announce = "Hello" };
        Play.Deliver(new MyUnionResp { info = info });
        // The reply stores the union info; the extra frame lets the main window that it opens
        // finish drawing before the labels are read.
        EngineLoop.RunFrame();
        UnionMainWindow main = Play.Window<UnionMainWindow>();
        Assert.NotNull(main);
        // Assert.Same expects the data manager to hold the reply's own info object.
        Assert.Same(info, Singleton<UnionDataMgr>.Instance.BasicData.info);
        // The short name goes in parentheses before the union name, inside the label's markup
        // tags: KNT and Knights give [B](KNT)Knights[-].
        Assert.Equal("[B](KNT)Knights[-]", Play.Text(main, "bgTex/msgBgSpr/unionNameSpr/unionNameLbl"));
        Assert.Equal("Ash", Play.Text(main, "bgTex/msgBgSpr/unionBoss/unionBossLbl"));
        // The pushed name for grade 105 is empty, and the caption still reads R5:.
        Assert.Equal("R5:", Play.Text(main, "bgTex/msgBgSpr/unionBoss"));
        // Current and maximum member counts, 12 and 50, are joined with a slash.
        Assert.Equal("12/50", Play.Text(main, "bgTex/msgBgSpr/memberNumSpr/memberNumLbl"));
        // Flag 7 is padded to two digits in the sprite name, TY_QiZhi07, as flags 3 and 12 later
        // become TY_QiZhi03 and TY_QiZhi12.
        Assert.Equal("TY_QiZhi07", main.transform.Find("bgTex/msgBgSpr/unionLogoSpr").GetComponent<UISprite>().spriteName);

        Play.Click(main, "bgTex/unionBodySpr/uiGrid/unionHelp");
        // Play.Windows lists open windows by name, so a panel name appearing is what shows that
        // the help button opened it.
        Assert.Contains("UnionHelp Panel", Play.Windows());
    }

    [Fact]
    public void CreateFormEnablesCreateOnceNameAndShortNameAreValidAndTheCheckedReplyAsksForGold()
    {
        Reset();
        var args = new SoltaTo.PB.Table.ArgsData();
        // The create_union argument sets the gold price that the form shows and checks; it is 500
        // here.
        args.argsPB.Add(new SoltaTo.PB.Table.ArgsPB { ID = 1, Name = "create_union", Value = "500" });
        Play.UseTable<SoltaTo.PB.Table.ArgsTable>().LoadTable(args);
        try
        {
            Show(SysNotifyMsg.SHOW_UNION_CREATE_WINDOW);
            UnionCreateWindow form = Play.Window<UnionCreateWindow>();
            // The price label is the table value with an X in front: 500 becomes X500.
            Assert.Equal("X500", Play.Text(form, "bgSpr/createBtn/consumeGoldSpr/consumeGoldLbl"));
            BoxCollider create = form.transform.Find("bgSpr/createBtn").GetComponent<BoxCollider>();
            // The create button stays disabled until both names have been submitted and pass the
            // checks.
            Assert.False(create.enabled);

            UIInput name = form.transform.Find("bgSpr/nameLbl/nameInput").GetComponent<UIInput>();
            name.value = "Kn";
            // A two-letter name is refused on submit with the GuildNameLess toast; the next line's
            // seven-letter name is accepted.
            name.Submit();
            Assert.True(Toasted("GuildNameLess"));
            name.value = "Knights";
            name.Submit();
            UIInput shortName = form.transform.Find("bgSpr/shortNameLbl/shortNameInput").GetComponent<UIInput>();
            shortName.value = "KNTX";
            // The short name input keeps at most three letters, so KNTX is cut to KNT as soon as
            // it is set.
            Assert.Equal("KNT", shortName.value);
            shortName.Submit();
            // Both names are valid now, so the create button has been enabled.
            Assert.True(create.enabled);

            // Create asks the server to check the names; they are free, the player is short of gold.
            var heard = Play.Listen("SHOW_WAITING");
            try
            {
                Play.Click(form, "bgSpr/createBtn");
                // Only one request has gone out: the name check, not the creation.
                Assert.Single(heard.Got);
                // The price is 500 and the player holds 100, so the check reply that follows ends
                // in the ShortageOfGold toast.
                Gold(100);
                // An is_test reply with test_code 0 means the names are free; the gold check comes
                // after it.
                Play.Deliver(new CreateUnionResp { is_test = true, test_code = 0 });
                Assert.True(Toasted("ShortageOfGold"));

                // With the gold, the cost is confirmed and the union created for real.
                Gold(800);
                Play.Deliver(new CreateUnionResp { is_test = true, test_code = 0 });
                // With 800 gold against a price of 500, the same check reply opens a confirmation
                // box instead of a toast.
                Assert.Contains("ConfirmConsumption", Texts());
                Confirm();
                // Confirming sends the second request, the real creation.
                Assert.Equal(2, heard.Got.Count);
            }
            finally { Play.Forget(heard); }
        }
        finally
        {
            // The gold goes back to zero so later tests do not start with 800 gold left over from
            // here.
            Gold(0);
            Play.DropTable<SoltaTo.PB.Table.ArgsTable>();
        }
    }

    // The player's gold, as the item push sets it.
    static void Gold(int count)
    {
        var push = new UpdateItemPush();
        // The gold amount travels as an ordinary item count, keyed by the Gold item type, so the
        // item push handler is what sets it.
        push.items.Add(new ItemsField { item_id = (int)ItemBaseType.Gold, count = count });
        Play.Deliver(push);
    }

    static UnionEnterInfo Entry(int id, string name)
    {
        // Search and invite answers carry each union wrapped in an entry; only the id and name are
        // filled in here.
        return new UnionEnterInfo { unions = new UnionInfo { id = id, name = name } };
    }

    [Fact]
    public void SearchListsTheFoundUnionsByNameAndARowAppliesOrShowsItsApplicationWaiting()
    {
        Reset();
        Show("show_union_search_wnd");
        UnionSearchWindow search = Play.Window<UnionSearchWindow>();
        Assert.NotNull(search);

        // The page number in the reply is stored on the mediator as curPage, as the next
        // assertions check.
        var found = new UnionListResp { page = 2 };
        found.unions.Add(Entry(7, "Knights"));
        found.unions.Add(Entry(8, "Rooks"));
        Play.Deliver(found);
        EngineLoop.RunFrame();
        UnionSearchMediator mediator = BaseMediator<UnionSearchMediator, UnionSearchWindow>.Instance;
        Assert.Equal(2, mediator.curPage);
        const string list = "scrollViewBg/scrollView/loopTool";
        // Two unions give two rows, and the placeholder that tells the player no union can be
        // joined is hidden while rows exist.
        Assert.Equal(2, Rows(search, list));
        Assert.False(search.transform.Find("noCanJoinUnion").gameObject.activeSelf);
        // LoopTool rows count from 1, so row 1 is Knights, the first union in the reply.
        LoopItem knights = Row(search, list, 1);
        // The short name is empty, so the parentheses stay but hold nothing.
        Assert.Equal("[B]()Knights[-]", Play.Text(knights, "nameLbl"));
        Assert.Equal("Join", Play.Text(knights, "applyBtn/applyLbl"));

        // The apply answer names union 8, so it is row 2, Rooks, that changes to WaitApproval.
        Play.Deliver(new ApplyResp { union_id = 8, apply_state = ApplyResp.APPLY_STATE.WAIT_CHECK });
        Assert.Equal("WaitApproval", Play.Text(Row(search, list, 2), "applyBtn/applyLbl"));
        // The mediator's data counts from 1 as the rows do, and Knights' entry is still not
        // waiting because only union 8 was answered.
        Assert.False(mediator.GetDataByIndex(1).bWaite);

        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            Play.Click(knights, "applyBtn");
            Assert.Single(heard.Got);
            // The row shows WaitApproval as soon as the request goes out, before any answer
            // arrives.
            Assert.Equal("WaitApproval", Play.Text(knights, "applyBtn/applyLbl"));
            search.transform.Find("SearchNode/input").GetComponent<UIInput>().value = "Kni";
            Play.Click(search, "SearchNode/searchBtn");
            // The search button sends a second request carrying the text typed into the input.
            Assert.Equal(2, heard.Got.Count);
        }
        finally { Play.Forget(heard); }
        Play.Click(search, "CreateNode/CreateBtn");
        // The create button leaves the search and opens the create form.
        Assert.Contains("UnionCreate Panel", Play.Windows());
    }

    [Fact]
    public void InvitationPushCountsTheInvitesAndTheInviteWindowListsThemToAcceptOrRefuse()
    {
        Reset();
        Show("show_union_search_wnd");
        UnionSearchWindow search = Play.Window<UnionSearchWindow>();
        var push = new PushInviteList();
        push.unions.Add(Entry(7, "Knights"));
        push.unions.Add(Entry(9, "Bishops"));
        push.unions.Add(Entry(11, "Pawns"));
        Play.Deliver(push);
        // The invite count is kept on the UnionHelper singleton, and the badge on the search
        // window shows the same number.
        Assert.Equal(3, Singleton<UnionHelper>.Instance.beInvitedNum);
        Assert.Equal("3", Play.Text(search, "invitationBtn/numberSprite/number"));

        Play.Click(search, "invitationBtn");
        UnionInviteWindow invites = Play.Window<UnionInviteWindow>();
        Assert.NotNull(invites);
        // All three invitations become rows, and the row data carries showType 2, which the test
        // expects for invitations.
        Assert.Equal(3, Rows(invites, "scrollViewBg/scrollView/loopTool"));
        Assert.Equal(2, BaseMediator<UnionInviteMediator, UnionInviteWindow>.Instance.GetDataByIndex(1).showType);
        LoopItem bishops = Row(invites, "scrollViewBg/scrollView/loopTool", 2);
        // Row 2 is Bishops, the second union in the push, so the rows follow the push order.
        Assert.Equal("[B]()Bishops[-]", Play.Text(bishops, "nameLbl"));
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            // Accept and refuse each answer the invitation.
            Play.Click(bishops, "receiveBtn");
            Play.Click(bishops, "refuseBtn");
            // Each button sends its own request, so two clicks give two SHOW_WAITING
            // notifications.
            Assert.Equal(2, heard.Got.Count);
        }
        finally { Play.Forget(heard); }
    }

    /// <summary>
    /// Fetches a row from the list's LoopTool by its 1-based index, the same numbering the
    /// mediators' GetDataByIndex uses in these tests.
    /// </summary>
    static LoopItem Row(Component window, string list, int index)
    {
        return window.transform.Find(list).GetComponent<LoopTool>().GetItemByIndex(index);
    }

    [Fact]
    public void AnnouncementHistoryFillsItsRowsFromTheNoticeTable()
    {
        Reset();
        var prompts = new SoltaTo.PB.Table.EventPromptData();
        // Notice row 2 holds a format string; the notice's strs fill its placeholders in order.
        prompts.eventPromptPB.Add(new SoltaTo.PB.Table.EventPromptPB { ID = 2, Key = "{0} joined" });
        // The announcement table reads event prompt rows, so that is the data type loaded into it.
        Play.UseTable<SoltaTo.PB.Table.UnionAoonuncementTable>().LoadTable(prompts);
        try
        {
            Show("show_union_announcement_wnd");
            UnionAnnouncementWnd history = Play.Window<UnionAnnouncementWnd>();
            var resp = new HistoryNoticeResp();
            var joined = new UnionNoticePack { type = 2 };
            // Ash fills the {0} placeholder of row 2, and the notice's type 2 picks that row,
            // giving the label Ash joined.
            joined.strs.Add("Ash");
            resp.packs.Add(joined);
            Play.Deliver(resp);
            // The history rows are drawn in the frame after the reply, so one frame runs before
            // they are counted.
            EngineLoop.RunFrame();
            Assert.Equal(1, Rows(history, "bgTex/announcementSpr/scrollView/loopTool"));
            Assert.Equal("Ash joined", Play.Text(Row(history, "bgTex/announcementSpr/scrollView/loopTool", 1), "msgLbl"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.UnionAoonuncementTable>(); }
    }

    static SimplePlayer Player(int id, string name, int union = 0)
    {
        // Builds a player row with a fixed castle level and power; union defaults to 0, which
        // means the player is in no union.
        return new SimplePlayer { id = id, name = name, city_level = 5, power = 900, union_id = union };
    }

    [Fact]
    public void ApplicantsAreListedAndAnExaminedOneLeavesTheList()
    {
        Reset();
        Show("show_union_approvemember_popup");
        UnionApproveMemberWnd approve = Play.Window<UnionApproveMemberWnd>();
        Assert.NotNull(approve);
        // The reply's two applicants become two rows in the order they arrive.
        var resp = new ApplyListResp { page = 1 };
        resp.players.Add(Player(21, "Ash"));
        resp.players.Add(Player(22, "Bo"));
        Play.Deliver(resp);
        EngineLoop.RunFrame();
        const string list = "scrollViewBg/scrollView/loopTool";
        Assert.Equal(2, Rows(approve, list));
        Assert.Equal("Bo", Play.Text(Row(approve, list, 2), "heroName"));

        // Accepting asks first: a message box opens, and nothing is sent until it is confirmed.
        Play.Click(Row(approve, list, 1), "receiveBtn");
        Assert.Contains("Union_Agree_member_apply", Texts());
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            Confirm();
            // The confirmation sends exactly one request.
            Assert.Single(heard.Got);
        }
        finally { Play.Forget(heard); }
        // The examine answer names player 21, and that applicant's row is the one that leaves.
        Play.Deliver(new ExamineResp { player_id = 21 });
        EngineLoop.RunFrame();
        Assert.Equal(1, Rows(approve, list));
        // The remaining applicant, 22, moves up to index 1 of the mediator's data.
        Assert.Equal(22, BaseMediator<UnionApproveMemberMediator, UnionApproveMemberWnd>.Instance.GetDataByIndex(1).ID);
    }

    [Fact]
    public void ManageWindowShowsTheButtonsTheGradeMaySeeAndAButtonOpensItsPopup()
    {
        Reset();
        var grades = new SoltaTo.PB.Table.UnionNormalGradeData();
        var r4 = new SoltaTo.PB.Table.UnionNormalGradePB { ID = 104 };
        // Grade 104 may see only actions 101 and 117, so the manage grid builds items only for
        // those ids and names each one item followed by the id.
        r4.LookPermission.AddRange(new[] { 101, 117 });
        grades.unionNormalGradePB.Add(r4);
        Play.UseTable<SoltaTo.PB.Table.UnionNormalGradeTable>().LoadTable(grades);
        try
        {
            // The grade goes in as the notification body; the grid is built from that grade's
            // LookPermission list.
            Show("show_union_manage_wnd", 104);
            UnionManageWnd manage = Play.Window<UnionManageWnd>();
            Transform grid = manage.transform.Find("mainBg/secondBg/grid");
            Assert.NotNull(grid.Find("item101"));
            // 102 is not in grade 104's list, so it has no item.
            Assert.Null(grid.Find("item102"));
            Assert.Equal("[b]DropOut[-]", Play.Text(grid, "item117/label"));

            Play.Click(grid, "item117");
            // Action 117 opens the quit popup.
            Assert.Contains("UnionQuitPopup", Play.Windows());
        }
        finally { Play.DropTable<SoltaTo.PB.Table.UnionNormalGradeTable>(); }
    }

    [Fact]
    public void InviteListShowsPlayersInvitesOneAndRefusesThoseAlreadyInAUnion()
    {
        Reset();
        Show("show_unionmanageinvite_wnd");
        UnionManageInviteWnd invite = Play.Window<UnionManageInviteWnd>();
        var resp = new PlayerListForUnionResp { page = 0 };
        resp.players.Add(Player(31, "Ash"));
        // Bo carries union id 9, so he is already in a union.
        resp.players.Add(Player(32, "Bo", 9));
        Play.Deliver(resp);
        EngineLoop.RunFrame();
        const string list = "scrollViewBg/scrollView/loopTool";
        Assert.Equal(2, Rows(invite, list));
        Assert.Equal("[b]Ash[-]", Play.Text(Row(invite, list, 1), "heroName"));

        Play.Click(Row(invite, list, 2), "btn");
        // Inviting a player who is already in a union is refused with the Error3014 toast and
        // nothing is asked.
        Assert.True(Toasted("Error3014"));
        LoopItem ash = Row(invite, list, 1);
        Play.Click(ash, "btn");
        // Inviting Ash opens a confirmation box first.
        Assert.Contains("InvitePlayer", Texts());
        Confirm();
        // The row turns to INVITED and its button is disabled as soon as the confirmation goes
        // through, without any server answer.
        Assert.Equal("[B]INVITED[-]", Play.Text(ash, "btn/btnLabel"));
        Assert.False(ash.transform.Find("btn").GetComponent<BoxCollider>().enabled);
    }

    // A row that showed an invited player, reused for another player, offers the invite again.
    [Fact]
    public void InviteListRowReusedForAnotherPlayerCanInviteAgain()
    {
        Reset();
        Show("show_unionmanageinvite_wnd");
        UnionManageInviteWnd invite = Play.Window<UnionManageInviteWnd>();
        const string list = "scrollViewBg/scrollView/loopTool";
        var resp = new PlayerListForUnionResp { page = 0 };
        resp.players.Add(Player(31, "Ash"));
        Play.Deliver(resp);
        EngineLoop.RunFrame();
        LoopItem row = Row(invite, list, 1);
        Play.Click(row, "btn");
        Confirm();

        var next = new PlayerListForUnionResp { page = 0 };
        next.players.Add(Player(33, "Cy"));
        Play.Deliver(next);
        EngineLoop.RunFrame();
        // The list rebuilds into the same row object, so any state the invite left on that row has
        // to be reset when the row is filled again.
        Assert.Same(row, Row(invite, list, 1));
        Assert.Equal("[b]Cy[-]", Play.Text(row, "heroName"));
        // The label is back to the translated Invite text, and the next line shows the button
        // taking clicks again.
        Assert.Equal(UIUtil.XLAT("Invite", true, true), Play.Text(row, "btn/btnLabel"));
        Assert.True(row.transform.Find("btn").GetComponent<BoxCollider>().enabled);
    }

    static UnionMemberInfo Member(int id, string name, int grade, int special = 0)
    {
        // Every member here is logged in; special defaults to 0, meaning no officer post.
        return new UnionMemberInfo { id = id, name = name, normal_grade = grade, special_grade = special, login_state = true };
    }

    // The grade names and the player's own grade (105, with the given permissions), as pushed at login.
    internal static void PushGrades(params int[] perms)
    {
        var names = new UnionNormalGradePush();
        // Every grade from 101 to 105 gets an empty name, so the windows show the default R
        // captions, such as (R4) and an R4 input.
        for (int id = 101; id <= 105; id++) names.kvstring_lst.Add(new AttrKVString { id = id, str = "" });
        Play.Deliver(names);
        // The player's own grade is 105, the top grade, and each call sends a new permission list;
        // tests that need no rights call with none.
        var me = new PermissionPush { normal_grade = 105 };
        me.permission.AddRange(perms);
        Play.Deliver(me);
    }

    // The member list answer opens the member window.
    static UnionMemberWindow ListMembers(UnionMembersResp resp, params int[] perms)
    {
        // The grades and rights go in before the member answer, so the window that answer opens is
        // drawn with them already set.
        PushGrades(perms);
        Play.Deliver(resp);
        // One frame lets the member window finish opening before it is looked up.
        EngineLoop.RunFrame();
        return Play.Window<UnionMemberWindow>();
    }

    [Fact]
    public void MemberListShowsOfficersAndMembersAndAMemberRowOpensItsActions()
    {
        Reset();
        var resp = new UnionMembersResp();
        // Bo is sent twice, as the officer in special_member and as an ordinary R4 in
        // normal_member.
        resp.special_member.Add(Member(42, "Bo", 104, (int)ECustomerMember.mars));
        resp.normal_member.Add(Member(41, "Ash", 105));
        resp.normal_member.Add(Member(42, "Bo", 104));
        UnionMemberWindow members = ListMembers(resp, 113);
        Assert.NotNull(members);
        Assert.Equal("Bo", Play.Text(members, "bgTex/officer/marsBtn/marsNameLbl"));
        // The officer list sets the mars post holder's id, 42, on the permission data center.
        Assert.Equal(42, Singleton<UnionPermisssionDataCenter>.Instance.MArsPlayerId);
        // R4Num counts Bo once, though he appears in both lists.
        Assert.Equal(1, Singleton<UnionMemberDataCenter>.Instance.R4Num);
        const string list = "bgTex/scrollView/loopTool";
        // Only normal members become rows: Ash and Bo give two rows.
        Assert.Equal(2, Rows(members, list));
        LoopItem bo = Row(members, list, 2);
        Assert.Equal("[B]Bo[-]", Play.Text(bo, "nameLbl"));
        // Bo's post label shows his grade in parentheses; grade 104's pushed name is empty, so it
        // reads (R4).
        Assert.Equal("(R4)", Play.Text(bo, "postLbl"));

        Play.Click(bo, "memberSetBtn");
        UnionMemberSetWindow actions = Play.Window<UnionMemberSetWindow>();
        Assert.NotNull(actions);
        // A leader with the grade permission may change Bo's grade, but not kick him out (no 128).
        Assert.True(actions.transform.Find("bgSpr/normalPermissionBtn").GetComponent<BoxCollider>().enabled);
        Assert.False(actions.transform.Find("bgSpr/kickedOutUnionBtn").GetComponent<BoxCollider>().enabled);
    }

    // The seats of each grade at union level 3, the union's level.
    static void Seats()
    {
        var seats = new SoltaTo.PB.Table.UnionGradeNumData();
        // Level 3 allows 2 seats at 104, 4 at 103, 6 at 102 and 0 at 101, with 100 as the level's
        // base number.
        var level3 = new SoltaTo.PB.Table.UnionGradeNumPB { ID = 3, BaseNum = 100, Num = new SoltaTo.PB.Table.KvList() };
        foreach (int[] kv in new[] { new[] { 104, 2 }, new[] { 103, 4 }, new[] { 102, 6 }, new[] { 101, 0 } })
            level3.Num.Kv.Add(new SoltaTo.PB.Table.KvField { Key = kv[0], Value = kv[1] });
        seats.unionGradeNumPB.Add(level3);
        Play.UseTable<SoltaTo.PB.Table.UnionGradeNumTable>().LoadTable(seats);
        // The union is set to level 3 so that the row with ID 3 is the one the windows read.
        Singleton<UnionDataMgr>.Instance.UpdateUnionInfo(new UnionInfo { level = 3 });
    }

    [Fact]
    public void GradeWindowCountsSeatsAndAGradeChangeMovesTheMemberToTheNewSeat()
    {
        Reset();
        Seats();
        try
        {
            var resp = new UnionMembersResp();
            resp.normal_member.Add(Member(41, "Ash", 105));
            resp.normal_member.Add(Member(42, "Bo", 104));
            resp.normal_member.Add(Member(43, "Cy", 102));
            ListMembers(resp);
            Show("show_union_normal_grade_wnd", Member(42, "Bo", 104));
            UnionNormalGradeWindow grade = Play.Window<UnionNormalGradeWindow>();
            // One member, Bo, holds R4 out of 2 seats: R4(1/2).
            Assert.Equal("[B]R4(1/2[-])", Play.Text(grade, "bgSpr/deputyLeaderBtn/deputyLeaderLbl"));
            // The grade Bo already holds cannot be chosen again, so its button is disabled.
            Assert.False(grade.transform.Find("bgSpr/deputyLeaderBtn").GetComponent<BoxCollider>().enabled);
            // Grade 101 is listed with 0 seats, and the test expects UnionGradeNum to give it 100,
            // the level's base number.
            Assert.Equal(100, Singleton<UnionDataMgr>.Instance.UnionGradeNum[101]);

            Play.Click(grade, "bgSpr/elderBtn");
            // The grade change answer is what moves Bo, not the click alone.
            Play.Deliver(new ModifyPlayerNormalGradeResp());
            Assert.True(Singleton<UnionMemberDataCenter>.Instance.Is_member_update);
            // Bo leaves R4, so R4 drops from 1 to 0 and R3 goes from 0 to 1; the member data is
            // marked for update.
            Assert.Equal(0, Singleton<UnionMemberDataCenter>.Instance.R4Num);
            Assert.Equal(1, Singleton<UnionMemberDataCenter>.Instance.R3Num);
            Assert.Contains("SuccessfullyAdjusted", Texts());
            // The R3 label now reads one of its four seats taken.
            Assert.Equal("[B]R3(1/4[-])", Play.Text(grade, "bgSpr/elderBtn/elderLbl"));

            // Another member's grade window greys that member's own grade, not Bo's.
            Show("show_union_normal_grade_wnd", Member(43, "Cy", 102));
            // For Cy, who holds 102, the elite button is the disabled one and the elder button is
            // open again.
            Assert.True(grade.transform.Find("bgSpr/elderBtn").GetComponent<BoxCollider>().enabled);
            Assert.False(grade.transform.Find("bgSpr/eliteBtn").GetComponent<BoxCollider>().enabled);
        }
        finally
        {
            // memberNormalGrade is static on the mediator and outlives the window, so it is set
            // back to 0 for the tests that follow.
            UnionNormalGradeMediator.memberNormalGrade = 0;
            Play.DropTable<SoltaTo.PB.Table.UnionGradeNumTable>();
        }
    }

    [Fact]
    public void OfficerWindowListsTheDeputiesAndAppointsTheChosenOne()
    {
        Reset();
        var resp = new UnionMembersResp();
        resp.normal_member.Add(Member(41, "Ash", 105));
        resp.normal_member.Add(Member(42, "Bo", 104));
        resp.normal_member.Add(Member(43, "Cy", 104));
        UnionMemberWindow members = ListMembers(resp);
        // The mars button opens the officer window even with no officer appointed.
        Play.Click(members, "bgTex/officer/marsBtn");
        UnionSpecialGradeWindow officer = Play.Window<UnionSpecialGradeWindow>();
        Assert.NotNull(officer);
        // The button click sets the special grade being edited to 201.
        Assert.Equal(201, Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradeId);
        const string list = "bgTex/scrollView/loopTool";
        // Only Bo and Cy, the two grade-104 members, are listed; Ash at 105 is left out.
        Assert.Equal(2, Rows(officer, list));
        BoxCollider affirm = officer.transform.Find("bgTex/affirmBtn").GetComponent<BoxCollider>();
        // Affirm stays disabled until a candidate is chosen.
        Assert.False(affirm.enabled);

        Play.Click(Row(officer, list, 2), "selectBtn");
        // Row 2 is Cy, so choosing it sets the candidate to 43 and enables affirm.
        Assert.Equal(43, Singleton<UnionPermisssionDataCenter>.Instance.SpecialGradePlayerId);
        Assert.True(affirm.enabled);
        Play.Click(officer, "bgTex/affirmBtn");
        Play.Deliver(new UnionAppointSpecialGradeResp());
        // After the answer and one frame, the success text is showing and the officer window has
        // closed.
        EngineLoop.RunFrame();
        Assert.Contains("SuccessfulAppointment", Texts());
        Assert.DoesNotContain("UnionSpecialGrade Panel", Play.Windows());
    }

    // Grade 102 holds no right, as a new union's lower grades do: the game server stand-in lists
    // none for it, and the save still reaches the server, whose answer confirms it.
    [Fact]
    public void PermissionTableShowsEachGradesRightsAndAnEditIsSentAndConfirmedWhenAGradeHoldsNone()
    {
        Reset();
        // The server answers with PermissionDistributeResp: grades 101 and 103 hold right 113,
        // grade 104 holds 111, and grade 102 is left out.
        var server = Play.Serve(("PermissionDistributeResp", "{\"normal_permission\": [{\"id\": 101, \"valueLst\": [113]}, " +
            "{\"id\": 103, \"valueLst\": [113]}, {\"id\": 104, \"valueLst\": [111]}]}"));
        var rights = new SoltaTo.PB.Table.UnionPermissionData();
        rights.unionPermissionPB.Add(new SoltaTo.PB.Table.UnionPermissionPB { ID = 111, Desc = "PermTech", State = 1 });
        rights.unionPermissionPB.Add(new SoltaTo.PB.Table.UnionPermissionPB { ID = 113, Desc = "PermGrade", State = 1 });
        Play.UseTable<SoltaTo.PB.Table.PermissionTable>().LoadTable(rights);
        try
        {
            // With permission 125 pushed, the modification button can be used; the test that
            // pushes no rights expects it disabled.
            ListMembers(new UnionMembersResp(), 125);
            Show("shoe_union_permisssion_wnd");
            UnionPermissionWindow window = Play.Window<UnionPermissionWindow>();
            const string list = "bgTex/commonTitlesSpr/scrollView/loopTool";
            // The permission answer comes over the socket, so frames run until both rows are
            // drawn.
            Play.Until(() => Rows(window, list) == 2);
            LoopItem tech = Row(window, list, 1);
            Assert.Equal("PermTech", Play.Text(tech, "titlesNameLbl"));
            // Row 1 is right 111; grade 104 holds it, so the R4 mark shows, and 103 does not, so
            // the R3 mark stays hidden.
            Assert.True(tech.transform.Find("r4Btn/signR4Spr").gameObject.activeSelf);
            Assert.False(tech.transform.Find("r3Btn/signR3Spr").gameObject.activeSelf);

            // The first click puts the window into edit mode, which lets the grade buttons change
            // the rights.
            Play.Click(window, "bgTex/fenGeSpr/modificationBtn");
            Play.Click(tech, "r3Btn");
            // The click grants 111 to grade 103 in the local data before anything is sent.
            Assert.True(Singleton<UnionPermisssionDataCenter>.Instance.HasPermission(0, 103, 111));
            System.Threading.Thread.Sleep(550); // a button takes one click each half second
            // The second click on the same button saves and sends the edit.
            Play.Click(window, "bgTex/fenGeSpr/modificationBtn");
            // The static edit flag is off again after the save.
            Assert.False(UnionPermisssionMeditor.modificationOrAffirm);
            Play.Until(() => Texts().Contains("SuccessfullyChanged"));
            Assert.Contains("SuccessfullyChanged", Texts());
            EngineLoop.RunFrame();
            // The window closes in the frame after the success toast appears.
            Assert.DoesNotContain("UnionPermission Panel", Play.Windows());
        }
        finally
        {
            // The sockets close before the server stops, so no later test inherits a connection to
            // it.
            NetController.Instance.CloseAllSocket();
            server.Stop();
            Play.DropTable<SoltaTo.PB.Table.PermissionTable>();
        }
    }

    // The home screen is another part's window: while away, a listener hears the calls for it.
    static PureMVC.Patterns.Mediator.Mediator home;

    static Play.Heard AwayFromHome(params string[] names)
    {
        // The home screen's mediator is taken out so that ShowMainWindow reaches only the
        // listener; it is kept in the static field so it can be put back.
        home = AppFacade.Instance.RemoveMediator("MainMediator");
        return Play.Listen(names);
    }

    static void BackHome(Play.Heard heard)
    {
        // Every test that calls AwayFromHome has to call this in a finally block, or later tests
        // would run without the home screen's mediator.
        AppFacade.Instance.RegisterMediator(home);
        Play.Forget(heard);
    }

    [Fact]
    public void QuitAnswerClosesThePopupForgetsTheUnionAndGoesHome()
    {
        Reset();
        // Only the name is set, so the data manager has union info for the quit answer to clear.
        Singleton<UnionDataMgr>.Instance.UpdateUnionInfo(new UnionInfo { name = "Knights" });
        Show("show_union_quit_popup");
        UnionQuitPopup quit = Play.Window<UnionQuitPopup>();
        Assert.Equal("ExitConfirmation", Play.Text(quit, "mainBg/attentionLabel"));
        Play.Heard heard = AwayFromHome("SHOW_WAITING", "ShowMainWindow");
        try
        {
            // OK sends the quit request; the answer on the next line closes the popup and clears
            // the union.
            Play.Click(quit, "mainBg/okBtn");
            Play.Deliver(new QuitUnionResp());
            EngineLoop.RunFrame();
            Assert.DoesNotContain("UnionQuitPopup", Play.Windows());
            // Quitting leaves no union info behind.
            Assert.Null(Singleton<UnionDataMgr>.Instance.BasicData.info);
            // The request goes out first and the call for the home screen follows the answer, in
            // that order.
            Assert.Equal(new[] { "SHOW_WAITING", "ShowMainWindow" }, heard.Got);
        }
        finally { BackHome(heard); }
    }

    // The confirm button of the message box that is open.
    static void Confirm()
    {
        // Only active boxes are found, and the first one named MessageBox is confirmed. The loop
        // returns at once, so only one box is clicked.
        foreach (MsgBoxBase box in GameObject.Find("UI Root").GetComponentsInChildren<MsgBoxBase>())
            if (box.name.StartsWith("MessageBox")) { Play.Click(box, "BtnConfirm"); return; }
        // Reaching this line means no message box was open, and the test fails here.
        Assert.Fail("no message box");
    }

    static void Changed(UnionAttrType type)
    {
        // The attribute answer carries only its type; each settings popup reacts to its own type
        // with a toast and by closing.
        Play.Deliver(new UnionAttrModifyResp { pair = new UnionAttrKV { type = type } });
        EngineLoop.RunFrame();
    }

    static void Costs(string price)
    {
        var args = new SoltaTo.PB.Table.ArgsData();
        // The rename price goes into the args table under modify_union_name; the short name popup
        // reads the same row.
        args.argsPB.Add(new SoltaTo.PB.Table.ArgsPB { ID = 2, Name = "modify_union_name", Value = price });
        Play.UseTable<SoltaTo.PB.Table.ArgsTable>().LoadTable(args);
    }

    [Fact]
    public void RenameNeedsThreeLettersAndTheGoldConfirmedThenTheAnswerClosesThePopup()
    {
        Reset();
        Costs("0");
        Singleton<UnionDataMgr>.Instance.UpdateUnionInfo(new UnionInfo { name = "Knights" });
        try
        {
            Show("show_union_setname_popup");
            UnionSetNamePopup popup = Play.Window<UnionSetNamePopup>();
            UIInput input = popup.transform.Find("bg/newNameInput").GetComponent<UIInput>();
            // The input starts with the current union name.
            Assert.Equal("Knights", input.value);
            BoxCollider ok = popup.transform.Find("bg/okBtn").GetComponent<BoxCollider>();
            // The button stays disabled while the name is unchanged.
            Assert.False(ok.enabled);
            input.value = "K n";
            // Spaces are stripped as the text is set, so K n becomes Kn, and two letters are not
            // enough.
            Assert.Equal("Kn", input.value);
            Assert.False(ok.enabled);
            input.value = "Rooks";
            // Rooks has five letters, three or more, so OK is enabled.
            Assert.True(ok.enabled);

            Play.Click(popup, "bg/okBtn");
            // OK asks for confirmation of the cost, 0 here, before anything is sent.
            Confirm();
            Changed(UnionAttrType.NAME);
            Assert.True(Toasted("ModifyUnionNameSuccess"));
            Assert.DoesNotContain("UnionSetNamePopup", Play.Windows());
        }
        finally { Play.DropTable<SoltaTo.PB.Table.ArgsTable>(); }
    }

    [Fact]
    public void ShortNameChangeWantsGoldTheNameTableAsks()
    {
        Reset();
        Costs("300");
        Singleton<UnionDataMgr>.Instance.UpdateUnionInfo(new UnionInfo { short_name = "KNT" });
        try
        {
            Show("show_union_setshortname_popup");
            UnionSetShortNamePopup popup = Play.Window<UnionSetShortNamePopup>();
            // The short name popup shows the modify_union_name price, 300.
            Assert.Equal("300", Play.Text(popup, "bg/okBtn/goldSprite/goldNumber"));
            popup.transform.Find("bg/newShortNameInput").GetComponent<UIInput>().value = "RKS";
            Play.Click(popup, "bg/okBtn");
            // No gold is given in this test, so a 300 price ends in ShortageOfGold.
            Assert.True(Toasted("ShortageOfGold"));

            // The SHORTNAME answer still gives its own toast and closes the popup.
            Changed(UnionAttrType.SHORTNAME);
            Assert.True(Toasted("ModifyUnionAbbreviationSuccess"));
            Assert.DoesNotContain("UnionSetShortNamePopup", Play.Windows());
        }
        finally { Play.DropTable<SoltaTo.PB.Table.ArgsTable>(); }
    }

    [Fact]
    public void LanguagePopupOffersTheLanguagesAndTheAnswerClosesIt()
    {
        Reset();
        // The union's language is set to 1 before the popup opens, and the popup reads it.
        Singleton<UnionDataMgr>.Instance.UpdateUnionInfo(new UnionInfo { lang = 1 });
        Show("show_union_setlanguage_popup");
        UnionSetLanguagePopup popup = Play.Window<UnionSetLanguagePopup>();
        Transform grid = popup.transform.Find("bg/scrollVieBg/scrollView/Grid");
        Assert.Equal("English", Play.Text(grid, "item0/Label"));
        // The item for language 1 carries its own sprite, YuYan_China.
        Assert.Equal("YuYan_China", grid.Find("item1").GetComponent<UISprite>().spriteName);

        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            Play.Click(grid, "item0");
            // Picking a language sends one request, and the LANG answer afterwards closes the
            // popup.
            Assert.Single(heard.Got);
        }
        finally { Play.Forget(heard); }
        Changed(UnionAttrType.LANG);
        Assert.True(Toasted("UpdateLanguageSuccess"));
        Assert.DoesNotContain("UnionSetLanguagePopup", Play.Windows());
    }

    [Fact]
    public void TitlesPopupShowsTheGradeNamesAndAcceptsOnlyNamesOfTwoLettersOrMore()
    {
        Reset();
        // Pushes empty grade names, so the R4 input starts with the default text R4.
        ListMembers(new UnionMembersResp());
        Show("show_union_setappellation_popup");
        UnionSetAppellationPopup popup = Play.Window<UnionSetAppellationPopup>();
        UIInput r4 = popup.transform.Find("bgSprite/R4Input").GetComponent<UIInput>();
        Assert.Equal("R4", r4.value);
        BoxCollider ok = popup.transform.Find("bgSprite/okBtn").GetComponent<BoxCollider>();
        Assert.False(ok.enabled);
        r4.value = "C";
        // C is one letter, and the button stays disabled; Captain has two or more and enables it.
        Assert.False(ok.enabled);
        r4.value = "Captain";
        Assert.True(ok.enabled);

        Play.Click(popup, "bgSprite/okBtn");
        // The grade name answer closes the popup with the ModifyTitleSuccess toast.
        Play.Deliver(new ModifyNormalGradeNameResp());
        Assert.True(Toasted("ModifyTitleSuccess"));
        Assert.DoesNotContain("UnionSetAppellationPopup", Play.Windows());
    }

    [Fact]
    public void AnnouncementEditShowsTheCurrentTextAndSavesOnlyAfterEdit()
    {
        Reset();
        Singleton<UnionDataMgr>.Instance.UpdateUnionInfo(new UnionInfo { announce = "Old news" });
        Show("show_union_setannouncement_popup");
        UnionSetAnnouncementPopup popup = Play.Window<UnionSetAnnouncementPopup>();
        UIInput input = popup.transform.Find("secondBgSprite/announcementInput").GetComponent<UIInput>();
        // The input starts with the union's current announcement.
        Assert.Equal("Old news", input.value);
        BoxCollider save = popup.transform.Find("secondBgSprite/saveButton").GetComponent<BoxCollider>();
        // Save stays disabled until the edit button is clicked.
        Assert.False(save.enabled);
        Play.Click(popup, "secondBgSprite/EditButton");
        Assert.True(save.enabled);
        input.value = "Gather at noon";

        Play.Click(popup, "secondBgSprite/saveButton");
        // The ANNOUNCEMENT answer closes the popup with its toast.
        Changed(UnionAttrType.ANNOUNCEMENT);
        Assert.True(Toasted("AmendmentUnionNoticeSuccess"));
        Assert.DoesNotContain("UnionSetAnnouncementPopup", Play.Windows());
    }

    [Fact]
    public void FlagPopupStepsThroughTheFourFlagsAndTheAnswerClosesIt()
    {
        Reset();
        Show("show_union_setflag_popup");
        UnionSetFlagPopup popup = Play.Window<UnionSetFlagPopup>();
        Play.Click(popup, "rightBtn");
        // One step right from the starting flag shows flag 1.
        Assert.Equal("TY_QiZhi01", popup.transform.Find("curFlag").GetComponent<UISprite>().spriteName);
        Play.Click(popup, "leftBtn");
        // One step left from flag 1 wraps round to flag 4.
        Assert.Equal("TY_QiZhi04", popup.transform.Find("curFlag").GetComponent<UISprite>().spriteName);

        Play.Click(popup, "confirmBtn");
        // The FLAG answer closes the popup with its toast.
        Changed(UnionAttrType.FLAG);
        Assert.True(Toasted("ModifyFlagSuccess"));
        Assert.DoesNotContain("UnionSetFlagPopup", Play.Windows());
    }

    [Fact]
    public void RecruitConditionsShowTheServersAndKeepTheCastleLevelInRange()
    {
        Reset();
        Show("show_union_setcondition_popup");
        UnionSetConditionPopup popup = Play.Window<UnionSetConditionPopup>();
        // The current requirements come from the server, and the inputs and the check-apply switch
        // are drawn from that answer.
        Play.Deliver(new CurRequirementResp { city_level = 8, power = 5000, check_apply = true });
        UIInput level = popup.transform.Find("bg/1/input_1").GetComponent<UIInput>();
        Assert.Equal("8", level.value);
        Assert.Equal("5000", popup.transform.Find("bg/2/input_2").GetComponent<UIInput>().value);
        // The switch's sprite is hidden while check_apply is true and shows after one click.
        Assert.False(popup.transform.Find("bg/3/openBtn/openBtnSpr").gameObject.activeSelf);
        level.value = "40";
        // The castle level input keeps values in range, so 40 becomes 30.
        Assert.Equal("30", level.value);
        Play.Click(popup, "bg/3/openBtn");
        Assert.True(popup.transform.Find("bg/3/openBtn/openBtnSpr").gameObject.activeSelf);

        Play.Click(popup, "bg/saveBtn");
        // The save answer closes the popup with its toast.
        Play.Deliver(new ConditionModifyResp());
        Assert.True(Toasted("ModifyUnionSettingsSuccess"));
        Assert.DoesNotContain("UnionSetConditionPopup", Play.Windows());
    }

    [Fact]
    public void DeclarationEditShowsTheBugleTextAndTheAnswerClosesIt()
    {
        Reset();
        Singleton<UnionDataMgr>.Instance.UpdateUnionInfo(new UnionInfo { bugle = "Join us" });
        Show("show_union_setdeclaration_popup");
        UnionSetDeclarationPopup popup = Play.Window<UnionSetDeclarationPopup>();
        UIInput input = popup.transform.Find("secondBgSprite/declarationInput").GetComponent<UIInput>();
        // The input starts with the union's bugle text.
        Assert.Equal("Join us", input.value);
        Play.Click(popup, "secondBgSprite/EditButton");
        input.value = "Strong together";
        // After the edit, the save button is enabled.
        Assert.True(popup.transform.Find("secondBgSprite/saveButton").GetComponent<BoxCollider>().enabled);

        Play.Click(popup, "secondBgSprite/saveButton");
        // The BUGLE answer closes the popup with its toast.
        Changed(UnionAttrType.BUGLE);
        Assert.True(Toasted("RevisionUnionDeclarationSuccess"));
        Assert.DoesNotContain("UnionSetDeclarationPopup", Play.Windows());
    }

    static void Frames(int n)
    {
        // Runs n frames; the windows that need several frames to finish opening are given three.
        for (int i = 0; i < n; i++) EngineLoop.RunFrame();
    }

    [Fact]
    public void ShopListsWhatCanBeBoughtWithThePlayersScoreAndTheBuyPopupSellsIt()
    {
        Reset();
        var shop = new SoltaTo.PB.Table.UnionShopData();
        // Item 1100001 costs 50 of the player's contribution on one tab and 900 of the union's
        // score on the other.
        shop.unionShopPB.Add(new SoltaTo.PB.Table.UnionShopPB { Id = 1, Itemid = 1100001, ContributionPrice = 50, IntegralPrice = 900 });
        Play.UseTable<SoltaTo.PB.Table.UnionShopTable>().LoadTable(shop);
        var items = new SoltaTo.PB.Table.ItemData();
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 1100001, Name = "Speedup" });
        Play.UseTable<SoltaTo.PB.Table.ItemTable>().LoadTable(items);
        try
        {
            Show("show_union_shop_panel");
            // The shop window needs a few frames before it is ready to draw rows.
            Frames(3);
            UnionShopWindow window = Play.Window<UnionShopWindow>();
            var resp = new UnionShopItemListResp { self_score = 120, union_score = 4500 };
            // The sell-out list holds the item with 3 left, and it becomes one row on the first
            // tab.
            resp.iteminfo.Add(new ItemsField { item_id = 1100001, count = 3 });
            Play.Deliver(resp);
            EngineLoop.RunFrame();
            const string list = "scrollViewBg/scrollView/loopTool";
            Assert.Equal(1, Rows(window, list));
            LoopItem row = Row(window, list, 1);
            Assert.Equal("Speedup", Play.Text(row, "Content/NameLabel"));
            // The first tab prices the row in the player's contribution, 50.
            Assert.Equal("50", Play.Text(row, "BuyButton/BuyLabel"));
            // The player's score, 120, comes from the reply's self_score.
            Assert.Equal("120", Play.Text(window, "scoreNum"));

            Play.Click(row, "BuyButton");
            Frames(3);
            UnionBuyItemWindow buy = Play.Window<UnionBuyItemWindow>();
            Assert.Equal("Speedup", Play.Text(buy, "nameLab"));
            Assert.Equal("50", Play.Text(buy, "buyBtn"));
            // Buying closes the buy popup before any answer arrives.
            Play.Click(buy, "buyBtn");
            Assert.DoesNotContain("UnionBuyItem Popup", Play.Windows());

            // The sell-out answer carries the new score: 120 less the price 50 gives 70.
            var sold = new SellOutResp { self_score = 70, union_score = 4500 };
            sold.iteminfo.Add(new ItemsField { item_id = 1100001, count = 2 });
            Play.Deliver(sold);
            // The player's score is stored from the answer, and a toast follows.
            Assert.Equal(70, Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore);
            Assert.True(Toasted("Buy_Success"));

            // The other tab lists the shop's table, priced in the union's score.
            Play.Click(window, "Toggle/rightTab");
            // The right tab shows the table row priced at 900.
            Assert.Equal("900", Play.Text(Row(window, list, 1), "BuyButton/BuyLabel"));

            // A sell-out list answer (here empty) that comes after the switch back leaves the table rows drawn.
            Play.Click(window, "Toggle/leftTab");
            System.Threading.Thread.Sleep(510); // the tab takes one click each half second
            Play.Click(window, "Toggle/rightTab");
            // An empty sell-out answer after the switch must not clear the table rows.
            Play.Deliver(new UnionShopItemListResp { self_score = 70, union_score = 4500 });
            EngineLoop.RunFrame();
            Assert.Equal(1, Rows(window, list));
            Assert.Equal("900", Play.Text(Row(window, list, 1), "BuyButton/BuyLabel"));
        }
        finally
        {
            Play.DropTable<SoltaTo.PB.Table.UnionShopTable>();
            Play.DropTable<SoltaTo.PB.Table.ItemTable>();
        }
    }

    // Two techs of the union's tree (1 unlocks 2) and the levels of tech 1; the tech data is read
    // from the table again.
    static void Techs()
    {
        var types = new SoltaTo.PB.Table.UnionTechTypeData();
        // Tech 1 lists tech 2 as its child, so the tree draws one line between them.
        var army = new SoltaTo.PB.Table.UnionTechTypePB { Tree = 1, TechID = 1, NameKey = "TechArmy", MaxLv = 5, Pos = new SoltaTo.PB.Table.PosField { X = 0, Y = 0 } };
        army.ChildNode.Add(2);
        types.unionTechTypePB.Add(army);
        types.unionTechTypePB.Add(new SoltaTo.PB.Table.UnionTechTypePB { Tree = 1, TechID = 2, NameKey = "TechShield", DescKey = "TechShieldDesc", Icon = "shield", MaxLv = 2, Pos = new SoltaTo.PB.Table.PosField { X = 200, Y = 0 } });
        Play.UseTable<SoltaTo.PB.Table.UnionTechTypeTable>().LoadTable(types);
        var levels = new SoltaTo.PB.Table.UnionTechLevelData();
        // The donation test expects 40/200 for tech 1 at level 1, the NeedExp of row 102.
        levels.unionTechLevelPB.Add(new SoltaTo.PB.Table.UnionTechLevelPB { ID = 101, NeedExp = 100, Attr = new SoltaTo.PB.Table.AddAttributeField { Name = "atk", Value = 5 } });
        levels.unionTechLevelPB.Add(new SoltaTo.PB.Table.UnionTechLevelPB { ID = 102, NeedExp = 200, Attr = new SoltaTo.PB.Table.AddAttributeField { Name = "atk", Value = 10 } });
        levels.unionTechLevelPB.Add(new SoltaTo.PB.Table.UnionTechLevelPB { ID = 201, NeedExp = 50, Attr = new SoltaTo.PB.Table.AddAttributeField { Name = "def", Value = 3 } });
        levels.unionTechLevelPB.Add(new SoltaTo.PB.Table.UnionTechLevelPB { ID = 202, NeedExp = 90, Attr = new SoltaTo.PB.Table.AddAttributeField { Name = "def", Value = 6 } });
        Play.UseTable<SoltaTo.PB.Table.UnionTechLevelTable>().LoadTable(levels);
        // The tech manager is cleared so that it reads the newly loaded tables instead of rows
        // kept from before.
        Singleton<UnionDataMgr>.Instance.TechDataMgr.Clear();
    }

    static void DropTechs()
    {
        // Both tech tables are dropped and the manager cleared again, so a later test does not see
        // these two techs.
        Play.DropTable<SoltaTo.PB.Table.UnionTechTypeTable>();
        Play.DropTable<SoltaTo.PB.Table.UnionTechLevelTable>();
        Singleton<UnionDataMgr>.Instance.TechDataMgr.Clear();
    }

    static UnionTechInfo Tech(int id, int level, UnionTechState state, int exp = 0)
    {
        // The state is stored as an int in the message, so the enum is cast.
        return new UnionTechInfo { tech_id = id, cur_level = level, cur_state = (int)state, cur_exp = exp };
    }

    [Fact]
    public void TechTreeDrawsEachTechWithItsLevelAndAnOpenTechOpensItsDonation()
    {
        Reset();
        Techs();
        try
        {
            Show("show_union_tech_tree_wnd");
            Frames(3);
            UnionTechTreeWindow tree = Play.Window<UnionTechTreeWindow>();
            var resp = new UnionTechLevelInfoResp { self_score = 300 };
            resp.infos.Add(Tech(1, 1, UnionTechState.Normal));
            resp.infos.Add(Tech(2, 0, UnionTechState.NotOpen));
            Play.Deliver(resp);
            // The score label shows the reply's self_score, 300.
            Assert.Equal("300", Play.Text(tree, "scorenum"));
            Transform slots = tree.transform.Find("scrollViewBg/scrollView/slotParent");
            UnionTechSlotCircle[] circles = slots.GetComponentsInChildren<UnionTechSlotCircle>();
            Assert.Equal(2, circles.Length);
            // One line, the one from tech 1 to its child, tech 2.
            Assert.Single(slots.GetComponentsInChildren<SlotLine>());
            UnionTechSlotCircle army = System.Array.Find(circles, c => c.tech.TechID == 1);
            // The level label shows the current level over MaxLv: 1/5.
            Assert.Equal("1/5", Play.Text(army, "lvCircle/lvLabel"));
            Assert.Equal("TechArmy", Play.Text(army, "nameBg/nameLabel"));

            // An empty path clicks the slot itself. A tech that is not open yet answers with the
            // UnionTechUnlock toast.
            Play.Click(System.Array.Find(circles, c => c.tech.TechID == 2), "");
            Assert.True(Toasted("UnionTechUnlock"));
            Play.Click(army, "");
            Frames(3);
            // Clicking an open tech opens the donation popup for that tech, and the mediator keeps
            // its id.
            Assert.Equal(1, BaseMediator<UnionDonateMediator, UnionDonatePopup>.Instance.CtrlTechId);
            Assert.Contains("UnionDonate Popup", Play.Windows());
        }
        finally { DropTechs(); }
    }

    [Fact]
    public void DonationShowsTheTechsProgressAndADonationAnswerMovesIt()
    {
        Reset();
        Techs();
        try
        {
            // can_donate is true and there is no end time, so donating is open.
            var resp = new UnionTechLevelInfoResp { self_score = 300, donate_end_time = 0, can_donate = true };
            var army = Tech(1, 1, UnionTechState.Normal, 40);
            army.donates.Add(new DonateInfo { ItemID = 1100001, Count = 5, Self_score = 7, Union_score = 9 });
            resp.infos.Add(army);
            resp.infos.Add(Tech(2, 0, UnionTechState.NotOpen));
            Play.Deliver(resp);
            // The tech id goes in as the notification body.
            Show(SysNotifyMsg.SHOW_UNION_DONATE_OP_POPUP, 1);
            Frames(3);
            UnionDonatePopup popup = Play.Window<UnionDonatePopup>();
            Assert.Equal("40/200", Play.Text(popup, "popBg/donateProgress/timeLabel"));
            // Item 1 has a donate entry and shows its Self_score, 7.
            Assert.Equal("7", Play.Text(popup, "popBg/donateGroup/donateItem1/selfScoreLab"));
            // Item 2 has no entry and shows ??? instead of a score.
            Assert.Equal("???", Play.Text(popup, "popBg/donateGroup/donateItem2/selfScoreLab"));

            var heard = Play.Listen("SHOW_WAITING");
            try
            {
                Play.Click(popup, "popBg/donateGroup/donateItem1/donateBtn");
                // The donation sends one request.
                Assert.Single(heard.Got);
            }
            finally { Play.Forget(heard); }
            Play.Deliver(new UnionTechDonateResp { self_score = 307, can_donate = true, info = Tech(1, 1, UnionTechState.Normal, 60) });
            // The answer's self_score becomes the player's score, and its exp of 60 moves the
            // progress to 60/200.
            Assert.Equal(307, Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore);
            Assert.Equal("60/200", Play.Text(popup, "popBg/donateProgress/timeLabel"));
        }
        finally { DropTechs(); }
    }

    [Fact]
    public void DonationRankWindowListsTheTabsDonorsAsTheyArrive()
    {
        Reset();
        Show("show_union_donate_rank_window");
        UnionDonateRankWindow window = Play.Window<UnionDonateRankWindow>();
        // Clicking the weekly tab sets the proxy's RankType before the answer arrives.
        Play.Click(window, "top/toggle/weekly");
        Assert.Equal(UnionDonateRankType.Weekly, BaseProxy<UnionDonateRankProxy>.Instance.RankType);
        var resp = new UnionDonateRankResp();
        resp.items.Add(Donor(1, 10, 101, 500));
        resp.items.Add(Donor(2, 30, 101, 100));
        // The name goes on user 2, who has the higher score.
        resp.items[1].player_name = "Bo";
        Play.Deliver(resp);
        EngineLoop.RunFrame();
        const string list = "containerSV/scrollview/loopTool";
        Assert.Equal(2, Rows(window, list));
        // Row 1 is Bo with 30, so the window shows the sorted order.
        Assert.Equal("Bo", Play.Text(Row(window, list, 1), "NameLbl"));
        Assert.Equal("30", Play.Text(Row(window, list, 1), "DonateLbl"));

        // The daily tab has no rows yet: it asks the server, and the answer fills it.
        Play.Click(window, "top/toggle/daily");
        // The empty answer is filed under daily and leaves the weekly rows in the proxy untouched.
        Play.Deliver(new UnionDonateRankResp());
        EngineLoop.RunFrame();
        Assert.Equal(0, Rows(window, list));
        // Weekly still holds its two rows.
        Assert.Equal(2, BaseProxy<UnionDonateRankProxy>.Instance.UnionDonateRankDic[UnionDonateRankType.Weekly].Count);
    }

    [Fact]
    public void HelpWindowListsTheMembersRequestsToHelpOneOrAll()
    {
        Reset();
        UnionMemberDataCenter center = Singleton<UnionMemberDataCenter>.Instance;
        // Both help dictionaries are emptied, because the singleton may hold rows from earlier
        // tests.
        center.helpInfoDic.Clear();
        center.MyHelpInfoDic.Clear();
        Show(SysNotifyMsg.SHOW_UNION_HELP_WND);
        UnionHelpWindow window = Play.Window<UnionHelpWindow>();
        var push = new UpdateMemberHelpPush();
        push.member_help_lst.Add(Help(7, 5, 10, "Ann"));
        push.member_help_lst.Add(Help(8, 6, 20, "Ben"));
        push.member_help_lst.Add(Help(17, 4, 30, "Cy"));
        Play.Deliver(push);
        EngineLoop.RunFrame();
        const string list = "scrollViewBg/scrollView/loopTool";
        // All three requests become rows.
        Assert.Equal(3, Rows(window, list));

        // Helping one member: the newest request first, and the answer takes it off the list.
        LoopItem cy = Row(window, list, 1);
        // Cy's request, timestamp 30, is the newest, so it is row 1.
        Assert.Equal("[B]Cy[-]", Play.Text(cy, "nameLbl"));
        Play.Click(cy, "helpBtn");
        Play.Deliver(new HelpMemberResp());
        EngineLoop.RunFrame();
        // The help answer takes Cy's row away and Ben, the next newest, moves to row 1.
        Assert.Equal(2, Rows(window, list));
        Assert.Equal("[B]Ben[-]", Play.Text(Row(window, list, 1), "nameLbl"));

        Play.Click(window, "allHelpBtn");
        Play.Deliver(new HelpAllMemberResp());
        EngineLoop.RunFrame();
        // The help-all answer empties the dictionary and the list.
        Assert.Empty(center.helpInfoDic);
        Assert.Equal(0, Rows(window, list));
    }

    static void Gifts()
    {
        var gifts = new SoltaTo.PB.Table.UnionGiftData();
        // Gift 1 holds 100 gold for 3 players; gift 11 is the personal gift used below.
        gifts.unionGiftPB.Add(new SoltaTo.PB.Table.UnionGiftPB { ID = 1, GiftName = "GiftGold", GiftNote = "NoteGold", Gold = 100, Num = 3 });
        gifts.unionGiftPB.Add(new SoltaTo.PB.Table.UnionGiftPB { ID = 11, GiftName = "GiftRuby", Gold = 50, Num = 5 });
        Play.UseTable<SoltaTo.PB.Table.UnionGiftTable>().LoadTable(gifts);
    }

    // The items the window's grid at path holds, in their order.
    static T[] Items<T>(Component window, string path) where T : Component
    {
        // Only active items are returned, in the order the grid holds them.
        return window.transform.Find(path).GetComponentsInChildren<T>();
    }

    [Fact]
    public void GiftWindowListsUnopenedGiftsFirstAndOpensThemAndThePersonalGifts()
    {
        Reset();
        Gifts();
        // The listener hears both notifications, so the order in which they are sent can be
        // checked.
        var heard = Play.Listen("click_receive_reward_btn", "click_open_personal_gift");
        try
        {
            Show("show_union_gift_window");
            UnionGiftWindow window = Play.Window<UnionGiftWindow>();
            var list = new UnionGiftListResp();
            list.union_gift_items.Add(new UnionGiftItem { unique_id = 2, gift_id = 1, received_state = true, received_player_num = 2 });
            // The unopened gift has the higher position in the expected list even though it
            // arrives second.
            list.union_gift_items.Add(new UnionGiftItem { unique_id = 1, gift_id = 1, received_state = false, received_player_num = 1 });
            Play.Deliver(list);
            UnionGiftItems[] shown = Items<UnionGiftItems>(window, "Toggle/UnionGiftContainer/ScrollView/UnionGiftGrid");
            // Unopened gifts are listed first, so unique id 1 comes before 2.
            Assert.Equal(new[] { 1, 2 }, System.Array.ConvertAll(shown, g => g.UniqueID));
            // The count is received players over the gift's Num, 1/3, followed by the text key.
            Assert.Equal("1/3HBenReceived", Play.Text(shown[0], "receivedNumLbl"));
            // The gift already received shows the Check state.
            Assert.Equal(UnionGiftState.Check, shown[1].giftItemState);

            Play.Click(shown[0], "receiveRewardBtn");
            // The body of the notification is the gift's unique id, 1.
            Assert.Equal(1, heard.Body);
            // The count goes up to 2/3 at once.
            Assert.Equal("2/3HBenReceived", Play.Text(shown[0], "receivedNumLbl"));

            var personal = new PersonalGiftListResp();
            personal.gift_id.Add(11);
            Play.Deliver(personal);
            PersonalGiftItem[] mine = Items<PersonalGiftItem>(window, "Toggle/PersonalGiftContainer/ScrollView/PersonalGiftGrid");
            Assert.Single(mine);
            // Personal gift 11 is drawn with GiftRuby's name from the table.
            Assert.Equal("[b]GiftRuby[-]", Play.Text(mine[0], "giftNameLbl"));
            Play.Click(mine[0], "openBtn");
            Assert.Equal(new[] { "click_receive_reward_btn", "click_open_personal_gift" }, heard.Got);
            // Opening the personal gift leaves its anonymity state false.
            Assert.False(Singleton<UnionGiftDataCenter>.Instance.GetAnonymityState(11));
        }
        finally
        {
            Play.Forget(heard);
            // An empty union gift list clears the gifts for the tests that follow.
            Play.Deliver(new UnionGiftListResp());
            Play.DropTable<SoltaTo.PB.Table.UnionGiftTable>();
        }
    }

    [Fact]
    public void GiftDetailShowsWhoOpenedTheGiftAndTheGoldLeft()
    {
        Reset();
        Gifts();
        var faces = new SoltaTo.PB.Table.PlayerImageData();
        faces.playerImagePB.Add(new SoltaTo.PB.Table.PlayerImagePB { ID = 1, Icon = "head1" });
        Play.UseTable<SoltaTo.PB.Table.PlayerImageTable>().LoadTable(faces);
        try
        {
            // The check answer on its own opens the detail window; no notification is needed.
            var resp = new CheckUnionGiftResp { player_name = "Ash", gift_id = 1, received_player_num = 2, icon_id = 1 };
            resp.item.Add(new ReceivedPlayerItem { received_player_name = "Bo", gold_num = 30 });
            resp.item.Add(new ReceivedPlayerItem { received_player_name = "Cy", gold_num = 20 });
            Play.Deliver(resp);
            UnionGiftDetailWindow detail = Play.Window<UnionGiftDetailWindow>();
            Assert.NotNull(detail);
            Assert.Equal("AshWhoSBox", Play.Text(detail, "headIconSpr/playerNameLbl"));
            // Two received out of gift 1's Num of 3.
            Assert.Equal("2/3HBenReceived", Play.Text(detail, "middleSpr/receivedRewardNumLbl"));
            // Gold left: 100 minus 30 minus 20 is 50.
            Assert.Equal("RemainingMoney50", Play.Text(detail, "middleSpr/remainGoldLbl"));
            ReceivedGoldItem[] rows = Items<ReceivedGoldItem>(detail, "ScrollView/Grid");
            // The rows follow the answer's order, so Cy is row 2.
            Assert.Equal("Cy", Play.Text(rows[1], "playerNamelbl"));
        }
        finally
        {
            Play.DropTable<SoltaTo.PB.Table.UnionGiftTable>();
            Play.DropTable<SoltaTo.PB.Table.PlayerImageTable>();
        }
    }

    [Fact]
    public void RewardRecordOpensWithTheAnswerNewestFirst()
    {
        Reset();
        Gifts();
        try
        {
            Show("show_reward_record_win");
            // The record window waits for the answer and does not open on the notification.
            Assert.DoesNotContain("ReceiveRewardRecord Panel", Play.Windows());
            var resp = new ReceivedRecordResp();
            resp.item.Add(new ReceiveRecordItem { player_name = "Ash", gift_id = 1, gold_num = 30 });
            resp.item.Add(new ReceiveRecordItem { player_name = "Bo", gift_id = 11, gold_num = 10 });
            Play.Deliver(resp);
            UnionGiftRewardRecordWindow record = Play.Window<UnionGiftRewardRecordWindow>();
            RewardRecordItem[] rows = Items<RewardRecordItem>(record, "ScrollView/Grid");
            Assert.Equal(2, rows.Length);
            // The newest entry, Bo's from the end of the answer, is first and named from gift 11.
            Assert.Equal("GiftRuby", Play.Text(rows[0], "nameLbl"));
            Assert.Equal("Bo", Play.Text(rows[0], "fromLbl"));
            // Ash's 30 gold is on the second row.
            Assert.Equal("30", Play.Text(rows[1], "goldLbl"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.UnionGiftTable>(); }
    }

    [Fact]
    public void FullTechOpensItsDisplayNotADonation()
    {
        Reset();
        Techs();
        try
        {
            var resp = new UnionTechLevelInfoResp();
            resp.infos.Add(Tech(1, 1, UnionTechState.Normal));
            resp.infos.Add(Tech(2, 2, UnionTechState.FullLevel));
            Play.Deliver(resp);
            // The display popup for tech 2, which is at full level, opens instead of the donation
            // popup.
            Show(SysNotifyMsg.SHOW_UNION_DONATE_DISPLAY_POPUP, 2);
            Frames(3);
            UnionDonateDisplayPopup display = Play.Window<UnionDonateDisplayPopup>();
            Assert.NotNull(display);
            // The description and the icon come from tech 2's row in the table.
            Assert.Equal("TechShieldDesc", Play.Text(display, "popBg/descLabel"));
            Assert.Equal("shield", display.transform.Find("popBg/techIcon").GetComponent<UISprite>().spriteName);
            Assert.DoesNotContain("UnionDonate Popup", Play.Windows());
        }
        finally { DropTechs(); }
    }

    [Fact]
    public void UnionCardShowsAnotherUnionAndAnApplicationWaitsForApproval()
    {
        Reset();
        // Union id 0 means the player has no union, so the card offers to apply.
        Singleton<UserDataMgr>.Instance.UpdateUnionID(0);
        Show(SysNotifyMsg.SHOW_UNION_INFORMATION, 9);
        // The card waits for the information answer before it opens.
        Assert.Null(Play.Window<UnionInformationWindow>());
        var info = new UnionInformation { name = "Rooks", short_name = "RKS", flag = "3", lang = 0, power = 1200, members = 10, max_num = 40,
            boss_name = "Zed", bugle = "Hi", is_requirement = true, check_apply = true, boss_id = 99 };
        Play.Deliver(new UnionInformationResp { information = info });
        UnionInformationWindow card = Play.Window<UnionInformationWindow>();
        // The card shows the short name in parentheses without the main window's markup.
        Assert.Equal("(RKS)Rooks", Play.Text(card, "mainBg/nameLbl"));
        // Flag 3 is padded to 03 in the sprite name.
        Assert.Equal("TY_QiZhi03", card.transform.Find("mainBg/flagSpr").GetComponent<UISprite>().spriteName);
        Assert.Equal("10/40", Play.Text(card, "mainBg/memberLbl"));
        Assert.Equal("Apply", Play.Text(card, "mainBg/applyBtn/applyLbl"));

        Play.Click(card, "mainBg/applyBtn");
        Assert.Equal("WaitApproval", Play.Text(card, "mainBg/applyBtn/applyLbl"));
        // Applying changes the label at once and disables the button.
        Assert.False(card.transform.Find("mainBg/applyBtn").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void UnionMailPopupAsksForAMailToTheChosenGrades()
    {
        Reset();
        Show(SysNotifyMsg.OPEN_UNION_EMAIL_POPUP);
        Frames(3);
        UnionEmailPopup popup = Play.Window<UnionEmailPopup>();
        // The button sends to grades R5 and R4.
        Assert.Equal("[b]Send R5.R4[-]", Play.Text(popup, "Sends/SendR54"));
        var heard = Play.Listen("ShowUnionMailWriteWindow");
        try
        {
            Play.Click(popup, "Sends/SendR54");
            // The write window's notification carries grade 104 as its body, and the popup closes.
            Assert.Equal(104, heard.Body);
            Assert.DoesNotContain("UnionEmail popup", Play.Windows());
        }
        finally { Play.Forget(heard); }
    }

    [Fact]
    public void ResourceAssistWantsAMarket()
    {
        Reset();
        Show("AllianceResourcesAssist");
        Frames(3);
        // Without a market, the assist window refuses with a toast and does not open.
        Assert.True(Toasted("YouHaveNotBuildUpMarket"));
        Assert.DoesNotContain("UnionResAssist Panel", Play.Windows());
    }

    // With a market, the window for the ally's castle clicked on the map (its entity from the view
    // answer) offers what the ally's castle level takes, at the player's tax; sending asks the
    // server, whose answer closes the window.
    [Fact]
    public void ResourceAssistOffersWhatTheAllysCastleTakesAndSendingAsksTheServer()
    {
        // A server with no canned answers; the assist answer comes from it over the socket.
        var server = Play.Serve();
        // Reset is not called here, only the toast queue is cleared, so the engine loop keeps its
        // state from earlier tests.
        Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Clear();
        // OnMap returns the scene type in force before it, and the finally block puts that scene
        // type back.
        SceneType was = WorldWindowTests.OnMap();
        new GameObject("MapEntityRoot");
        Singleton<MapTileDataJsonLoader>.Instance.LoadMapData(null);   // as the start's loading leaves it
        var tiles = Singleton<SoltaTo.Map.TileGridDataMgr>.Instance;
        (int id, Vector2 pos) self = (tiles.SelfCastleID, tiles.SelfCastlePos);
        var data = Singleton<ServerDataMgr>.Instance;
        data.ClearAll();   // the city's buildings, whose level rows this test leaves out, as a new login finds them
        try
        {
            // Build row 2101 is a level 1 market.
            Play.UseTable<SoltaTo.PB.Table.BuildLvTable>().LoadTable(new SoltaTo.PB.Table.BuildLvData { buildLvPB = { new SoltaTo.PB.Table.BuildLvPB { ID = 2101, BuildType = (int)BuildType.Market, lv = 1 } } });
            // A building with config 2101 gives the player a market.
            data.UpdateBuildInfoDic(new List<BuildInfo> { new BuildInfo { id = 9001, config_id = 2101, build_position = 9001 } });
            Play.UseTable<SoltaTo.PB.Table.TradeTable>().LoadTable(new SoltaTo.PB.Table.TradeData { tradePB = {
                new SoltaTo.PB.Table.TradePB { ID = (int)ItemBaseType.Food, Type = 1, LevelLimit = 1, Icon = "food" },
                new SoltaTo.PB.Table.TradePB { ID = (int)ItemBaseType.Wood, Type = 1, LevelLimit = 8, Icon = "wood" } } });
            // Attribute 20018 is the trade tax, shown as a percent.
            Play.UseTable<SoltaTo.PB.Table.AttributeTable>().LoadTable(new SoltaTo.PB.Table.AttributeData { attributePB = { new SoltaTo.PB.Table.AttributePB { ID = 20018, Index = "TradeTax", IsPercent = 1 } } });
            Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(new SoltaTo.PB.Table.SoldierData { soldierPB = { new SoltaTo.PB.Table.SoldierPB { ID = 2070001, SpeedSer = 1 } } });
            Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(new SoltaTo.PB.Table.WorldData { worldPB = {
                new SoltaTo.PB.Table.WorldPB { ID = 20010, Type = 2, lv = 10, Model = "Castle", Range = 2 },
                new SoltaTo.PB.Table.WorldPB { ID = 20005, Type = 2, lv = 5, Model = "Castle", Range = 2 } } });
            // The player holds 5000 food and 3000 wood.
            data.UpdateItemInfoDic(new List<ItemsField> { new ItemsField { item_id = (int)ItemBaseType.Food, count = 5000 }, new ItemsField { item_id = (int)ItemBaseType.Wood, count = 3000 } });
            var attrs = new PushAttributes();
            attrs.attrs.Add(new AttrKV { id = 20052, value = 1000 });
            // A tax value of 1500 is shown as 15.00%. Attribute 20052, 1000, is the caravan
            // capacity the weight label reads.
            attrs.attrs.Add(new AttrKV { id = 20018, value = 1500 });
            Play.Deliver(attrs);
            tiles.SelfCastleID = 41;
            // The player's own castle is at tile 20,20.
            tiles.SelfCastlePos = new Vector2(20, 20);
            Vector3 seen = SoltaTo.Map.CoordinateTransformationUtil.TiledCenterPositionToWorldPoint(new Vector2(22, 20));
            // The camera sits over tile 22,20, between the two castles.
            Camera.main.transform.position = new Vector3(seen.x, seen.y, -10);
            var view = new UpdateViewResp();
            // The player's own castle uses world row 20010, level 10.
            view.entitys.Add(new MapEntity { id = 41, type = SoltaTo.PB.Table.WorldType.WorldCastle, cfg_id = 20010, pos = new Position { x = 20, y = 20 },
                owner = new BitPlayer { id = Singleton<UserDataMgr>.Instance.UserID, name = "Me" } });
            // The ally's castle uses row 20005, level 5.
            view.entitys.Add(new MapEntity { id = 42, type = SoltaTo.PB.Table.WorldType.WorldCastle, cfg_id = 20005, pos = new Position { x = 24, y = 20 },
                owner = new BitPlayer { id = 77, name = "Ally" } });
            Play.Deliver(view);
            EngineLoop.RunFrame();
            // The click lands on the ally's castle tile, 24,20.
            tiles.CurrentClickTile = new Vector2(24, 20);

            Show("AllianceResourcesAssist");
            Frames(3);
            UnionResAssistWnd wnd = Play.Window<UnionResAssistWnd>();
            // 1500 is shown as 15.00%.
            Assert.Equal("TaxRate: 15.00%", Play.Text(wnd, "Rate/LabelRight"));
            // Nothing is loaded yet, out of a capacity of 1000.
            Assert.Equal("CaraVanWeight: 0/1000", Play.Text(wnd, "Rate/LabelLeft"));
            // 5000 food is shown as 5.0K.
            Assert.Equal("5.0K", Play.Text(wnd.transform.Find("OwnResources/scrollView/table/" + (int)ItemBaseType.Food), "Num"));
            // Wood needs level 8 and the ally's castle is level 5, so the wood slider is masked.
            Assert.True(wnd.transform.Find("SlidersScrollView/table/" + (int)ItemBaseType.Wood + "/DisableMask").gameObject.activeSelf);
            Transform gets = wnd.transform.Find("ReceiverGets/scrollView/table");
            Assert.Equal(1, gets.childCount);
            // Only food can be sent, so one row; 4.2K matches 5000 less the 15% tax, 4250.
            Assert.Equal("4.2K", Play.Text(gets.GetChild(0), "Num"));

            // One step fills the caravan: 1000 of 1000.
            Play.Click(wnd, "SlidersScrollView/table/" + (int)ItemBaseType.Food + "/SliderContainer/IncreaseBtn");
            Assert.Equal("CaraVanWeight: 1000/1000", Play.Text(wnd, "Rate/LabelLeft"));
            // 1000 less 15% is 850.
            Assert.Equal("850", Play.Text(gets.GetChild(0), "Num"));
            Play.Click(wnd, "BtnAssist");
            // The answer comes over the socket, so frames run until the window closes.
            Play.Until(() => !Play.Windows().Contains("UnionResAssist Panel"));
            Assert.DoesNotContain("UnionResAssist Panel", Play.Windows());
            Assert.True(Toasted("ResAssistSuccess"));
        }
        finally
        {
            NetController.Instance.CloseAllSocket();
            server.Stop();
            // Buildings and items are cleared so later tests start without the market.
            data.ClearAll();
            // The map entities from the view answer are removed.
            Singleton<SoltaTo.Map.MapEntityMgr>.Instance.OnDestroy();
            (tiles.SelfCastleID, tiles.SelfCastlePos) = self;
            Play.DropTable<SoltaTo.PB.Table.BuildLvTable>(); Play.DropTable<SoltaTo.PB.Table.TradeTable>(); Play.DropTable<SoltaTo.PB.Table.AttributeTable>();
            Play.DropTable<SoltaTo.PB.Table.SoldierTable>(); Play.DropTable<SoltaTo.PB.Table.WorldTable>();
            // The scene type from before OnMap is put back.
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    [Fact]
    public void JoiningByInvitationOrApplicationFetchesTheNewUnion()
    {
        Reset();
        var push = new PushInviteList();
        push.unions.Add(Entry(7, "Knights"));
        // One invitation is stored on the invite mediator.
        Play.Deliver(push);
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            // Refusing (no union yet) asks for nothing and keeps the invitations.
            Play.Deliver(new ReplyInvitationResp());
            // No request is sent.
            Assert.Empty(heard.Got);
            // The invitation stays.
            Assert.Single(BaseMediator<UnionInviteMediator, UnionInviteWindow>.Instance.GetData());

            // Union id 7 makes the player a member, so the same answer now counts as joining.
            Singleton<UserDataMgr>.Instance.UpdateUnionID(7);
            Play.Deliver(new ReplyInvitationResp());
            Assert.Single(heard.Got);
            // Joining fetches the union with one request and clears the invitations.
            Assert.Null(BaseMediator<UnionInviteMediator, UnionInviteWindow>.Instance.GetData());

            // A passed application asks for the union and both gift lists.
            Play.Deliver(new ApplyResp { union_id = 8, apply_state = ApplyResp.APPLY_STATE.PASS });
            // One earlier request plus the three that follow the passed application: the union and
            // both gift lists.
            Assert.Equal(4, heard.Got.Count);
        }
        finally
        {
            Singleton<UserDataMgr>.Instance.UpdateUnionID(0);
            Play.Forget(heard);
        }
    }

    [Fact]
    public void CreateAnswersNameTheTakenNameOrBadDeclarationAndARealCreationFetchesTheUnion()
    {
        Reset();
        Play.Deliver(new CreateUnionResp { is_test = true, test_code = 1401 });
        // Each check code has its own toast: 1401, 1402 and 1403.
        Assert.True(Toasted("GuildAbbreviationRepetition"));
        Play.Deliver(new CreateUnionResp { is_test = true, test_code = 1402 });
        Assert.True(Toasted("GuildNameRepetition"));
        Play.Deliver(new CreateUnionResp { is_test = true, test_code = 1403 });
        Assert.True(Toasted("DeclarationViolation"));
        var heard = Play.Listen("SHOW_WAITING", "create_union_resp");
        try
        {
            Play.Deliver(new CreateUnionResp { is_test = false, union_id = 5 });
            // A real creation only asks for the union; create_union_resp is not sent again.
            Assert.Equal(new[] { "SHOW_WAITING" }, heard.Got);
        }
        finally { Play.Forget(heard); }
    }

    [Fact]
    public void CreateFormCutsLongNamesAndStripsOrRefusesBadShortNames()
    {
        Reset();
        Show(SysNotifyMsg.SHOW_UNION_CREATE_WINDOW);
        UnionCreateWindow form = Play.Window<UnionCreateWindow>();
        UIInput name = form.transform.Find("bgSpr/nameLbl/nameInput").GetComponent<UIInput>();
        name.value = "KnightsOfTheRound";
        // The name is cut to 12 letters: KnightsOfTheRound becomes KnightsOfThe, with a toast.
        Assert.Equal("KnightsOfThe", name.value);
        Assert.True(Toasted("GuildNameExceeds"));

        UIInput shortName = form.transform.Find("bgSpr/shortNameLbl/shortNameInput").GetComponent<UIInput>();
        shortName.value = " KN";
        // The leading space is stripped.
        Assert.Equal("KN", shortName.value);
        shortName.value = "K#";
        // A sign that is not allowed clears the whole input and shows a toast.
        Assert.Equal("", shortName.value);
        Assert.True(Toasted("AbbreviationInput"));
        shortName.Submit();
        // An empty short name leaves create disabled.
        Assert.False(form.transform.Find("bgSpr/createBtn").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void UnionChangePushRedrawsTheOpenMainWindowFromTheNewInfo()
    {
        Reset();
        ListMembers(new UnionMembersResp());
        // The reply opens the main window, drawn from this first info.
        Play.Deliver(new MyUnionResp { info = new UnionInfo { name = "Knights", short_name = "KNT", boss = new BitPlayer { name = "Ash" }, flag = "7", max_exp = 10 } });
        UnionMainWindow main = Play.Window<UnionMainWindow>();
        Play.Deliver(new UnionInfoChangePush { info = new UnionInfo { name = "Rooks", short_name = "RKS", boss = new BitPlayer { name = "Bo" }, flag = "12", max_exp = 10 } });
        // The push redraws the window already open with the new name and short name.
        Assert.Equal("[B](RKS)Rooks[-]", Play.Text(main, "bgTex/msgBgSpr/unionNameSpr/unionNameLbl"));
        Assert.Equal("TY_QiZhi12", main.transform.Find("bgTex/msgBgSpr/unionLogoSpr").GetComponent<UISprite>().spriteName);
        // The push also replaces the stored info.
        Assert.Equal("Rooks", Singleton<UnionDataMgr>.Instance.BasicData.info.name);
    }

    [Fact]
    public void TechUpgradeNeedsThePermissionAndNoOtherUpgradeRunning()
    {
        Reset();
        Techs();
        try
        {
            var resp = new UnionTechLevelInfoResp();
            // Tech 1 is ready to upgrade while tech 2 is already upgrading.
            resp.infos.Add(Tech(1, 1, UnionTechState.ToUpgrade));
            resp.infos.Add(Tech(2, 0, UnionTechState.InUpgrade));
            Play.Deliver(resp);
            UnionTechMgr techs = Singleton<UnionDataMgr>.Instance.TechDataMgr;
            ListMembers(new UnionMembersResp());
            techs.SendUpgrade(1);
            // Without the right, the upgrade is refused with Error4.
            Assert.True(Toasted("Error4"));

            ListMembers(new UnionMembersResp(), (int)PermissionType.TECHNOLOGY_UPLEVELE);
            techs.SendUpgrade(1);
            // With the right, the upgrade is still refused because tech 2 is running.
            Assert.True(Toasted("Only one technology can be upgraded at the same time"));

            var heard = Play.Listen("SHOW_WAITING");
            try
            {
                // Tech 2 returns to Normal, so no upgrade is running.
                Play.Deliver(new UnionTechLevelUpResp { info = Tech(2, 1, UnionTechState.Normal) });
                techs.SendUpgrade(1);
                // Now the request goes out.
                Assert.Single(heard.Got);
            }
            finally { Play.Forget(heard); }
            Play.Deliver(new UnionTechLevelUpResp { info = Tech(1, 1, UnionTechState.InUpgrade) });
            // Tech 1 in upgrade is stored as the running one.
            Assert.Equal(1, techs.UpgradingTechId);
        }
        finally { DropTechs(); }
    }

    [Fact]
    public void HandingTheLeadOverClosesTheGradeWindowAndGreysTheMembersActions()
    {
        Reset();
        Seats();
        try
        {
            var resp = new UnionMembersResp();
            resp.normal_member.Add(Member(41, "Ash", 105));
            resp.normal_member.Add(Member(42, "Bo", 104));
            // Rights 113 and 128: grade changes and kicking out.
            UnionMemberWindow members = ListMembers(resp, 113, 128);
            Play.Click(Row(members, "bgTex/scrollView/loopTool", 2), "memberSetBtn");
            UnionMemberSetWindow actions = Play.Window<UnionMemberSetWindow>();
            // With 128, the kick button is enabled.
            Assert.True(actions.transform.Find("bgSpr/kickedOutUnionBtn").GetComponent<BoxCollider>().enabled);
            Play.Click(actions, "bgSpr/normalPermissionBtn");
            UnionNormalGradeWindow grade = Play.Window<UnionNormalGradeWindow>();

            Play.Click(grade, "bgSpr/transferLeaderBtn");
            // The answer to the leader transfer closes the grade window with a toast.
            Play.Deliver(new UnionChangeLeaderResp());
            EngineLoop.RunFrame();
            Assert.Contains("SuccessfulTransfer", Texts());
            Assert.DoesNotContain("UnionNormalGrade Panel", Play.Windows());
            Assert.Equal(0, Singleton<UnionMemberDataCenter>.Instance.R4Num);
            // The test expects no R4 left and one R1 after the transfer.
            Assert.Equal(1, Singleton<UnionMemberDataCenter>.Instance.R1Num);
            Assert.False(actions.transform.Find("bgSpr/normalPermissionBtn").GetComponent<BoxCollider>().enabled);
            // The player is no longer leader, so both actions are disabled.
            Assert.False(actions.transform.Find("bgSpr/kickedOutUnionBtn").GetComponent<BoxCollider>().enabled);
        }
        finally
        {
            UnionNormalGradeMediator.memberNormalGrade = 0;
            Play.DropTable<SoltaTo.PB.Table.UnionGradeNumTable>();
        }
    }

    [Fact]
    public void KickingAMemberClosesHisActionsAndFetchesTheMembersAgain()
    {
        Reset();
        var resp = new UnionMembersResp();
        resp.normal_member.Add(Member(41, "Ash", 105));
        resp.normal_member.Add(Member(43, "Cy", 101));
        UnionMemberWindow members = ListMembers(resp, 128);
        Play.Click(Row(members, "bgTex/scrollView/loopTool", 2), "memberSetBtn");
        UnionMemberSetWindow actions = Play.Window<UnionMemberSetWindow>();
        // Only 128 is pushed, so the grade button stays disabled.
        Assert.False(actions.transform.Find("bgSpr/normalPermissionBtn").GetComponent<BoxCollider>().enabled);
        var heard = Play.Listen("SHOW_WAITING");
        try
        {
            Play.Click(actions, "bgSpr/kickedOutUnionBtn");
            Play.Deliver(new UnionKickOutMemberResp());
            EngineLoop.RunFrame();
            Assert.Contains("OutOfSuccess", Texts());
            Assert.DoesNotContain("UnionMemberSet Panel", Play.Windows());
            // One request kicks, the other asks for the member list once the actions close.
            Assert.Equal(2, heard.Got.Count);
        }
        finally { Play.Forget(heard); }
    }

    [Fact]
    public void AnOfficersPostCanBeRevokedAndThenStandsOpen()
    {
        Reset();
        var resp = new UnionMembersResp();
        resp.special_member.Add(Member(42, "Bo", 104, (int)ECustomerMember.mars));
        resp.normal_member.Add(Member(41, "Ash", 105));
        resp.normal_member.Add(Member(42, "Bo", 104, (int)ECustomerMember.mars));
        UnionMemberWindow members = ListMembers(resp);
        Play.Click(members, "bgTex/officer/marsBtn");
        UnionSpecialGradeWindow officer = Play.Window<UnionSpecialGradeWindow>();
        // The post is held, so the window starts in revocation mode 1 and shows Dismissed.
        Assert.Equal(1, Singleton<UnionPermisssionDataCenter>.Instance.IsRevocation);
        Assert.Equal("Dismissed", Play.Text(officer, "bgTex/affirmBtn/affirmLbl"));
        // Only the holder is listed.
        Assert.Equal(1, Rows(officer, "bgTex/scrollView/loopTool"));

        Play.Click(officer, "bgTex/affirmBtn");
        Play.Deliver(new UnionRevokeSpecialGradeResp());
        // The answer moves the window to mode 2, Appointment, with affirm disabled.
        Assert.Equal(2, Singleton<UnionPermisssionDataCenter>.Instance.IsRevocation);
        Assert.Equal("Appointment", Play.Text(officer, "bgTex/affirmBtn/affirmLbl"));
        Assert.False(officer.transform.Find("bgTex/affirmBtn").GetComponent<BoxCollider>().enabled);
        // The member data is marked for update.
        Assert.True(Singleton<UnionMemberDataCenter>.Instance.Is_member_update);
    }

    [Fact]
    public void HelpRemovalsTakeThePlayersOwnRequestByBuildingAndOthersByPlayerAndBuilding()
    {
        Reset();
        UnionMemberDataCenter center = Singleton<UnionMemberDataCenter>.Instance;
        center.helpInfoDic.Clear();
        center.MyHelpInfoDic.Clear();
        // Requests carrying the player's own id go to MyHelpInfoDic.
        int me = Singleton<UserDataMgr>.Instance.UserID;
        var push = new UpdateMemberHelpPush();
        push.member_help_lst.Add(Help(me, 3, 10));
        push.member_help_lst.Add(Help(7, 3, 20));
        push.member_help_lst.Add(Help(7, 4, 30));
        Play.Deliver(push);
        Assert.Single(center.MyHelpInfoDic);
        // One own request and two others.
        Assert.Equal(2, center.helpInfoDic.Count);

        // Only player 7's building 3 goes; the player's own request at building 3 stays.
        Play.Deliver(new RemoveMemberHelpPush { user_id = 7, build_id = 3 });
        Assert.Single(center.MyHelpInfoDic);
        // Row 1 is the player's own, so row 2 is player 7's building 4.
        Assert.Equal(4, center.GetHelpInfo(2).build_id);
        // With the player's id, the removal takes the own request and leaves player 7's.
        Play.Deliver(new RemoveMemberHelpPush { user_id = me, build_id = 3 });
        Assert.Empty(center.MyHelpInfoDic);
        Assert.Single(center.helpInfoDic);
        // The singleton is emptied for the tests that follow.
        center.helpInfoDic.Clear();
    }

    [Fact]
    public void BuyingForTheUnionWantsThePermissionAndEnoughUnionScore()
    {
        Reset();
        var shop = new SoltaTo.PB.Table.UnionShopData();
        shop.unionShopPB.Add(new SoltaTo.PB.Table.UnionShopPB { Id = 1, Itemid = 1100001, ContributionPrice = 50, IntegralPrice = 900 });
        // Item 2 costs 9000 of union score, more than the union's 4500.
        shop.unionShopPB.Add(new SoltaTo.PB.Table.UnionShopPB { Id = 2, Itemid = 1100002, ContributionPrice = 50, IntegralPrice = 9000 });
        Play.UseTable<SoltaTo.PB.Table.UnionShopTable>().LoadTable(shop);
        var items = new SoltaTo.PB.Table.ItemData();
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 1100001, Name = "Speedup" });
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 1100002, Name = "Shield" });
        Play.UseTable<SoltaTo.PB.Table.ItemTable>().LoadTable(items);
        try
        {
            ListMembers(new UnionMembersResp());
            // The union holds 4500 score.
            Singleton<UnionDataMgr>.Instance.BasicData.UnionScore = 4500;
            Show("show_union_shop_panel");
            Frames(3);
            UnionShopWindow window = Play.Window<UnionShopWindow>();
            const string list = "scrollViewBg/scrollView/loopTool";
            Play.Click(window, "Toggle/rightTab");
            EngineLoop.RunFrame();
            Assert.Equal(2, Rows(window, list));
            // Without the buying right, even the affordable row is disabled.
            Assert.False(Row(window, list, 1).transform.Find("BuyButton").GetComponent<BoxCollider>().enabled);

            // The window closes so it reopens with the new right.
            Singleton<UIMgr>.Instance.CloseAll();
            ListMembers(new UnionMembersResp(), (int)UnionPerms.IN_GOODS);
            Show("show_union_shop_panel");
            Frames(3);
            window = Play.Window<UnionShopWindow>();
            Play.Click(window, "Toggle/rightTab");
            EngineLoop.RunFrame();
            // 900 is within 4500, so row 1 can be bought.
            Assert.True(Row(window, list, 1).transform.Find("BuyButton").GetComponent<BoxCollider>().enabled);
            // 9000 is more than 4500, so row 2 stays disabled.
            Assert.False(Row(window, list, 2).transform.Find("BuyButton").GetComponent<BoxCollider>().enabled);

            Play.Deliver(new BuyInResp { union_score = 3600 });
            // The answer's union score, 4500 less 900, becomes the stored score.
            Assert.Equal(3600, Singleton<UnionDataMgr>.Instance.BasicData.UnionScore);
            Assert.True(Toasted("Buy_Success"));
        }
        finally
        {
            Play.DropTable<SoltaTo.PB.Table.UnionShopTable>();
            Play.DropTable<SoltaTo.PB.Table.ItemTable>();
        }
    }

    [Fact]
    public void PermissionsCannotBeEditedWithoutTheRightToDoSo()
    {
        Reset();
        ListMembers(new UnionMembersResp());
        Show("shoe_union_permisssion_wnd");
        UnionPermissionWindow window = Play.Window<UnionPermissionWindow>();
        // With no right pushed, the button stays disabled and the edit flag stays false.
        Assert.False(window.transform.Find("bgTex/fenGeSpr/modificationBtn").GetComponent<BoxCollider>().enabled);
        Assert.False(UnionPermisssionMeditor.modificationOrAffirm);
    }

    static void Buildings()
    {
        var plans = new SoltaTo.PB.Table.UnionCityPlanData();
        // Plan 7 builds world row 300.
        var fort = new SoltaTo.PB.Table.UnionCityPlanPB { ID = 7, BuildID = 300 };
        fort.PutCondition.Add(new SoltaTo.PB.Table.PutConditionField { Name = "union_level", AttrTwo = 5 });
        // Two conditions: union level 5, and a building count of 3.
        fort.PutCondition.Add(new SoltaTo.PB.Table.PutConditionField { Name = "union_build_num", AttrOne = 2, AttrTwo = 3 });
        plans.unionCityPlanPB.Add(fort);
        Play.UseTable<SoltaTo.PB.Table.UnionCityPlanTable>().LoadTable(plans);
        var world = new SoltaTo.PB.Table.WorldData();
        world.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = 300, Name = "UnionFort", Icon = "fort" });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(world);
    }

    static void DropBuildings()
    {
        Play.DropTable<SoltaTo.PB.Table.UnionCityPlanTable>();
        Play.DropTable<SoltaTo.PB.Table.WorldTable>();
    }

    [Fact]
    public void BuildingConditionsShowHowFarTheUnionIsFromEach()
    {
        Reset();
        Buildings();
        try
        {
            Show("ShowBuildOpenWnd", 7);
            // The window waits for the requirement answer before it opens.
            Assert.Null(Play.Window<UnionBuildOpenWindow>());
            var resp = new UnionBuildRequirementResp();
            resp.requirements.Add(new AttrItem { name = "union_level", value = 3 });
            resp.requirements.Add(new AttrItem { name = "union_build_num", value = 1 });
            Play.Deliver(resp);
            Frames(3);
            UnionBuildOpenWindow window = Play.Window<UnionBuildOpenWindow>();
            Assert.Equal("UnionFort", Play.Text(window, "bgSpr/titleLbl"));
            Transform grid = window.transform.Find("bgSpr/scrollview/grid");
            // Three children for the two conditions; they are read from children 1 and 2.
            Assert.Equal(3, grid.childCount);
            // Level 3 of 5.
            Assert.Equal("3/5", Play.Text(grid.GetChild(1), "progressBar/lbl"));
            // 3/5 is 0.6.
            Assert.Equal(0.6f, grid.GetChild(1).Find("progressBar").GetComponent<UIProgressBar>().value, 3);
            // One building of 3.
            Assert.Equal("1/3", Play.Text(grid.GetChild(2), "progressBar/lbl"));
        }
        finally { DropBuildings(); }
    }

    [Fact]
    public void LookingAtAUnionBuildingShowsItsStateDefenceAndTroops()
    {
        Reset();
        Buildings();
        try
        {
            // The answer on its own opens the look window.
            Play.Deliver(new ReadBuildingResp { id = 5, cfg_id = 300, state = ReadBuildingResp.MBSTATE.COMPLETE,
                durable = new Proportion { num = 800, max = 1000 }, soldier = new Proportion { num = 3, max = 10 } });
            Frames(3);
            UnionBuildLookWindow look = Play.Window<UnionBuildLookWindow>();
            Assert.NotNull(look);
            // COMPLETE is shown as Finished.
            Assert.Equal("Finished", Play.Text(look, "top/basicInfoSpr/stateLbl"));
            Assert.Equal("800/1000", Play.Text(look, "top/basicInfoSpr/defendValLbl"));
            Assert.Equal("3/10", Play.Text(look, "top/basicInfoSpr/troopsValLbl"));
            Assert.Equal("UnionFort", Play.Text(look, "top/basicInfoSpr/buildFrameSpr/lbl"));
            // A finished building hides the time label.
            Assert.False(look.transform.Find("top/basicInfoSpr/timeValLbl").gameObject.activeSelf);
        }
        finally { DropBuildings(); }
    }

    [Fact]
    public void MainWindowCountsHelpRequestsAndOpensManageWithThePlayersGrade()
    {
        Reset();
        UnionMemberDataCenter center = Singleton<UnionMemberDataCenter>.Instance;
        // The help dictionary is emptied so the badge starts hidden.
        center.helpInfoDic.Clear();
        ListMembers(new UnionMembersResp());
        Play.Deliver(new MyUnionResp { info = new UnionInfo { name = "Knights", boss = new BitPlayer { name = "Ash" }, flag = "7", max_exp = 10 } });
        EngineLoop.RunFrame();
        UnionMainWindow main = Play.Window<UnionMainWindow>();
        // No requests, so the badge is hidden.
        Assert.False(main.transform.Find("bgTex/unionBodySpr/uiGrid/unionHelp/msgNumSpr").gameObject.activeSelf);
        var push = new UpdateMemberHelpPush();
        push.member_help_lst.Add(Help(7, 5, 10));
        push.member_help_lst.Add(Help(8, 5, 10));
        Play.Deliver(push);
        Assert.True(main.transform.Find("bgTex/unionBodySpr/uiGrid/unionHelp/msgNumSpr").gameObject.activeSelf);
        // Two requests from others, so the badge shows 2.
        Assert.Equal("2", Play.Text(main, "bgTex/unionBodySpr/uiGrid/unionHelp/msgNumSpr/msgNumLbl"));
        // Emptied again for the tests that follow.
        center.helpInfoDic.Clear();

        var grades = new SoltaTo.PB.Table.UnionNormalGradeData();
        var r5 = new SoltaTo.PB.Table.UnionNormalGradePB { ID = 105 };
        // Grade 105 may see action 117.
        r5.LookPermission.Add(117);
        grades.unionNormalGradePB.Add(r5);
        Play.UseTable<SoltaTo.PB.Table.UnionNormalGradeTable>().LoadTable(grades);
        var heard = Play.Listen("show_union_manage_wnd");
        try
        {
            Play.Click(main, "bgTex/fenGeSpr/unionManage");
            // The manage notification carries the player's grade, 105, as its body.
            Assert.Equal(105, heard.Body);
            // The manage window is built for 105, so item 117 is there.
            Assert.NotNull(Play.Window<UnionManageWnd>().transform.Find("mainBg/secondBg/grid/item117"));
        }
        finally
        {
            Play.Forget(heard);
            Play.DropTable<SoltaTo.PB.Table.UnionNormalGradeTable>();
        }
    }

    [Fact]
    public void ChangingTheGradeOfAnOfficerAsksFirstAndThenRevokesThePost()
    {
        Reset();
        Seats();
        try
        {
            var resp = new UnionMembersResp();
            resp.normal_member.Add(Member(41, "Ash", 105));
            // Bo holds the tutor post.
            resp.normal_member.Add(Member(42, "Bo", 104, (int)ECustomerMember.tutor));
            ListMembers(resp);
            Show("show_union_normal_grade_wnd", Member(42, "Bo", 104, (int)ECustomerMember.tutor));
            UnionNormalGradeWindow grade = Play.Window<UnionNormalGradeWindow>();
            var heard = Play.Listen("SHOW_WAITING");
            try
            {
                Play.Click(grade, "bgSpr/elderBtn");
                // Changing an officer's grade asks first and sends nothing yet.
                Assert.Empty(heard.Got);
                Assert.Contains("WhetherDismissed", Texts());
                Confirm();
                // The post is revoked, then the grade changed.
                Assert.Equal(2, heard.Got.Count);
            }
            finally { Play.Forget(heard); }
        }
        finally
        {
            UnionNormalGradeMediator.memberNormalGrade = 0;
            Play.DropTable<SoltaTo.PB.Table.UnionGradeNumTable>();
        }
    }

    [Fact]
    public void DonatingWhileTheDonationCoolsDownOffersToClearItWithGold()
    {
        Reset();
        Techs();
        try
        {
            // The donation cools down for 600 seconds from the server time.
            int end = Singleton<TimeDataMgr>.Instance.ServerTime + 600;
            var resp = new UnionTechLevelInfoResp { donate_end_time = end, can_donate = false };
            var army = Tech(1, 1, UnionTechState.Normal, 40);
            army.donates.Add(new DonateInfo { ItemID = 1100001, Count = 5, Self_score = 7, Union_score = 9 });
            resp.infos.Add(army);
            resp.infos.Add(Tech(2, 0, UnionTechState.NotOpen));
            Play.Deliver(resp);
            Show(SysNotifyMsg.SHOW_UNION_DONATE_OP_POPUP, 1);
            Frames(3);
            UnionDonatePopup popup = Play.Window<UnionDonatePopup>();
            var heard = Play.Listen("gold_clear_donate_cd", "SHOW_WAITING");
            try
            {
                Play.Click(popup, "popBg/donateGroup/donateItem1/donateBtn");
                // Donating during the cool-down offers to clear it with gold instead of sending a
                // request.
                Assert.Equal(new[] { "gold_clear_donate_cd" }, heard.Got);
                // The body is the seconds left, 600 or slightly fewer as time passes.
                Assert.InRange((int)heard.Body, 595, 600);
            }
            finally { Play.Forget(heard); }
        }
        finally { DropTechs(); }
    }

    [Fact]
    public void ReopenedDonationRankFilesTheDailyAnswerItAskedForUnderDaily()
    {
        Reset();
        Show("show_union_donate_rank_window");
        Play.Click(Play.Window<UnionDonateRankWindow>(), "top/toggle/weekly");
        // An empty weekly answer is filed before the window closes.
        Play.Deliver(new UnionDonateRankResp());
        Singleton<UIMgr>.Instance.CloseAll();

        Show("show_union_donate_rank_window");
        var daily = new UnionDonateRankResp();
        daily.items.Add(Donor(1, 10, 101, 500));
        // The reopened window asks for daily, and the answer is filed there.
        Play.Deliver(daily);
        UnionDonateRankProxy proxy = BaseProxy<UnionDonateRankProxy>.Instance;
        Assert.Same(daily.items, proxy.UnionDonateRankDic[UnionDonateRankType.Daily]);
        // The test expects no weekly entry, although an empty weekly answer was filed before the
        // window closed.
        Assert.False(proxy.UnionDonateRankDic.ContainsKey(UnionDonateRankType.Weekly));
    }

    [Fact]
    public void LeavingTheUnionGoesHomeOnlyFromTheUnionsWindow()
    {
        Reset();
        Play.Heard heard = AwayFromHome("ShowMainWindow");
        try
        {
            AppFacade.Instance.SendNotification("LEAVE_UNION");
            // Leaving without the union window open only shows a toast.
            Assert.True(Toasted("Leave_Alliance_Tips"));
            Assert.Empty(heard.Got);

            Play.Deliver(new MyUnionResp { info = new UnionInfo { name = "Knights", boss = new BitPlayer { name = "Ash" }, flag = "7", max_exp = 10 } });
            // With the union window open, leaving sends the home screen's call.
            AppFacade.Instance.SendNotification("LEAVE_UNION");
            Assert.Equal(new[] { "ShowMainWindow" }, heard.Got);
        }
        finally { BackHome(heard); }
    }
    // The ally's equipment job: an ally's detail reply shows the worn sword, and a click on its
    // slot opens the equipment window with the sword's name, level and attributes.
    [Fact]
    public void AllysWornEquipmentOpensItsDetails()
    {
        Reset();
        var parts = new SoltaTo.PB.Table.EquipPartData();
        for (int id = 1; id <= 6; id++)
            parts.equipPartPB.Add(new SoltaTo.PB.Table.EquipPartPB { ID = id, Type = id });
        Play.UseTable<SoltaTo.PB.Table.EquipPartTable>().LoadTable(parts);
        // The part table has to be loaded before the equipment types are read.
        Singleton<EquipDataMgr>.Instance.ReadEquipIdType();
        var items = new SoltaTo.PB.Table.ItemData();
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 3000401, Name = "Sword", Icon = "sword", Quality = 2, PosType = 2 });
        Play.UseTable<SoltaTo.PB.Table.ItemTable>().LoadTable(items);
        var levels = new SoltaTo.PB.Table.EquipLvData();
        // Level row 3000401 has Atk of 30.
        levels.equipLvPB.Add(new SoltaTo.PB.Table.EquipLvPB { ID = 3000401, Lv = 3, PartType = 4, Attrs = "Atk,30" });
        Play.UseTable<SoltaTo.PB.Table.EquipLvTable>().LoadTable(levels);
        try
        {
            // The window opens for player 77.
            Show("show_other_lord_detail_win", 77);
            var resp = new OtherHeroInfoResp { id = 77, name = "Zed", union_name = "Knights", show_equips = true, is_ally = true };
            // The sword is worn in part 4.
            resp.equips.Add(new EquipInfo { ser_id = 81, cfg_id = 3000401, type = 4, num = 1 });
            Play.Deliver(resp);
            // The sword's slot opens the ally equipment window.
            Play.Click(Play.Window<OtherLordDetailWindow>(), "ContainerMiddle/WuQi");
            AllyLordEquipWnd window = Play.Window<AllyLordEquipWnd>();
            Assert.Equal("Sword", Play.Text(window, "ItemUpper/EquipName"));
            Assert.Equal("sword", window.transform.Find("ItemUpper/EquipIcon").GetComponent<UISprite>().spriteName);
            // The label shows 30, trimmed.
            Assert.Equal("30", Play.Text(window, "ItemLower/content/LabelNumbers").Trim());
        }
        finally
        {
            Play.DropTable<SoltaTo.PB.Table.EquipPartTable>();
            Play.DropTable<SoltaTo.PB.Table.ItemTable>();
            Play.DropTable<SoltaTo.PB.Table.EquipLvTable>();
        }
    }
}
