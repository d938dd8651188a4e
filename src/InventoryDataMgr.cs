/*
 * Caches the player's inventory items as ItemBase objects, built from server item data filtered to
 * the inventory position, and serves them in fixed-width rows for a bag grid. UpdateItem rebuilds
 * the cache when a change touches an inventory item, then notifies listeners with an INVENTORY
 * push.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class InventoryDataMgr : Singleton<InventoryDataMgr>
{
    private List<ItemBase> allInventories = new List<ItemBase>();

    public void GetAllInventories()
    {
        allInventories.Clear();
        List<ItemsField> inventoryItems = ServerDataMgr.Instance.GetItemsByPosType((int)ItemPosType.Inventory);
        for (int i = 0; i<inventoryItems.Count;i++)
        {
            ItemsField curItem = inventoryItems[i];
            ItemBase itemBase = new ItemBase(curItem, ItemType.inventoryItem);

            allInventories.Add(itemBase);
        }
    }

    public int TotalCount
    {
        get { return this.allInventories.Count; }
    }

    public List<ItemBase> GetBlockData(int index, int BagViewCol)
    {
        List<ItemBase> blocData = new List<ItemBase>();

        List<ItemBase> allInfo =  this.allInventories;

        var currentCount = allInfo.Count;

        for (int col = 0; col < BagViewCol; col++)
        {
            // The index is 1-based. With 5 columns and 7 items, row 2 reads slots 5 and 6 and pads
            // the remaining three with null, so every row has exactly BagViewCol entries.
            int i = (index - 1) * BagViewCol + col;
            if (i < currentCount)
            {
                blocData.Add(allInfo[i]);
            }
            else
            {
                blocData.Add(null);
            }
        }
        return blocData;
    }

    public void UpdateItem(List<ItemsField> list)
    {
        // One inventory item in the list is enough to rebuild the whole cache and send a single
        // notification. Items missing from ItemTable are skipped, and an empty list does nothing.
        foreach (ItemsField tmp in list)
        {
            ItemPB itemPb = TableDataMgr.GetTable<ItemTable>().GetData(tmp.item_id);
            
            if (itemPb == null)
	        {
                continue;
	        }

            if (itemPb.PosType == (uint)ItemPosType.Inventory)
            {
                GetAllInventories();
                AppFacade.Instance.SendNotification("EQUIPS_BAG_PUSH_UPDATED", WIN_TYPE.INVENTORY);
                break;
            }
        }
    }
}
