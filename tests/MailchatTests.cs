using System.Collections.Generic;
using SoltaTo.PB.Proto;
using Xunit;
using UnityEngine;

public class MailchatTests
{
    // Inbox icons and names line up with the inbox values; values outside them give nothing.
    [Fact]
    public void InboxConfigCoversEachInboxOnly()
    {
        Assert.Equal("Mail_01", MailConfig.GetCategoryInonConfig((int)MIROVIA.Mail.MailInbox.contact));
        Assert.Equal("PVEReport", MailConfig.GetCategoryNameConfig((int)MIROVIA.Mail.MailInbox.parasReport));
        Assert.Equal(string.Empty, MailConfig.GetCategoryNameConfig(0));
        Assert.Equal(string.Empty, MailConfig.GetCategoryInonConfig(9));
    }
}

public class MailchatJobTests
{
    static Mail NewMail(int id, int inbox, bool read = false, int contentType = 101)
    {
        return new Mail { id = id, type = inbox, from_user = "p" + id, has_read = read ? 1 : 0, content = new MailContent { type = contentType, str_info = "hello " + id } };
    }

    // The mail list job: the unread query, a fetched page and a new mail push fill an inbox, and
    // the inbox and total unread counts reach their listeners.
    [Fact]
    public void InboxFillsFromFetchAndPushAndCountsUnread()
    {
        var center = new MailDataCenter();
        var heard = new Dictionary<int, int>();
        int total = -1;
        center.onUnreadChange += (cate, num) => heard[cate] = num;
        center.onTotalUnreadChange += num => total = num;

        center.NetInitUnread(new List<Remind> { new Remind { type = 1, new_count = 1 }, new Remind { type = 5, new_count = 3 } });
        var resp = new FetchMailResp { type = 1, total = 3 };
        resp.mails.Add(NewMail(10, 1));
        resp.mails.Add(NewMail(11, 1, true));
        center.NetInitMails(resp);
        center.NetInitMails(resp);   // a page fetched twice is not doubled
        center.NetNewMail(NewMail(12, 1));

        var group = center.GetGroupData(1);
        Assert.Equal(new[] { 12, 10, 11 }, group.Mails.ConvertAll(vo => vo.mail.id));
        Assert.Equal(4, group.Total);
        Assert.Equal(2, heard[1]);
        Assert.Equal(3, heard[5]);
        Assert.Equal(5, total);
        Assert.True(group.Mails[0].IsDelete);
        Assert.Equal("hello 12", group.Mails[0].SubText);
    }

    // Reading and claiming mark the mails and lower the unread count once per mail; deleting
    // drops them from their inbox and appends the server's tail mails.
    [Fact]
    public void ReadClaimAndDeleteKeepCountsInStep()
    {
        var center = new MailDataCenter();
        var resp = new FetchMailResp { type = 2, total = 3 };
        resp.mails.Add(NewMail(20, 2));
        resp.mails.Add(NewMail(21, 2));
        resp.mails.Add(NewMail(22, 2));
        center.NetInitMails(resp);
        center.NetInitUnread(new List<Remind> { new Remind { type = 2, new_count = 3 } });

        center.ReadMail(2, new List<int> { 20 });
        center.ReadMail(2, new List<int> { 20 });
        center.RecvAndReadMail(2, new List<int> { 21 });
        var group = center.GetGroupData(2);
        Assert.Equal(1, group.UnreadNum);
        Assert.True(group.Mails[0].GetReaded());
        Assert.True(group.Mails[1].GetRecieved());
        Assert.False(group.Mails[2].GetReaded());

        center.DeleteMail(new List<int> { 22, 20 }, new List<Mail> { NewMail(23, 2, true) });
        Assert.Equal(new[] { 21, 23 }, group.Mails.ConvertAll(vo => vo.mail.id));
        Assert.Equal(1, group.Total);
        Assert.Equal(0, group.UnreadNum);
    }

    // A battle report shared in chat travels as a Base64 Mail and comes back whole; world chat
    // shows the message, or its translation once that is switched on.
    [Fact]
    public void ChatRecordsMessagesAndCarriesReports()
    {
        var mail = NewMail(30, 5, false, (int)MailContentType.SeeSuccess);
        Mail back = ChatMgr.Base64ToMail(ChatMgr.MailToBase64(mail));
        Assert.Equal(30, back.id);
        Assert.Equal(MailContentType.SeeSuccess, (MailContentType)back.content.type);

        var center = new ChatDataCenter();
        center.SetInRecord(7, new ChatPack { id = 1, name = "p", type = ChatType.CHCH_WORLD, message = "hi" });
        ChatVO vo = center.GetChatQueue(7).GetLast();
        Assert.Equal(ChatSourceType.Player, vo.sourceType);
        Assert.Equal("hi", ChatMgr.Instance.GetRealShowText(vo));
        vo.translatedContent = "salut";
        vo.showTranslate = true;
        Assert.Equal("salut", ChatMgr.Instance.GetRealShowText(vo));
    }
}

// Each job of mail and chat as the program joins it: a window opened by its mediator's
// notification, the server's answers handed to the proxies' handlers, and clicks on the views.
public class MailchatWindowTests : System.IDisposable
{
    // The windows close as a scene change closes them, and the mail and chat data go.
    public void Dispose()
    {
        Singleton<UIMgr>.Instance.CloseAll();
        Singleton<MailDataCenter>.Instance.GetGroupDataAll().Clear();
        ChatDataCenter.Instance.Clear();
        Play.DropTable<SoltaTo.PB.Table.ItemTable>();
        Play.DropTable<SoltaTo.PB.Table.MessageGroupTable>();
        Play.DropTable<SoltaTo.PB.Table.SoldierTable>();
        // The chat opens again on the world tab, as it does the first time.
        typeof(ChatMainMediator).GetField("curTab", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(BaseMediator<ChatMainMediator, ChatMainWindow>.Instance, 0);
        ChatMgr.Instance.CurChannelId = 0;
    }

    // A fresh scene; the reset also took the pools that ResourceMgr made at its start and keeps.
    static void Fresh()
    {
        EngineLoop.Reset();
        Singleton<ResourceMgr>.Instance.Init();
    }

    static MailBase Held(int id, int inbox, int contentType = 1)
    {
        var resp = new FetchMailResp { type = inbox, total = 1 };
        resp.mails.Add(new Mail { id = id, type = inbox, from_user = "bob", content = new MailContent { type = contentType, str_info = "hey" } });
        Singleton<MailDataCenter>.Instance.NetInitMails(resp);
        return Singleton<MailDataCenter>.Instance.GetGroupData(inbox).Mails.Find(vo => vo.mail.id == id);
    }

    static Transform Child(UIBase window, string path)
    {
        return window.transform.Find(path);
    }

    // The mail home job: the inbox buttons carry their names and icons, the remind answer lights the
    // unread badge, a click on an inbox opens its mail list; back home, the write button opens a blank letter.
    [Fact]
    public void MailMainShowsUnreadFromRemindAndOpensAnInbox()
    {
        Fresh();
        AppFacade.Instance.SendNotification(MailNotifyPublic.OpenMailMain);
        EngineLoop.RunFrame();
        var main = Play.Window<MailMainWindow>();
        Assert.Contains("MailMain Panel", Play.Windows());
        Assert.Equal("Mail_01", Child(main, "cateParent/cate1/icon").GetComponent<UISprite>().spriteName);
        Assert.False(Child(main, "cateParent/cate2/unreadLab").gameObject.activeSelf);

        var remind = new QueryRemindResp();
        remind.remind.Add(new Remind { type = 2, new_count = 3 });
        Play.Deliver(remind);
        UILabel badge = Child(main, "cateParent/cate2/unreadLab").GetComponent<UILabel>();
        Assert.True(badge.gameObject.activeSelf);
        Assert.Equal("3", badge.text);

        Play.Click(main, "cateParent/cate2");
        Assert.Contains("MailEntry Panel", Play.Windows());
        Assert.Equal(2, BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.CurCategory);
        Play.Click(Play.Window<MailEntryWindow>(), "Top/BackButton");
        Play.Click(main, "writeBtn");
        Assert.Equal(string.Empty, Child(Play.Window<MailWriteWindow>(), "nameInput").GetComponent<UIInput>().value);
    }

    // The mail list and read jobs: the fetched page fills the list, a click on a row opens the mail's
    // window, and the read answer marks it read in the inbox shown.
    [Fact]
    public void MailEntryListsFetchedMailsAndReadingOpensTheMail()
    {
        Fresh();
        AppFacade.Instance.SendNotification(MailNotifyPublic.OpenMailEntry, 1);
        EngineLoop.RunFrame();
        var entry = Play.Window<MailEntryWindow>();
        Assert.NotNull(entry);

        var page = new FetchMailResp { type = 1, total = 2 };
        page.mails.Add(new Mail { id = 41, type = 1, from_user = "ann", content = new MailContent { type = 1, str_info = "one" } });
        page.mails.Add(new Mail { id = 42, type = 1, from_user = "ben", content = new MailContent { type = 1, str_info = "two" } });
        Play.Deliver(page);
        EngineLoop.RunFrame();
        var rows = entry.loopTool.GetItemList<MailLoopItem>();
        Assert.Equal(2, rows.Count);
        Assert.False(Child(entry, "noMailLabel").gameObject.activeSelf);

        Play.Click(rows[0], "");
        Assert.Contains("MailPlayerDialog Panel", Play.Windows());
        var read = new ReadMailResp();
        read.mail_ids.Add(41);
        Play.Deliver(read);
        Assert.True(Singleton<MailDataCenter>.Instance.GetGroupData(1).Mails[0].GetReaded());
    }

    // The write job: a reply to several players shows the first two names, the send answer with no
    // failed name closes the window, and one with failed names keeps it open behind a message box.
    [Fact]
    public void MailWriteShowsTargetsAndClosesOnlyWhenEveryNameGotTheMail()
    {
        Fresh();
        AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailWriteWindow, new[] { "ann", "ben", "cy" });
        EngineLoop.RunFrame();
        var write = Play.Window<MailWriteWindow>();
        Assert.Equal("ann ben...", Child(write, "nameInput").GetComponent<UIInput>().value);
        Assert.Equal("XieMail".XLAT(), Play.Text(write, "Top/NameLabel"));
        Child(write, "contentInput").GetComponent<UIInput>().value = "hello";
        Play.Click(write, "CtrlNode/sendBtn");

        var failed = new PlayerMailResp();
        failed.failed_names.Add("cy");
        Play.Deliver(failed);
        EngineLoop.RunFrame();
        Assert.Contains("MailWrite Panel", Play.Windows());
        Play.Deliver(new PlayerMailResp());
        EngineLoop.RunFrame();
        Assert.DoesNotContain("MailWrite Panel", Play.Windows());
    }

    // The contacts job: the write window's contacts button opens the contacts window; its alliance
    // tab asks the game server for the union's members (the answer opens the member window, as it
    // does), lists them when shown again, and the one picked there comes back to the recipients.
    [Fact]
    public void ContactsButtonOpensTheContactsAndAPickedAllianceMemberComesBack()
    {
        var server = Play.Serve(("UnionMembersResp", "{\"normal_member\": [{\"id\": 41, \"name\": \"ann\", \"normal_grade\": 105}, " +
            "{\"id\": 42, \"name\": \"ben\", \"normal_grade\": 104}]}"));
        Singleton<ResourceMgr>.Instance.Init();
        Singleton<UnionMemberDataCenter>.Instance.ClearData();
        Singleton<UserDataMgr>.Instance.UpdateUnionID(7);
        UnionTests.PushGrades();
        try
        {
            AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailWriteWindow, (string[])null);
            EngineLoop.RunFrame();
            var write = Play.Window<MailWriteWindow>();
            Play.Click(write, "contactBtn");
            var contacts = Play.Window<ContactsWindow>();
            Play.Click(contacts, "Toggle/rightTab");
            Play.Until(() => Play.Window<UnionMemberWindow>() != null);
            Play.Click(Play.Window<UnionMemberWindow>(), "bgTex/Top/BackButton");
            Assert.Equal(2, contacts.GetComponentsInChildren<ContactsItem>().Length);
            ContactsItem ben = contacts.GetComponentsInChildren<ContactsItem>()[1];
            Assert.Equal("ben", Play.Text(ben, "nameLabel"));

            Play.Click(ben, "selectBox");
            Play.Click(contacts, "CtrlNode/grid/ensureBtn");
            Assert.DoesNotContain("Contacts Panel", Play.Windows());
            Assert.Equal("ben", Child(write, "nameInput").GetComponent<UIInput>().value);
        }
        finally
        {
            Singleton<UserDataMgr>.Instance.UpdateUnionID(0);
            NetController.Instance.CloseAllSocket();
            server.Stop();
        }
    }

    // The alliance mail job: the write window names every grade from the chosen one up, and the
    // server's count of members reached closes it.
    [Fact]
    public void UnionMailWriteListsGradesFromTheChosenOneAndClosesOnACount()
    {
        Fresh();
        AppFacade.Instance.SendNotification(MailNotifyPublic.ShowUnionMailWriteWindow, 104);
        EngineLoop.RunFrame();
        var write = Play.Window<MailWriteWindow>();
        Assert.Equal("R4,R5", Child(write, "nameInput").GetComponent<UIInput>().value);
        Play.Deliver(new SendUnionMailResp { num = 0 });
        EngineLoop.RunFrame();
        Assert.Contains("MailWrite Panel", Play.Windows());
        Play.Deliver(new SendUnionMailResp { num = 3 });
        EngineLoop.RunFrame();
        Assert.DoesNotContain("MailWrite Panel", Play.Windows());
    }

    // The player letter, reply and delete jobs: the letter shows sender and text, reply opens the
    // write window to the sender, delete closes it and the server's answer drops the mail.
    [Fact]
    public void PlayerLetterRepliesToItsSenderAndIsDeleted()
    {
        Fresh();
        MailBase vo = Held(51, 1);
        AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailPlayerDialogWindow, vo);
        EngineLoop.RunFrame();
        var letter = Play.Window<MailPlayerDialogWindow>();
        Assert.Equal("bob", Child(letter, "nameLabel").GetComponent<UILabel>().text);
        Assert.Equal("hey", Child(letter, "scrollViewBg/scrollView/content/contentLabel").GetComponent<UILabel>().text);

        Play.Click(letter, "CtrlNode/replyBtn");
        Assert.Equal("bob", Child(Play.Window<MailWriteWindow>(), "nameInput").GetComponent<UIInput>().value);

        Play.Click(letter, "CtrlNode/deleteBtn");
        Assert.DoesNotContain("MailPlayerDialog Panel", Play.Windows());
        var gone = new DeleteMailResp();
        gone.mail_ids.Add(51);
        Play.Deliver(gone);
        Assert.Empty(Singleton<MailDataCenter>.Instance.GetGroupData(1).Mails);
    }

    static SoltaTo.PB.Table.ItemTable Items(params int[] idAndPosType)
    {
        var rows = new SoltaTo.PB.Table.ItemData();
        for (int i = 0; i < idAndPosType.Length; i += 2)
            rows.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = idAndPosType[i], PosType = idAndPosType[i + 1] });
        var table = Play.UseTable<SoltaTo.PB.Table.ItemTable>();
        table.LoadTable(rows);
        return table;
    }

    // The resource support and attachment jobs: a system mail with items opens the support window
    // from its row, which shows the prop items; the claim answer marks it received and shows the
    // rewards.
    [Fact]
    public void SystemMailWithItemsOpensSupportWindowAndItsClaimMarksItReceived()
    {
        Fresh();
        Items(1100001, (int)PropPosType.EMZBC_Prop);
        var heard = Play.Listen("ShowBagRewardItemWindow");
        try
        {
            var page = new FetchMailResp { type = 4, total = 1 };
            var mail = new Mail { id = 61, type = 4, from_user = "lead", has_read = 1, content = new MailContent { type = 1 } };
            mail.items.Add(new ItemsField { item_id = 1100001, count = 5 });
            page.mails.Add(mail);
            Singleton<MailDataCenter>.Instance.NetInitMails(page);
            AppFacade.Instance.SendNotification(MailNotifyPublic.OpenMailEntry, 4);
            EngineLoop.RunFrame();
            Play.Click(Play.Window<MailEntryWindow>().loopTool.GetItemList<MailLoopItem>()[0], "");

            var support = Play.Window<MailResSupportWnd>();
            Assert.NotNull(support);
            Assert.Equal("lead", Child(support, "tiao/from").GetComponent<UILabel>().text);
            Assert.Equal(1, Child(support, "scrollViewBg/scrollView/content/MailPropGainPart/grid").childCount);

            Play.Click(support, "scrollViewBg/scrollView/content/RecBtn");
            var claim = new ReceiveAttachmentResp { reward = new Reward() };
            claim.mail_ids.Add(61);
            claim.reward.items.Add(new ItemsField { item_id = 1100001, count = 5 });
            Play.Deliver(claim);
            Assert.True(Singleton<MailDataCenter>.Instance.GetGroupData(4).Mails[0].GetRecieved());
            Assert.Same(claim.reward.items, heard.Body);
        }
        finally { Play.Forget(heard); }
    }

    // The params report job: the report's text is the translated key filled with its params.
    [Fact]
    public void ParamsReportFillsItsTextFromTheParams()
    {
        Fresh();
        MailBase vo = Held(71, 8);
        vo.mail.content.params_report = new MailParamsReport { content = "Lost {0} of {1}" };
        vo.mail.content.params_report.@params.AddRange(new[] { "3", "wood" });
        AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailParasReportWindow, vo);
        EngineLoop.RunFrame();
        var report = Play.Window<MailParamsReportWnd>();
        Assert.Equal("Lost 3 of wood", Child(report, "scrollViewBg/scrollView/content/MainContent").GetComponent<UILabel>().text);
        Assert.Equal("bob", Child(report, "tiao/from").GetComponent<UILabel>().text);
    }

    static ChatMessagePush Said(int channel, params string[] lines)
    {
        var push = new ChatMessagePush();
        foreach (string line in lines)
            push.packs.Add(new ChatPack { id = channel, pid = 900, name = "zed", type = 101, message = line });
        return push;
    }

    // The chat main and brief jobs: the window opens on the world channel, a pushed message is kept,
    // reaches the brief line of the main UI and is added to the list; a typed message is sent and
    // the input cleared; the alliance tab without an alliance shows the tip.
    [Fact]
    public void ChatMainShowsPushedWorldMessagesAndSendsTheTypedOne()
    {
        Fresh();
        var heard = Play.Listen(NotifyConst.MainUIRecvChatMsg);
        try
        {
            AppFacade.Instance.SendNotification(NotifyConst.OpenChatMainWindow);
            EngineLoop.RunFrame();
            var chat = Play.Window<ChatMainWindow>();
            Assert.Equal(0, ChatMgr.Instance.CurChannelId);

            Play.Deliver(Said(0, "hi all", "again"));
            EngineLoop.RunFrame();
            Assert.Equal("again", ((ChatVO)heard.Body).packData.message);
            Assert.Equal(2, ChatDataCenter.Instance.GetCurChatQueue().GetLength());
            Assert.NotEmpty(Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>().GetItemList<ChatItem>());

            UIInput input = Child(chat, "InputPanel/InputNode/input").GetComponent<UIInput>();
            input.value = "meet at 12:34";
            Play.Click(chat, "InputPanel/InputNode/sendBtn");
            Assert.Equal(string.Empty, input.value);

            Play.Click(chat, "Toggle/tab2");
            Assert.True(Child(chat, "upperPanel/forbiddeTip").gameObject.activeSelf);
        }
        finally { Play.Forget(heard); }
    }

    static ChatMainWindow OpenChatWith(params string[] lines)
    {
        Fresh();
        AppFacade.Instance.SendNotification(NotifyConst.OpenChatMainWindow);
        EngineLoop.RunFrame();
        Play.Deliver(Said(0, lines));
        EngineLoop.RunFrame();
        return Play.Window<ChatMainWindow>();
    }

    static string Shown(ChatItem item)
    {
        var text = new System.Text.StringBuilder();
        foreach (ChatText unit in item.transform.Find("contentRoot/LabelObj").GetComponentsInChildren<ChatText>())
            text.Append(unit.mLabel.text);
        return text.ToString();
    }

    // The face, extend and input jobs: the face button moves the input up and opens the face pages
    // (105 faces, 21 a page), a face clicked is appended to the input as <key>, and a copied text is
    // kept for the input.
    [Fact]
    public void FaceButtonOpensFacePagesAndAFaceGoesIntoTheInput()
    {
        ChatMainWindow chat = OpenChatWith();
        Play.Click(chat, "InputPanel/InputNode/faceBtn");
        for (int i = 0; i < 10; i++) EngineLoop.RunFrame();
        var faces = Play.Window<ChatExtendWindow>();
        Transform pages = Child(faces, "exNode/scrollView/pageGrid");
        Assert.Equal(5, pages.childCount);
        Assert.Equal(21, pages.GetChild(0).Find("grid").childCount);

        Play.Click(pages.GetChild(0).Find("grid").GetChild(2).GetComponent<ChatFace>(), "");
        Assert.Equal("<002>", Child(chat, "InputPanel/InputNode/input").GetComponent<UIInput>().value);

        AppFacade.Instance.SendNotification(NotifyConst.SetCopyText, "copied");
        Assert.Equal("copied", ChatInputMediator.CopyText);
    }

    // The function buttons job: a click on another player's message opens the four buttons, and
    // "send mail" opens the write window to that player; a press on the sender's head opens that
    // lord's detail.
    [Fact]
    public void MessageClickOpensFunctionButtonsThatMailTheSender()
    {
        ChatMainWindow chat = OpenChatWith("hello");
        ChatItem row = Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>().GetItemList<ChatItem>()[0];
        Assert.Equal("hello", Shown(row));
        Play.Click(row, "di");

        var buttons = Play.Window<ChatFuncBtns>();
        Assert.Equal("SendEmail", Child(buttons, "grid/btn2/Label_2").GetComponent<UILabel>().text);
        Assert.True(Child(buttons, "grid/btn4").gameObject.activeSelf);
        Play.Click(buttons, "grid/btn2");
        Assert.DoesNotContain("ChatFuncBtns Panel", Play.Windows());
        Assert.Equal("zed", Child(Play.Window<MailWriteWindow>(), "nameInput").GetComponent<UIInput>().value);

        Play.Click(row, "headSpr");
        Assert.NotNull(Play.Window<OtherLordDetailWindow>());
    }

    // The translation job: once a message holds its translation, its translate button switches the
    // row to it.
    [Fact]
    public void TranslateButtonSwitchesAMessageToItsTranslation()
    {
        ChatMainWindow chat = OpenChatWith("bonjour");
        ChatVO vo = ChatDataCenter.Instance.GetCurChatQueue().GetLast();
        vo.translatedInit = true;
        vo.translatedContent = "hello";
        var list = Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>();

        Play.Click(list.GetItemList<ChatItem>()[0], "translateBtn");
        Assert.Equal("hello", Shown(list.GetItemList<ChatItem>()[0]));
    }

    // The translate press: the message goes to the translation service (its stand-in, reached through
    // the run's HTTPS_PROXY and trusted through its SSL_CERT_FILE), the row shows the reply, and a
    // second press shows the message again.
    [Fact]
    public void TranslateButtonShowsTheServiceReplyAndASecondPressTheMessage()
    {
        var service = new TranslateStandIn.Server(System.Environment.GetEnvironmentVariable("SSL_CERT_FILE"), new System.Uri(System.Environment.GetEnvironmentVariable("HTTPS_PROXY")).Port);
        service.Start();
        try
        {
            ChatMainWindow chat = OpenChatWith("bonjour");
            var list = Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>();
            Play.Click(list.GetItemList<ChatItem>()[0], "translateBtn");
            // Main.Update runs ChatMgr.OnUpdate each frame: it sends the request and hands back the reply.
            Play.Until(() => { ChatMgr.Instance.OnUpdate(0); return ChatDataCenter.Instance.GetCurChatQueue().GetLast().translatedInit; });
            Assert.Equal("bonjour (en)", Shown(list.GetItemList<ChatItem>()[0]));

            System.Threading.Thread.Sleep(510); // the button takes one click each half second
            Play.Click(list.GetItemList<ChatItem>()[0], "translateBtn");
            Assert.Equal("bonjour", Shown(list.GetItemList<ChatItem>()[0]));
        }
        finally { service.Stop(); }
    }

    // A translate reply that comes once the row shows another message goes to the message sent
    // (with no service started here, the reply is empty).
    [Fact]
    public void TranslationReplyStaysWithItsMessageWhenTheRowMovesOn()
    {
        var unionId = typeof(UserDataMgr).GetProperty("UnionID");
        unionId.SetValue(Singleton<UserDataMgr>.Instance, 12);
        try
        {
            ChatMainWindow chat = OpenChatWith("bonjour");
            ChatVO sent = ChatDataCenter.Instance.GetCurChatQueue().GetLast();
            Play.Deliver(Said(12, "hallo"));
            Play.Click(Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>().GetItemList<ChatItem>()[0], "translateBtn");
            Play.Click(chat, "Toggle/tab2");
            Play.Until(() => { ChatMgr.Instance.OnUpdate(0); return sent.translatedInit; });
            Assert.True(sent.translatedInit);
            Assert.False(ChatDataCenter.Instance.GetChatQueue(12).GetLast().translatedInit);
        }
        finally { unionId.SetValue(Singleton<UserDataMgr>.Instance, 0); }
    }

    static void World(int id, int lv, string name)
    {
        var rows = new SoltaTo.PB.Table.WorldData();
        rows.worldPB.Add(new SoltaTo.PB.Table.WorldPB { ID = id, lv = lv, Name = name, Icon = name + "_icon", Model = name });
        Play.UseTable<SoltaTo.PB.Table.WorldTable>().LoadTable(rows);
    }

    // The gather report job: the place, its level and name from the world table, the time spent
    // and what was left of the field.
    [Fact]
    public void GatherReportShowsThePlaceAndWhatWasLeft()
    {
        Fresh();
        World(3001, 4, "Farm");
        try
        {
            MailBase vo = Held(81, 6);
            vo.mail.content.resource_report = new MailResourceReport { cfg_id = 3001, pos = new Position { x = 10, y = 20 }, time = 90, remain_res = 0 };
            AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailGatherReport, vo);
            EngineLoop.RunFrame();
            var report = Play.Window<MailGatherWnd>();
            string info = "scrollViewBg/scrollView/content/resInfo/";
            Assert.Equal("X:10 Y:20", Child(report, info + "posLabel").GetComponent<UILabel>().text);
            Assert.Equal("[b]Lv.4 Farm[-]", Child(report, info + "btb_res/centerLab").GetComponent<UILabel>().text);
            Assert.Equal("Farm_icon", Child(report, info + "buildIcon").GetComponent<UISprite>().spriteName);
            Assert.False(Child(report, info + "resRemain").gameObject.activeSelf);
        }
        finally { Play.DropTable<SoltaTo.PB.Table.WorldTable>(); }
    }

    // The monster report job: the monster's name and level, the first kill, and the losses.
    [Fact]
    public void MonsterReportShowsTheMonsterAndTheLosses()
    {
        Fresh();
        RenderTextureCamera.Init();
        World(5001, 7, "Wolf");
        try
        {
            MailBase vo = Held(91, 7, (int)MailContentType.AttackMonsterLose);
            vo.mail.content.monster_report = new MailMonsterInfo { monster_id = 5001, is_win = false, is_frist = true, lost_power = 1200, pos = new Position { x = 1, y = 2 } };
            AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMonsterReport, vo);
            EngineLoop.RunFrame();
            var report = Play.Window<MailMonsterWnd>();
            string content = "scrollViewBg/scrollView/content/";
            Assert.Equal("Defeat", Child(report, "result/resultLab").GetComponent<UILabel>().text);
            Assert.True(Child(report, "result/firstSpr").gameObject.activeSelf);
            Assert.Equal("Wolf Lv.7", Child(report, content + "MailDisplayMonster/btb_name/centerLab").GetComponent<UILabel>().text);
            Assert.Contains("1,200", Child(report, content + "MailDisplayLoseDetail/detailNode/detail1").GetComponent<UILabel>().text);
            Assert.False(Child(report, content + "MailPropGainPart").gameObject.activeSelf);
        }
        finally { Play.DropTable<SoltaTo.PB.Table.WorldTable>(); }
    }

    static MailFightReportWnd2 OpenFightReport(MailFighterInfo attack, MailFighterInfo defence)
    {
        var groups = new SoltaTo.PB.Table.MessageGroupData();
        groups.messageGroupPB.Add(new SoltaTo.PB.Table.MessageGroupPB { ContentType = (int)MailContentType.AttackCityWin, Title = "AttackWin", IsShare = 1 });
        Play.UseTable<SoltaTo.PB.Table.MessageGroupTable>().LoadTable(groups);
        MailBase vo = Held(95, 5, (int)MailContentType.AttackCityWin);
        vo.mail.content.fight_report = new FightMailReport { attack = attack, defence = defence };
        AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailFightReportWindow, vo);
        EngineLoop.RunFrame();
        return Play.Window<MailFightReportWnd2>();
    }

    // The fight report and share jobs: the viewer's side stands left with its troop totals, and the
    // share button hands the report to the chat.
    [Fact]
    public void FightReportPutsTheAttackerLeftAndSharesToTheChat()
    {
        Fresh();
        var heard = Play.Listen(NotifyConst.ShareFightReport);
        try
        {
            var report = OpenFightReport(new MailFighterInfo { id = 7, name = "me", union_name = "U", power = 500, losted = 100, harm = 50, alive = 850 },
                new MailFighterInfo { id = 8, name = "foe", power = 300, losted = 40 });
            string content = "scrollViewBg/scrollView/content/";
            Assert.Equal("[U]me", Child(report, content + "MailFightMainActors/left/name").GetComponent<UILabel>().text);
            Assert.Equal("foe", Child(report, content + "MailFightMainActors/right/name").GetComponent<UILabel>().text);
            Transform total = Child(report, content + "MailFightTotalWave/grid").GetChild(0);
            Assert.Equal("1,000", total.Find("left").GetComponent<UILabel>().text);
            Assert.Equal("40", total.Find("right").GetComponent<UILabel>().text);

            Play.Click(report, "CtrlNode/shareBtn");
            Assert.Equal(95, ((Mail)heard.Body).id);
            Assert.False(Child(report, "CtrlNode/shareBtn").GetComponent<BoxCollider>().enabled);
        }
        finally { Play.Forget(heard); }
    }

    // The battle details job: each unit of a side gets its share of the side's soldier counts,
    // rounded up, and the player's own unit comes first.
    [Fact]
    public void FightDetailsGiveEachUnitItsShareRoundedUp()
    {
        Fresh();
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 9, Name = "Pike", Lv = 2, Icon = "pike" });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        var me = new MailFighterInfo { id = 7, name = "me" };
        me.soldier_record.Add(new SoldierRecord { cfg_id = 9, kill_num = 7, dead_num = 4 });
        var ally = new FightUnit { pid = 5, name = "ally" };
        ally.soldier_record.Add(new SoldierRecordRate { cfg_id = 9, factor = 0.5f });
        me.units.Add(ally);
        var own = new FightUnit { pid = 7, name = "me" };
        own.soldier_record.Add(new SoldierRecordRate { cfg_id = 9, factor = 0.5f });
        me.units.Add(own);

        Play.Click(OpenFightReport(me, new MailFighterInfo { id = 8, name = "foe" }), "scrollViewBg/scrollView/content/detailBtn");
        var details = Play.Window<MailFightDetailWnd>();
        Transform units = Child(details, "scrollViewBg/scrollView/content/selfTeam/table");
        Assert.Equal("Attack", Child(details, "scrollViewBg/scrollView/content/selfTeam/head/teamLab").GetComponent<UILabel>().text);
        Assert.Equal("me", units.GetChild(0).Find("unitName").GetComponent<UILabel>().text);
        Transform counts = units.GetChild(0).Find("itemGrid").GetChild(0).Find("gridLab");
        Assert.Equal("4", counts.GetChild(0).GetComponent<UILabel>().text);
        Assert.Equal("2", counts.GetChild(1).GetComponent<UILabel>().text);
    }

    // The alliance fight record job: the window asks for the first page, and the answer lists our
    // side first with its result, whether we attacked or defended.
    [Fact]
    public void FightRecordListsOurSideFirstWithItsResult()
    {
        Fresh();
        var unionId = typeof(UserDataMgr).GetProperty("UnionID");
        unionId.SetValue(Singleton<UserDataMgr>.Instance, 12);
        try
        {
            AppFacade.Instance.SendNotification("ShowFightRecordPanel");
            EngineLoop.RunFrame();
            var record = Play.Window<FightRecordWnd>();
            Assert.Equal(-1, Singleton<MassDataMgr>.Instance.CurFightRecordPage);

            var page = new UnionFightingLogResp { page = 0 };
            page.logs.Add(new FigthingLog { win_id = 2, atk_info = new BitPlayer { id = 1, union_id = 12, union_name = "Oak", name = "me" }, def_info = new BitPlayer { id = 2, union_id = 30, name = "foe" } });
            page.logs.Add(new FigthingLog { win_id = 3, atk_info = new BitPlayer { id = 4, union_id = 30, name = "raider" }, def_info = new BitPlayer { id = 3, union_id = 12, name = "ally" } });
            Play.Deliver(page);
            EngineLoop.RunFrame();
            var rows = Child(record, "scrollviewBG/scrollview/loopTool").GetComponent<LoopTool>().GetItemList<FightRecordItem>();
            Assert.Equal(2, rows.Count);
            Assert.Equal("(Oak)me", rows[0].transform.Find("memberNameLbl").GetComponent<UILabel>().text);
            Assert.Contains("Defeat", rows[0].transform.Find("memberStateLbl").GetComponent<UILabel>().text);
            Assert.Contains("Win", rows[1].transform.Find("memberStateLbl").GetComponent<UILabel>().text);
            Assert.Equal("raider", rows[1].transform.Find("enemyNameLbl").GetComponent<UILabel>().text);
        }
        finally
        {
            unionId.SetValue(Singleton<UserDataMgr>.Instance, 0);
            Singleton<MassDataMgr>.Instance.ResetFightRecord();
        }
    }

    // The scouted job: a mail telling that we were scouted opens from its row in the battle inbox
    // and shows the scout with his alliance tag.
    [Fact]
    public void BeingScoutedOpensFromTheListAndNamesTheScout()
    {
        Fresh();
        MailBase vo = Held(97, 5, 301);
        vo.mail.content.be_spy_report = new MailBeSpied { name = "spy", gname = "G" };
        AppFacade.Instance.SendNotification(MailNotifyPublic.OpenMailEntry, 5);
        EngineLoop.RunFrame();
        Play.Click(Play.Window<MailEntryWindow>().loopTool.GetItemList<MailLoopItem>()[0], "");

        var report = Play.Window<MailBeSeeWindow>();
        Assert.Equal("Mail_beizhencha", Child(report, "tiao/resultLabel").GetComponent<UILabel>().text);
        var lord = Child(report, "scrollViewBg/scrollView/content").GetComponentInChildren<MailDisplayLord>();
        Assert.Contains("[G]spy", lord.transform.Find("name").GetComponent<UILabel>().text);
        Assert.False(lord.transform.Find("posLabel").gameObject.activeSelf);
    }

    // The scouting job: a successful scout shows the scouted lord and his place, as far as the
    // scout's level allows.
    [Fact]
    public void ScoutReportShowsTheScoutedLord()
    {
        Fresh();
        var groups = new SoltaTo.PB.Table.MessageGroupData();
        groups.messageGroupPB.Add(new SoltaTo.PB.Table.MessageGroupPB { ContentType = (int)MailContentType.SeeSuccess, Title = "SeeSuccess" });
        Play.UseTable<SoltaTo.PB.Table.MessageGroupTable>().LoadTable(groups);
        var recon = new SoltaTo.PB.Table.ReconItemData();
        recon.reconItemPB.Add(new SoltaTo.PB.Table.ReconItemPB { ID = 1 });
        Play.UseTable<SoltaTo.PB.Table.ReconItemTable>().LoadTable(recon);
        try
        {
            MailBase vo = Held(98, 5, (int)MailContentType.SeeSuccess);
            vo.mail.content.spy_report = new MailSpyInfo { lv = 1, player_info = new MailSpyPlayerInfo { name = "target", pos = new Position { x = 5, y = 6 } } };
            AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailSeeSuccessWindow, vo);
            EngineLoop.RunFrame();
            var report = Play.Window<MailSeeSuccessWindow>();
            var lord = Child(report, "scrollViewBg/scrollView/content").GetComponentsInChildren<MailDisplayLord>();
            Assert.Single(lord);
            Assert.Contains("target", lord[0].transform.Find("name").GetComponent<UILabel>().text);
            Assert.Equal("X:5 Y:6", lord[0].transform.Find("posLabel").GetComponent<UILabel>().text);
        }
        finally
        {
            Play.DropTable<SoltaTo.PB.Table.MessageGroupTable>();
            Play.DropTable<SoltaTo.PB.Table.ReconItemTable>();
        }
    }

    // A scout of a higher level reports more than the lord: the resources, the wall's strength and
    // the troops, each soldier kind with its number.
    [Fact]
    public void HigherScoutReportShowsTheWallAndTheTroops()
    {
        Fresh();
        var groups = new SoltaTo.PB.Table.MessageGroupData();
        groups.messageGroupPB.Add(new SoltaTo.PB.Table.MessageGroupPB { ContentType = (int)MailContentType.SeeSuccess, Title = "SeeSuccess" });
        Play.UseTable<SoltaTo.PB.Table.MessageGroupTable>().LoadTable(groups);
        var recon = new SoltaTo.PB.Table.ReconItemData();
        recon.reconItemPB.Add(new SoltaTo.PB.Table.ReconItemPB { ID = 3, ResourceNum = 2, WallHp = 1, SoldierNum = 2, SoldierInfo = 2 });
        Play.UseTable<SoltaTo.PB.Table.ReconItemTable>().LoadTable(recon);
        var soldiers = new SoltaTo.PB.Table.SoldierData();
        soldiers.soldierPB.Add(new SoltaTo.PB.Table.SoldierPB { ID = 10101, Name = "archer" });
        Play.UseTable<SoltaTo.PB.Table.SoldierTable>().LoadTable(soldiers);
        var items = new SoltaTo.PB.Table.ItemData();
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 1, Name = "Food", Icon = "food" });
        Play.UseTable<SoltaTo.PB.Table.ItemTable>().LoadTable(items);
        try
        {
            MailBase vo = Held(99, 5, (int)MailContentType.SeeSuccess);
            var spy = new MailSpyInfo { lv = 3, soldier_num = 40, player_info = new MailSpyPlayerInfo { name = "target", pos = new Position(), wall_hp = 1200, wall_hp_max = 3000 } };
            spy.soldiers.Add(new SoldierInfo { cfg_id = 10101, num = 40 });
            spy.base_res.Add(new ItemsField { item_id = 1, count = 500 });
            vo.mail.content.spy_report = spy;
            AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailSeeSuccessWindow, vo);
            EngineLoop.RunFrame();
            var parts = Child(Play.Window<MailSeeSuccessWindow>(), "scrollViewBg/scrollView/content").GetComponentsInChildren<MailDisplayAttr>();
            Assert.Equal(new[] { "DefCityVal 1200/3000", "TotalTroops 40" }, System.Array.ConvertAll(parts, p => p.headBar.left.text));
            var row = parts[1].grid.GetComponentInChildren<DetailMiniItem>().transform;
            Assert.Equal("archer", row.Find("leftLab").GetComponent<UILabel>().text);
            Assert.Equal("40", row.Find("rightLab").GetComponent<UILabel>().text);
            var res = Child(Play.Window<MailSeeSuccessWindow>(), "scrollViewBg/scrollView/content").GetComponentInChildren<MailResDetailItem>();
            Assert.Equal(new[] { "food", "Food", "500" }, new[] { res.Icon.spriteName, res.left.text, res.right.text });
        }
        finally
        {
            Play.DropTable<SoltaTo.PB.Table.MessageGroupTable>();
            Play.DropTable<SoltaTo.PB.Table.ReconItemTable>();
            Play.DropTable<SoltaTo.PB.Table.SoldierTable>();
        }
    }

    // How a message is laid out: <x:y> becomes a clickable place, <nnn> a face, other bracketed text
    // stays as it was written.
    [Fact]
    public void ChatRowTurnsPlacesAndFacesIntoTheirUnits()
    {
        ChatMainWindow chat = OpenChatWith("go <12:34> <002> <ab>");
        ChatItem row = Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>().GetItemList<ChatItem>()[0];
        ChatClickText place = row.transform.Find("contentRoot/LabelObj").GetComponentInChildren<ChatClickText>();
        Assert.NotNull(place);
        Assert.Contains("12:34", place.mLabel.text);
        Assert.Equal("#002", row.transform.Find("contentRoot/SpriteObj").GetComponentInChildren<ChatFace>().GetComponent<UISprite>().spriteName);
        Assert.Contains("<ab>", Shown(row));
        Assert.DoesNotContain("<002>", Shown(row));
    }

    // Messages of another channel are kept in their queue but reach neither the open list nor the
    // brief line; the alliance tab of a player with an alliance shows the alliance channel.
    [Fact]
    public void OtherChannelMessagesAreKeptApartUntilTheirTabIsShown()
    {
        var unionId = typeof(UserDataMgr).GetProperty("UnionID");
        unionId.SetValue(Singleton<UserDataMgr>.Instance, 12);
        var heard = Play.Listen(NotifyConst.MainUIRecvChatMsg);
        try
        {
            ChatMainWindow chat = OpenChatWith();
            Play.Deliver(Said(12, "alliance only"));
            EngineLoop.RunFrame();
            var list = Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>();
            Assert.Empty(list.GetItemList<ChatItem>());
            Assert.Null(heard.Body);
            Assert.Equal(1, ChatDataCenter.Instance.GetChatQueue(12).GetLength());

            Play.Click(chat, "Toggle/tab2");
            Assert.Equal(12, ChatMgr.Instance.CurChannelId);
            Assert.False(Child(chat, "upperPanel/forbiddeTip").gameObject.activeSelf);
            Assert.Equal("alliance only", Shown(list.GetItemList<ChatItem>()[0]));
        }
        finally
        {
            Play.Forget(heard);
            unionId.SetValue(Singleton<UserDataMgr>.Instance, 0);
        }
    }

    // The shared place job on the receiving side: a click on a shared position in a chat row, on
    // the map, shows the map's main window and asks the map camera to move to that tile.
    [Fact]
    public void SharedPositionInTheChatGoesToThatTile()
    {
        ChatMainWindow chat = OpenChatWith();
        SceneType was = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Map;
        var got = new List<Vector2>();
        Callback<int, int, System.Action> hear = (x, y, done) => got.Add(new Vector2(x, y));
        Singleton<GlobalEventMgr>.Instance.AddListener("GlobalTransmitCoordinate", hear);
        try
        {
            var push = new ChatMessagePush();
            push.packs.Add(new ChatPack { pid = 900, name = "zed", type = 110, message = "castle 12:34" });
            Play.Deliver(push);
            EngineLoop.RunFrame();
            Play.Click(Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>().GetItemList<ChatItem>()[0], "di");
            Assert.Equal(new[] { new Vector2(12, 34) }, got);
            Assert.NotNull(Play.Window<MainWindow>());
        }
        finally
        {
            Singleton<GlobalEventMgr>.Instance.RemoveListener("GlobalTransmitCoordinate", hear);
            Singleton<SceneMgr>.Instance.CurrSceneType = was;
        }
    }

    // A click on one's own message offers the copy button alone.
    [Fact]
    public void OwnMessageOffersOnlyCopy()
    {
        ChatMainWindow chat = OpenChatWith();
        var own = Said(0, "mine");
        own.packs[0].pid = Singleton<UserDataMgr>.Instance.UserID;
        Play.Deliver(own);
        EngineLoop.RunFrame();
        Play.Click(Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>().GetItemList<ChatItem>()[0], "di");

        var buttons = Play.Window<ChatFuncBtns>();
        Assert.True(Child(buttons, "grid/btn1").gameObject.activeSelf);
        Assert.False(Child(buttons, "grid/btn2").gameObject.activeSelf);
        Assert.False(Child(buttons, "grid/btn4").gameObject.activeSelf);
    }

    // The copy button puts the message on the clipboard.
    [Fact]
    public void CopyButtonPutsTheMessageOnTheClipboard()
    {
        ChatMainWindow chat = OpenChatWith("copy me");
        Play.Click(Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>().GetItemList<ChatItem>()[0], "di");
        Play.Click(Play.Window<ChatFuncBtns>(), "grid/btn1");
        Assert.Equal("copy me", GUIUtility.systemCopyBuffer);
    }

    // The shared report job on the receiving side: a report in the chat names the foe and opens the
    // fight report.
    [Fact]
    public void SharedReportShowsInTheChatAndOpensTheFightReport()
    {
        var groups = new SoltaTo.PB.Table.MessageGroupData();
        groups.messageGroupPB.Add(new SoltaTo.PB.Table.MessageGroupPB { ContentType = (int)MailContentType.AttackCityWin, Title = "AttackWin" });
        Play.UseTable<SoltaTo.PB.Table.MessageGroupTable>().LoadTable(groups);
        var mail = new Mail { id = 96, content = new MailContent { type = (int)MailContentType.AttackCityWin } };
        mail.content.fight_report = new FightMailReport { attack = new MailFighterInfo { id = 7, name = "me" }, defence = new MailFighterInfo { id = 8, name = "foe" } };
        ChatMainWindow chat = OpenChatWith();
        var push = new ChatMessagePush();
        push.packs.Add(new ChatPack { pid = 900, name = "zed", type = ChatType.MSG_SPY_REPORT, message = ChatMgr.MailToBase64(mail) });
        Play.Deliver(push);
        EngineLoop.RunFrame();
        ChatItem row = Child(chat, "scrollViewBg/scrollView/content").GetComponent<ChatLoopTool>().GetItemList<ChatItem>()[0];
        Assert.Equal("AttackWin", Shown(row));

        Play.Click(row, "di");
        Assert.Equal("foe", Child(Play.Window<MailFightReportWnd2>(), "scrollViewBg/scrollView/content/MailFightMainActors/right/name").GetComponent<UILabel>().text);
    }

    // The list's delete job: the select mode shows a box on each row, a ticked box selects its mail,
    // and the delete answer drops the mail and appends the server's tail mail.
    [Fact]
    public void SelectModeTicksMailsAndTheDeleteAnswerRefillsTheList()
    {
        Fresh();
        Held(31, 1);
        Held(32, 1);
        AppFacade.Instance.SendNotification(MailNotifyPublic.OpenMailEntry, 1);
        EngineLoop.RunFrame();
        var entry = Play.Window<MailEntryWindow>();
        Play.Click(entry, "CtrlPanel/switchModeBox");
        var rows = entry.loopTool.GetItemList<MailLoopItem>();
        Assert.True(rows[1].transform.Find("selectBox").gameObject.activeSelf);
        Play.Click(rows[1], "selectBox");
        Assert.Equal(new[] { 32 }, BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.Ldh.GetSelected().ConvertAll(vo => vo.mail.id));

        var gone = new DeleteMailResp();
        gone.mail_ids.Add(32);
        gone.tail_mails.Add(new Mail { id = 33, type = 1, from_user = "cy", content = new MailContent { type = 1 } });
        Play.Deliver(gone);
        Assert.Equal(new[] { 31, 33 }, Singleton<MailDataCenter>.Instance.GetGroupData(1).Mails.ConvertAll(vo => vo.mail.id));
        Assert.Equal(2, entry.loopTool.GetItemList<MailLoopItem>().Count);
    }

    // The claim button is greyed once the items are received and hidden on a mail without items; a
    // claim answer without rewards marks the mail but pops nothing up.
    [Fact]
    public void ClaimButtonFollowsTheItemsAndAnEmptyRewardPopsNothing()
    {
        Fresh();
        var heard = Play.Listen("ShowBagRewardItemWindow");
        try
        {
            MailBase claimed = Held(63, 2);
            claimed.mail.items.Add(new ItemsField { item_id = 1, count = 1 });
            claimed.mail.received = 1;
            AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailResSupportWindow, claimed);
            EngineLoop.RunFrame();
            var support = Play.Window<MailResSupportWnd>();
            Transform button = Child(support, "scrollViewBg/scrollView/content/RecBtn");
            Assert.True(button.gameObject.activeSelf);
            Assert.False(button.GetComponent<BoxCollider>().enabled);

            AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailResSupportWindow, Held(64, 2));
            Assert.False(button.gameObject.activeSelf);

            BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.CurCategory = 2;
            var claim = new ReceiveAttachmentResp();
            claim.mail_ids.Add(64);
            Play.Deliver(claim);
            Assert.True(Singleton<MailDataCenter>.Instance.GetGroupData(2).Mails.Find(vo => vo.mail.id == 64).GetRecieved());
            Assert.Empty(heard.Got);
        }
        finally { Play.Forget(heard); }
    }

    // The write and chat sends reach the game server: its empty answer to the mail closes the write
    // window, and the message it pushes after the chat send shows in the chat.
    [Fact]
    public void MailAndChatSendsReachTheGameServer()
    {
        var server = Play.Serve(("pushes", "{\"SendChatReq\": [\"ChatMessagePush\"]}"),
            ("ChatMessagePush", "{\"packs\": [{\"id\": 0, \"pid\": 5, \"type\": 101, \"message\": \"heard you\"}]}"));
        Singleton<ResourceMgr>.Instance.Init();
        try
        {
            AppFacade.Instance.SendNotification(MailNotifyPublic.ShowMailWriteWindow, new[] { "ann" });
            EngineLoop.RunFrame();
            Child(Play.Window<MailWriteWindow>(), "contentInput").GetComponent<UIInput>().value = "hello";
            Play.Click(Play.Window<MailWriteWindow>(), "CtrlNode/sendBtn");
            Play.Until(() => !Play.Windows().Contains("MailWrite Panel"));

            AppFacade.Instance.SendNotification(NotifyConst.OpenChatMainWindow);
            EngineLoop.RunFrame();
            var chat = Play.Window<ChatMainWindow>();
            Child(chat, "InputPanel/InputNode/input").GetComponent<UIInput>().value = "anyone?";
            Play.Click(chat, "InputPanel/InputNode/sendBtn");
            Play.Until(() => ChatDataCenter.Instance.GetChatQueue(0).GetLength() > 0);
            Assert.Equal("heard you", ChatDataCenter.Instance.GetChatQueue(0).GetLast().packData.message);
        }
        finally
        {
            NetController.Instance.CloseAllSocket();
            server.Stop();
        }
    }

}
