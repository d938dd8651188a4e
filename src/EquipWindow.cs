/*
 * Drives the equipment screen for one equipment type: a top panel for the item currently worn and
 * an EquipScrollWindow listing the others. UpdateView stores the type and rebuilds the list; if
 * the window is inactive, the rebuild is deferred until OnEnable. The worn item is removed from
 * the list before it goes to the scroll window, so it appears only in the top panel. Its server ID
 * is kept for the take-off request that the unload button sends.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipWindow : UIFullScreen {
	#region COMPONENTS
	const string GoBack = "Top/BackButton";
	const string Close 	= "Top/CloseButton";
	const string equipScrollWindow 	= "EquipScrollWindow";
	//Equipping weapon info
	const string EquipIcon 	 = "EquipingItem/content/EquipIcon";
	const string EquipQuality 	 = EquipIcon + "/QualityBg";
	const string EquipOn 	 = EquipIcon + "/On";
	const string EquipName 	 = "EquipingItem/content/EquipName";
	const string EquipLvl 	 = "EquipingItem/content/EquipLvl";
	const string EquipDesc	 = "EquipingItem/content/LabelDesc";
	const string EquipNum  	 = "EquipingItem/content/LabelNumbers";
	const string LabelLord 	= "EquipingItem/content/LabelLord";
	const string BtnOff 	= "EquipingItem/content/BtnOff";
	const string BtnOffLabel= "EquipingItem/content/BtnOff/Label";
	//button to make new 
	const string BtnMakeNew = "BtnToMakeNew";
	const string BtnMakeNewText ="BtnToMakeNew/Label";
	const string NoEquipLbl = "EquipScrollWindow/NoEquip";
	#endregion
	
	#region UI EVENT
	#endregion
	
	#region  PROPEITY
	protected int equipType;//defined in EquipDataMgr.GetEquipsByType(int t)
	protected int equipingSerID;
	#endregion
	
	#region INIT
	EquipScrollWindow		esw;
	protected override void OnInit ()
	{
		Trans.Init( new string[]{
			equipScrollWindow,
			EquipIcon,
			EquipQuality,
			EquipOn,
			EquipName,
			EquipLvl,
			EquipDesc,
			EquipNum,
			LabelLord,
			BtnOff,
			BtnOffLabel,
			BtnMakeNew,
			BtnMakeNewText,
			NoEquipLbl,
		});
		
		esw = Trans[equipScrollWindow].GetComponent<EquipScrollWindow>();
		InitEvent();
	}  
	
	void Start()
	{
		SetTitleName("Top/NameLabel", "Equipping");
		Trans[NoEquipLbl].text = UIUtil.XLAT("NoEquipsToWear", false);
		Trans[BtnMakeNewText].text = UIUtil.XLAT("Forge", true);
	}
	

	/// <summary>
	/// Set when UpdateEquipList is called while the GameObject is inactive; OnEnable then runs the
	/// update that was skipped.
	/// </summary>
	protected bool delayUpdateView=false;
	void OnEnable(){
		if(delayUpdateView){
			UpdateEquipList();
		}
	}
	
	private void InitEvent()
	{
		Trans[GoBack].onClick = OnBackBtnClick;
		Trans[Close].onClick  = OnCloseBtnClick;
		
		Trans[BtnMakeNew].onClick = OpenForgeWindow;
	}
	
	public void UpdateView(int t){
		equipType=t;
		UpdateEquipList();
	}
	
	public void UpdateEquipList()
	{
		if(!gameObject.activeSelf){
			delayUpdateView = true;
			return;
		}
		
		delayUpdateView = false;
		List<EquipVO> list = EquipDataMgr.Instance.GetEquipsByType(equipType);  // return all equips of selected category

		EquipVO equiping  = EquipDataMgr.Instance.GetActiveEquipByType(equipType);  //return active equip of selected category
		if(equiping != null)
		{
			SetEquiping(equiping.ser_id);
			list.Remove(equiping);//取得战斗装备之后则删除战斗装备，以致不会重复添加(Equiping已作添加操作)
			// The no-equipment label is hidden when an item is worn here, or below when any unworn
			// items are listed; this method only ever hides it.
			Trans[NoEquipLbl].activeSelf = false;
		}
		else	
		{
			SetEquipingNone();
		}
		EquipPartID p = EquipDataMgr.Instance.GetEquipPartIdByType(equipType);
		esw.InitEquipNum( list, p);
		if(list!=null && list.Count > 0){
			Trans[NoEquipLbl].activeSelf = false;
		}
		
	}
	
	public void WearEquip(int ser_id){
		// The item's ID is turned into the upper_ row name the scroll window uses, so its row is
		// hidden while the item moves to the top panel.
		string name = esw.GetUpperNameByID(ser_id);
		esw.DisableUpper(name);
		SetEquiping(ser_id);
	}
	
	public void UnWearEquip()
	{
		// Sends the ID stored by the most recent SetEquiping call.
		BaseProxy<EquipProxy>.Instance.SendEquipTakeOffReq(equipingSerID);
	}
	
	private void SetEquipingNone()
	{
		Trans[EquipIcon].sprite.spriteName = 
			EquipUtl.Instance.GetEquipIcon( (EquipPartID)equipType, 0);
		Trans[EquipName].gameObject.SetActive(false);
		Trans[EquipLvl].gameObject.SetActive(false);
		Trans[EquipDesc].gameObject.SetActive(false);
		Trans[EquipNum].gameObject.SetActive(false);
		Trans[BtnOff].gameObject.SetActive(false);
		Trans[LabelLord].gameObject.SetActive(true);
		
		Trans[EquipQuality].sprite.spriteName = string.Empty;	//当前正战斗装备品质
		Trans[EquipOn].gameObject.SetActive(false);				//当前正战斗装备标记
		Trans[LabelLord].text = UIUtil.XLAT("WearabilityIncreasesStrength", false);
	}

	
	private void SetEquiping(int svrID)
	{
		// Stored first so the unload button, wired below, sends the take-off request for this
		// item.
		equipingSerID = svrID;

		Trans[EquipIcon].sprite.spriteName = string.Empty;
		Trans[EquipName].gameObject.SetActive(true);
		Trans[EquipLvl].gameObject.SetActive(true);
		Trans[EquipDesc].gameObject.SetActive(true);
		Trans[EquipNum].gameObject.SetActive(true);
		Trans[BtnOff].gameObject.SetActive(true);
		Trans[LabelLord].gameObject.SetActive(false);
		Trans[EquipOn].gameObject.SetActive(true);
		Trans[BtnOff].onClick = UnWearEquip;
		Trans[BtnOffLabel].text = UIUtil.XLAT("Unload", true);
		
		// The same server ID selects both the name, level, icon and quality and, below, the
		// attribute texts.
		EquipDataMgr.UpperInfo uInfo=EquipDataMgr.Instance.GetUpperInfoBySvrId(svrID);
		Trans[EquipIcon].sprite.spriteName = uInfo.equipIcon;
		Trans[EquipName].text = uInfo.equipName;
		Trans[EquipLvl].text = EquipUtl.Instance.GetLevelString( uInfo.equipLvl);
		EquipDataMgr.LowerInfo lInfo=EquipDataMgr.Instance.GetLowerInfoBySvrId(svrID);
		Trans[EquipDesc].text = lInfo.attributeDescs;
		Trans[EquipNum].text = lInfo.attributeNumbers;
		SetEquipingQuality(uInfo.equipQuality);
	}
	
	private void SetEquipingQuality(int quality)
	{	
		
		Color clr = EquipUtl.Instance.GetQualityColor(quality);
		Trans[EquipQuality].sprite.spriteName = EquipUtl.Instance.GetQualitySpriteName(quality);
		Trans[EquipName].color = clr;
	}
	#endregion
	
	#region publish FUNCTIONS
	private void CloseWindow()
	{
		UIMgr.Instance.PopUI( this, UIMgr.Layer.UI );
	}
	
	
	private void OpenForgeWindow(){
		AppFacade.Instance.SendNotification<int>("OPEN_FORGE_EQUIP_WINDOW", equipType);
	}
	#endregion
}
