/*
 * Maps a mail inbox category value to its icon key and name key by position in two parallel
 * eight-entry lists, returning an empty string outside the MailInbox range.
 */
using System.Collections.Generic;

public class MailConfig
{
    private static List<string> cateIconCfg = new List<string> {"Mail_01", "Mail_02", "Mail_03", "Mail_04", "Mail_05", "Mail_06", "Mail_07", "Mail_08"};
    private static List<string> cateNameCfg = new List<string> {"Message", "Alliance", "Activity", "System", "BattleReport", "GatherReport", "NpcReport", "PVEReport"};

    // 获取邮件图标配置
    public static string GetCategoryInonConfig(int index)
    {
        if (index < (int)MIROVIA.Mail.MailInbox.contact || index > (int)MIROVIA.Mail.MailInbox.parasReport)
            return string.Empty;
        // index - 1 maps value 1 to the first entry, e.g. 3 gives "Mail_03".
        return cateIconCfg[index - 1];
    }

    // 获取邮件名称配置
    public static string GetCategoryNameConfig(int index)
    {
        if (index < (int)MIROVIA.Mail.MailInbox.contact || index > (int)MIROVIA.Mail.MailInbox.parasReport)
            return string.Empty;
        return cateNameCfg[index - 1];
    }
}
