/*
 * Draws one fighting unit inside a team block: five localized column captions, the unit's name,
 * and one cloned soldier row per entry in the unit's soldier list. The soldier list is sorted by
 * level and sort type before the rows are created. Each row then looks up its own counts in the
 * side-wide record list handed down from the team block. Finally the wrapper widget is sized to
 * the laid-out content.
 */
using UnityEngine;
using System.Collections.Generic;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailFightDetailUnitPart : FindNoder
{
    const string unitName = "unitName";
    const string head = "head";
    const string item = "item";
    const string itemGrid = "itemGrid";

    UIWidget wrap = null;

    string[] txt45Labels;

    protected override void OnInit()
    {
        Trans.Init(unitName, head, item, itemGrid);
        wrap = ComUtil.GetSafeComponent<UIWidget>(gameObject);
        wrap.pivot = UIWidget.Pivot.Top;

        txt45Labels = new string[5];
        txt45Labels[0] = UIUtil.XLAT("SoldierNum", false, false);
        txt45Labels[1] = UIUtil.XLAT("KillNum", false, false);
        txt45Labels[2] = UIUtil.XLAT("LossNum", false, false);
        txt45Labels[3] = UIUtil.XLAT("HurtNum", false, false);
        txt45Labels[4] = UIUtil.XLAT("LiveNum", false, false);
    }

    /// <summary>
    /// Treats the head node's children as the caption labels in column order, so child i gets
    /// caption i.
    /// </summary>
    void Set5Labs()
    {
        Transform trans = Trans[head].transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            UILabel lab = trans.GetChild(i).GetComponent<UILabel>();
            lab.text = txt45Labels[i];
        }
    }

    public void DrawPart(FightUnit sortedUnits, List<SoldierRecord> totalRecord)
    {
        Set5Labs();

        UITransContainer mmap = Trans;
        mmap[unitName].text = sortedUnits.name;
        
        if (sortedUnits == null || totalRecord == null || totalRecord.Count == 0) return;

        // Sorts the unit's list in place, higher Lv first and then ascending SortType. A pair
        // where either table row is missing compares equal. Example: Lv 5 against Lv 3 returns 3 -
        // 5 = -2, so the Lv 5 entry comes first.
        sortedUnits.soldier_record.Sort(delegate (SoldierRecordRate a, SoldierRecordRate b)
        {
            SoldierPB left = TableDataMgr.GetTable<SoldierTable>().GetData(a.cfg_id);
            SoldierPB right = TableDataMgr.GetTable<SoldierTable>().GetData(b.cfg_id);
            if(left == null || right == null) return 0;
            if(left.Lv != right.Lv)
                return right.Lv - left.Lv;
            else
                return left.SortType - right.SortType;
        });

        for (int i = 0; i < sortedUnits.soldier_record.Count; i++)
        {
            GameObject go = GameObject.Instantiate(mmap[item].gameObject);
            ComUtil.AttachIdentity(mmap[itemGrid].transform, go.transform);
            go.SetActive(true);
            MailFightDetailSoldierPart unit = go.GetComponent<MailFightDetailSoldierPart>();
            unit.DrawPart(sortedUnits.soldier_record[i], totalRecord);
        }

        mmap[itemGrid].grid.Reposition();
        UpdateWrapWidget();
    }

    void UpdateWrapWidget()
    {
        // The bounds cover every widget under this transform. The int cast truncates, so a height
        // of 120.7 becomes 120.
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
        wrap.width = (int)b.size.x;
        wrap.height = (int)b.size.y;
    }
}
