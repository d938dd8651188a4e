/*
 * Builds a table of slider rows, one per resource, through which the player picks how much to
 * send. Rows are reused by resource-type name, and newly needed rows are cloned from a hidden
 * prefab child. InitData shows every resource but disables the types the receiver does not accept.
 * Each row is handed cbResValueChanged, so every slider change reaches one subscriber along with
 * the type and the chosen amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourcesScrollWindow : UIBase 
{
    private const string table = "table";
    private SliderResAssistItem prefabItem;

    /// <summary>
    /// Copied into each row during InitData. Setting it after InitData has no effect on the rows
    /// until InitData runs again.
    /// </summary>
    public Callback<string,int> cbResValueChanged = null;

    protected override void OnInit()
    {
        Trans.Init(new string[] { table });

        prefabItem = transform.Find("SliderResAssistItem").GetComponent<SliderResAssistItem>();
        if (null == prefabItem)
        {
            Debuger.LogError("ResourcesScrollWindow OnInit failed to find SliderResAssistItem component!");
            return;
        }
    }

    public void DisableAllItems()
    {
        for (int i = 0; i < Trans[table].transform.childCount; i++)
        {
            Trans[table].transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Re-lays the table after rows change order or visibility.
    /// </summary>
    private void Repostion()
    {
        Trans[table].table.Reposition();
    }

    private SliderResAssistItem GetItem(string name)
    {
        Transform item = Trans[table].transform.Find(name);
        if (null != item)
        {
            item.gameObject.SetActive(true);
            return item.GetComponent<SliderResAssistItem>();
        }

        // no cached items found
        SliderResAssistItem resAssistItem = GameObject.Instantiate<SliderResAssistItem>(prefabItem);
        if(null == resAssistItem)
        {
            return null;
        }
        resAssistItem.name = name;
        resAssistItem.gameObject.SetActive(true);
        ComUtil.AttachIdentity(Trans[table].transform, resAssistItem.transform);

        return resAssistItem.GetComponent<SliderResAssistItem>();
    }

    public void InitData(List<ResourceAssistVO> resources, List<int> receiverAcceptResTypes)
    {
        // A null or empty list returns without hiding the current rows.
        if (null == resources || resources.Count == 0)
        {
            return;
        }

        DisableAllItems();
        for (int i = 0; i < resources.Count; i++)
        {
            ResourceAssistVO resource = resources[i];
            // The row is fetched, or created, before the type is parsed. On a parse failure, a row
            // can be left active with its old data.
            SliderResAssistItem item = GetItem(resource.resType);

            bool resTypeAvailable = false;
            if (receiverAcceptResTypes != null)
            {
                int resType = -1;
                // Types are strings here, but the accept list holds ints, so the lookup goes
                // through int.TryParse.
                if (false == int.TryParse(resource.resType, out resType))
                {
                    Debuger.LogError(string.Format("ResourcesScrollWindow InitData failed to parse resType:{0} to int32", resource.resType));
                    return;
                }
                resTypeAvailable = receiverAcceptResTypes.Contains(resType);
            }
            else
            {
                Debuger.LogError("ResourcesScrollWindow InitData receiverAcceptResTypes is null!");
                return;
            }

            // Unlike the receiver window, every resource keeps its list index, so unaccepted rows
            // stay in place and are masked rather than skipped.
            item.transform.SetSiblingIndex(i);
            item.cbValueChanged = cbResValueChanged;
            // SetInfo resets the row's selection to zero, so calling InitData again clears any
            // earlier picks.
            item.SetInfo(resource.icon, resource.ownQuantity, resource.resType, resTypeAvailable);
        }

        Repostion();
    }
}
