/// <summary>
/// Notification names handled by QuickBuyUseMediator.
/// </summary>
public class QuickBuyUseNotifyPub
{
	public const string OPEN_QUICKBUYUSE_WINDOW = "open_quickbuyuse_window";

	public const string UPDATE_QUICKBUYUSE_WINDOW = "update_quickbuyuse_window";
}
