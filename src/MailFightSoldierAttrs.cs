/*
 * Lists the army attribute bonuses of both fight sides in two columns. The left side's attributes
 * go into grid1 and the right side's into grid2, each as a cloned item showing the localized
 * attribute name and its formatted value. Entries with value 0 or with no attribute table row are
 * skipped. If neither side yields an entry, the whole part is hidden; otherwise its wrapper widget
 * is sized to fit the grids.
 */
using UnityEngine;
using System.Collections.Generic;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailFightSoldierAttrs: FindNoder
{
    const string head = "head";
    const string itemPrefab = "item";
    const string grid1 = "grid1";
    const string grid2 = "grid2";

    UIWidget wrap = null;

    protected override void OnInit()
    {
        Trans.Init(head, itemPrefab, grid1, grid2);
        wrap = ComUtil.GetSafeComponent<UIWidget>(gameObject);
        wrap.pivot = UIWidget.Pivot.Top;
    }

    public void SetHead(string title)
    {
        Trans[head].text = title;
    }

    public void DrawPart(MailFightReportWnd2.LRInfos lr)
    {
        bool hasValue = false;
        List<AttrKV> list = lr.left.army_attrs;
        UITransContainer mmap = Trans;
        for (int i = 0; i < list.Count; i++)
        {
            // Zero values are skipped before the table lookup, so a zero entry never adds a row
            // and never sets hasValue.
            if (list[i].value == 0) continue;
            AttributePB attr = TableDataMgr.GetTable<AttributeTable>().GetData(list[i].id);
            if (attr == null) continue;
            GameObject go = GameObject.Instantiate(mmap[itemPrefab].gameObject);
            ComUtil.AttachIdentity(mmap[grid1].transform, go.transform);
            go.SetActive(true);
            Transform tt = go.transform;
            UILabel labelLeft = tt.Find("leftLab").GetComponent<UILabel>();
            UILabel labelRight = tt.Find("rightLab").GetComponent<UILabel>();
            labelLeft.text = UIUtil.XLAT(attr.Name,false,false);
            // The item template needs child nodes named leftLab and rightLab. GetAttrString
            // receives the table's Index together with the raw value.
            labelRight.text = UIUtil.GetAttrString(attr.Index, list[i].value);

            hasValue = true;
        }
        Trans[grid1].grid.Reposition();
        list = lr.right.army_attrs;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].value == 0) continue;
            AttributePB attr = TableDataMgr.GetTable<AttributeTable>().GetData(list[i].id);
            if (attr == null) continue;
            GameObject go = GameObject.Instantiate(mmap[itemPrefab].gameObject);
            ComUtil.AttachIdentity(mmap[grid2].transform, go.transform);
            go.SetActive(true);
            Transform tt = go.transform;
            UILabel labelLeft = tt.Find("leftLab").GetComponent<UILabel>();
            UILabel labelRight = tt.Find("rightLab").GetComponent<UILabel>();
            labelLeft.text = UIUtil.XLAT(attr.Name,false,false);
            labelRight.text = UIUtil.GetAttrString(attr.Index, list[i].value);

            hasValue = true;
        }
        Trans[grid2].grid.Reposition();

        // Both grids have already been repositioned at this point. The wrapper is resized only
        // when at least one row was drawn.
        if (!hasValue)
        {
            gameObject.SetActive(false);
            return;
        }
        UpdateWrapWidget();
    }
    void UpdateWrapWidget()
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
        wrap.width = (int)b.size.x;
        wrap.height = (int)b.size.y;
    }
}
