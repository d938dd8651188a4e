/*
 * Full-screen union territory list. OnInit registers node paths and the back and close handlers.
 * UpdateView appends a title row and an item table for each of the Territory, Functionality and
 * Res types by cloning template children of the table, then lays out the table and resets the
 * scroll position. Each call adds new clones and removes none.
 */
using System;
using SoltaTo.Map;
using UnityEngine;
using UnityEngine.UI;

public class TerritoryWindow : UIFullScreen {

    const string back_btn = "top/BackButton";
    const string close_btn = "top/CloseButton";
    const string name_lbl = "top/NameLabel";

    const string table = "scrollview/table";
    const string scrollview = "scrollview";

    const string item_title_path = "scrollview/table/itemTypeTitle";
    const string item_desc_path = "scrollview/table/itemTypeDesc";
    const string item_table = "scrollview/table/table";

    protected override void OnInit()
	{
        Trans.Init(new string[]
		{
			back_btn,
			close_btn,
			name_lbl,
            table,
            scrollview,
		});
		InitEvent();
	}

	private void InitEvent()
	{
		Trans[back_btn].onClick = OnBackBtnClick;
		Trans[close_btn].onClick = OnCloseBtnClick;
	}

	void Start () {
		SetTitleName(name_lbl, "UnionTerritory");
	}

	public override void OnPreClose()
	{
		base.OnPreClose();

		Broadcast(PreClose);
    }

    public void UpdateView()
    {
        UpdateViewByType(UnionBuildType.Territory);
        UpdateViewByType(UnionBuildType.Functionality);
        UpdateViewByType(UnionBuildType.Res);
        Reposition();
    }

    /// <summary>
    /// Unlike Reposition, this re-lays out the rows without resetting the scroll position.
    /// </summary>
    public void RepositionItem()
    {
        Trans[table].table.Reposition();
    }
    void Reposition()
    {
        Trans[table].table.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    public void UpdateViewByType(UnionBuildType Type)
    {
        GameObject title = GameObject.Instantiate(Trans[item_title_path].gameObject);
        GameObject item = GameObject.Instantiate(Trans[item_table].gameObject);
        title.SetActive(true);
        item.SetActive(true);
        // The title is attached before its item table, so the table lays out each header above its
        // list.
        ComUtil.AttachIdentity(Trans[table].transform, title.transform);
        ComUtil.AttachIdentity(Trans[table].transform, item.transform);

        TerritoryItem TerritoryItem = ComUtil.GetSafeComponent<TerritoryItem>(item);
        TerritoryItem.Refresh(Type);
        // The item list starts hidden, and the first click on its title shows it.
        TerritoryItem.gameObject.SetActive(false);

        TerritoryTitleItem titleitem = ComUtil.GetSafeComponent<TerritoryTitleItem>(title);
        titleitem.Refresh(Type,TerritoryItem.gameObject);
    }
}
