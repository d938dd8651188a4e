/// <summary>
/// The recharge and gold shop messages under the names their windows use; the values are
/// NotifyPublic's.
/// </summary>
public class GlobalEvent
{
    public const string show_recharge_gift_detail_window = NotifyPublic.SHOW_RECHARGE_GIFT_DETAIL_WINDOW;
    public const string click_commend_recharge_gift = NotifyPublic.CLICK_COMMEND_RECHARGE_GIFT;
    public const string click_recharge_gift_purcharse = NotifyPublic.CLICK_RECHARGE_GIFT_PURCHASE;
    public const string buy_recharge_gift_success = NotifyPublic.BUY_RECHARGE_GIFT_SUCCESS;
    public const string click_recharge_gold_purchase = NotifyPublic.CLICK_RECHARGE_GOLD_PURCHASE;
    public const string update_gold_item_win = NotifyPublic.UPDATE_GOLD_ITEM_WIN;
}
