/*
 * Full-screen window that shows one warning's header row and the list of items it carries. OnInit
 * registers the node paths, finds the header child and wires the close and back buttons.
 * ProcessSpyItem fills the header in starting-coordinate mode. DrawDetail builds one item view per
 * entry in the response's resource info and then lays out the grid, the table and the scroll view
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class TowerResTradeWnd : UIFullScreen
{
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";

    //主界面
    public const string scrollView = "scrollViewBg/scrollView";
    private const string itemPrefab = "scrollViewBg/scrollView/item";
    public const string contentTable = "scrollViewBg/scrollView/content";

    //材料
    public const string bar = "scrollViewBg/scrollView/content/bar";
    public const string grid = "scrollViewBg/scrollView/content/grid";

    public TowerSpyItem headItem;

    protected override void OnInit()
    {
        Trans.Init(scrollView, closeBtn, backBtn, titleSpr, contentTable, itemPrefab, bar, grid);
        headItem = transform.Find("TowerSpyItem").GetComponent<TowerSpyItem>();
        InitEvent();
    }

    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
    }

    public void ProcessSpyItem(SoltaTo.PB.Proto.WarnPlayer march)
    {
        headItem.gameObject.SetActive(true);
        // With showBtn false, the header hides its see button and shows the march's starting
        // position instead of its destination.
        headItem.RefreshView(march, false);
    }

    //---------------------------detail---------------------------
    public void DrawDetail(SoltaTo.PB.Proto.WarnDetailResp resp)
    {
        SoltaTo.PB.Proto.TowerDetailResInfo dt = resp.res_info;
        // A response without resource info leaves the window as it is, including the bar caption.
        if (dt == null)
        {
            return;
        }

        Trans[bar].GetComponent<CommonHeadBar>().Set(null, UIUtil.XLAT("AidItems"), null);

        List<SoltaTo.PB.Proto.ItemsField> itemList = dt.items;
        for (int i = 0; i < itemList.Count; i++)
        {
            // Each call clones new item views from the template. This method does not remove
            // earlier grid children, so every call adds entries.
            GameObject item_own = GameObject.Instantiate(Trans[itemPrefab].gameObject) as GameObject;
            ComUtil.AttachIdentity(Trans[grid].transform, item_own.transform);
            item_own.SetActive(true);
            TowerResTradeItem comp = item_own.GetComponent<TowerResTradeItem>();
            // A clone without a TowerResTradeItem still stays in the grid, unfilled.
            if (comp)
            {
                ItemBase item = new ItemBase(itemList[i].item_id, ItemType.propItem);
                item.Count = itemList[i].count;
                comp.SetItem(item);
            }
        }
        // The layout runs from the inside out, following the node paths: the grid sits inside the
        // content table, which sits inside the scroll view.
        Trans[grid].grid.Reposition();
        Trans[contentTable].table.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
    }
}
