/*
 * Shows an army's optional pet and its soldier list inside a table. The pet uses a single fixed
 * item, and each soldier gets a clone of a template placed in a grid. After drawing, the grid and
 * table are laid out and the root widget is resized to the content bounds, so a parent table or
 * member row can measure this block.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TowerDisplaySoldier : MonoBehaviour
{
    public static string PrefabPath = "Prefabs/UI/Panel/Tower/TowerDisplaySoldier";
    UITable table;
    UIGrid grid;
    UIWidget wrap;

    LionItem _lionItem;
    SoldierItem _soldierItem;
    void Awake()
    {
        table = transform.Find("table").GetComponent<UITable>();
        grid = transform.Find("table/grid").GetComponent<UIGrid>();
        wrap = transform.GetComponent<UIWidget>();
        _lionItem = table.transform.Find("itemLion").GetComponent<LionItem>();
        _soldierItem = grid.transform.Find("itemSoldier").GetComponent<SoldierItem>();
    }

    public void Draw(PetInfo petInfo, List<SoldierInfo> list, int pid, bool exact = true)
    {
        // With no pet the lion item is hidden; otherwise it is re-initialized and refreshed with
        // the owner id before being shown.
        if (petInfo != null)
        {
            _lionItem.InitTrans();
            _lionItem.RefreshView(pid, petInfo);
            _lionItem.gameObject.SetActive(true);
        }
        else { _lionItem.gameObject.SetActive(false); }
        if (list != null)
        {
            // Sorts the caller's list in place, so the list passed in keeps this order afterwards.
            list.Sort(SortFunc);
            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = GameObject.Instantiate(_soldierItem.gameObject);
                go.SetActive(true);
                ComUtil.AttachIdentity(grid.transform, go.transform);
                SoldierItem item = go.GetComponent<SoldierItem>();
                item.Refresh(list[i],exact);
            }
        }
        grid.Reposition();
        table.Reposition();
        UpdateWrapWidget();
    }

    /// <summary>
    /// Higher level comes first, and within a level a smaller SortType comes first. For example, Lv
    /// 3 against Lv 5 returns 5 - 3 = 2, which puts the Lv 5 soldier first. If either config is
    /// missing the pair counts as equal.
    /// </summary>
    int SortFunc(SoldierInfo a, SoldierInfo b)
    {
        var itemPBA = TableDataMgr.GetTable<SoldierTable>().GetData(a.cfg_id);
        var itemPBB = TableDataMgr.GetTable<SoldierTable>().GetData(b.cfg_id);
        if (itemPBA == null || itemPBB == null)
        {
            return 0;
        }
        if (itemPBA.Lv != itemPBB.Lv)
        {
            return itemPBB.Lv - itemPBA.Lv;
        }
        else
        {
            return itemPBA.SortType - itemPBB.SortType;
        }
    }

    void UpdateWrapWidget()
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
        // The bounds size is truncated to int, not rounded up.
        wrap.width = (int)b.size.x;
        wrap.height = (int)b.size.y;
    }
}
