/*
 * Shows the lion attached to a gathering mail: its icon from the lion character table, its name,
 * its level as "Lv:n", and two bonus labels filled from the pet's attributes. A null pet only logs
 * an error and leaves the part unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailGatherLionInfo : FindNoder
{
    const string icon = "icon";
    const string nameLab = "name";
    const string lv = "lv";
    const string speedUp = "speedUp";
    const string weightUp = "weightUp";

    protected override void OnInit()
    {
        Trans.Init(icon, nameLab,lv,speedUp,weightUp);
    }

    public void DrawPart(PetInfo info)
    {
        if(info == null)
        {
            Debuger.LogError("lion info null");
            return ;
        }

        int id = info.character_cfg_id;
        LionCharacterPB lionInfo = TableDataMgr.GetTable<LionCharacterTable>().GetData(id);
        if (lionInfo == null) return;

        UITransContainer mmap = Trans;
        mmap[icon].spriteName = lionInfo.Icon;
        mmap[nameLab].text = info.name;
        mmap[lv].text = "Lv:"+info.lv.ToString();
        GetGatherAdd(info);
    }

    void GetGatherAdd(PetInfo info)
    {
        List<AttrKV> list = info.attrs;

        Debuger.LogError("attr Length--->" + list.Count);

        for (int i = 0; i < list.Count; i++)
        {
            // Attributes that are missing from the table are skipped.
            AttributePB data = TableDataMgr.GetTable<AttributeTable>().GetData(list[i].id);
            if (data == null) continue;
            
            // Attribute ID 20013 writes the weight label, and every other known attribute writes
            // the speed label. If several attributes hit the same label, the last one in the list
            // wins.
            if(data.ID == 20013)
            {
                Trans[weightUp].text = UIUtil.XLAT("Weight addition",false,false) + list[i].value;
            }
            else
            {
                Trans[speedUp].text = UIUtil.XLAT("Gather speed addition",false,false) + list[i].value;
            }
        }
    }
}
