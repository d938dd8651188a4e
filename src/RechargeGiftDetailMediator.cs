/*
 * Opens the recharge gift detail window for a gift id. Requests can arrive as
 * show_recharge_gift_detail_window or click_commend_recharge_gift, and both take the same path.
 * The window is pushed synchronously on first use and reused afterwards, with InitWindow called
 * each time. PreClose unhooks the listener and clears View, so the next request pushes a new
 * window.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

 class RechargeGiftDetailMediator : BaseMediator<RechargeGiftDetailMediator, RechargeGiftDetailWindow>
{
    public RechargeGiftDetailMediator():base(null)
    {
        
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(nameof(View.PreClose), OnPreClose);
        }    
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(nameof(View.PreClose), OnPreClose);
        }
    }

    private void OnPreClose()
    {
        RemoveEvent();
        // With View cleared, the next notification pushes a fresh window instead of reusing the
        // closed one.
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> lstInterestNotification = new List<string>();
        lstInterestNotification.Add(GlobalEvent.show_recharge_gift_detail_window);
        lstInterestNotification.Add(GlobalEvent.click_commend_recharge_gift);
        return lstInterestNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        switch(notification.Name)
        {
            case GlobalEvent.show_recharge_gift_detail_window:
                notification.Receive<int>(HandleShowRechargeGiftDetailWin);
                break;
            case GlobalEvent.click_commend_recharge_gift:
                notification.Receive<int>(HandleClickCommendRechargeGift);
                break;
            default:
                break;
        }
    }

    private void HandleShowRechargeGiftDetailWin(int id)
    {
        if (View == null)
        {
			View =
				Singleton<UIMgr>.Instance.PushUI<RechargeGiftDetailWindow>("Prefabs/UI/Panel/RechargeGift/RechargeGiftDetail Panel", UIMgr.Layer.UI);
            AddEvent();
        }
		
		// Unity's bool check is false for a null or destroyed window, so InitWindow is skipped in
		// that case.
		if (View)
		{
			View.InitWindow(id);
		}
    }

    private void HandleClickCommendRechargeGift(int commendGiftID)
    {
        // This follows the same steps as the show handler, using the commended gift's id.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<RechargeGiftDetailWindow>("Prefabs/UI/Panel/RechargeGift/RechargeGiftDetail Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        if (View)
        {
            View.InitWindow(commendGiftID);
        }
    }

}
