/*
 * Shows the expanded detail block for one troop: an optional pet (lion) row above a grid of
 * soldier rows, with the background sprite sized to fit. RefreshView reads the troop from
 * SoldierDataMgr and returns early if that player id is already shown. Otherwise it refreshes the
 * lion row, reuses or clones soldier rows, and lays out the grid and then the table. Only after
 * that does it measure the table to set the background height. Soldier rows are pooled in itemLst,
 * and surplus rows are hidden rather than destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class DetailItem : MapItemBase
{
    private const string item_lion = "table/itemLion";
    private const string table = "table";
    private const string item_soldier = @"table/grid/itemSoldier";
    private const string grid = "table/grid";
    private const string except_name = "avatarSpr";

    private LionItem _lionItem;
    /// <summary>
    /// Lazily finds the LionItem under table/itemLion, so Trans must already exist, which means
    /// InitBase has run before first use.
    /// </summary>
    private LionItem lionItem
    {
        get
        {
            if (null == _lionItem)
            {
                _lionItem = Trans[item_lion].GetComponent<LionItem>();
            }
            return _lionItem;
        }
    }

    /// <summary>
    /// Player id of the troop last drawn; it starts at 0, so a first call for id 0 returns without
    /// drawing anything.
    /// </summary>
    private int lastID;
    private List<SoldierItem> itemLst = new List<SoldierItem>();

    public void Init()
    {
        InitBase();
    }

    public void RefreshView(int id)
    {
        InitBase();
        TroopInfo Info = SoldierDataMgr.Instance.GetData(id);

        // Because of this check the same troop is not redrawn, so new soldier data for an
        // unchanged id stays unseen.
        if (Info.pinfo.id == lastID)
        {
            return;
        }
        lastID = Info.pinfo.id;

        // Order matters: rows are filled first, then laid out, and only then is the table measured
        // for the background.
        RefreshLionItem(Info.petinfo, Info.pinfo.id);
        RefreshSoldierItem(Info.pinfo.id);
        Reposition();
        AdaptBgSpriteWH();
    }

    private void RefreshLionItem(PetInfo petInfo, int id)
    {
        if (petInfo != null)
        {
            lionItem.InitTrans();
            lionItem.RefreshView(id, petInfo);
            lionItem.gameObject.SetActive(true);
        }
        else
        {
            lionItem.gameObject.SetActive(false);
        }
    }

    private void RefreshSoldierItem(int id)
    {
        // Cnt is read before the loop, so clones added below do not count as reusable. With 3
        // pooled rows and 5 soldiers, rows 0-2 are reused and 3-4 are cloned; with 5 pooled rows
        // and 2 soldiers, rows 2-4 are hidden.
        int Cnt = itemLst.Count;
        TroopInfo Info = SoldierDataMgr.Instance.GetData(id);
        for (int i = 0; i < Info.soldiers.Count; i++)
        {
            if (i + 1 <= Cnt)
            {
                SoldierItem item = itemLst[i];
                item.gameObject.SetActive(true);
                item.Refresh(Info.soldiers[i]);
            }
            else
            {
                SoldierInfo soldierInfo = Info.soldiers[i];
                // Clones the template row that lives inside grid; AttachIdentity then parents the
                // clone under grid.
                GameObject itemGo = GameObject.Instantiate(Trans[item_soldier].gameObject);
                itemGo.SetActive(true);
                ComUtil.AttachIdentity(Trans[grid].transform, itemGo.transform);
                SoldierItem item = itemGo.GetComponent<SoldierItem>();
                item.Refresh(soldierInfo);
                itemLst.Add(item);
            }
        }

        if (Cnt > Info.soldiers.Count)
        {
            // Walks back from the last pooled row down to the first unused index, hiding each one.
            for (int i = Cnt - 1; i >= Info.soldiers.Count; i-- )
            {
                itemLst[i].gameObject.SetActive(false);
            }
        }
    }

    private void Reposition()
    {
        // Uses the same name that AdaptBgSpriteWH passes to the bounds calculation.
        Trans[table].table.ExceptName = except_name;
        // Grid goes first so the table lays out using the grid's final size.
        Trans[grid].grid.Reposition();
        Trans[table].table.Reposition();
    }

    private void AdaptBgSpriteWH()
    {
        var boundsTable = NGUIMath.CalculateRelativeWidgetBounds(Trans[table].transform, false, except_name);
        var trans = Trans.Root;
        UISprite bg = trans.sprite;
        bg.width = 706;
        // Width is fixed and height follows the table plus 8; a table 300.4 high gives 308.
        bg.height = Mathf.RoundToInt(boundsTable.size.y + 8f);
    }
}
