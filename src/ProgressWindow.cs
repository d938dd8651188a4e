/*
 * Keeps one ProgressItem clone per building, keyed by position ID. InitView refreshes an existing
 * bar or clones the template, and HideView destroys a bar and forgets it.
 */
using UnityEngine;
using System.Collections.Generic;


public class ProgressWindow : UIBase
{
    #region UI

    private const string ProgressItem = "Item";

    #endregion

    /// <summary>
    /// At most one bar per position ID; entries are removed only by HideView.
    /// </summary>
    private Dictionary<int, GameObject> itemDic = new Dictionary<int, GameObject>();

    protected override void OnInit()
    {
        Trans.Init(ProgressItem);
    }
    

    public void InitView(CityEntityVO vo)
    {
        GameObject itemView;
        if (itemDic.TryGetValue(vo.PositionID, out itemView))
        {
            UpdateItemView(itemView, vo);
        }
        else
        {
            GameObject itemObj = InitItemView(vo);
            // Added only after TryGetValue misses, so the key is never duplicated.
            itemDic.Add(vo.PositionID, itemObj);
        }
    }

    public void HideView(CityEntityVO vo)
    {
        GameObject itemObj;
        if (itemDic.TryGetValue(vo.PositionID, out itemObj))
        {
            // Destroyed and removed together, so a later InitView for the same ID creates a fresh
            // bar.
            Destroy(itemObj);
            itemDic.Remove(vo.PositionID);
        }
    }

    private GameObject InitItemView(CityEntityVO vo)
    {
        // Cloned from the template item, reparented under this window at unit scale, and
        // activated.
        GameObject itemObj = Instantiate(Trans[ProgressItem].gameObject);
        itemObj.transform.parent = transform;
        itemObj.transform.localScale = Vector3.one;
        itemObj.SetActive(true);

        ProgressItem itemView = ComUtil.GetSafeComponent<ProgressItem>(itemObj);
        itemView.InitView(vo);

        return itemObj;
    }

    private void UpdateItemView(GameObject itemObj, CityEntityVO vo)
    {
        ProgressItem itemView = ComUtil.GetSafeComponent<ProgressItem>(itemObj);
        itemView.InitView(vo);
    }
}
