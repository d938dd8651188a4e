/*
 * Shows a list of QuickBuyUseVO rows in a table, reusing row objects by name. A template item
 * under scrollView is cloned on demand. InitData hides every row, reactivates or creates one per
 * VO keyed by item name, orders the rows by list position and then repositions the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class QuickBuyUseScrollWnd : UIBase
{
	private const string scrollView = "scrollView";

	private const string table = "scrollView/table";

	private QuickBuyUseItem prefabItem;

	public Callback<string, int> cbResValueChanged;

	protected override void OnInit()
	{
		this.Trans.Init(new string[]
		{
			"scrollView",
			"scrollView/table"
		});
		// The template is found as a direct child of scrollView, outside the table, so clones are
		// attached under the table instead.
		this.prefabItem = this.Trans["scrollView"].transform.Find("QuickBuyUseItem").GetComponent<QuickBuyUseItem>();
		if (null == this.prefabItem)
		{
			Debuger.LogError("QuickBuyUseScrollWnd OnInit failed to find QuickBuyUseItem component!", new object[0]);
			return;
		}
	}

	public int GetChildCount()
	{
		return this.Trans["scrollView/table"].transform.childCount;
	}

	public void DisableAllItems()
	{
		for (int i = 0; i < this.Trans["scrollView/table"].transform.childCount; i++)
		{
			this.Trans["scrollView/table"].transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	private void Repostion()
	{
		this.Trans["scrollView/table"].table.Reposition();
	}

	private QuickBuyUseItem GetItem(string name)
	{
		// Rows are named after the item, so two VOs with the same name share one row and the later
		// one overwrites it.
		Transform transform = this.Trans["scrollView/table"].transform.Find(name);
		if (null != transform)
		{
			transform.gameObject.SetActive(true);
			return transform.GetComponent<QuickBuyUseItem>();
		}
		QuickBuyUseItem quickBuyUseItem = UnityEngine.Object.Instantiate<QuickBuyUseItem>(this.prefabItem);
		if (quickBuyUseItem == null)
		{
			return null;
		}
		quickBuyUseItem.name = name;
		quickBuyUseItem.gameObject.SetActive(true);
		ComUtil.AttachIdentity(this.Trans["scrollView/table"].transform, quickBuyUseItem.transform);
		return quickBuyUseItem.GetComponent<QuickBuyUseItem>();
	}

	public void InitData(List<QuickBuyUseVO> resources)
	{
		// A null or empty list returns early and leaves the existing rows visible.
		if (resources == null || resources.Count == 0)
		{
			return;
		}
		// Rows that no VO matches below stay hidden.
		this.DisableAllItems();
		for (int i = 0; i < resources.Count; i++)
		{
			QuickBuyUseVO quickBuyUseVO = resources[i];
			QuickBuyUseItem item = this.GetItem(quickBuyUseVO.ItemInfo.Name);
			// Sibling order follows list order, so the table layout matches the order of
			// resources.
			item.transform.SetSiblingIndex(i);
			item.UpdateInfo(quickBuyUseVO);
		}
		this.Repostion();
	}
}
