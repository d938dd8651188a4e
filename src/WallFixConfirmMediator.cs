/*
 * Opens the wall repair confirmation popup on "show_fix_confirm_win" and closes it on
 * "recovery_resp" or on cancel. While a window is open, the mediator listens to its FIX, CANCEL
 * and PreClose events. PreClose removes those listeners and clears View, so the next show
 * notification builds a new window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

public class WallFixConfirmMediator : BaseMediator<WallFixConfirmMediator, WallFixConfirmWindow>
{
    public WallFixConfirmMediator() : base(null)
    {
    }

    private void AddEvent()
    {
        if (View) 
        {
            View.AddListener(WallFixConfirmWindow.PreClose, OnPreClose);
            View.AddListener(WallFixConfirmWindow.FIX, OnFixClick);
            View.AddListener(WallFixConfirmWindow.CANCEL, OnCancelClick);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(WallFixConfirmWindow.PreClose, OnPreClose);
			View.RemoveListener(WallFixConfirmWindow.FIX, OnFixClick);
			View.RemoveListener(WallFixConfirmWindow.CANCEL, OnCancelClick);
        }
    }
    
    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> mNotiList = new List<string>();
		mNotiList.Add("show_fix_confirm_win");
		mNotiList.Add("recovery_resp");
        return mNotiList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
		case "show_fix_confirm_win":
			notification.Receive(HandleShowWallFixConfirmWindow);
			break;
		case "recovery_resp":
			notification.Receive(HandleRecoveryResp);
			break;
        default:
            break;
        }
    }
        
	private void HandleShowWallFixConfirmWindow ()
	{
		// A window is created only when View is null, so repeated show notifications don't stack
		// popups.
		if(View == null){
			View = Singleton<UIMgr>.Instance.PushUI<WallFixConfirmWindow>("Prefabs/UI/Panel/Wall/WallFixConfirm Panel", UIMgr.Layer.UI);
			AddEvent ();			
		}
	}

	private void HandleRecoveryResp(){
		if (View) {
			Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
		}
	}

	/// <summary>
	/// Checks the gold count against the paid-repair cost before sending. With too little gold only
	/// a log line is written and the popup stays open.
	/// </summary>
	private void OnFixClick()
	{
		int goldCoin = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
		if (goldCoin >= BaseProxy<WallProxy>.Instance.GetFixConGoldCoinNum())
		{
			BaseProxy<WallProxy>.Instance.SendChargeRecoveryReq();
		}
		else
		{
			Debuger.Log("gold coin not enough");
		}
	}
	
	private void OnCancelClick()
	{
		if (View)
		{
			Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
		}
	}
}
