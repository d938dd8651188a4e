/*
 * Selectable icon for one equipment part: a click on its background reports the part through
 * OnClickItem and then flips its own selection mark.
 */
using UnityEngine;

public class ForgeItem : LoopItem {

    #region COMPONENTS
	const string ForgeIcon = "ForgeIcon";
	const string bg = "ForgeIcon/Bg";
	const string Selected = "ForgeIcon/Selected";
    #endregion

    #region UI EVENT
    #endregion

    #region PROPEITY
	public EquipPartID equipType{get; set;}
	public Callback<EquipPartID> OnClickItem{get; set;}
	
	public UITransform ForgeIconTran{ get{return Trans[ForgeIcon];} }
	
    #endregion

    #region INIT 
	protected override void OnInit(){
		Trans.Init( new string[]{ForgeIcon,bg,Selected});
		Trans[bg].onClick = OnClickSelect;
	}
	
	public void SetForgeInfo(string icon){
		Trans[ForgeIcon].sprite.spriteName = icon;
	}
	
	public void OnClickSelect()
	{
		if(OnClickItem!=null){
			OnClickItem(this.equipType);
		}
		// The mark is flipped locally on every click, so a second click on the same item hides it
		// again.
		bool oldState = Trans[Selected].gameObject.activeSelf;
		Trans[Selected].gameObject.SetActive(!oldState);
	}
	
	public Vector3 GetUISize(){
		// The size comes from the background's BoxCollider, not from a sprite.
		return Trans[bg].GetComponent<BoxCollider>().size;
	}
    #endregion
}
