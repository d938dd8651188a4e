/*
 * Month card screen. Start reads card row 1 from the MonthCard table and the server state from
 * GiftBagDataMgr.monthCardInfo, then draws the reward grid and the action button. UpdateInputBtn
 * picks one of three button looks: buy with price, receive, or a grayed countdown driven by
 * TimeDataMgr ticks through OnTimer. Pressing the button only broadcasts input_btn. The timer
 * subscription is removed in OnPreClose or when the countdown reaches zero.
 */
using UnityEngine;
using System;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
public class MonthCardWindow : UIFullScreen {

	const string inputLbl = "bgTex/inputBtn/inputLbl";
	const string remainTimeLbl = "bgTex/inputBtn/remainTimeLbl";
	const string hintLbl = "bgTex/logoSpr/hintSpr/hintLbl";
	const string rebateLbl = "bgTex/logoSpr/hintSpr/rebateLbl";
	const string remainDayLbl = "bgTex/goodsBgSpr/remainDayLbl";
	
	const string RewardTitleLbl = "bgTex/goodsBgSpr/RewardTitleSpr/RewardTitleLbl";
	const string Grid = "bgTex/goodsBgSpr/Grid";
	const string hintSpr = "bgTex/logoSpr/hintSpr";
	const string inputBtn = "bgTex/inputBtn";
	const string closeBtn = "bgTex/Top/CloseButton";
	const string BackButton = "bgTex/Top/BackButton";
	const string NameLabel = "bgTex/Top/NameLabel";
	const string MonthCardItem4 = "bgTex/goodsBgSpr/Grid/MonthCardItem4";
	const string MonthCardItem = "bgTex/goodsBgSpr/Grid/MonthCardItem";
	const string MonthCardItem2 = "bgTex/goodsBgSpr/Grid/MonthCardItem2";
	const string MonthCardItem5 = "bgTex/goodsBgSpr/Grid/MonthCardItem5";
	const string MonthCardItem1 = "bgTex/goodsBgSpr/Grid/MonthCardItem1";
	const string MonthCardItem3 = "bgTex/goodsBgSpr/Grid/MonthCardItem3";

	/// <summary>
	/// Table row for the card. monthCardInfo below holds the server-side state.
	/// </summary>
	MonthCardPB MonthCardInfo;
	MonthCardPush monthCardInfo;
	public const string input_btn = "input_btn";
	/// <summary>
	/// Counts countdown ticks since the last reset, so DrawOkInputBtn applies the grayed look on
	/// the first tick only.
	/// </summary>
	int unclaimed = 0;
	/// <summary>
	/// Slot paths in display order, index 0 to 5, filled in OnInit.
	/// </summary>
	string[] MonthCardItems = new string[6];
	
	int MonthCardId = 1;
	public MonthCardWindow () {
	}
	#region implemented abstract members of UIFullScreen
	
	protected override void OnInit ()
	{
		Trans.Init (new string[] {
			closeBtn,
			BackButton,
			MonthCardItem4,
			MonthCardItem,
		    hintLbl,
			MonthCardItem2,
			MonthCardItem5,
			MonthCardItem1,
			Grid,
			inputLbl,
			remainTimeLbl,
			rebateLbl,
			MonthCardItem3,
			hintSpr,
			inputBtn,
			NameLabel,
			RewardTitleLbl,
			remainDayLbl
		});
		
		InitEvent ();
		MonthCardItems [0] = MonthCardItem;
		MonthCardItems [1] = MonthCardItem1;
		MonthCardItems [2] = MonthCardItem2;
		MonthCardItems [3] = MonthCardItem3;
		MonthCardItems [4] = MonthCardItem4;
		MonthCardItems [5] = MonthCardItem5;
	}
	
	private void Start(){
		SetTitleName(NameLabel,"yueka");
		Trans [RewardTitleLbl].text = UIUtil.XLAT ("DailyReward",true,true);
		MonthCardInfo = TableDataMgr.GetTable<MonthCardTable> ().GetDataById (MonthCardId);
		monthCardInfo = Singleton<GiftBagDataMgr>.Instance.monthCardInfo;
		if(MonthCardInfo != null){
			Trans [hintLbl].text = string.Format ("{0}{1}", MonthCardInfo.Title, "%");
		}
		Trans [rebateLbl].text = UIUtil.XLAT ("Rebate",false,true);
		UpdateInputBtn ();
		UpdateAwardItem ();
	}
	#endregion
	void InitEvent () {
		Trans[closeBtn].onClick = base.OnCloseBtnClick;
		Trans[BackButton].onClick = base.OnBackBtnClick;
		Trans [inputBtn].onClick = OnInputBtn;
	}
	
	public override void OnPreClose ()
	{
		Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
		Broadcast (PreClose);
		
	}
	void OnInputBtn(){
		Broadcast (input_btn);
	}
	public void BuyInputBtn(){
		Trans [remainDayLbl].text = string.Empty;
		if (MonthCardInfo != null) {
			// For example, Pic 30 renders "$30" followed by the Mall text, wrapped in bold markup.
			Trans [inputLbl].text = string.Format ("[b]{0}{1}{2}[-]", "$",MonthCardInfo.Pic.ToString(), UIUtil.XLAT("Mall",true,true));
		}
		Trans [remainTimeLbl].text = string.Empty;
		UIUtil.SetButtonGray (Trans [inputBtn], false);
	}
	public void DrawInputBtn(int index){
		// Index 2 comes from OnTimer when the wait is over, so the countdown handler is
		// unsubscribed. Index 1 comes from UpdateInputBtn, where no timer is running.
		if (index == 2) {
			Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
		}
		if (monthCardInfo != null) {
			Trans [remainDayLbl].text = UIUtil.XLAT ("RemainingTime", false) + ":" + monthCardInfo.remainingDays;
		}
		Trans [inputLbl].text = UIUtil.XLAT ("Receive",true,true);
		Trans [remainTimeLbl].text = string.Empty;
		UIUtil.SetButtonGray (Trans [inputBtn], false);
	}

	public void DrawOkInputBtn(int residueTime){
		// The time label updates on every tick. The rest runs only when unclaimed is 1, which is
		// the first tick after a reset.
		Trans [remainTimeLbl].text = string.Format ("[b]{0}{1}{2}[-]", UIUtil.XLAT("NextTime",true,true),"\n",DataUtil.SecondsFormat(residueTime));
		if (unclaimed == 1) {
			Trans [remainDayLbl].text = UIUtil.XLAT ("RemainingTime", false) + ":" + monthCardInfo.remainingDays;
			Trans [inputLbl].text = string.Empty;
			UIUtil.SetButtonGray (Trans [inputBtn], true);
		}
	}
	/// <summary>
	/// Only refreshes the cached state. Nothing is redrawn until UpdateInputBtn runs or the next
	/// tick arrives.
	/// </summary>
	public void UpdateView(){
		monthCardInfo = Singleton<GiftBagDataMgr>.Instance.monthCardInfo;
	}
	public void UpdateInputBtn(){
		if(monthCardInfo == null){
			return;
		}
		if(monthCardInfo.isBuy != 1){
			BuyInputBtn();
		}else{
			if(monthCardInfo.isDraw != 1){
				DrawInputBtn(1);
			}else{
				// Removing before adding keeps repeated calls from subscribing OnTimer more than
				// once.
				Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
				Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
			}
		}
	}
	
	private void UpdateAwardItem(){
		for(int i = 0;i < 6;i ++){
			if(MonthCardInfo == null){return;}
			// A row with four rewards shows slots 0 to 3 and hides slots 4 and 5.
			if (i < MonthCardInfo.Reward.Kv.Count) {
				Trans [MonthCardItems [i]].activeSelf = true;
				Trans [MonthCardItems [i]].GetComponent<OnLineAwardItem> ().UpdateView (TableDataMgr.GetTable<MonthCardTable> ().GetDataById (1).Reward.Kv [i]);
			}else {
				Trans [MonthCardItems [i]].activeSelf = false;
			}
		}
	}
	void OnTimer (TimeDataMgr.TimerProgress func)
	{
			if(monthCardInfo == null){
				return;
			}
			// For example, nextTime 1000 with server time 940 passes 60 seconds to DrawOkInputBtn.
			if (Singleton<TimeDataMgr>.Instance.ServerTime >= monthCardInfo.nextTime) {
				unclaimed = 0;
				DrawInputBtn (2);
			} else {
				unclaimed++;
				DrawOkInputBtn (monthCardInfo.nextTime - Singleton<TimeDataMgr>.Instance.ServerTime);
			}
	}
}
