/// <summary>
/// Notification names shared by the activity proxy, the mediators and the list items. Mediators
/// list these names in ListNotificationInterests and switch on them in HandleNotification.
/// SHOW_GOLD_ACTIVITY_WIN is also stored in ActivityDataMgr.ActivityPath, so an activity button can
/// open the gold-activity window.
/// </summary>
public class ActivityNotifyPublic
{
    public const string SHOW_ACTIVITY_CENTER_WIN = "show_activity_center_win";
    public const string UPDATE_ACTIVITY_CENTER_WIN = "update_activity_center_win";

    //金币活动
    public const string SHOW_GOLD_ACTIVITY_WIN = "show_gold_activity_win";

    public const string UPDATE_GOLD_ACTIVITY_WIN = "update_gold_activity_win";

    public const string SHOW_RANK_AWARD_WIN = "show_rank_award_win";

    public const string SHOW_BOX_AWARD_WIN = "show_box_award_win";

    public const string GOLD_INTEGRAL_RANK_RESP = "gold_integral_rank_resp";

    //公会积分排行榜
    public const string UNION_GOLD_INTEGRAL_RANK_RESP = "union_gold_integral_rank_resp";

    //排行奖励
    public const string SHOW_ACTIVITY_RANK_AWARD_WIN = "show_activity_rank_award_win";

    //宝箱
    public const string BOX_AWARD_RESP = "box_award_resp";
}
