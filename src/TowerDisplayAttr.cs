/*
 * Renders one titled block of name/value lines under a header bar, either for attributes (Draw) or
 * for soldier counts (DrawSolider). Each line is a clone of the hidden detailMiniItem placed in a
 * grid. After filling the grid, CaclBgWH resizes the grid background and the outer widget so the
 * parent table can stack the block. ReleaseToPool destroys the cloned lines and shrinks the widget
 * so the block can be reused empty.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TowerDisplayAttr : MonoBehaviour, IPoolRelease
{
    public static string PrefabPath = "Prefabs/UI/Panel/Tower/TowerDisplayAttr";
    public CommonHeadBar headBar;
    
    public UIGrid grid;
    public UIWidget wrapSpr;
    public Transform miniitem;
    protected UISprite gridDiSpr;

    protected virtual void Awake()
    {
        wrapSpr = transform.GetComponent<UIWidget>();
        headBar = transform.Find("table/CommonHeadBar").GetComponent<CommonHeadBar>();
        grid = transform.Find("table/grid").GetComponent<UIGrid>();
        miniitem = transform.Find("detailMiniItem");
        gridDiSpr = transform.Find("table/gridDiSpr").GetComponent<UISprite>();
    }

    /// <summary>
    /// A null list draws only the header bar, and the background sprite is then hidden.
    /// </summary>
    public void Draw(string left, string center, string right, List<AttrKV> list, bool exact = true)
    {
        headBar.Set(left, center, right);
        int realAmount = 0;
        if (list != null)
        {
            List<AttrKV> selectAttrs = new List<AttrKV>();
            for (int i = 0; i < list.Count; i++)
            {
                // Ids with no AttributeTable row are logged and dropped, and so are zero values.
                // Every entry that reaches the sort therefore has a config row.
                AttributePB itemPB = TableDataMgr.GetTable<AttributeTable>().GetData(list[i].id);
                if (itemPB == null)
                {
                    Debuger.LogError("服务器下发属性id错误！id---->" + list[i].id);
                    continue;
                }
                if (list[i].value == 0)  //大部分属性值为0，不展示可以渲染与排序
                {
                    continue;
                }
                selectAttrs.Add(list[i]);
            }
            // Sorts ascending by the table's Sort field; entries with Sort 2 and 5 appear in that
            // order. List.Sort is not stable, so entries with equal Sort values may come out in
            // any order.
            selectAttrs.Sort((a, b) =>
            {
                var itemPBA = TableDataMgr.GetTable<AttributeTable>().GetData(a.id);
                var itemPBB = TableDataMgr.GetTable<AttributeTable>().GetData(b.id);
                return itemPBA.Sort - itemPBB.Sort;
            });
            for (int i = 0; i < selectAttrs.Count; i++)
            {
                AttributePB itemPB = TableDataMgr.GetTable<AttributeTable>().GetData(selectAttrs[i].id);
                GameObject go = GameObject.Instantiate(miniitem.gameObject);
                DetailMiniItem item = go.GetComponent<DetailMiniItem>();
                ComUtil.AttachIdentity(grid.transform, item.transform);
                item.gameObject.SetActive(true);
                string attrName = UIUtil.XLAT(itemPB.Index);
                string value = UIUtil.GetAttrString(itemPB.Index, selectAttrs[i].value);
                // When exact is false, each value gets a "≈" prefix.
                value = string.Format("{0}{1}", exact ? string.Empty : "≈", value);
                item.Set(attrName, null, value);
                realAmount++;
            }
        }

        // The background is shown only if at least one line was created.
        SetGridDiActive(realAmount > 0);

        grid.Reposition();
        CaclBgWH();
    }
    protected virtual void SetGridDiActive(bool active)
    {
        gridDiSpr.gameObject.SetActive(active);
    }
    /// <summary>
    /// Same flow as Draw for soldiers: config name, NumberFormat count, no zero filter and no
    /// sorting. Here "≈" is added when exact is true.
    /// </summary>
    public void DrawSolider(string left, string center, string right, List<SoldierInfo> list, bool exact = false)
    {
        headBar.Set(left, center, right);
        int realAmount = 0;
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                SoldierPB itemPB = TableDataMgr.GetTable<SoldierTable>().GetData(list[i].cfg_id);
                if (itemPB == null)
                {
                    Debuger.LogError("服务器下发属性id错误！id---->" + list[i].cfg_id);
                    continue;
                }
                GameObject go = GameObject.Instantiate(miniitem.gameObject);
                DetailMiniItem item = go.GetComponent<DetailMiniItem>();
                ComUtil.AttachIdentity(grid.transform, item.transform);
                item.gameObject.SetActive(true);
                string attrName = UIUtil.XLAT(itemPB.Name);
                string value = DataUtil.NumberFormat(list[i].num);
                value = string.Format("{0}{1}", exact ? "≈" : string.Empty, value);
                item.Set(attrName, null, value);
                realAmount++;
            }
        }

        SetGridDiActive(realAmount > 0);

        grid.Reposition();
        CaclBgWH();
    }

    protected virtual void CaclBgWH()
    {
        // The grid background is placed 32 units above the grid's origin. Its width is fixed at
        // 700, and its height is the grid's measured height rounded up plus a 40-unit border; a
        // height of 95.2 gives 96 + 40 = 136.
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(grid.transform, string.Empty);
        Vector3 pos = grid.transform.localPosition;
        pos.y += 32f;
        gridDiSpr.transform.localPosition = pos;
        gridDiSpr.width = 700;                      //背景宽度为固定需求
        gridDiSpr.height = Mathf.CeilToInt(b.size.y) + 40;          //40为预留边框

        // The outer widget is measured after the background is resized, so the background's new
        // height counts in the block's size.
        Bounds allSize = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
        wrapSpr.width = 700;
        wrapSpr.height = Mathf.CeilToInt(allSize.size.y);
    }

    public void ReleaseToPool()
    {
        Transform tran = grid.transform;
        int count = tran.childCount;
        // Children are removed from the last index down. DestroyImmediate detaches each one at
        // once, so counting upward would skip children as the indices shift.
        for (int i = count - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(tran.GetChild(i).gameObject);
        }
        wrapSpr.height = 10;
    }
}
