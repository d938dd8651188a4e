/*
 * One day of the new-player gift. UpdateView takes a 0-based position and loads NewPlayerGift row
 * position plus one. It then sets the day name, the button state from
 * GiftBagDataMgr.newGiftBagInfo, and up to four reward slots. The button sends the draw request
 * without naming a day.
 */
using UnityEngine;
using SoltaTo.PB.Table;
using System;
public class NewGiftBagItem : UIBase {
	public const string dayLbl = "daySpr/dayLbl";
	public const string getBtn = "getBtn";
	public const string getLbl = "getBtn/getLbl";
	public const string Grid = "GridItem";
	public const string iconFrameSpr = "GridItem/iconFrameSpr";
	public const string iconFrameSpr1 = "GridItem/iconFrameSpr1";
	public const string iconFrameSpr2 = "GridItem/iconFrameSpr2";
	public const string iconFrameSpr3 = "GridItem/iconFrameSpr3";
	
	NewPlayerGiftPB NewPlayerInfo;
	UITransform[] iconFrameSprs = new UITransform[4];
	public NewGiftBagItem () {
	}
	#region implemented overrides for UIBase
	
	protected override void OnInit ()
	{
		Trans.Init (new string[] {
			dayLbl,
			getBtn,
			getLbl,
			Grid,
			iconFrameSpr,
			iconFrameSpr1,
			iconFrameSpr2,
			iconFrameSpr3
		});
		
		iconFrameSprs [0] = Trans [iconFrameSpr];
		iconFrameSprs [1] = Trans [iconFrameSpr1];
		iconFrameSprs [2] = Trans [iconFrameSpr2];
		iconFrameSprs [3] = Trans [iconFrameSpr3];
		Trans [getBtn].onClick = OnGetBtn;
	}
	
	#endregion
	public void UpdateView (int index)
	{
		NewPlayerInfo = TableDataMgr.GetTable<NewPlayerGiftTable> ().GetDataById (index + 1);
		AwakeView (index + 1);
		if (NewPlayerInfo != null) {
			Trans [dayLbl].text = UIUtil.XLAT (NewPlayerInfo.Name,true,true);
		}
	}
	
	private void AwakeView (int index)
	{
		// With drawNum 2 and isDraw 0, days 1 and 2 show as received, day 3 gets an active Receive
		// button, and day 4 onward gets a gray one. With isDraw 1, day 3 is gray too.
		if (index <= Singleton<GiftBagDataMgr>.Instance.newGiftBagInfo.drawNum) {
			GrayBtn ();
		} else if (index == Singleton<GiftBagDataMgr>.Instance.newGiftBagInfo.drawNum + 1 && Singleton<GiftBagDataMgr>.Instance.newGiftBagInfo.isDraw != 1) {
			RevealGetBtn ();
		} else {
			GrayGetBtn ();
		}
		
		for (int i = 0; i < 4; ++i) {
			// A missing table row leaves every slot as it was, though the button state above is
			// already set.
			if (NewPlayerInfo == null) {
				return;
			}
			if (i < NewPlayerInfo.Gift.Kv.Count) {
				iconFrameSprs [i].activeSelf = true;
				KvField kvField = NewPlayerInfo.Gift.Kv [i];
				iconFrameSprs [i].GetComponent<OnLineAwardItem> ().UpdateView (kvField);
			} else {
				iconFrameSprs [i].activeSelf = false;
			}
		}
	}
	
	
	
	void RevealGetBtn ()
	{
		Trans [getLbl].label.text = UIUtil.XLAT ("Receive");
		UIUtil.SetButtonGray (Trans [getBtn], false);
	}
	
	void GrayGetBtn ()
	{
		Trans [getLbl].label.text = UIUtil.XLAT ("Receive",false);
		UIUtil.SetButtonGray (Trans [getBtn], true);
	}

	void GrayBtn(){
		Trans [getLbl].label.text = UIUtil.XLAT ("HasBeenReceived",false);
		UIUtil.SetButtonGray (Trans [getBtn], true);
	}
	
	void OnGetBtn ()
	{
		BaseProxy<GiftBagProxy>.Instance.SendNewGiftBagDrawReq ();
	}
}
