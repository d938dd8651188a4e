/*
 * Shows the fight summary table that compares both sides. A header names which side attacked and
 * which defended, and below it five cloned rows give the total, losses, wounded, survived and trap
 * losses. Each row holds a localized caption between the left side's and the right side's
 * formatted numbers. OnInit localizes the attack and defend captions and wraps them in colour
 * BBCode once, so DrawPart only chooses their sides. Afterwards the grid is laid out and the
 * wrapper widget is sized to fit.
 */
using UnityEngine;

using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class MailFightTotalWave : FindNoder
{
    const string leftLab = "leftLab";
    const string rightLab = "rightLab";
    const string itemPrefab = "waveItem";
    const string grid = "grid";

    UIWidget wrap = null;
    string atkTxt = string.Empty;
    string defTxt = string.Empty;

    protected override void OnInit()
    {
        Trans.Init(leftLab, rightLab, itemPrefab);
        atkTxt = UIUtil.GetColorBBCodeString(UIUtil.XLAT("Attack", true, true), "[8c3232]");
        defTxt = UIUtil.GetColorBBCodeString(UIUtil.XLAT("Defend", true, true), "[144c7a]");
        wrap = ComUtil.GetSafeComponent<UIWidget>(gameObject);
        wrap.pivot = UIWidget.Pivot.Top;
    }

    public void DrawPart(MailFightReportWnd2.LRInfos lr)
    {
        UITransContainer mmap = Trans;

        // When AttackLeft is true the attack caption goes over the left column; otherwise the left
        // column is labelled as the defender.
        if (lr.AttackLeft)
        {
            mmap[leftLab].text = atkTxt;
            mmap[rightLab].text = defTxt;
        }
        else
        {
            mmap[leftLab].text = defTxt;
            mmap[rightLab].text = atkTxt;
        }

        // The row order is fixed by the index: 0 total, 1 losses, 2 wounded, 3 survived, 4 trap
        // losses.
        for (int i = 0; i < 5; i++)
        {
            GameObject go = GameObject.Instantiate(mmap[itemPrefab].gameObject);
            ComUtil.AttachIdentity(mmap[grid].transform, go.transform);
            go.SetActive(true);
            // Each row template needs children named left, center and right.
            UILabel leftNum = go.transform.Find("left").GetComponent<UILabel>();
            UILabel label = go.transform.Find("center").GetComponent<UILabel>();
            UILabel rightNum = go.transform.Find("right").GetComponent<UILabel>();
            if (i == 0)
            {
                label.text = UIUtil.XLAT("Total", false, false);
                // The total adds the lost, harmed and alive counts but not trap losses. Example:
                // 100 lost, 20 harmed and 380 alive give 500.
                leftNum.text = DataUtil.NumberFormat(lr.left.losted + lr.left.harm + lr.left.alive);
                rightNum.text = DataUtil.NumberFormat(lr.right.losted + lr.right.harm + lr.right.alive);
            }
            else if (i == 1)
            {
                label.text = UIUtil.XLAT("Losses", false, false);
                leftNum.text = DataUtil.NumberFormat(lr.left.losted);
                rightNum.text = DataUtil.NumberFormat(lr.right.losted);
            }
            else if (i == 2)
            {
                label.text = UIUtil.XLAT("Wounded", false, false);
                leftNum.text = DataUtil.NumberFormat(lr.left.harm);
                rightNum.text = DataUtil.NumberFormat(lr.right.harm);
            }
            else if (i == 3)
            {
                label.text = UIUtil.XLAT("Survived", false, false);
                leftNum.text = DataUtil.NumberFormat(lr.left.alive);
                rightNum.text = DataUtil.NumberFormat(lr.right.alive);
            }
            else if (i == 4)
            {
                label.text = UIUtil.XLAT("TrapLoss", false, false);
                leftNum.text = DataUtil.NumberFormat(lr.left.trap_losted);
                rightNum.text = DataUtil.NumberFormat(lr.right.trap_losted);
            }
        }

        mmap[grid].grid.Reposition();
        UpdateWrapWidget();
    }

    void UpdateWrapWidget()
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
        wrap.width = (int)b.size.x;
        wrap.height = (int)b.size.y;
    }
}
