/*
 * Shows the player's own resources as a list of rows, one per resource, inside a "table"
 * container, and reuses rows from one call to the next. OnInit registers the table and finds a
 * hidden row prefab among this window's children. GetItem finds an existing row by resource-type
 * name and turns it back on, or clones the prefab and attaches it under the table. InitData hides
 * every row, shows and orders the ones in the list, then lays the table out again. The protected
 * helpers are shared with the receiver subclass.
 */
using UnityEngine;
using System.Collections.Generic;

public class OwnResourcesScrollWindow : UIBase 
{
    private const string table = "table";
    private ResAssistItem prefabItem;

    protected override void OnInit()
    {
        // Trans[table] only resolves after this registration, so OnInit must run before any other
        // method here.
        Trans.Init(new string[] { table });

        prefabItem = transform.Find("ResAssistItem").GetComponent<ResAssistItem>();
        if (null == prefabItem)
        {
            Debuger.LogError("OwnResourcesScrollWindow OnInit failed to find ResAssistItem component!");
            return;
        }
    }

    /// <summary>
    /// Rows are hidden, not destroyed, so a later GetItem can find and reuse them by name. Rows
    /// absent from the next list stay hidden.
    /// </summary>
    protected void DisableAllItems()
    {
        for (int i = 0; i < Trans[table].transform.childCount; i++)
        {
            Trans[table].transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    protected void Repostion()
    {
        Trans[table].table.Reposition();
    }

    /// <summary>
    /// Rows are keyed by name, so each resource type gets at most one row. If a type appears twice
    /// in a list, the same row is reused and moved.
    /// </summary>
    protected ResAssistItem GetItem(string name)
    {
        Transform item = Trans[table].transform.Find(name);
        if (null != item)
        {
            item.gameObject.SetActive(true);
            return item.GetComponent<ResAssistItem>();
        }

        // no cached item
        ResAssistItem resAssistItem = GameObject.Instantiate<ResAssistItem>(prefabItem);
        if(resAssistItem == null)
        {
            Debuger.LogError(string.Format("OwnResourcesScrollWindow GetItem:{0} GameObject.Instantiate(prefabItem) returned null!", name));
            return null;
        }
        // Naming the clone after the type is what lets the Find above reuse it later.
        resAssistItem.name = name;
        resAssistItem.gameObject.SetActive(true);

        ComUtil.AttachIdentity(Trans[table].transform, resAssistItem.transform);
        ResAssistItem ret = resAssistItem.GetComponent<ResAssistItem>();

        return ret;
    }

    public void InitData(List<ResourceAssistVO> resources)
    {
        // An empty or null list returns before DisableAllItems, so the rows already shown stay as
        // they were.
        if (null == resources || resources.Count == 0)
        {
            return;
        }

        DisableAllItems();
        for (int i = 0; i < resources.Count; i++ )
        {
            ResourceAssistVO resource = resources[i];
            ResAssistItem resItem = GetItem(resource.resType);

            // Sibling order follows list order. For example, the third resource becomes child
            // index 2, and Repostion then lays the rows out in that order.
            resItem.transform.SetSiblingIndex(i);
            resItem.InitInfo(resource.icon, resource.ownQuantity);
        }

        Repostion();
    }
}
