/*
 * Window that lists troops in a scrolling table and moves one shared DetailItem among the rows to
 * show the chosen troop's soldiers. RefreshView clones a TroopItem per troop and puts the user's
 * own troop at the front. It then lays out the table and records each row's index into
 * TroopItem.Sort. Show and hide events from TroopItem place the detail block at Sort+1 or hide it.
 * Both re-lay out the table and fit the box collider to its height. Listeners live only while the
 * window is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class SoldierWnd : UIBase
{
    private const string table = "table";
    private const string item_troop = "itemTroop";
    private const string item_detail = "table/itemDetail";
    private const string except_name = "avatarSpr";

    private DetailItem _detailItem;

    protected override void OnInit()
    {
        Trans.Init();
        // The detail block is a child of the table, so it takes part in the table layout.
        _detailItem = Trans[item_detail].GetComponent<DetailItem>();
    }

    protected override void OnEnable()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<TroopVO>("ShowTroopDetailItem", OnShowTroopDetailItem);
        Singleton<GlobalEventMgr>.Instance.AddListener<TroopVO>("HideTroopDetailItem", OnHideTroopDetailItem);
    }

    protected override void OnDisable()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<TroopVO>("ShowTroopDetailItem", OnShowTroopDetailItem);
        Singleton<GlobalEventMgr>.Instance.RemoveListener<TroopVO>("HideTroopDetailItem", OnHideTroopDetailItem);
    }

    private void OnHideTroopDetailItem(TroopVO VO)
    {
        Trans[item_detail].activeSelf = false;
        // Hides it both through the Trans entry and through the component's own object.
        _detailItem.gameObject.SetActive(false);

        RepositionItem();
    }

    private void OnShowTroopDetailItem(TroopVO VO)
    {
        // Init makes sure Trans exists before RefreshView uses it.
        _detailItem.Init();

        _detailItem.gameObject.SetActive(true);
        _detailItem.RefreshView(VO.ID);
        // Puts the block one sibling after the clicked row's recorded Sort; a row with Sort 2 gets
        // the block at index 3.
        _detailItem.transform.SetSiblingIndex(VO.Sort + 1);

        RepositionItem();
    }

    // 请求一次，第一次刷新并记录child index
    public void RefreshView(ReadBuildSoldierResp data)
    {
        for (int i = 0; i < data.troops.Count; i++ )
        {
            // Each call clones new rows from the itemTroop template and never removes earlier
            // ones.
            GameObject itemGO = GameObject.Instantiate(Trans[item_troop].gameObject);
            ComUtil.AttachIdentity(Trans[table].transform, itemGO.transform);
            TroopItem item = itemGO.GetComponent<TroopItem>();
            item.Refresh(data.troops[i]);
            // The user's own troop moves to the first sibling slot.
            SetSelfSiblingIndex(itemGO, data.troops[i]);
            itemGO.SetActive(true);
        }

        RepositionAll();
    }

    public void SetSelfSiblingIndex(GameObject GO, TroopInfo info)
    {
        if (UserDataMgr.Instance.IsSelf(info.pinfo.id))
        {
            GO.transform.SetAsFirstSibling();
        }
    }

    private void RepositionItem()
    {
        Trans[table].table.ExceptName = except_name;
        Trans[table].table.Reposition();
        AdaptBCSize();
    }

    private void RepositionAll()
    {
        Trans[table].table.Reposition();
        Trans.Root.scrollView.ResetPosition();
        // Sort is recorded after Reposition, so the indexes follow the order GetChildList returns.
        RecordSort();
        AdaptBCSize();
    }

    private void RecordSort()
    {
        List<Transform> childs = Trans[table].table.GetChildList();
        int CntChild = childs.Count;
        for (int i = 0; i< childs.Count; i ++)
        {
            Transform trans = childs[i];
            TroopItem item = trans.GetComponent<TroopItem>();
            // If a child has no TroopItem, recording stops there, and later rows keep their old
            // Sort.
            if (null == item)
            {
                Debuger.LogError("SoldierWnd RecordSort No Find TroopItem {0}", i);
                return;
            }
            item.Sort = i;
        }
    }

    private void AdaptBCSize()
    {
        var BC = Trans[table].boxcollider;
        // The collider spans the screen width and the table height. Its center y is minus half the
        // height, so a table 400 high gives a box from 0 down to -400.
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(Trans[table].transform, false, except_name);
        Vector3 v3 = Vector3.one;
        v3.x = Screen.width;
        v3.y = b.size.y;
        BC.size = v3;
        Vector3 v3Center = Vector3.one;
        v3Center.x = 0;
        v3Center.y = -b.extents.y;
        BC.center = v3Center;
    }
}
