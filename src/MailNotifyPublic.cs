/// <summary>
/// Holds mail-related notification names as string constants, so the code that sends a notification
/// and the code that receives it use one spelling.
/// </summary>
public class MailNotifyPublic
{
    public const string OpenMailEntry = "OpenMailEntry";
    public const string OpenMailMain = "OpenMailMain";
    public const string ShowUnionMailWriteWindow = "ShowUnionMailWriteWindow";
    public const string ShowMailWriteWindow = "ShowMailWriteWindow";
    /// <summary>
    /// The string sent is the value, not the field name, so listeners must match
    /// "RefreshMailWriteWindow".
    /// </summary>
    public const string SetMailWriteInputNames = "RefreshMailWriteWindow";
    public const string NetSendUnionMailResult = "NetSendUnionMailResult";
    public const string NetSendPlayerMailResult = "NetSendPlayerMailResult";
    public const string CloseMailMain = "CloseMailMain";
    /// <summary>
    /// Here too the value differs from the field name, as it does for the two report window names
    /// below.
    /// </summary>
    public const string RemindResp = "MainItemVOResp";
    public const string RefreshUnread = "RefreshUnread";
    public const string OnTotalUnreadChange = "OnTotalUnreadChange";
    public const string ShowMailGatherReport = "ShowMailResDetailWindow";
    public const string ShowMailFightReportWindow = "ShowFightDetailWindow";
    public const string ShowMailFightDetailPopupWindow = "ShowMailFightDetailPopupWindow";
    public const string ShowMailFirstKillWindow = "ShowMailFirstKillWindow";
    public const string ShowMailSeeSuccessWindow = "ShowMailSeeSuccessWindow";
    public const string ShowMailBeSeeWindow = "ShowMailBeSeeWindow";
    public const string ShowContactsWindow = "ShowContactsWindow";
    public const string ShowMailPlayerDialogWindow = "ShowMailPlayerDialogWindow";
    public const string ShowMailResSupportWindow = "ShowMailResSupportWindow";
    public const string ShowMailParasReportWindow = "ShowMailParasReportWindow";
    public const string ShowMonsterReport = "ShowMonsterReport";
}
