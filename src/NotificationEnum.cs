/// <summary>
/// Message names under the name the army code uses; each value is the one its listeners hold.
/// </summary>
public class NotificationEnum
{
    /// <summary>
    /// These seven resolve to CityNotifyPublic's training, firing, instant-finish, training info
    /// and hospital names; as const references they take whatever string those constants hold.
    /// </summary>
    public const string TRAIN_SOLDIER_RESP = CityNotifyPublic.TRAIN_SOLDIER_RESP;
    public const string FIRE_SOLDIER_RESP = CityNotifyPublic.FIRE_SOLDIER_RESP;
    public const string TRAIN_ATONCE_GOLD_RESP = CityNotifyPublic.TRAIN_ATONCE_GOLD_RESP;
    public const string TRAIN_ATONCE_ITEM_RESP = CityNotifyPublic.TRAIN_ATONCE_ITEM_RESP;
    public const string TRAIN_FINISH_RESP = CityNotifyPublic.TRAIN_FINISH_RESP;
    public const string TRAIN_SOLDIER_INFO_RESP = CityNotifyPublic.TRAIN_SOLDIER_INFO_RESP;
    public const string HOSPITAL_HAVE_HURT_SOLDIER = CityNotifyPublic.HOSPITAL_HAVE_HURT_SOLDIER;
    /// <summary>
    /// From here the values come from NotifyPublic instead.
    /// </summary>
    public const string SHOW_SOLDIER_DETAIL = NotifyPublic.SHOW_SOLDIER_DETAIL;
    public const string SHOW_SOLDIER_DISMISS = NotifyPublic.SHOW_SOLDIER_DISMISS;
    public const string PUSH_NOTIFICATION_SOLDIER = NotifyPublic.PUSH_NOTIFICATION_SOLDIER;
    /// <summary>
    /// Lower-case constant names map to upper-case NotifyPublic names; only the alias differs, not
    /// the string sent.
    /// </summary>
    public const string train_soldier_at_once_tips = NotifyPublic.TRAIN_SOLDIER_AT_ONCE_TIPS;
    public const string update_formation = NotifyPublic.UPDATE_FORMATION;
}
