/*
 * Popup that shows what forging one item requires. InitCfgID takes the item's config ID and fills
 * in the title, level, quality, icon and forging time. It then locks all five material slots and
 * unlocks one per dependency with its icon, quality and stock/needed count. Finally it selects the
 * item itself and disables the forge button when CheckForgeDependency fails. Clicking the item or
 * a material slot moves the selection mark and shows that entry's details; the forge button closes
 * the popup and sends REQ_FORGE_EQUIP with the config ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForgeDependencyWindow : UIPopup{
	
	#region COMPONENTS
	const string Title = "Top/Title";
	const string Level = "Top/lvl";
	const string ForgeIcon = "Middle/ForgeIcon";
	const string ForgeQuality = ForgeIcon + "/Quality";
	const string ForgeSelected = ForgeIcon +"/Selected";
	/// <summary>
	/// Five material slots; dependItemCfgID below has the same length, and slot i in one matches
	/// slot i in the other.
	/// </summary>
	readonly string[] dependItemIcon = new string[]{
		"Middle/Depends/Depend_1",
		"Middle/Depends/Depend_2",
		"Middle/Depends/Depend_3",
		"Middle/Depends/Depend_4",
		"Middle/Depends/Depend_5",
	};
	const string BtnForging = "BtnForging";
	const string BtnForgingText = BtnForging + "/Text";
	const string ForgingTime = BtnForging + "/Timing/TimeText";
	const string DetailTile = "Middle/ForgeInfo/Title";
	const string DetailDescs = "Middle/ForgeInfo/Descs";
	const string DetailNumbers = "Middle/ForgeInfo/Numbers";
	#endregion
	
	#region UI EVENT
	#endregion
	
	#region  PROPEITY
	/// <summary>
	/// Result of CheckForgeDependency for the forged item; when it is false, InitCfgID disables the
	/// forge button.
	/// </summary>
	bool passDepend = false;
	EquipDataMgr.UpperInfo up;
	EquipDataMgr.LowerInfo low;
	int[] dependItemCfgID = new int[5];
	int forgeEquipCfgID = -1;
	#endregion
	
	#region INIT
	protected override void OnInit()
	{
		Trans.Init( new string[]{Title,
			Level,
			ForgeIcon,
			ForgeQuality,
			ForgeSelected,
			dependItemIcon[0],
			dependItemIcon[1],
			dependItemIcon[2],
			dependItemIcon[3],
			dependItemIcon[4],
			BtnForging,
			BtnForgingText,
			ForgingTime,
			DetailTile,
			DetailDescs,
			DetailNumbers
		});
		
		Trans[ForgeIcon].onClick = OnForgeIconClick;
		Trans[BtnForging].onClick = OnBtnForgingClick;
	}
	
	public void InitCfgID(int cfgID){
		this.forgeEquipCfgID = cfgID;
		
		Trans[BtnForgingText].text = UIUtil.XLAT("Forge", true);
		// up and low are kept so that OnForgeIconClick can redraw the forged item from them later.
		up = EquipDataMgr.Instance.GetUpperInfoBySvrId(forgeEquipCfgID); 
		low = EquipDataMgr.Instance.GetLowerInfoBySvrId(forgeEquipCfgID);
		
		SetForgeTiming(up.needTime);
		SetForgeInfo(up.equipName, up.equipLvl, up.equipQuality, up.equipIcon);
		
		passDepend = EquipDataMgr.Instance.CheckForgeDependency(cfgID);
		List<EquipDataMgr.ItemForgeDependency> dependsItems = EquipDataMgr.Instance.ForgeDependency[cfgID];
		
		// All slots are locked first so any slot past the dependency count stays locked;
		// dependency i then fills slot i, and only indexes 0 to 4 have a slot.
		DisableAllDepends();
		
		for(int i=0;i<dependsItems.Count;i++)
		{
			//搜索其中的道具列表
			EquipDataMgr.UpperInfo upper=EquipDataMgr.Instance.GetUpperInfoBySvrId(dependsItems[i].cfgId);  
			if(upper==null){
				Debuger.LogError("GetUpperInfoBySvrId:"+dependsItems[i].cfgId+" returned null !");
				// A missing material entry ends the method here, leaving later slots locked and
				// skipping the default selection and the button check below.
				return;
			}
			SetDepenInfo(i, upper.equipQuality, upper.equipIcon, dependsItems[i].stockNum, dependsItems[i].needNum, dependsItems[i].cfgId);
		}
		
		// Selects the forged item by default, so the detail area starts with its own attributes.
		OnForgeIconClick();
		if(!passDepend){
			Trans[BtnForging].sprite.color = Color.black;
			// Clearing onClick as well as darkening the sprite stops the button from sending the
			// forge request.
			Trans[BtnForging].onClick = null;
		}
	}
	
	public void SetForgeTiming(int time){
		Trans[ForgingTime].text =  DataUtil.SecondsFormat(time);
	}
	
	public void SetForgeInfo(string title, int lvl, int quality, string icon){
		Trans[Title].text = UIUtil.GetBoldBBCodeString(title);
		Trans[Level].text = EquipUtl.Instance.GetLevelString(lvl);
		SetQuality(quality);
		Trans[ForgeIcon].spriteName = icon;
	}
	
	private void SetQuality(int quality){
		Trans[Title].color = EquipUtl.Instance.GetQualityColor(quality);
		Trans[ForgeQuality].spriteName = EquipUtl.Instance.GetQualitySpriteName(quality);
	}
	
	
	public void SetDepenInfo(int id, int quality, string icon, int stockNum, int needNum, int cfgID){
		dependItemCfgID[id] = cfgID;
		Trans[dependItemIcon[id]].transform.Find("Lock").gameObject.SetActive(false);
		
		EnableDependItem(id, true);
		Trans[dependItemIcon[id]].spriteName = icon;
		Trans[dependItemIcon[id]].transform.Find("Quality").GetComponent<UISprite>().spriteName = EquipUtl.Instance.GetQualitySpriteName(quality);
		UILabel number = Trans[dependItemIcon[id]].transform.Find("number").GetComponent<UILabel>();
		number.text = string.Format("{0}/{1}", stockNum, needNum);
		// A met requirement shows gold and a short one red: 5/5 or 6/5 is gold, 3/5 is red.
		if(stockNum>=needNum){
			number.color = EquipUtl.Instance.goldClr;	
		}else{
			number.color = EquipUtl.Instance.red;
		}
	}
	
	public void SetDetailInfo(string title, int lvl, int quality, string descs, string numbers, bool lackMaterial){
		// The quality string is used as a format string, so the title is inserted wherever it
		// places {0}.
		string htmlize = string.Format(EquipUtl.Instance.GetQualityColorString(quality), title);
		
		//添加等级显示，金色
		string lvlShow = string.Format(" [f5f0b7]{0}[-]",  (0>=lvl) ? string.Empty : EquipUtl.Instance.GetLevelString(lvl));
		htmlize += lvlShow;
		
		Trans[DetailTile].text = UIUtil.GetBoldBBCodeString(htmlize);
		Trans[DetailDescs].text = descs;
		Trans[DetailNumbers].text = numbers;
	}
	
	private void OnForgeIconClick(){
		DisableAllSelected();
		Trans[ForgeSelected].activeSelf = true;
		SetForgeInfo(up.equipName, up.equipLvl, up.equipQuality, up.equipIcon);
		SetDetailInfo(up.equipName,  up.equipLvl, up.equipQuality, low.attributeDescs, low.attributeNumbers, false);
	}
	
	/// <summary>
	/// id is the slot index given to AddClickEx in EnableDependItem; it selects the dependency by
	/// position for the forged item's config ID.
	/// </summary>
	private void OnDependItemIconClick(object obj, int id){
		DisableAllSelected();
		Trans[dependItemIcon[id]].transform.Find("Selected").gameObject.SetActive(true);
		
		// Click depend icon才显示its detail;
		EquipDataMgr.ItemForgeDependency dep=EquipDataMgr.Instance.GetItemDependInfor(this.forgeEquipCfgID, id);	
		int cfgID = dep.cfgId;
		// This local flag is the clicked material's own state and hides the field of the same
		// name.
		bool passDepend = dep.PassDepend;
		
		EquipDataMgr.UpperInfo  dipUpper=EquipDataMgr.Instance.GetUpperInfoBySvrId(cfgID);
		EquipDataMgr.LowerInfo dipLower=EquipDataMgr.Instance.GetLowerInfoBySvrId(cfgID);
		SetDetailInfo(dipUpper.equipName, dipUpper.equipLvl, dipUpper.equipQuality, dipLower.attributeDescs, dipLower.attributeNumbers, !passDepend);
	}
	
	
	private void DisableAllSelected(){
		Trans[ForgeSelected].activeSelf = false;
		foreach(string path in dependItemIcon){
			Trans[path].transform.Find("Selected").gameObject.SetActive(false);
		}
	}
	
	private void EnableDependItem(int id, bool visible){
		Trans[dependItemIcon[id]].sprite.color = visible? Color.white: Color.black;
		if(!visible){
			Trans[dependItemIcon[id]].spriteName = "TY_SuoTou";
			// MakePixelPerfect resizes the sprite to the lock image's own size.
			Trans[dependItemIcon[id]].sprite.MakePixelPerfect();
			// With the click removed, a locked slot cannot open any details.
			Trans[dependItemIcon[id]].onClick = null;
			Trans[dependItemIcon[id]].transform.Find("number").GetComponent<UILabel>().text = string.Empty;
		}else{
			Trans[dependItemIcon[id]].AddClickEx(OnDependItemIconClick, id);
		}
		
		UISprite[] sprites = Trans[dependItemIcon[id]].transform.Find("Line").GetComponentsInChildren<UISprite>();
		foreach(UISprite sprite in sprites){
			sprite.spriteName = visible ? "TY_KeJiXian" : "TY_KeJiXian02";
		}
	}
	
	private void DisableAllDepends(){
		for(int i=0; i<dependItemIcon.Length; i++){
			EnableDependItem(i, false);
		}
	}
	
	private void OnBtnGainClick(Object obj, int data)
	{
	}
	#endregion
	
	#region publish FUNCTIONS
	private void OnBtnForgingClick(){
		CloseWindow();
		AppFacade.Instance.SendNotification<int>("REQ_FORGE_EQUIP", forgeEquipCfgID);
	}
	
	private void CloseWindow()
	{
		UIMgr.Instance.PopUI( this, UIMgr.Layer.UI );
	}
	#endregion
}
