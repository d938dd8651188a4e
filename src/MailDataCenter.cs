/*
 * Holds a MailGroupData per inbox, filled from server answers: fetched pages are appended, pushed
 * mails go to the front, and deletions remove ids from every group and append the tail. Read and
 * receive marks change the mail objects in place, and every unread change goes through SetUnread,
 * which clamps the count and raises both events.
 */
using System;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

/// <summary>
/// The mails of each inbox (keyed on FetchMailReq.type, newest first), the server's total and the
/// unread count; listeners hear of every unread change.
/// </summary>
public class MailDataCenter : Singleton<MailDataCenter>
{
    public class MailGroupData
    {
        public List<MailBase> Mails = new List<MailBase>();
        public int Total;
        public int UnreadNum;
    }

    /// <summary>
    /// Looking a category up through GetGroupData adds an empty group, so this grows with every
    /// category ever asked about, and the total unread sums them all.
    /// </summary>
    Dictionary<int, MailGroupData> groups = new Dictionary<int, MailGroupData>();

    public event Action<int, int> onUnreadChange;   // inbox, its unread count
    public event Action<int> onTotalUnreadChange;   // unread count of all inboxes

    public Dictionary<int, MailGroupData> GetGroupDataAll()
    {
        return groups;
    }

    public MailGroupData GetGroupData(int category)
    {
        MailGroupData group;
        if (!groups.TryGetValue(category, out group))
        {
            group = new MailGroupData();
            groups.Add(category, group);
        }
        return group;
    }

    public void NetInitUnread(List<Remind> remind)
    {
        foreach (var r in remind)
            SetUnread(r.type, r.new_count);
    }

    // The server sends the mails that follow the ones held (FetchMailReq.client_count).
    public void NetInitMails(FetchMailResp resp)
    {
        var group = GetGroupData(resp.type);
        group.Total = resp.total;
        foreach (var mail in resp.mails)
        {
            // Ids already held are skipped, so a page that overlaps mails pushed since keeps one
            // copy; Total is the server's figure, not the list's length.
            if (Find(group, mail.id) == null)
                group.Mails.Add(CreateVO(mail));
        }
    }

    public void NetNewMail(Mail mail)
    {
        if (mail == null)
            return;
        var group = GetGroupData(mail.type);
        group.Mails.Insert(0, CreateVO(mail));
        group.Total++;
        // Only an unread arrival raises the count: 3 unread and a new unread mail give 4.
        if (mail.has_read == 0)
            SetUnread(mail.type, group.UnreadNum + 1);
    }

    // Deleted mails leave every inbox; the tail mails fill the lists up again.
    public void DeleteMail(List<int> mailIds, List<Mail> tailMails)
    {
        foreach (var pair in groups)
        {
            int unread = pair.Value.UnreadNum;
            int removed = pair.Value.Mails.RemoveAll(vo =>
            {
                if (!mailIds.Contains(vo.mail.id)) return false;
                // The unread count drops once per removed mail not yet read; removing two read
                // mails and one unread from an inbox with 5 unread leaves 4.
                if (!vo.GetReaded()) unread--;
                return true;
            });
            pair.Value.Total -= removed;
            if (unread != pair.Value.UnreadNum)
                SetUnread(pair.Key, unread);
        }
        if (tailMails == null)
            return;
        foreach (var mail in tailMails)
        {
            var group = GetGroupData(mail.type);
            if (Find(group, mail.id) == null)
                group.Mails.Add(CreateVO(mail));
        }
    }

    public void ReadMail(int category, List<int> mailIds)
    {
        var group = GetGroupData(category);
        int unread = group.UnreadNum;
        foreach (var id in mailIds)
        {
            var vo = Find(group, id);
            if (vo != null && !vo.GetReaded())
            {
                vo.mail.has_read = 1;
                unread--;
            }
        }
        // Ids not in this inbox or already read leave the count alone, but the events still fire.
        SetUnread(category, unread);
    }

    public void RecvAndReadMail(int category, List<int> mailIds)
    {
        foreach (var id in mailIds)
        {
            var vo = Find(GetGroupData(category), id);
            if (vo != null)
                vo.mail.received = 1;
        }
        // Received is set first, so the mails are marked both ways before the unread events go
        // out.
        ReadMail(category, mailIds);
    }

    public int TotalUnreadNum
    {
        get
        {
            int total = 0;
            foreach (var group in groups.Values)
                total += group.UnreadNum;
            return total;
        }
    }

    void SetUnread(int category, int num)
    {
        // Clamped at zero, so deleting more unread mails than the count held, say 3 against a
        // count of 2, yields 0, not -1.
        GetGroupData(category).UnreadNum = Math.Max(0, num);
        if (onUnreadChange != null)
            onUnreadChange(category, GetGroupData(category).UnreadNum);
        if (onTotalUnreadChange != null)
            onTotalUnreadChange(TotalUnreadNum);
    }

    static MailBase Find(MailGroupData group, int id)
    {
        return group.Mails.Find(vo => vo.mail.id == id);
    }

    // The group row decides whether the mail may be kept and shared.
    static MailBase CreateVO(Mail mail)
    {
        var vo = new MailBase();
        vo.mail = mail;
        // Every mail may be deleted; keep and share stay 0 when the content type has no group row.
        vo.IsDelete = true;
        var cfg = vo.Cfg;
        if (cfg != null)
        {
            vo.IsCollection = cfg.IsCollection;
            vo.IsShare = cfg.IsShare;
        }
        return vo;
    }
}
