/// <summary>
/// Message and event names under the name the union and VIP windows use; each value is the one its own
/// notify class or listener holds.
/// </summary>
public class UIStringDefine
{
    public const string PreClose = UIBase.PreClose;
    public const string VipShop = VipWindow.VipShop;
    public const string SHOW_VIP_WND = VIPNotifyPublic.SHOW_VIP_WND;
    public const string SHOW_VIPSHOP_WND = VIPNotifyPublic.SHOW_VIPSHOP_WND;
    public const string update_vip_data = VIPNotifyPublic.UPDATA_VIP_DATA;
    public const string update_vip_time_shop = VIPNotifyPublic.UPDATE_VIP_TIME_SHOP;
    public const string globalBuffChange = "globalBuffChange";
    public const string show_union_donate_op_popup = UnionNotifyPublic.SHOW_UNION_DONATE_OP_POPUP;
    public const string show_union_donate_display_popup = UnionNotifyPublic.SHOW_UNION_DONATE_DISPLAY_POPUP;
    public const string update_union_special_grade_item = UnionNotifyPublic.UPDATE_UNION_SPECIAL_GRADE_ITEM;
    public const string update_union_special_grade_btn = "update_union_special_grade_btn";
}
