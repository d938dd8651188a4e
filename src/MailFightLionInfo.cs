/*
 * Shows the lion entry of a fight mail: its icon comes from the lion character table, and its
 * name, level as "LV:n" and power come from the pet data. A null pet hides the whole part.
 */
using UnityEngine;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailFightLionInfo : FindNoder
{
    const string icon = "icon";
    const string nameLab = "name";
    const string powerAdd = "power";
    const string lv = "lv";

    protected override void OnInit()
    {
        Trans.Init(icon, nameLab, powerAdd, lv);
    }

    public void DrawPart(PetInfo petinfo)
    {
        if (petinfo == null) 
        {
            gameObject.SetActive(false);
            return;
        }

        int id = petinfo.character_cfg_id;
        LionCharacterPB lionInfo = TableDataMgr.GetTable<LionCharacterTable>().GetData(id);
        // An unknown character id returns early and leaves the part's previous contents in place.
        if (lionInfo == null) return;

        UITransContainer mmap = Trans;
        mmap[icon].spriteName = lionInfo.Icon;
        mmap[nameLab].text = petinfo.name;
        mmap[lv].text = string.Format("LV:{0}", petinfo.lv);
        mmap[powerAdd].text = petinfo.power.ToString();
    }

}
