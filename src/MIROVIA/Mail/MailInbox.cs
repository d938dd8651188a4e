namespace MIROVIA.Mail
{
    /// <summary>
    /// The mail inboxes (FetchMailReq.type), in the order of MailConfig's icon and name lists.
    /// </summary>
    public enum MailInbox
    {
        contact = 1,
        alliance,
        activity,
        system,
        battleReport,
        gatherReport,
        npcReport,
        parasReport,
    }
}
