/// <summary>
/// Message names under the name the chat, lord and logo code use; each value is the one the
/// NotifyPublic classes hold, so both names reach the same listeners.
/// </summary>
public class NotifyConst
{
    /// <summary>
    /// Lord and logo names map to NotifyPublic; the constant and source names mostly match apart
    /// from case.
    /// </summary>
    public const string ShowLogo = NotifyPublic.SHOW_LOGO;
    public const string show_change_name_win = NotifyPublic.SHOW_CHANGE_NAME_WIN;
    public const string click_change_name_btn = NotifyPublic.CLICK_CHANGE_NAME_BTN;
    /// <summary>
    /// The alias omits "LORD", but the string sent is SHOW_LORD_CHANGE_ICON_WINDOW's.
    /// </summary>
    public const string show_change_icon_win = NotifyPublic.SHOW_LORD_CHANGE_ICON_WINDOW;
    public const string click_change_icon_btn = NotifyPublic.CLICK_CHANGE_ICON_BTN;
    /// <summary>
    /// The mail-side windows (contacts, writing) come from MailNotifyPublic; all the names after
    /// them come from ChatNotifyPublic.
    /// </summary>
    public const string ShowContactsWindow = MailNotifyPublic.ShowContactsWindow;
    public const string ShowMailWriteWindow = MailNotifyPublic.ShowMailWriteWindow;
    /// <summary>
    /// Each chat alias keeps its source constant's name, so either name can be searched to find
    /// senders and listeners.
    /// </summary>
    public const string AppendInputText = ChatNotifyPublic.AppendInputText;
    public const string ChatBriefViewRecvMsg = ChatNotifyPublic.ChatBriefViewRecvMsg;
    public const string ChatMainRecvMsg = ChatNotifyPublic.ChatMainRecvMsg;
    public const string CloseChatExtendWindow = ChatNotifyPublic.CloseChatExtendWindow;
    public const string MainUIRecvChatMsg = ChatNotifyPublic.MainUIRecvChatMsg;
    public const string NetChannelListInit = ChatNotifyPublic.NetChannelListInit;
    public const string NetChannerMemberResp = ChatNotifyPublic.NetChannerMemberResp;
    public const string NetPushNewMessage = ChatNotifyPublic.NetPushNewMessage;
    public const string OpenChatExtendWindow = ChatNotifyPublic.OpenChatExtendWindow;
    public const string OpenChatFuncBtnsWindow = ChatNotifyPublic.OpenChatFuncBtnsWindow;
    public const string OpenChatMainWindow = ChatNotifyPublic.OpenChatMainWindow;
    public const string SetCopyText = ChatNotifyPublic.SetCopyText;
    /// <summary>
    /// MailFightReportlMediator.OnShareBtn sends this with the report mail as its body before
    /// greying its share button.
    /// </summary>
    public const string ShareFightReport = ChatNotifyPublic.ShareFightReport;
    public const string SharePos = ChatNotifyPublic.SharePos;
}
