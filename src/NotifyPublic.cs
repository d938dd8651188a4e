/// <summary>
/// Declares a flat set of public string constants and nothing else: no methods, no mutable state
/// and no call order to respect. Each member is a C# const, so the compiler copies the literal into
/// every place that names it, and an edited value only reaches code recompiled against this class.
/// Values mix upper snake case, lower snake case, PascalCase, camelCase and plain words with
/// spaces. C# string equality and default dictionaries compare ordinally and case-sensitively, so
/// only the exact text matches. Two members share the text "GemSpeed".
/// </summary>
public class NotifyPublic
{
	/// <summary>
	/// The value repeats the identifier in upper case, as with SHOW_ROLE_CREATE_WND below, so a
	/// lower-case or mixed-case spelling of the same words would not compare equal to it.
	/// </summary>
	public const string GO_TO_ROLE_CREATE = "GO_TO_ROLE_CREATE";

	public const string SHOW_ROLE_CREATE_WND = "SHOW_ROLE_CREATE_WND";

	/// <summary>
	/// The value is not simply the identifier lower-cased, so a text search for one form will not
	/// find the other. Code that writes the literal instead of using the constant must copy the
	/// value exactly.
	/// </summary>
	public const string PRIVATE_SOLDIER_IFNO_RESP = "private_soldier_info_resp";

	/// <summary>
	/// This value is contained in the text of REVOKE_PRIVATE_SOLDIER_RESP. Exact equality keeps the
	/// two apart, but a Contains or EndsWith test on "private_soldier_resp" would match both.
	/// </summary>
	public const string PRIVATE_SOLDIER_RESP = "private_soldier_resp";

	public const string REVOKE_PRIVATE_SOLDIER_RESP = "revoke_private_soldier_resp";

	public const string UPDATE_PRIVATE_SOLDIER_AMT = "update_private_soldier_amt";

	public const string SHOW_PRIVATE_SELECT_WIN = "show_private_select_win";

	public const string SHOW_PRIVATE_MAIN_WND = "show_private_main_wnd";

	public const string SHOW_TASK_DETAIL_WND = "show_task_detail_wnd";

	public const string SHOW_TASK_MAIN_WND = "show_task_main_wnd";

	public const string UPDATE_TASK_ITEM = "update_task_item";

	public const string CLICK_TASK_RECV_REWARD = "click_task_recv_reward";

	public const string CLICK_TASK_DETAIL = "click_task_detail";

	public const string UPDATE_TASK_DATA = "update_task_data";

	public const string RECV_REWARD_SUCCESS = "recv_reward_success";

	public const string TASK_JUMP_TO_BUILDING = "task_jump_to_building";

	/// <summary>
	/// Unlike its lower-case neighbours, the value is upper case, so "task_go" is a different
	/// string under ordinal comparison.
	/// </summary>
	public const string TASK_GO = "TASK_GO";

	/// <summary>
	/// The value carries a "buff" word that the identifier lacks, so the two cannot be derived from
	/// each other.
	/// </summary>
	public const string UPDATE_CITY_INFO_ITEM = "update_buff_city_info_item";

	public const string UPDATE_BASIC_INFO_ITEM = "update_basic_info_item";

	/// <summary>
	/// The value's middle word differs from the identifier's, so writing the literal from the name
	/// alone gives a string that does not compare equal.
	/// </summary>
	public const string PLAYER_YOGRADE_MSG_POPUP = "player_yograde_mag_popup";

	public const string NAV_TO_PARADE = "nav_to_parade";

	public const string NAV_FROM_CHENGBAO = "nav_from_chengbao";

	public const string NAV_TO_CHENGBAO = "nav_to_chengbao";

	public const string UPDATE_FORMATION = "update_formation";

	/// <summary>
	/// NOTIFY_RES_FIELD_HARVEST, RES_FIELD_HARVEST_STATE and RES_FIELD_HARVEST_OVER are three
	/// separate strings. Each is matched only by its own exact text, not by the shared "harvest"
	/// words.
	/// </summary>
	public const string NOTIFY_RES_FIELD_HARVEST = "notify_res_field_harvest";

	public const string RES_FIELD_HARVEST_STATE = "res_field_harvest_state";

	public const string RES_FIELD_HARVEST_OVER = "res_field_harvest_over";

	public const string UPDATE_RES_FIELD_DATA = "update_res_field_data";

	/// <summary>
	/// The value's spelling differs from the identifier's, so the constant, not a retyped literal,
	/// is the way to get the matching text.
	/// </summary>
	public const string ADD_MODEIFY_RES_FIELD_DATA = "add_modify_res_field_data";

	public const string REMOVE_RES_FIELD_DATA = "remove_res_field_data";

	public const string RES_FIELD_PRODUCING_OVER = "res_field_producing_over";

	public const string RES_FIELD_CLOSE_TIMER = "res_field_close_timer";

	public const string QUERY_HURT_SOLDIER_RESP = "query_hurt_soldier_resp";

	public const string INCREASE_HEAL_NUM = "increase_heal_num";

	public const string DECREASE_HEAL_NUM = "decrease_heal_num";

	public const string MEDICAL_TENT_SLIDER_CHANGE = "medical_tent_slider_change";

	public const string MEDICAL_TENT_INPUT_SUBMIT = "medical_tent_input_submit";

	public const string MEDICAL_TENT_UPDATE_NUM = "medical_tent_update_num";

	public const string MEDICAL_TENT_UPDATE_SLIDER = "medical_tent_update_slider";

	public const string MEDICAL_TENT_UPDATE_TOTALNUM = "medical_tent_update_totalnum";

	/// <summary>
	/// As with several members here, the value's spelling is not the identifier's, so a search for
	/// the identifier's words in string data will miss it.
	/// </summary>
	public const string HEAL_HURT_SOLDIER_RESP = "heal_hurt_solider_resp";

	public const string SHOW_MEDICAL_TENT_FIRE_HURT = "show_medical_tent_fire_hurt";

	public const string FIRE_HURT_SOLDIER = "fire_hurt_soldier";

	public const string FIRE_HURT_SOLDIER_RESP = "fire_hurt_soldier_resp";

	public const string TOAST_HEAL_FINISHED = "toast_heal_finish";

	/// <summary>
	/// The value ends in "window" while the identifier ends in WIN. INIT_RECHARGE_GIFT_WIN below
	/// follows the same pattern.
	/// </summary>
	public const string SHOW_RECHARGE_GIFT_WIN = "show_recharge_gift_window";

	public const string INIT_RECHARGE_GIFT_WIN = "init_recharge_gift_window";

	public const string CLICK_RECHARGE_GIFT_DETAIL = "click_recharge_gift_detail";

	public const string SHOW_RECHARGE_GIFT_DETAIL_WINDOW = "show_recharge_gift_detail_window";

	public const string CLICK_COMMEND_RECHARGE_GIFT = "click_commend_recharge_gift";

	public const string SHOW_COMMEND_RECHARGE_GIFT_WIN = "show_commend_recharge_gift_window";

	public const string UPDATE_RECHARGE_GIFT_REMAIN_TIME = "update_recharge_gift_remain_time";

	/// <summary>
	/// Again the value's last word is spelled differently from the identifier's, so the two cannot
	/// be used in place of each other.
	/// </summary>
	public const string CLICK_RECHARGE_GIFT_PURCHASE = "click_recharge_gift_purcharse";

	public const string BUY_RECHARGE_GIFT_SUCCESS = "buy_recharge_gift_success";

	public const string SHOW_CHILD_GIFT = "show_child_gift";

	public const string SHOW_COMMEND_RECHARGE_GIFT_BTN = "show_commend_recharge_gift_btn";

	public const string CLICK_RECHARGE_GOLD_PURCHASE = "click_recharge_gold_purchase";

	public const string INIT_RECHARGE_GOLD_WIN = "init_recharge_gold_win";

	public const string UPDATE_GOLD_ITEM_WIN = "update_gold_item_win";

	public const string SHOW_UNION_GIFT_WIN = "show_union_gift_window";

	public const string UPDATE_UNION_GIFT_DATA = "update_union_gift_data";

	public const string UPDATE_PERSONAL_GIFT_DATA = "update_personal_gift_data";

	/// <summary>
	/// The identifier and value differ in spelling. Comparisons use the value, so only
	/// "click_receive_reward_btn" matches.
	/// </summary>
	public const string CLICK_RECEICE_REWARD_BTN = "click_receive_reward_btn";

	public const string CLICK_CHECK_UNION_GIFT_BTN = "click_check_union_gift_btn";

	public const string UPDATE_UNION_GIFT_DETAIL_WIN = "update_union_gift_detail_win";

	public const string UPDATE_REWARD_RECORD_DATA = "update_reward_record_data";

	public const string UPDATE_UNION_GIFT_NUM = "update_union_gift_num";

	public const string SHOW_UNION_GIFT_DETAIL_WIN = "show_union_gift_detail_win";

	public const string SHOW_REWARD_RECORD_WIN = "show_reward_record_win";

	public const string CLICK_OPEN_PERSONAL_GIFT = "click_open_personal_gift";

	public const string CLOSE_DAILY_TASK_WINDOW = "close_daily_task_window";

	public const string JUMP_TO_MAIN_WINDOW_POS = "jump_to_main_window_pos";

	public const string SHOW_BOX_REWARD_DETAIL_WINDOW = "show_box_reward_detail_window";

	public const string UPDATE_DAILY_TASK_DATA = "update_daily_task_data";

	public const string SHOW_DAILY_TASK_DETAIL_WINDOW = "show_daily_task_detail_window";

	public const string RECEIVE_TASK_REWARD_BTN_CLICK = "receive_task_reward_btn_click";

	public const string UPDATE_BOX_BTN_STATE = "update_box_btn_state";

	public const string SHOW_WORLD_MAP_WINDOW = "show_world_map_window";

	public const string SHOW_LORD_DETAIL_WIN = "show_lord_detail_win";

	public const string UPDATE_LORD_EXP = "update_lord_exp";

	public const string QUERY_LORD_DETAIL_RESP = "query_lord_detail_resp";

	public const string SHOW_LORD_PROFILE_WIN = "show_lord_profile_win";

	public const string UPDATE_LORD_PROP_ITEM = "update_lord_prop_item";

	public const string CLICK_LORD_PROFILE = "click_lord_profile";

	public const string QUERY_LORD_PROFILE_RESP = "query_lord_profile_resp";

	public const string SHOW_CHANGE_NAME_WIN = "show_change_name_win";

	public const string CLICK_CHANGE_NAME_BTN = "click_change_name_btn";

	public const string CHANGE_NAME_RESP = "change_name_resp";

	/// <summary>
	/// The value drops the "lord" word from the identifier. It still differs from every other value
	/// in this class, so equality checks stay unambiguous.
	/// </summary>
	public const string SHOW_LORD_CHANGE_ICON_WINDOW = "show_change_icon_win";

	public const string UPDATE_LORD_ICON_DATA = "update_lord_icon_data";

	public const string CLICK_CHANGE_ICON_BTN = "click_change_icon_btn";

	public const string UPDATE_LORD_POWER = "update_lord_power";

	public const string SHOW_OTHER_LORD_DETAIL_WIN = "show_other_lord_detail_win";

	public const string QUERY_OTHER_LORD_DETAIL_RESP = "query_other_lord_detail_resp";

	public const string SHOW_LORD_TALENT_WINDOW = "show_lord_talent_window";

	public const string SHOW_LORD_TALENT_DETAIL_WINDOW = "show_lord_talent_detail_window";

	public const string CLICK_LORD_TALENT_RESET_BUTTON = "click_lord_talent_reset_button";

	public const string ACTIVE_LORD_TALENT_GROUP = "active_lord_talent_group";

	public const string ACTIVE_LORD_TALENT_RESP = "active_lord_talent_resp";

	public const string STUDY_LORD_TALENT_RESULT = "study_lord_talent_result";

	public const string UPDATE_LORD_TALENT_SERVER_DATA = "update_lord_talent_server_data";

	public const string STUDY_LORD_TALENT_SUCCESS = "study_lord_talent_success";

	public const string LIGHT_CHILD_NODE_ITEM = "light_child_node_item";

	public const string SHOW_INITIATIVE_SKILL_WINDOW = "show_initiative_skill_window";

	public const string UPDATE_INITIATIVE_SKILL_LIST_INFO = "update_initiative_skill_list_info";

	public const string SHOW_INITIATIVE_SKILL_DETAIL = "show_initiative_skill_detail";

	/// <summary>
	/// The identifier's spelling differs from the value's, so rewriting the name by hand gives a
	/// string that does not match.
	/// </summary>
	public const string UPDTAE_INITIATIVE_SKILL_TIME_INFO = "update_initiative_skill_time_info";

	public const string HANDLE_SKILL_FINISH_PUSH = "handle_skill_finishi_push";

	public const string CLOSE_INITIATIVE_SKILL_WINDOW = "close_initiative_skill_window";

	public const string ON_INITIATIVE_ITEM_CLICK = "on_initiative_item_click";

	/// <summary>
	/// The value is in upper case, unlike the lower-case QUERY_TROOP_DETAIL_RESP beside it. Case
	/// matters under ordinal comparison.
	/// </summary>
	public const string SHOW_TROOP_DETAIL_WND = "SHOW_TROOP_DETAIL_WND";

	public const string QUERY_TROOP_DETAIL_RESP = "query_troop_detail_resp";

	/// <summary>
	/// The value omits the "wall" word found in the identifier.
	/// </summary>
	public const string SHOW_WALL_FIX_CONFIRM_WIN = "show_fix_confirm_win";

	public const string QUERY_WALL_RESP = "query_wall_resp";

	public const string OUTFIRE_RESP = "outfire_resp";

	public const string RECOVERY_RESP = "recovery_resp";

	public const string QUERY_WALL_ATTR_RESP = "query_wall_attr_resp";

	public const string SHOW_SOLDIER_DETAIL = "SHOW_SOLDIER_DETAIL";

	public const string SHOW_SOLDIER_DISMISS = "SHOW_SOLDIER_DISMISS";

	public const string PUSH_NOTIFICATION_SOLDIER = "PUSH_NOTIFICATION_SOLDIER";

	public const string GOLD_COIN_ACCE_RESP = "gold_coin_acce_resp";

	public const string PROP_ACCE_RESP = "prop_acce_resp";

	public const string PROP_ITEM_CLICK = "prop_item_click";

	/// <summary>
	/// CLOSE_ and SHOW_COMMON_MORE_INFO_WIN use camelCase values, while the surrounding members
	/// mostly use snake case. A snake-case literal of the same words would not match.
	/// </summary>
	public const string CLOSE_COMMON_MORE_INFO_WIN = "closeCommonMoreInfoWin";

	public const string USE_ITEM_SUB_ENSURE = "use_item_sub_ensure";

	public const string SHOW_COMMON_MORE_INFO_WIN = "showCommonMoreInfoWin";

	public const string SHOW_COMMON_BUILDING_DETAIL_WIN = "showCommonBuildingDetailWin";

	/// <summary>
	/// The value starts with a capital letter, so "showAcceConfirmWin" with a lower-case first
	/// letter is a different string.
	/// </summary>
	public const string SHOW_ACCE_CONFIRM_WIN = "ShowAcceConfirmWin";

	public const string SHOW_HELP_WINDOW = "ShowHelpWindow";

	public const string SHOW_BEGIN_CG_WINDOW = "show_begin_cg_window";

	public const string SHOW_OVERVIEW_WINDOW = "show_overview_window";

	public const string REPOSITION_OVERVIEW_WINDOW = "reposition_overview_window";

	public const string ON_OVERVIEW_QUEUE_ITEM_CLICK = "on_overview_queue_item_click";

	public const string UPDATE_MARCH_QUEUE_DATA = "update_march_queue_data";

	public const string INIT_WISH_TREE_NUM_DATA = "init_wish_tree_num_data";

	public const string SHOW_RES_NUM_CHANGE_TIPS = "show_res_num_change_tips";

	public const string UPDATE_WISH_TREE_ITEM_DATA = "update_wish_tree_item_data";

	public const string UPDATE_WISH_TREE_FREE_NUM = "update_wish_tree_free_num";

	public const string BUILD_STATE_INFO_UPDATE_TIPS = "build_state_info_update_tips";

	public const string ITEM_UPDATE_TIPS = "item_update_tips";

	public const string NEW_MAIL_TIPS = "new_mail_tips";

	public const string EQUIP_FINISH_TIPS = "equip_finish_tips";

	public const string DAILY_TASK_SCORE_INCREASE_TIPS = "daily_task_score_increase_tips";

	public const string TRAIN_SOLDIER_AT_ONCE_TIPS = "train_soldier_at_once_tips";

	public const string FINISH_TECH_AT_ONCE_TIPS = "finish_tech_at_once_tips";

	public const string MARCH_TIME_END_TIPS = "march_time_end_tips";

	public const string BUY_ITEM_SUCCESS_TIPS = "buy_item_success_tips";

	public const string PLAY_SOUND_ON_WORLD_ENTITY_CLICK = "play_sound_on_world_entity_click";

	public const string PLAY_SOUND_ON_MARCH_QUEUE_CLICK = "play_sound_on_march_queue_click";

	public const string ITEM_BUY_AND_USE_TIPS = "item_buy_and_use_tips";

	/// <summary>
	/// SHOW_MAIN_WIN and CLOSE_MAIN_WIN are separate PascalCase strings. Neither appears inside the
	/// other, so even substring tests tell them apart.
	/// </summary>
	public const string SHOW_MAIN_WIN = "ShowMainWindow";

	public const string REFRESH_UNION_NOTICE = "refresh_union_notice";

	public const string UPDATE_BUILD_INFO = "UpdateBuildInfo";

	public const string OPEN_PANEL = "OpenPanel";

	public const string CLOSE_WINDOW = "CloseWindow";

	public const string SHOW_LOGO = "ShowLogo";

	public const string SHOW_LOGIN_WIN = "ShowLoginWindow";

	public const string SHOW_REG_WIN = "ShowRegisterWindow";

	public const string SHOW_SERVERLIST_WIN = "ShowServerListWindow";

	public const string SHOW_LOGIN_IN_WINDOW = "show_login_in_window";

	public const string CLOSE_MAIN_WIN = "CloseMainWindow";

	public const string SHOW_SCHEDULE = "ShowMaterialsWorkSchedule";

	public const string SHOW_MATWORK = "ShowMaterialsWork";

	public const string SHOW_STORAGE = "ShowStorageBoxWindow";

	public const string SHOW_MATMESS = "ShowMaterialsMessage";

	public const string ACCELERATE_WORK = "AccelerateWork";

	public const string UNLOCK_WORK = "UnlockMaterialsWork";

	public const string CANCEL_CURRT = "CancelCurrent";

	public const string CUT_COLUMN = "CutColumn";

	/// <summary>
	/// The value's spelling differs from the word in the identifier, so the literal must be copied
	/// exactly.
	/// </summary>
	public const string REFRESH_MAT_COLUMN = "RefreshCloumn";

	/// <summary>
	/// The identifier says ADD while the value says "Refresh". Code that matches on value sees
	/// "RefreshMaterialsWork" and nothing derived from the name.
	/// </summary>
	public const string ADD_MAT_WORK = "RefreshMaterialsWork";

	public const string REFRESH_COUNTDOWN = "RefreshMaterialsCdtime";

	public const string COLLECT_MAT = "CollectMaterials";

	public const string SHOW_COMPOUND = "ShowCompound";

	public const string COMPOUND_MAT = "CompoundMaterials";

	/// <summary>
	/// The value is entirely lower case with no separator. A PascalCase "CreateCollect" or
	/// "createCollect" would not compare equal.
	/// </summary>
	public const string CREAT_COLLECT = "createcollect";

	/// <summary>
	/// The value's words do not match the identifier's, so the constant is the only link between
	/// the name and its text.
	/// </summary>
	public const string TIME_PLAN = "CreatTimeSlider";

	/// <summary>
	/// The short value "Detail" differs from SHOW_FARM's "Details" only by a trailing s. Exact
	/// equality separates them, but a StartsWith("Detail") test would accept both.
	/// </summary>
	public const string BARRACKS_DETAIL = "Detail";

	public const string BARRACKS_DRILL = "BarracksDrill";

	public const string BARRACKS_DRILLING = "BarracksDrilling";

	public const string BARRACKS_FISHING = "BarracksFishing";

	public const string BARRACKS_LEAD = "BarracksLead";

	public const string BARRACKS_PUTSOLDIER = "BarracksPutSoldier";

	public const string BARRACKS_SEELIST = "BarracksSeeList";

	public const string BARRACKS_SOLDIERDETAIL = "BarracksSoldierDetail";

	public const string BARRACKS_SPEED = "BarracksSpeed";

	public const string TRAPS_SOLDIERDETAIL = "TrapsSoldierDetail";

	/// <summary>
	/// The value "Build" is a single generic word with no trap-related text, so the constant, not
	/// the value, shows what it belongs to.
	/// </summary>
	public const string TRAPS_DRILL = "Build";

	public const string TRAPS_PUT = "TrapsPut";

	public const string TRAPS_BUY = "TrapsBuy";

	public const string TRAPS_FISHING = "TrapsFishing";

	public const string TRAPS_SPEED = "TrapsSpeed";

	public const string QUERY_BUILD_ATTR = "query_build_attr";

	public const string QUERY_HERO_ATTR = "query_hero_attr";

	public const string UPDATE_UNLOCK_LANDGROUP_EFFECT = "update_unlock_landgroup_effect";

	public const string CHANGE_LAND_GROUP_STATE = "change_land_group_state";

	public const string OPEN_NEW_LAND_GROUP = "open_new_land_group";

	public const string UPDATE_LAND_GROUP = "update_land_group";

	/// <summary>
	/// The value describes a click rather than the window named by the identifier. Only this exact
	/// text matches it.
	/// </summary>
	public const string SHOW_LANDGROUP_UNLOCK_WIN = "on_click_forest";

	public const string SHOW_BUILDING_DETAIL = "show_building_detail";

	public const string SHOW_MORE_INFO = "show_more_info";

	public const string SHOW_BUILD_CONSTRUCT = "ShowBuildConstruct";

	public const string SHOW_BUILD_UPGRADE = "ShowBuildUpgrade";

	public const string HIDE_BUILD_UPGRADE = "HideBuildUpgrade";

	public const string SHOW_BUILD_FUNCTION = "ShowBuildFunction";

	public const string HIDE_BUILD_FUNCTION = "HideBuildFunction";

	public const string SHOW_BUILD_PROGRESS = "ShowBuildProgress";

	public const string HIDE_BUILD_PROGRESS = "HideBuildProgress";

	public const string SHOW_BUILD_CANCELUPGRADE = "ShowBuildCancelUpgrade";

	public const string SHOW_BUILD_UNLOCK = "SHOW_BUILD_UNLOCK";

	public const string BUILD_TXT = "BuildTxt";

	public const string SHOW_USER = "Show_User";

	public const string UPDATD_USERINFO = "Update_UserInfo";

	public const string SHOW_ACTION = "Show_Action";

	public const string UPGRADE_BUILD = "UpgradeBuild";

	public const string UPGRADE_FINISH = "UpgradeFinish";

	public const string PROMPTLY_UPGRADE = "PromptlyUpgradeBuild";

	/// <summary>
	/// SHOW_GEM_SPEED and SPEED_FARM_GEM both hold "GemSpeed". Any comparison or dictionary lookup
	/// by value treats them as one key, while GEM_SPEED's "GemSpeedOrder" stays distinct.
	/// </summary>
	public const string SHOW_GEM_SPEED = "GemSpeed";

	public const string GEM_SPEED = "GemSpeedOrder";

	/// <summary>
	/// The value is the single word "Free", capitalised, so "free" in lower case would not match.
	/// </summary>
	public const string FREE_KEY = "Free";

	public const string SHOW_CANCEL_UPGRADE = "showcancelupgrade";

	public const string CANCEL_UPGRADE = "cancelupgrade";

	public const string REMOVE_BUILD = "removebuild";

	public const string REFRESH_SOLDIER_QUEUE = "refreshsoldierqueue";

	public const string ENTER_VR_ROLE = "entervrrole";

	public const string INIT_VR_ROLE = "initvrrole";

	public const string BUILDING_FINISH_RESP = "BuildingFinishResp";

	/// <summary>
	/// The value's words differ from the identifier's, so it cannot be rebuilt from the name.
	/// </summary>
	public const string SHOW_WORLDMAP_BUTTON = "showwordmapbutton";

	public const string POP_BUILD_WINDOW = "Pop_Build_Window";

	public const string BUILD_FARAM = "Build_Faram";

	/// <summary>
	/// The identifier mixes cases, unlike BUILD_FARAM and DISMANTLE_FARAM, but the three values all
	/// follow one Pascal_Snake pattern.
	/// </summary>
	public const string Upgrade_FARAM = "Upgrade_Faram";

	public const string DISMANTLE_FARAM = "Dismantle_Faram";

	public const string UPDATE_BUILD_CDTIME = "updatebuildcdtime";

	public const string UPDATE_BUILD_DATE = "updatebuilddate";

	/// <summary>
	/// "Details" is distinct from BARRACKS_DETAIL's "Detail" under equality, though one is a prefix
	/// of the other.
	/// </summary>
	public const string SHOW_FARM = "Details";

	public const string ADD_FARM_DAOJU = "AddProp";

	public const string ADD_FARM_GEM = "AddGem";

	/// <summary>
	/// The same text as SHOW_GEM_SPEED, so value-based code cannot tell which of the two constants
	/// produced it.
	/// </summary>
	public const string SPEED_FARM_GEM = "GemSpeed";

	/// <summary>
	/// The values of SPEED_UPDATE_DAOJU and SHOW_PROPS_SPEED_UP are crossed relative to their
	/// names. This one holds "ShowPropsSpeedUp" and the other holds "SpeedDaoju", so matching by
	/// value must follow the text, not the identifier.
	/// </summary>
	public const string SPEED_UPDATE_DAOJU = "ShowPropsSpeedUp";

	/// <summary>
	/// COLLECT's "collect" is a prefix of COLLECTWITHACTION's "collectAction". Equality separates
	/// them, but StartsWith("collect") would accept both.
	/// </summary>
	public const string COLLECT = "collect";

	public const string COLLECTWITHACTION = "collectAction";

	/// <summary>
	/// The value is the single word "time", which shares no words with the identifier.
	/// </summary>
	public const string TIME_RSOURCES = "time";

	public const string COMMON_LIST = "CommonList";

	public const string TROOPS_DEATIL = "TroopsDeatil";

	/// <summary>
	/// This member holds "SpeedDaoju" despite its name. See SPEED_UPDATE_DAOJU for the crossed
	/// pair.
	/// </summary>
	public const string SHOW_PROPS_SPEED_UP = "SpeedDaoju";

	public const string SPEED_CURE = "SpeedCure";

	public const string TROOPS_CURE = "TroopsCure";

	public const string ENTER_WORLD_MAP = "EnterWorldMap";

	/// <summary>
	/// The identifier says GoTo while the value says "BackToCity". Only the value takes part in
	/// comparisons.
	/// </summary>
	public const string GoToCity = "BackToCity";

	public const string GoToCG = "GoToCG";

	public const string HIDE_MAIN_UI = "HideMainUI";

	public const string HIDE_MAIN_UI_LEFT_RESOURCES = "HideMainUILeftResources";

	public const string SHOW_TASK_UI = "ShowTaskUI";

	public const string HIDE_TASK_UI = "HideTaskUI";

	public const string HERO_SELECT = "HeroSelect";

	public const string HERO_DETAIL = "HeroDetail";

	public const string HERO_LEAD = "HeroLead";

	public const string SHOW_CITY_GAIN_USEPROP = "showCityGainSubWin";

	public const string SHOW_TOWER_ARMY_DETAIL = "show_tower_army_detail";

	public const string SHOW_TOWER_RES_TRADE = "show_tower_res_trade";

	public const string TOWER_SPY_REFRESH = "tower_spy_refresh";

	public const string TOWER_SPY_ITEM_CLICK = "tower_spy_item_click";

	public const string TOWER_ARMY_DETAIL_REFRESH = "tower_army_detail_refresh";

	public const string UPDATE_TOWER_WORKING_STATE = "update_tower_working_state";

	public const string UPDATE_TOWER_ALLY_WORKING_STATE = "update_tower_ally_working_state";

	/// <summary>
	/// A camelCase value among mostly snake-case tower constants.
	/// </summary>
	public const string GLOBAL_BUFF_CHANGE = "globalBuffChange";

	public const string SHOW_MARCHING = "ShowMarch";

	public const string MARCHING_QUICK_SELECTION = "MarchQuickSelection";

	public const string MARCHING_MARCHING = "MarchMarch";

	public const string SHOW_MARCHING_TROOPS_DETAIL = "ShowMarchTroopsDetail";

	public const string SHOW_GATHERING_TROOPS_DETAIL = "ShowGatheringTroopsDetail";

	public const string SHOW_RESOURCE_FIELD_OCCUPY_DESCRIPTION = "ResourceFieldOccupyDescription";

	public const string SHOW_RESOURCE_FIELD_GATHER_DESCRIPTION = "ResourceFieldGatherDescription";

	public const string SHOW_WORLD_MAP_UI = "ShowWorldMapUI";

	public const string UPDATE_WORLD_MAP_COORDINATE = "UpdateWorldMapCoordinate";

	public const string UPDATE_GATHERED_RESOURCE_VALUE = "UpdateGatheredResourceValue";

	public const string UPDATE_FINISHED_GATHERING_RESOURCE = "FinishedGatheringResource";

	public const string FINISHED_A_GATHERING = "FinishedAGathering";

	public const string SHOW_MONSTER = "ShowMonster";

	public const string SHOW_GO_TO_LOCATION = "ShowGoToLocation";

	public const string HIDE_WORLD_MAP_MARCHING_PROGRESS_BAR = "HideWorldMapMarchProgressBar";

	/// <summary>
	/// This value is upper snake case while HIDE_WORLD_MAP_MARCHING_PROGRESS_BAR is PascalCase, so
	/// the two are unrelated strings even though the names share a prefix.
	/// </summary>
	public const string HIDE_WORLD_MAP_MARCHING_PROGRESS_BAR_WITH_INDEX = "HIDE_WORLD_MAP_MARCHING_PROGRESS_BAR_WITH_INDEX";

	public const string MARCHING_PROGRESS_BAR_STATUS_CHANGED = "MarchProgressBarStatusChanged";

	public const string ADD_MARCHING_PROGRESS_BAR = "ADD_MARCHING_PROGRESS_BAR";

	public const string CHANGE_MARCHING_PROGRESS_BAR = "CHANGE_MARCHING_PROGRESS_BAR";

	public const string SHOW_WORLD_MAP_MESSAGE_BOX = "ShowWorldMapMessageBox";

	public const string UPDATE_CAMERA_POSITION = "UpdateCameraPosition";

	public const string SHOW_MARCHING_MESSAGE_BOX = "ShowMarchMessageBox";

	public const string SHOW_WORLD_MAP_POPUP_MENU = "ShowWorldMapPopupMenu";

	public const string CLOSE_WORLD_MAP_POPUP_MENU = "CloseWorldMapPopupMenu";

	public const string UPDATE_GATHERING_RESOURECES_POPUP_MENU = "UpdateGatheringResourcesPopupMenu";

	/// <summary>
	/// The value's spelling differs from the identifier's last words, so copy the literal exactly.
	/// </summary>
	public const string UPDATE_BOTTOM_BAR_BUTTON_ACCOUNT_TIPS = "UpdateBottomBarButtonAcountTips";

	public const string HERO_EQUIPDEATIL = "HeroEquipDeatil";

	public const string HERO_EQUIPHAVE = "HeroEquipHave";

	public const string EQUIP_BUY = "EquipBuy";

	public const string EQUIP_ZHUANGBEI = "EquipZhuangbei";

	public const string EQUIP_ZHUANSHI = "EquipZhuanshi";

	public const string EQUIP_FENJIE = "EquipFenjie";

	public const string ALTAR_SELECT = "AltarSelect";

	public const string ALTAR_DEATIL = "AltarDeatil";

	public const string ALTAR_ZHUANSHI = "AltarZhuanshi";

	public const string ALTAR_SPEED = "AltarSpeed";

	public const string EQUIP_SHUAXIN = "EquipShuaxin";

	public const string WOUNDEDE_SOLDIER = "WoundedSoldier";

	public const string WOUNDED_PUT = "WoundedPut";

	public const string WOUNDED_BUY = "WoundedBuy";

	public const string WOUNDED_SPEED = "WoundedSpeed";

	public const string WOUNDED_XIAOGUO = "Woundedxiaoguo";

	public const string WOUNDED_FISH = "Woundedfish";

	public const string ALTAR_FISHING = "AltarFishing";

	/// <summary>
	/// WALL_SET holds "Defense", a word absent from its identifier.
	/// </summary>
	public const string WALL_SET = "Defense";

	public const string WALL_SELECT = "WallSelect";

	public const string WALL_ZHUANSHI = "WallZhuanshi";

	/// <summary>
	/// From here several identifiers equal their own values in PascalCase, so the name and the text
	/// read the same.
	/// </summary>
	public const string BagDataInitFinished = "BagDataInitFinished";

	public const string BagDataUpdate = "BagDataUpdate";

	public const string BagBlockClick = "BagBlockClick";

	public const string SHOW_KNAPSACK = "ShowKnapsack";

	public const string HIDE_KNAPSACK = "HideKnapsack";

	public const string QUERY_BAG = "QueryBag";

	public const string SHOW_KNAPSACK_USE_PROP = "ShowKnapsackUseProp";

	public const string AFTER_USE_PROP = "AfterUseProp";

	/// <summary>
	/// The value mixes PascalCase with an underscore, so neither a pure PascalCase nor a pure
	/// snake-case spelling matches it.
	/// </summary>
	public const string KNAPSACK_WIN_BUY_ITEM_RESP = "KnapsackWin_BuyItemResp";

	public const string UPDATE_ITEM_PUSH = "Update_Item_Push";

	public const string SHOW_RES_SUPPLY = "SHOW_RES_SUPPLY";

	public const string SHOW_BUY_RES_VIEW = "SHOW_BUY_RES_VIEW";

	public const string SHOW_KNAPSACK_USE_PROP_REWARD_RESOURCE = "ShowKnapsackUsePropRewardResource";

	public const string SHOW_KNAPSACK_USE_PROP_REWARD_PROPS = "ShowKnapsackUsePropRewardProps";

	public const string SHOW_KNAPSACK_COMPOSE_PROP = "ShowKnapsackComposeProp";

	public const string ADD_USER_REWARD = "AddUserReward";

	public const string SHOW_SHOP_BUY_ITEM = "ShowShopBuyItem";

	public const string OPEN_PAMENT = "OpenPament";

	public const string UPDATE_PAMENT = "UpdatePament";

	/// <summary>
	/// PLAY_AUDIO and PLAY_MUSIC contain spaces. Any code that splits or trims on whitespace before
	/// comparing would change them into non-matching text.
	/// </summary>
	public const string PLAY_AUDIO = "play audio";

	public const string PLAY_MUSIC = "play background music";

	public const string SHOW_SETTING_MAIN = "showsettingmain";

	public const string SHOW_NEWS = "shownews";

	public const string SHOW_OPTION = "showoption";

	public const string CHANGE_BEIJINGYIN = "changebeijingyin";

	public const string CHANGE_YINXIAO = "changeyinxiao";

	public const string CHANGE_LANGUAGE = "changelanguage";

	public const string HIDE_CUIZI = "hidecuizi";

	public const string LOADING_NOW = "LOADING_NOW";

	public const string SHOW_WORKER = "SHOW_WORKER";

	public const string HIDE_WORKER = "HIDE_WORKER";

	public const string SHOW_WORKER_MANAGE = "SHOW_WORKER_MANAGE";

	/// <summary>
	/// GoToMap, GOTO_WORLD_MAP, ENTER_WORLD_MAP and SHOW_WORLD_MAP_WINDOW all hold different
	/// strings, so each must be matched through its own constant.
	/// </summary>
	public const string GoToMap = "GoToMap";

	public const string GoToPVEStage = "GoToPVEStage";

	public const string SHOW_NEWBIEGUIDE = "SHOW_NEWBIEGUIDE";

	public const string HIDE_NEWBIEGUIDE = "HIDE_NEWBIEGUIDE";

	public const string SHOW_NEWBIEGUIDE_MASK = "SHOW_NEWBIEGUIDE_MASK";

	public const string NODE_NEWBIEGUIDE = "NODE_NEWBIEGUIDE";

	public const string TASK_NEWBIEGUIDE = "TASK_NEWBIEGUIDE";

	public const string SCENE_COMPLETE = "SCENE_COMPLETE";

	public const string OWN_HURT_SOLDIER = "OWN_HURT_SOLDIER";

	public const string JION_UNION = "JION_UNION";

	public const string OPEN_UI = "OPEN_UI";

	public const string GOTO_WORLD_MAP = "GOTO_WORLD_MAP";

	public const string LORD_LEVEL_UP = "LORD_LEVEL_UP";

	public const string LEAVE_UNION = "LEAVE_UNION";

	/// <summary>
	/// The BUILD_* block uses upper-case values. BUILD_UPGRADE's "BUILD_UPGRADE" differs from
	/// UPGRADE_BUILD's "UpgradeBuild" and SHOW_BUILD_UPGRADE's "ShowBuildUpgrade".
	/// </summary>
	public const string BUILD_CONSTRUCT = "BUILD_CONSTRUCT";

	public const string BUILD_UPGRADE = "BUILD_UPGRADE";

	public const string BUILD_PRODUCT = "BUILD_PRODUCT";

	public const string BUILD_CONSTRUCT_COMPLETE = "BUILD_CONSTRUCT_COMPLETE";

	public const string BUILD_UPGRADE_COMPLETE = "BUILD_UPGRADE_COMPLETE";

	public const string BUILD_PRODUCT_COMPLETE = "BUILD_PRODUCT_COMPLETE";

	public const string BUILD_HARVEST_STATE = "BUILD_HARVEST_STATE";

	/// <summary>
	/// OpenSearchWorldOptionsWindow and StartSearching have identifiers equal to their PascalCase
	/// values.
	/// </summary>
	public const string OpenSearchWorldOptionsWindow = "OpenSearchWorldOptionsWindow";

	public const string StartSearching = "StartSearching";

	/// <summary>
	/// An upper-case value, while most other *_RESP members hold lower-case text, so case-sensitive
	/// comparison keeps it apart from any lower-case spelling.
	/// </summary>
	public const string QUERY_FIND_ENTITY_RESP = "QUERY_FIND_ENTITY_RESP";

	public const string HIDE_SEARCHING = "HIDE_SEARCHING";

	public const string COULD_NOT_FIND = "COULD_NOT_FIND";

	/// <summary>
	/// SHOW_ and HIDE_FOUND_HERE_ARROW differ in their first word, so exact comparison separates
	/// them, but an EndsWith test on the shared suffix would match both.
	/// </summary>
	public const string SHOW_FOUND_HERE_ARROW = "SHOW_FOUND_HERE_ARROW";

	public const string HIDE_FOUND_HERE_ARROW = "HIDE_FOUND_HERE_ARROW";
}
