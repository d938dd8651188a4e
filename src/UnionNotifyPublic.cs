/// <summary>
/// Defines const string keys for union windows, replies and pushes; the class holds no state and
/// has no methods. As consts, the keys are implicitly static and read as UnionNotifyPublic.NAME,
/// and they can serve as case labels in a switch over a string. Two keys count as the same only if
/// their text is equal, letter case included. Every value in the class is currently distinct, and
/// any new key has to keep it that way. Section comments group the keys by union feature.
/// </summary>
public class UnionNotifyPublic
{
    /// <summary>
    /// 己方成员建筑求助提交成功
    /// </summary>
    public const string UPDATE_SELF_BUILD_APPLY_HELP = "UPDATE_SELF_BUILD_APPLY_HELP";

    /// <summary>
    /// Like the help key above it, the value is upper case, and default string equality is
    /// case-sensitive, so "remove_self_build_apply_help" would not match it.
    /// </summary>
    public const string REMOVE_SELF_BUILD_APPLY_HELP = "REMOVE_SELF_BUILD_APPLY_HELP";

    /// <summary>
    /// 成员建筑需要帮助改变提交
    /// </summary>
    public const string UPDATE_MEMBER_BUILD_NEED_HELP = "UPDATE_MEMBER_BUILD_NEED_HELP";


	//create
	public const string SHOW_UNION_CREATE_WND = "show_union_create_window";
	//join
	public const string SHOW_UNION_SEARCH_WND = "show_union_search_wnd";
    //邀请入盟
    public const string SHOW_UNION_INVITE_WND = "show_union_invite_wnd";
    //创建联盟返回
    public const string CREATE_UNION_RESP = "create_union_resp";
	// union 主面版
    public const string SHOW_UNION_MAIN_WND = "show_union_main_wnd";
    //联盟主城
    public const string SHOW_UNION_MANOR_WND = "show_union_manor_wnd";
    // 捐献
    public const string SHOW_UNION_DONATE_WND = "show_union_donate_wnd";
    //联盟宣言
    public const string SHOW_UNION_ANNOUNCEMENT_WND = "show_union_announcement_wnd";
    //联盟信息公告返回
    public const string UNION_ANNOUNCEMENT_RESP = "union_announcement_resp";

    //联盟-成员
    public const string SHOW_UNION_MENMBER_WND = "show_union_menmber_wnd";
    /// <summary>
    /// The member section mixes keys that open windows (show_...) with keys for replies and updates
    /// (..._resp, update_...).
    /// </summary>
    public const string UPDATE_UNION_MEMBER_VIEW_RESP = "update_union_member_view_resp";
    public const string SHOW_SET_UNION_MEMEBER_WND = "show_set_union_member_wnd";

    public const string UNION_CHANGELE_LEADER_RESP = "union_change_leader_resp";

    public const string SHOW_UNION_NORMAL_GRADE_WND = "show_union_normal_grade_wnd";
    
    public const string MODIDY_PLAYER_NORMAL_GRADE_RESP = "modify_player_normal_grade_resp";

    public const string UPDATE_UNION_NORMAL_GRADE_WND = "update_union_normal_grade_wnd";

    public const string UPDATE_INITIATIVE_TRANSFER_LEADER = "update_initiative_transfer_leader";

    public const string UNION_KICK_OUT_MEMBER_RESP = "union_kick_out_member_resp";

    //联盟-任务
    public const string SHOW_UNION_TASK_WND = "show_union_task_wnd";
    
    //联盟-库房
    public const string SHOW_UNION_STOREHOIUSE_WND = "show_union_storehouse_wnd";

    //联盟-主面版
    public const string UPDATE_UNION_MAIN_VIEW_RESP = "update_union_main_view_resp";

    //联盟-管理-条件设置
    public const string SHOW_UNION_SETCONDITION_POPUP = "show_union_setcondition_popup";

    //联盟-管理
    public const string SHOW_UNION_MANAGE_WND = "show_union_manage_wnd";

    //联盟-管理-修改宣言
    public const string SHOW_UNION_SETDECLARATION_POPUP = "show_union_setdeclaration_popup";

    //联盟-管理-修改联盟名字
    public const string SHOW_UNION_SETNAME_POPUP = "show_union_setname_popup";
    
    //联盟-管理-修改联盟缩写
    public const string SHOW_UNION_SETSHORTNAME_POPUP = "show_union_setshortname_popup";

    //联盟-管理-修改联盟旗帜
    public const string SHOW_UNION_SETFLAG_POPUP = "show_union_setflag_popup";
    
    //联盟-管理-修改联盟称谓
    public const string SHOW_UNION_SETAPPELLATION_POPUP = "show_union_setappellation_popup";

    //联盟-管理-修改联盟语言
    public const string SHOW_UNION_SETLANGUAGE_POPUP = "show_union_setlanguage_popup";
    
    //联盟-管理-修改公告
    public const string SHOW_UNION_SETANNOUNCEMENT_POPUP = "show_union_setannouncement_popup";
    
    //联盟-管理-退盟
    public const string SHOW_UNION_QUIT_POPUP = "show_union_quit_popup";

    /// <summary>
    /// This value differs from SHOW_UNION_INVITE_WND's, so the two invite-related window keys never
    /// match each other.
    /// </summary>
    public const string SHOW_UNIONMANAGEINVITE_WND = "show_unionmanageinvite_wnd";

    public const string SHOW_UNION_APPROVEMEMBER_POPUP = "show_union_approvemember_popup";

    /// <summary>
    /// Refer to these keys by constant rather than by retyping the text, because their values
    /// cannot be rebuilt from the identifiers' spelling.
    /// </summary>
    public const string SHOW_UNION_PERMISSION_WND = "shoe_union_permisssion_wnd";

    public const string UNION_PERMISSION_RESP = "union_permisssionresp";

    public const string REPAIR_PERMISSION_RESP = "repatr_permisssion_resp";

    /// <summary>
    /// Both net_ keys use their own prefix, so they cannot collide with any show_ or update_ key in
    /// this class.
    /// </summary>
    public const string NET_INVITELIST_PUSH = "net_invitelist_push";
    
    public const string NET_INFO_CHANGE_PUSH = "net_info_change_push";

    //联盟-権限-その他
    public const string SHOW_SPECIAL_GRADE_WND = "show_special_grade_wnd";

    /// <summary>
    /// Appoint and revoke replies are separate keys, so code that handles both must match each
    /// value.
    /// </summary>
    public const string UNION_APPOIN_GRADE_RESP = "union_appoin_grade_resp";
    public const string UNION_REVOCATION_GRADE_RESP = "union_revocation_grade_resp";

    public const string UPDATE_UNION_SPECIAL_GRADE_ITEM = "update_union_special_grade_item";

    public const string UPDATE_UNION_SPECIAL_GRADE_BTN = "update_union_special_grade_btn";

    //联盟-商店
    public const string SHOW_UNION_SHOP_PANEL = "show_union_shop_panel";

    //联盟-商店-购买项目
    public const string SHOW_UNION_SHOP_BUY_ITEM_POPUP = "show_union_shop_buy_item_popup";

    //联盟科技
    public const string SHOW_UNION_TECH_TREE_WND = "show_union_tech_tree_wnd";

    //捐献操作界面
    public const string SHOW_UNION_DONATE_OP_POPUP = "show_union_donate_op_popup";

    //捐献产出显示
    public const string SHOW_UNION_DONATE_DISPLAY_POPUP = "show_union_donate_display_popup";

    /// <summary>
    /// This donate-related key starts with gold_, so a prefix search for show_union_donate does not
    /// find it.
    /// </summary>
    public const string GOLD_CLEAR_DONATE_CD = "gold_clear_donate_cd";

    //联盟帮助
    public const string SHOW_UNION_HELP_WND = "show_union_help_wnd";

    /// <summary>
    /// The help section has one key to open the window and one to update an item; the two values
    /// differ.
    /// </summary>
    public const string UPDATE_UNION_HELP_ITEM = "update_union_help_item";

    // 用户捐献排行面板
    public const string SHOW_UNION_DONATE_RANK_WINDOW = "show_union_donate_rank_window";
    public const string UPDATE_UNION_DONATE_RANK_DATA = "update_union_donate_rank_data";

    // 联盟教学
    public const string SHOW_UNION_INFORMATION = "show_union_information";
    /// <summary>
    /// Each teaching key has its own value, so opening the window and its reply are told apart by
    /// text alone.
    /// </summary>
    public const string UNION_INFORMATION_RESP = "union_information_resp";

    // 联盟建筑排行榜
    public const string UPDATE_UNION_BUILD_RANK_WIN = "update_union_build_rank_win";

    // 联盟邮件
    public const string OPEN_UNION_EMIAL_POPUP = "open_union_email_popup";

	// 联盟资源协助
	public const string UNION_RES_ASSIST_RESP = "union_res_assist_resp";

}
