/*
 * Shows a list of soldier entries in a grid and reuses the item views across refreshes. Refresh
 * updates the existing views in order, clones a template node for each extra entry, hides the
 * views past the list length, and then lays out the grid again.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class TDGroupItem : FindNoder {

	const string soldier_item = @"itemSoldier";

	List<TDSoldierItem> ItemLst = new List<TDSoldierItem>();

	protected override void OnInit ()
	{

	}

	public void Refresh(List<SoldierInfo> Lst){
		int ItemCount = ItemLst.Count;
		int LstCount = Lst.Count;
		// Example: with 3 views and 5 entries, views 0 to 2 are updated and views 3 and 4 are
		// created; with 5 views and 2 entries, views 4, 3 and 2 are hidden.
		for (int i = 0; i < LstCount; ++i) {
			if (i < ItemCount){
				TDSoldierItem Item = ItemLst[i];
				Item.SoldierID = Lst[i].cfg_id;
				Item.Refresh (Lst[i], true);
			}else{
				// The new item is cloned from the template child, attached under the root and kept
				// in ItemLst, so a later refresh can reuse it.
				GameObject Go = GameObject.Instantiate(Trans[soldier_item].gameObject) as GameObject;
				Go.SetActive (true);
				ComUtil.AttachIdentity(Trans.Root.transform, Go.transform);
				TDSoldierItem Item = ComUtil.GetSafeComponent<TDSoldierItem>(Go);
				ItemLst.Add(Item);
				Item.SoldierID = Lst[i].cfg_id;
				Item.Refresh (Lst[i], true);
			}
		}

		// Surplus views are only deactivated, never destroyed or removed from ItemLst, so the list
		// count stays at its highest value so far.
		if (ItemCount > LstCount){
			for (int i = ItemCount - 1; i >= LstCount; --i){
				TDSoldierItem Item = ItemLst[i];
				Item.gameObject.SetActive(false);
			}
		}

		Trans.Root.grid.Reposition ();
	}
}
