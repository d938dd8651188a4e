/*
 * Detail panel placed under an opened equipment row, showing the attribute descriptions and
 * numbers passed to UpdateInfo.
 */
using UnityEngine;

public class EquipLoopItemLower : EquipLoopItem {
    #region COMPONENTS
	const string bg = "content/bg";
	const string LabelDesc = "content/LabelDesc";
	const string LabelNumbers = "content/LabelNumbers";
    #endregion

    #region UI EVENT
    #endregion

    #region PROPERTY
    #endregion

    #region INIT 
	protected override void OnInit()
	{
		// base.OnInit is not called, so the row's own paths are not registered; a background click
		// still goes through FolderLoopItem and reports this panel's lower_ name.
		Trans.Init( new string[]{bg,LabelDesc,LabelNumbers});
		folderState = FolderState.Open;
		Trans[bg].AddClickEx(FolderLoopItem, 0);
	}
	
	public void UpdateInfo(string desc, string number){
		Trans[LabelDesc].label.text = desc;
		Trans[LabelNumbers].label.text = number;	
	}
    #endregion
}
