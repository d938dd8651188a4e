/*
 * Shows one equipment row in a scrolling list and reacts to its two clicks. After OnInit wires the
 * button and background, the owner calls UpdateInfo with an item's data and server ID. In the
 * equip view the button sends a wear request when the player's level allows it. In the forge view
 * it opens the forge dependency window, labelled by whether CheckForgeDependency passes. A
 * background click reports the object's name through OnFolderLower, and the owner then calls
 * UpdateFolderState to switch between the closed and open heights.
 */
using UnityEngine;

public class EquipLoopItem : LoopItem {
	
	public enum FolderState{
		Open=0,
		Close=1,
	}
	
	public enum ViewType{
		EquipView=0,
		ForgeView=1,
	}
	/// <summary>
	/// Read by OnInit for the first button label and by UpdateInfo to choose between the level
	/// check and the forge dependency check.
	/// </summary>
	public  ViewType viewType;
    #region COMPONENTS
	const string WearBtn  = "ItemUpper/BtnWear";
	const string WearBtnLabel 	= "ItemUpper/BtnWear/Label";
	const string NotEnoughLvlLabel = "ItemUpper/NotEnoughLvl";
	const string LoopItemViewBg = "ItemUpper/bg";
	const string equipIcon  = "ItemUpper/EquipIcon";
	const string equipQuality = "ItemUpper/EquipIcon/QualityBg";
	const string NewArrive = "ItemUpper/EquipIcon/newArrive";
	const string equipName  = "ItemUpper/EquipName";
	const string equiplvl  = "ItemUpper/EquipLvl";
	/// <summary>
	/// Server ID of the shown item; it stays -1 until UpdateInfo runs, and both button handlers
	/// send whatever value it holds.
	/// </summary>
	int ser_id = -1;
	Color LvlErrClr = new Color(210.0f/255.0f, 85.0f/255.0f, 85.0f/255.0f);
    #endregion

    #region UI EVENT
    #endregion

    #region PROPERTY
	public Callback<string> OnFolderLower
	{
		set;
		get;
	}
	public  FolderState folderState
	{
		set;
		get;
	}
    #endregion

    #region INIT 
	protected override void OnInit()
	{
		base.OnInit();
		Trans.Init( new string[]{WearBtn,
								 WearBtnLabel,
								 LoopItemViewBg,
								 equipIcon,
								 equipQuality,
								 NewArrive,
								 equipName,
								 equiplvl,
								 NotEnoughLvlLabel});
		
		Trans[WearBtn].onClick = WearItemReq;
		Trans[LoopItemViewBg].AddClickEx(FolderLoopItem, 0);
		folderState = FolderState.Close;
		
		if(viewType==ViewType.EquipView)
			Trans[WearBtnLabel].text = UIUtil.XLAT("Wear", false);
		else
			Trans[WearBtnLabel].text = UIUtil.XLAT("Build", false);
	}
	
	// ********************
	// UI INIT   
	// ********************
	public void UpdateInfo(string Name ,int lvl, int quality, string icon, int serId)
	{
		Trans[equipName].label.text = Name;
		Trans[equipName].color = EquipUtl.Instance.GetQualityColor(quality);
		Trans[equiplvl].label.text = EquipUtl.Instance.GetLevelString(lvl);
		Trans[equipQuality].sprite.spriteName =  EquipUtl.Instance.GetQualitySpriteName(quality);
		Trans[equipIcon].sprite.spriteName = icon;
		SetEquipingQuality(quality);
		this.ser_id = serId;
		
		// Rows are reused for different items, so each branch sets both the enabled and the
		// disabled state instead of keeping earlier values. For example, item level 12 against
		// player level 10 disables the button, while 10 against 10 enables it.
		if(viewType==ViewType.EquipView)
		{
			//等级未达到
			if(lvl > UserDataMgr.Instance.Level){
				DisableWearBtn();
			}else{
				EnableWearBtn();
			}
		}else if (viewType==ViewType.ForgeView){
			// In the forge view both button states open the dependency window; only the sprite and
			// the label differ.
			Trans[WearBtn].onClick= ViewItemrDependency;
			//检查是否材料依赖
			if(!EquipDataMgr.Instance.CheckForgeDependency(serId)){
				EnableViewBtn();
			}else{
				EnableBuildBtn();
			}
		}
		
		
		//是否new
		bool newArriveIsShow = EquipDataMgr.Instance.FetchNewArrive(serId);
		Trans[NewArrive].gameObject.SetActive(newArriveIsShow);
	}
	
	private void SetEquipingQuality(int quality){
		Color clr = EquipUtl.Instance.GetQualityColor(quality);
		Trans[equipQuality].sprite.spriteName = EquipUtl.Instance.GetQualitySpriteName(quality);
		Trans[equipName].color = clr;
	}
	
	protected void DisableWearBtn(){
		Trans[equiplvl].color = LvlErrClr;
		Trans[NotEnoughLvlLabel].text = UIUtil.XLAT("GradeNoEnough", false);
		Trans[NotEnoughLvlLabel].gameObject.SetActive(true);
		Trans[NotEnoughLvlLabel].color = LvlErrClr;
		Trans[WearBtn].color = Color.black;
		Trans[WearBtn].button.enabled = false;
		// Clearing the handler as well as disabling the UIButton makes a click do nothing;
		// EnableWearBtn puts WearItemReq back.
		Trans[WearBtn].onClick = null;
	}
	
	protected void EnableWearBtn(){
		Trans[NotEnoughLvlLabel].text = string.Empty;
		Trans[NotEnoughLvlLabel].gameObject.SetActive(false);
		Trans[WearBtn].color = Color.white;
		Trans[WearBtn].button.enabled = true;
		Trans[WearBtn].onClick = WearItemReq;
	}
	
	protected void EnableViewBtn(){
		Trans[NotEnoughLvlLabel].text =  UIUtil.XLAT("MatNoEnough", false);
		Trans[NotEnoughLvlLabel].gameObject.SetActive(true);
		Trans[NotEnoughLvlLabel].color = LvlErrClr;
		string spriteName = "TY_BlueButton8";
		Trans[WearBtn].sprite.spriteName = spriteName;
		Trans[WearBtnLabel].text = UIUtil.XLAT("Check", false);
		// Setting normalSprite as well keeps the button's normal state on the same sprite just
		// assigned.
		UIButton buttonCom = Trans[WearBtn].button;
		if (buttonCom)
			buttonCom.normalSprite = spriteName;
	}
	
	protected void EnableBuildBtn(){
		Trans[NotEnoughLvlLabel].text =  string.Empty;
		Trans[NotEnoughLvlLabel].gameObject.SetActive(true);
		string spriteName = "TY_GreenButton6";
		Trans[WearBtn].sprite.spriteName = spriteName;
		Trans[WearBtnLabel].text = UIUtil.XLAT("Forge", false);
		UIButton buttonCom = Trans[WearBtn].button;
		if (buttonCom)
			buttonCom.normalSprite = spriteName;
	}
	
	protected void WearItemReq(){
		BaseProxy<EquipProxy>.Instance.SendEquipWearReq(ser_id);
	}

  	protected void ViewItemrDependency()
	{
		AppFacade.Instance.SendNotification<int>("OPEN_FORGE_EQUIP_DEPEND_WINDOW", ser_id);	
	}
	
	protected void FolderLoopItem(GameObject go, int value){
		if(OnFolderLower!=null){
			// The GameObject name (for rows built by EquipScrollWindow, upper_ plus the server ID)
			// is what the listener uses to find this row again.
			OnFolderLower(this.name);
		}	
	}

	public FolderState  UpdateFolderState(){
		if(folderState==FolderState.Open) {
			folderState = FolderState.Close;
			// Closed and open rows use these two fixed background heights; the owner repositions
			// its table afterwards because the row size changed.
			Trans[LoopItemViewBg].widget.height = 158;
		}else{
			folderState = FolderState.Open;
			Trans[LoopItemViewBg].widget.height = 330;
		}
		this.Reposition();
		return folderState;		
	}

	
	void Reposition(){
	}
	
	#endregion
}
