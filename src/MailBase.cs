using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// One mail in the lists: the server's Mail, its message group row (keyed on the content type)
/// and the flags of the detail window's controls.
/// </summary>
public class MailBase : LoopDataBase
{
    public Mail mail;
    public int IsCollection;
    public int IsShare;
    public bool IsDelete;

    public MessageGroupPB Cfg
    {
        get { return TableDataMgr.GetTable<MessageGroupTable>().GetData(mail.content.type); }
    }

    public string Icon
    {
        get { return Cfg == null ? null : Cfg.IconName; }
    }

    // The mail's own title, else the group's name.
    public string MainText
    {
        get { return !string.IsNullOrEmpty(mail.title) || Cfg == null ? mail.title : UIUtil.XLAT(Cfg.Name); }
    }

    // A player letter shows its text, other mails the group's summary.
    public string SubText
    {
        get { return mail.content.type == (int)MailContentType.PlayerMail || Cfg == null ? mail.content.str_info : UIUtil.XLAT(Cfg.MinInfo); }
    }

    public bool GetReaded()
    {
        return mail.has_read != 0;
    }

    public bool GetRecieved()
    {
        return mail.received != 0;
    }
}
