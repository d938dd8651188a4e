/*
 * Builds one side's block of a fight detail mail: a header showing attack or defend, then one
 * cloned unit part per fighting unit, stacked in a table. Each unit part draws its own soldier
 * rows from the side's shared soldier record list, which is passed down unchanged. After drawing,
 * the block's wrapper widget is resized to the bounds of its contents so that a parent layout can
 * stack it. OnInit must run before SetResult or DrawPart.
 */
using UnityEngine;
using System.Collections.Generic;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailFightDetailTeamPart : FindNoder
{
    public string atkTxt ;
    public string defTxt ;

	public string defIcon ;
	public string atkIcon ;

    const string head = "head";
    const string teamLab = "head/teamLab";
    const string teamSpr = "head/teamSpr";
    const string table = "table";
    const string unitPart = "MailFightDetailUnitPart";

    UIWidget wrap = null;

    protected override void OnInit()
    {
        Trans.Init(head, table, unitPart);
        wrap = ComUtil.GetSafeComponent<UIWidget>(gameObject);
        wrap.pivot = UIWidget.Pivot.Top;

        atkTxt = UIUtil.XLAT("Attack", false, false);
        defTxt = UIUtil.XLAT("Defend", false, false);

		defIcon = "item_defense";
        atkIcon = "item_attack";
    }

    public void SetResult(bool bAtk)
    {
        UITransContainer mmap = Trans;
        if (bAtk)
        {
            mmap[teamLab].text = atkTxt;
            mmap[teamSpr].spriteName = atkIcon;
        }
        else
        {
            mmap[teamLab].text = defTxt;
            mmap[teamSpr].spriteName = defIcon;
        }
    }

    public void DrawPart(MailFighterInfo info)
    {
        if(info == null) return;

        List<SoldierRecord> totalRecord = info.soldier_record;
        List<FightUnit> sortedUnits = info.units;

        // Sorts info.units in place. Units whose pid equals info.id come first, and the rest are
        // ordered by fewer soldier records. Example with info.id 7: pid 3 with 2 records, pid 7
        // with 5 and pid 9 with 1 end up in the order 7, 9, 3.
        sortedUnits.Sort(delegate(FightUnit a, FightUnit b){
            if(a.pid == info.id && b.pid != info.id) return -1;
            if(b.pid == info.id && a.pid != info.id) return 1;
            return a.soldier_record.Count - b.soldier_record.Count;
        });


        for (int i = 0; i < sortedUnits.Count; i++)
        {
            GameObject go = GameObject.Instantiate(Trans[unitPart].gameObject);
            ComUtil.AttachIdentity(Trans[table].transform, go.transform);
            go.SetActive(true);
            MailFightDetailUnitPart unit = go.GetComponent<MailFightDetailUnitPart>();
            unit.DrawPart(sortedUnits[i], totalRecord);
        }

        Trans[table].table.Reposition();
        UpdateWrapWidget();
    }

    void UpdateWrapWidget()
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
        wrap.width = (int)b.size.x;
        wrap.height = (int)b.size.y;
    }
}
