/*
 * Fills one soldier row of a fight detail mail with the soldier type's icon, localized name and
 * level from the soldier table, and with four counts from the matching entry in the shared record
 * list. Each count is scaled by the row's factor and rounded up. OnInit must run first, because it
 * registers the node paths and caches the value labels.
 */
using System.Collections.Generic;
using UnityEngine;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailFightDetailSoldierPart : FindNoder
{
    const string icon = "frame/icon";
    const string Name = "frame/name";
    const string lv = "frame/lv";
    const string gridLab = "gridLab";

    /// <summary>
    /// OnInit fills this from gridLab's children in child order, and DrawPart writes indices 0 to 3
    /// as the kill, dead, hurt and alive counts.
    /// </summary>
    UILabel[] dataLab = new UILabel[4];

    protected override void OnInit()
    {
        Trans.Init(icon, Name, lv, gridLab);

        Transform gridTrans = Trans[gridLab].transform;
        for(int i = 0; i < gridTrans.childCount; i++)
        {
            dataLab[i] = gridTrans.GetChild(i).GetComponent<UILabel>();
        }
    }

    protected override void OnDestroy()
    {
        dataLab = null;
    }

    public void DrawPart(SoldierRecordRate data, List<SoldierRecord> totalRecord)
    {
        int id = data.cfg_id;
        SoldierPB soldierCfg = TableDataMgr.GetTable<SoldierTable>().GetData(id);
        if (soldierCfg == null)
        {
            Debuger.LogError("士兵表 id 配置错误---->" + id);
            return;
        }

        Trans[icon].sprite.spriteName = soldierCfg.Icon;
        Trans[Name].text = UIUtil.XLAT(soldierCfg.Name,false,false);
        Trans[lv].text = soldierCfg.Lv.ToString();

        //---------- set data -------------
        SoldierRecord record = null;
        // Only the first record whose cfg_id matches is used. With no match, the error is logged
        // and the four value labels keep their old text.
        for (int i = 0; i < totalRecord.Count; i++)
        {
            if (totalRecord[i].cfg_id == data.cfg_id)
            {
                record = totalRecord[i];
                break;
            }
        }
        if (record == null)
        {
            Debuger.LogError("record not find !!! cfg_id-------->" + data.cfg_id);
            return;
        }

        // Example: kill_num 10 with factor 0.25 gives 2.5, which is shown as 3.
        dataLab[0].text = Mathf.CeilToInt(record.kill_num * data.factor).ToString();
        dataLab[1].text = Mathf.CeilToInt(record.dead_num * data.factor).ToString();
        dataLab[2].text = Mathf.CeilToInt(record.hurt_num * data.factor).ToString();
        dataLab[3].text = Mathf.CeilToInt(record.alive_num * data.factor).ToString();
    }
}
