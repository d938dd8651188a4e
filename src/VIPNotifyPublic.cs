/// <summary>
/// Holds notification name strings for showing the VIP and VIP shop windows, VIP prop tips, and VIP
/// data and shop updates.
/// </summary>
public class VIPNotifyPublic
{      
    public const string SHOW_VIP_WND = "SHOW_VIP_WND";
    public const string SHOW_VIPSHOP_WND = "SHOW_VIPSHOP_WND";

    //使用VIP功能相关
    public const string SHOW_USE_VIP_PROP_TIPS = "show_ues_vip_prop_tips";
    public const string UPDATA_VIP_DATA = "update_vip_data";
    public const string UPDATE_VIP_TIME_SHOP = "update_vip_time_shop";
    public const string UPDATE_VIP_POINT_SHOP = "update_vip_point_shop";
}
