/*
 * Renders one row of the gift bag list. InitView binds the row to an entry of
 * GiftBagDataMgr.giftInfo and fills its name, note and optional rebate badge from the GiftGrade
 * table. The online-time gift follows TimeDataMgr ticks through OnLineTime and shows a countdown
 * on a grayed button. Other gifts show a Go label and navigate by sending the gift's GotoWndPath
 * as a notification. The draw icon follows GiftBagDataMgr.drawGift and is redrawn on enable and on
 * the update_draw_gift_icon event.
 */
using UnityEngine;
using SoltaTo.PB.Table;
using System.Collections.Generic;
using System;

public class GiftBagMainItem : LoopItem {


	const string iconFrameSpr = "iconFrameSpr";
	const string nameLbl = "giftIconSpr/nameLbl";
	const string militaryNameLbl = "militaryNameLbl";
	const string getBtn = "getBtn";
	const string getLbl = "getBtn/getLbl";
	const string msgSpr = "msgSpr";
	const string msgLbl = "msgSpr/msgLbl";
	const string rebateLbl = "msgSpr/rebateLbl";
	const string drawIconSpr = "getBtn/drawIconSpr";
	
	/// <summary>
	/// Edge flags for OnLineTime. They are cleared whenever the row is rebound or re-enabled, so
	/// the next tick applies the button state again.
	/// </summary>
	bool is_time_end = false;
	bool is_time_start = false;
	GiftBagCondition giftBagInfo = new GiftBagCondition ();
	/// <summary>
	/// Stays true until the first InitView, so OnEnable does not subscribe to the timer for the
	/// default, unbound gift.
	/// </summary>
	bool is_start = true;
	TimeInfo onLineTimeInfo = new TimeInfo ();
	
	public GiftBagMainItem(){
	}
	
	#region implemented abstract members of UIBase 
	
	protected override void OnInit ()
	{
		Trans.Init (new string[] {
			iconFrameSpr,
			nameLbl,
			militaryNameLbl,
			getBtn,
			getLbl,
			msgSpr,
			rebateLbl,
			drawIconSpr,
			msgLbl
		});
		Trans [getBtn].onClick = OnGetBtn;

        // The whole row is clickable too. For every gift, including the online one, that click
        // navigates instead of drawing.
        UITransEvent.Get(gameObject).onClick = MyClickFunction;
	}
	
	protected override void InitView (int index)
	{
		is_start = false;
		// The index is 1-based, so index 1 reads the first entry of giftInfo.Values.
		List<GiftBagCondition> tempGiftList = new List<GiftBagCondition> (Singleton<GiftBagDataMgr>.Instance.giftInfo.Values);
		if (index - 1 >= tempGiftList.Count) {
			return;
		}
		// Removing the old handler first stops a recycled row that used to show the online gift
		// from getting ticks for its new gift.
		Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnLineTime;
		giftBagInfo = tempGiftList [index - 1];
		
		GiftGradePB giftGradeInfo = TableDataMgr.GetTable<GiftGradeTable> ().GetDataById (giftBagInfo.GiftId);
		if (giftGradeInfo == null) {
			return;
		} else {
			
			Trans [nameLbl].text = UIUtil.XLAT(giftGradeInfo.Name);
			Trans [militaryNameLbl].text = UIUtil.XLAT(giftGradeInfo.Note,false);
			if (giftGradeInfo.Title == 0) {
				Trans [msgSpr].activeSelf = false;
			} else {
				Trans [msgSpr].activeSelf = true;
				// For example, Title 15 shows "15%", while Title 0 hides the badge.
				Trans [msgLbl].text = string.Format ("{0}{1}", giftGradeInfo.Title, "%");
				Trans [rebateLbl].text = UIUtil.XLAT ("Rebate", false, true);
			}

			if (giftBagInfo.GiftId == (int)GiftBagType.OnLineGift) {
				is_time_start = false;
				is_time_end = false;
				// InitView for gift 1 adds the single subscription that OnDisable removes.
				Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnLineTime;
			    onLineTimeInfo = Singleton<GiftBagDataMgr>.Instance.onLineTimeInfo;
			} else {
				Trans [getLbl].text = UIUtil.XLAT ("Go");
			}
			UpdateDrawIcon();
		}
	}
	
	protected override void OnEnable ()
	{
		UpdateDrawIcon ();
		// Removing before adding keeps repeated enables from subscribing twice. The flag reset
		// makes the next tick redraw the button.
		if (!is_start && giftBagInfo.GiftId == (int)GiftBagType.OnLineGift) {
			is_time_end = false;
			is_time_start = false;
			Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnLineTime;
			Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnLineTime;
		}
		Singleton<GlobalEventMgr>.Instance.AddListener ("update_draw_gift_icon", UpdateDrawIcon);
	}
	
	protected override void OnDisable ()
	{
		if (giftBagInfo.GiftId == (int)GiftBagType.OnLineGift) {
			Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnLineTime;
		}
		Singleton<GlobalEventMgr>.Instance.RemoveListener ("update_draw_gift_icon", UpdateDrawIcon);
	}
	
	#endregion
	
	void OnGetBtn ()
	{
		if (giftBagInfo.GiftId == (int)GiftBagType.OnLineGift) {
			BaseProxy<GiftBagProxy>.Instance.SendOnlineGiftDrawReq ();
		} else {
			if (Singleton<GiftBagDataMgr>.Instance.giftInfo.ContainsKey (giftBagInfo.GiftId)) {
				AppFacade.Instance.SendNotification (Singleton<GiftBagDataMgr> .Instance.giftInfo [giftBagInfo.GiftId].GotoWndPath);
			}
		}
	}

    void MyClickFunction()
    {
        if (Singleton<GiftBagDataMgr>.Instance.giftInfo.ContainsKey(giftBagInfo.GiftId))
        {
            AppFacade.Instance.SendNotification(Singleton<GiftBagDataMgr>.Instance.giftInfo[giftBagInfo.GiftId].GotoWndPath);
        }
    }
	
	/// <summary>
	/// Called on every timer tick. The two flags make sure the button state is set only once when a
	/// countdown starts (gray) and once when it ends (active, "Receive"), while the remaining time is
	/// written on every tick until then.
	/// </summary>
	void OnLineTime (TimeDataMgr.TimerProgress func)
	{
		// The timer passes a callback that updates onLineTimeInfo in place through ref, so
		// IsTimeEnd and RemainTime below reflect this tick.
		func (ref onLineTimeInfo);
		if (onLineTimeInfo.IsTimeEnd) {
			if (!is_time_end) {
				is_time_start = false;
				is_time_end = true;
				Trans [getLbl].text = UIUtil.XLAT("Receive");
				UIUtil.SetButtonGray (Trans [getBtn], false);
			} 
		} else {
			if (!is_time_start) {
				is_time_start = true;
				is_time_end = false;
				UIUtil.SetButtonGray (Trans [getBtn], true);
			}
			Trans [getLbl].text = DataUtil.SecondsFormat (onLineTimeInfo.RemainTime);
		}
	}
	
	/// <summary>
	/// Shows the draw icon when drawGift holds this gift's id. When it does not, the online gift's
	/// button is grayed. After OnEnable has reset the flags, a tick that finds the time ended makes
	/// the button active again.
	/// </summary>
	void UpdateDrawIcon ()
	{
        if (Singleton<GiftBagDataMgr>.Instance.drawGift.Contains(giftBagInfo.GiftId))
        {
            Trans [drawIconSpr].activeSelf = true;
		}else {
			Trans [drawIconSpr].activeSelf = false;
			if(giftBagInfo.GiftId == (int)GiftBagType.OnLineGift){
				UIUtil.SetButtonGray(Trans[getBtn],true);
			}
		}
	}
}
