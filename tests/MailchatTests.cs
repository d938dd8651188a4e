using System.Collections.Generic;
using SoltaTo.PB.Proto;
using Xunit;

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
