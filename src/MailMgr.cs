using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// Mail helpers: the start-up unread query, the inbox being shown, positions and player icons.
/// </summary>
public class MailMgr : Singleton<MailMgr>
{
    // Asks the server for the unread count of every inbox.
    public void Init()
    {
        MailProxy.Instance.SendQueryRemindReq();
    }

    public int GetCurCategory()
    {
        return BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.CurCategory;
    }

    public string FormatPosString(Position pos)
    {
        return pos == null ? string.Empty : string.Format("X:{0} Y:{1}", pos.x, pos.y);
    }

    // The sprite of a player image id; an unknown id gives an empty name.
    public static string GetHeroIcon(int iconId)
    {
        PlayerImagePB img = TableDataMgr.GetTable<PlayerImageTable>().GetData(iconId);
        return img == null ? string.Empty : img.Icon;
    }
}
