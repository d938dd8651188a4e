/// <summary>
/// Message names under the name the union windows use; each value is the one its own notify class holds.
/// </summary>
public class SysNotifyMsg
{
    /// <summary>
    /// Each entry aliases a constant of UnionNotifyPublic or NotifyPublic. As const strings, the
    /// values are copied into calling code at compile time, so changing a source constant needs a
    /// rebuild of code using these names.
    /// </summary>
    public const string CREATE_UNION_RESP = UnionNotifyPublic.CREATE_UNION_RESP;
    public const string NET_INVITELIST_PUSH = UnionNotifyPublic.NET_INVITELIST_PUSH;
    /// <summary>
    /// The only literal here; it is not taken from another class.
    /// </summary>
    public const string OPEN_UNION_EMAIL_POPUP = "open_union_email_popup";
    public const string SHOW_LORD_DETAIL_WIN = NotifyPublic.SHOW_LORD_DETAIL_WIN;
    public const string SHOW_OTHER_LORD_DETAIL_WIN = NotifyPublic.SHOW_OTHER_LORD_DETAIL_WIN;
    /// <summary>
    /// The alias name ends in WINDOW while the source constant ends in WND; the value is the same.
    /// </summary>
    public const string SHOW_UNION_CREATE_WINDOW = UnionNotifyPublic.SHOW_UNION_CREATE_WND;
    public const string SHOW_UNION_DONATE_DISPLAY_POPUP = UnionNotifyPublic.SHOW_UNION_DONATE_DISPLAY_POPUP;
    public const string SHOW_UNION_DONATE_OP_POPUP = UnionNotifyPublic.SHOW_UNION_DONATE_OP_POPUP;
    public const string SHOW_UNION_HELP_WND = UnionNotifyPublic.SHOW_UNION_HELP_WND;
    public const string SHOW_UNION_INFORMATION = UnionNotifyPublic.SHOW_UNION_INFORMATION;
    public const string SHOW_UNION_INVITE_WND = UnionNotifyPublic.SHOW_UNION_INVITE_WND;
    public const string SHOW_UNION_SHOP_BUY_ITEM_POPUP = UnionNotifyPublic.SHOW_UNION_SHOP_BUY_ITEM_POPUP;
    public const string UNION_INFORMATION_RESP = UnionNotifyPublic.UNION_INFORMATION_RESP;
    public const string UPDATE_UNION_HELP_ITEM = UnionNotifyPublic.UPDATE_UNION_HELP_ITEM;
}
