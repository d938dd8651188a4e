/*
 * Builds and toggles the rows of the equipment list inside a table. Each item gets an upper row
 * named upper_ plus its server ID, either cloned from the equipListItem template or reused if a
 * child of that name exists. An opened row also gets a detail panel named lower_ plus the same ID
 * under its ItemUpper child. InitEquipNum hides every row, reactivates and orders the listed ones,
 * opens the first one on the first call only, fills them with data, and repositions the table. Row
 * and panel clicks both reach OnFolderLowerHappen, which maps the name back to the upper row and
 * toggles it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class EquipScrollWindow : UIBase {
    #region COMPONENTS
	const string table = "scrollView/table";
	const string scrollView = "scrollView";
	EquipLoopItem prefabUpper = null;
	EquipLoopItemLower prefabLower = null;
	const string upperPrefix = "upper_";  //存放EquipLoopItem的CMD to unity3D
	const string lowerPrefix = "lower_";  //存放 EquipLoopItemLower的CMD to unity3D
    #endregion

    #region UI EVENT
    #endregion

    #region PROPERTY
	/// <summary>
	/// Set once the first row has been opened, so later InitEquipNum calls keep each row's current
	/// folder state.
	/// </summary>
	bool initialized = false;
    #endregion

    #region INIT 
	protected override void OnInit()
	{
		Trans.Init(new string[]{table,scrollView});
		prefabUpper= Trans[scrollView].transform.Find("equipListItem").GetComponent<EquipLoopItem>();
		if(null==prefabUpper)
		{
			Debuger.LogError("EquipScrollWindow OnInit failed to find EquipLoopItem component in equipListItem!");
			return;
		}

		prefabLower= Trans[scrollView].transform.Find("ItemLower").GetComponent<EquipLoopItemLower>();
		if(null==prefabLower)
		{
			Debuger.LogError("EquipScrollWindow OnInit failed to find EquipLoopItemLower component in ItemLower!");
			return;
		}
		initialized = false;
	}
	
	public int GetChildCount(){
		return Trans[table].transform.childCount;
	}
	
	/// <summary>
	/// The row's own toggle decides the state, then the panel is shown or hidden to match, and the
	/// table is repositioned because the row height changed.
	/// </summary>
	public 	EquipLoopItem.FolderState UpdateItemFolderState(string item){
		EquipLoopItem.FolderState ocCmd = 
			Trans[table].transform.Find(item).GetComponent<EquipLoopItem>().UpdateFolderState();
		
		if(ocCmd == EquipLoopItem.FolderState.Open)
		{
			AttachLower(item);
		}else{
			DetachLower(item);
		}
		
		Repostion();
		return ocCmd;
	}
	
	private void OpenItemLower(string item){
		EquipLoopItem.FolderState ocCmd = 
			Trans[table].transform.Find( item).GetComponent<EquipLoopItem>().folderState;
		
		// Only a closed row is toggled, so this can open a row but never closes one.
		if(ocCmd == EquipLoopItem.FolderState.Open)
		{
		}else{
			OnFolderLowerHappen(item);
		}
		Repostion();
	}
	
	private void OnFolderLowerHappen(string upperLowerName){
		// Accepts either name form: lower_42 and upper_42 both become upper_42, so a click on a
		// detail panel closes its own row.
		string upperName = GetUpperName(upperLowerName);
		UpdateItemFolderState(upperName);
	}
	
	
	///////////////////////////////
	// UPDATE  EquipLoopItemLower  
	///////////////////////////////
		
	// Lower  
	private void AttachLower(string upperName)
	{
		// A panel already built for this row is only reactivated; the attribute data is fetched
		// and set only when the panel is first created.
		if(TryRestoreLower(upperName))return;
		
		string id = GetIdByName(upperName);		//取得当前Upper道具ID
		// Convert.ToInt32 throws for a name without a recognised prefix, because GetIdByName then
		// returns an empty string.
		EquipDataMgr.LowerInfo lInfo=EquipDataMgr.Instance.GetLowerInfoBySvrId(System.Convert.ToInt32(id));
		string infoDescs = lInfo.attributeDescs;
		string infoNumbers = lInfo.attributeNumbers;
		
		string lowerName 	= GetLowerName(upperName);		//当前Upper ckey   ==>Lower cmd
		
		EquipLoopItemLower uItem = GetEquipLower(lowerName);
		uItem.UpdateInfo(infoDescs, infoNumbers );
		uItem.OnFolderLower = OnFolderLowerHappen;
		
		int idx = -1;
		for(int i=0; i<Trans[table].transform.childCount; i++)
		{
			if (Trans[table].transform.GetChild(i).name == upperName)
			{
				idx = i;
				break;
			}
		}
		
		if(idx==-1){
			Debuger.LogError("Could not find uppername:" + upperName);
			return;
		}
	}

	private void DetachLower(string upperName)
	{
		string lowerName 	= GetLowerName(upperName);
		
		// The panel stays as a hidden child, so TryRestoreLower can show it again without
		// rebuilding it.
		Trans[table].transform.Find(
			upperName+"/ItemUpper/"+ lowerName).gameObject.SetActive(false);
	}
		
	public void DisableUpper(string upperName){
		Transform trans = Trans[table].transform.Find(upperName);
        if (!trans)
            return;

        trans.gameObject.SetActive(false);
	}
	
	public void DisableAllUppers(){
		for(int i=0; i < Trans[table].transform.childCount; i++){
			Trans[table].transform.GetChild(i).gameObject.SetActive(false);	
		}	
	}
	
	private void Repostion(){
		Trans[table].table.Reposition();
	}
	
	EquipLoopItem GetEquipUpper (string upperName){
		
		Transform trans = Trans[table].transform.Find( upperName );
		if(null!= trans){
			trans.gameObject.SetActive(true);
			return trans.GetComponent<EquipLoopItem>();
		}
		
		// No child of that name exists, so a new row is cloned and given the name that later Find
		// calls look for.
		EquipLoopItem newObj = GameObject.Instantiate(prefabUpper);
       	if (null == newObj)
        	return null;
		newObj.name = upperName;
		newObj.gameObject.SetActive(true);
		ComUtil.AttachIdentity(Trans[table].transform, newObj.transform);
		return newObj.GetComponent<EquipLoopItem>();
	}
	
	bool UpperExists(string upperName){
		Transform trans = Trans[table].transform.Find( upperName );
		return trans!=null;
	}
	
	private bool TryRestoreLower(string upperName){
		string lowerName 	= GetLowerName(upperName);
		Transform trans = Trans[table].transform.Find(upperName+"/ItemUpper/"+lowerName);
		if(null!= trans){
			trans.gameObject.SetActive(true);
			return true;
		}
		return false;
	}
	
	private EquipLoopItemLower GetEquipLower( string lowerName)
	{	
		string upperName = GetUpperName(lowerName);
		
		Transform trans = Trans[table].transform.Find(upperName+"/ItemUpper/"+lowerName);
		if(null!= trans){
			trans.gameObject.SetActive(true);
			return trans.GetComponent<EquipLoopItemLower>();
		}
		
		EquipLoopItemLower newObj = GameObject.Instantiate(prefabLower);
      	if (null == newObj)
        	return null;
		newObj.name = lowerName;
		newObj.gameObject.SetActive(true);
		// The panel goes under upper_ID/ItemUpper, the same path that TryRestoreLower and
		// DetachLower search, for example upper_42/ItemUpper/lower_42.
		ComUtil.AttachIdentity(Trans[table].transform.Find(upperName + "/ItemUpper").transform, newObj.transform);
		return newObj.GetComponent<EquipLoopItemLower>();
	}
	
	
	string GetIdByName(string equipName)
	{
		// The lower prefix is checked first; a name with neither prefix yields an empty string, so
		// GetLowerName would return just lower_.
		if (equipName.StartsWith(lowerPrefix))
		{
			return equipName.Replace(lowerPrefix, string.Empty);
		}
		else if (equipName.StartsWith(upperPrefix))
		{
			return equipName.Replace(upperPrefix, string.Empty);
		}
		else
		{
			return string.Empty;
		}
	}
	
	//当前Upper ckey   ==>Lower cmd
	string GetLowerName(string upperName){
		return lowerPrefix + GetIdByName(upperName);
	}
	
	// item =》upper
	public string GetUpperName(string lowerName){
		return upperPrefix + GetIdByName( lowerName);
	}
	
	public string GetUpperNameByID(int id){
		return upperPrefix+id;
	}
	
	public EquipLoopItem GetUpperById(int id){
		string upperName = GetUpperNameByID(id);
		return this.GetEquipUpper(upperName);
	}
	
	private EquipLoopItemLower GetLowerById(int id){
		string lowerName	= lowerPrefix+ id;
		return GetEquipLower(lowerName);
	}
	
	
	
	/// <summary>
	/// Inits the equip number.
	/// </summary>
	public void InitEquipNum(List<EquipVO> equips, EquipPartID equipPart){
		
		// All rows are hidden first and GetEquipUpper reactivates only the listed ones, so rows
		// for items no longer listed stay hidden but remain for reuse.
		DisableAllUppers();
		
		for(int i=0;i<equips.Count;i++){
			string upperName = GetUpperNameByID(equips[i].ser_id);
			EquipLoopItem upper = GetEquipUpper(upperName);
			// Sibling order follows list order, which is the order the table lays out when
			// repositioned.
			upper.transform.SetSiblingIndex(i);
			upper.OnFolderLower = this.OnFolderLowerHappen;

			if(i==0 && !initialized){
				this.OpenItemLower(upperName);
				initialized = true;
			}
			
		}
		
		SetEquipInfo(equips);
		Repostion();
	}
	
	private void SetEquipInfo(List<EquipVO> equips){
		if(null==equips||equips.Count==0){
			return;
		}
		foreach(EquipVO e in equips){
			EquipLoopItem upper = GetUpperById(e.ser_id);
			EquipDataMgr.UpperInfo uInfo=EquipDataMgr.Instance.GetUpperInfoBySvrId(e.ser_id);
			upper.UpdateInfo(uInfo.equipName, uInfo.equipLvl, uInfo.equipQuality, uInfo.equipIcon, e.ser_id);

		}
	}
	
	private void OnEnable()
	{
		if(prefabUpper.viewType == EquipLoopItem.ViewType.EquipView)
		{
			this.Repostion();
		}
	}
	#endregion
}
