/*
 * Lists building unlocks in a popup. OnInit binds the child paths and sets the localized title.
 * InitView clones the template row once per entry and keys each row view by its dictionary key.
 * UpdateView refreshes one row, found by the VO's ItemID, so those keys must equal ItemID values.
 * OnPreClose drops the row references.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 建筑解锁界面
/// </summary>
public class UnLockBuildPopup : UIPopup
{
    private const string TitleLabel = "Title/Label";
    private const string ScrollGrid = "ScrollView/Grid";
    private const string UnLockItem = "ScrollView/Grid/Item";

    /// <summary>
    /// Row views keyed by the keys passed to InitView.
    /// </summary>
    private Dictionary<int,UnLockBuildItem> _itemDict = new Dictionary<int, UnLockBuildItem>();

    #region Override
    protected override void OnInit()
    {
        Trans.Init(TitleLabel, ScrollGrid, UnLockItem);
        Trans[TitleLabel].text = UIUtil.XLAT("BuildUnLock", false, false);
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        // Only clears references; the row objects are left in place.
        _itemDict.Clear();
        Broadcast(PreClose);
    }

    #endregion

    /// <summary>
    /// Adds one row per entry after removing the rows of an earlier call, so a second call on an
    /// open popup replaces its rows.
    /// </summary>
    public void InitView(Dictionary<int, UnLockBuildVO> dict)
    {
        foreach (UnLockBuildItem oldItem in _itemDict.Values)
        {
            DestroyImmediate(oldItem.gameObject);
        }
        _itemDict.Clear();
        foreach (KeyValuePair<int, UnLockBuildVO> kv in dict)
        {
            // The template row is cloned, never filled itself.
            GameObject item = Instantiate(Trans[UnLockItem].gameObject);
            ComUtil.AttachIdentity(Trans[ScrollGrid].transform, item.transform);
            item.SetActive(true);
            UnLockBuildItem _itemView = ComUtil.GetSafeComponent<UnLockBuildItem>(item);
            _itemView.InitView(kv.Value);
            _itemDict.Add(kv.Key, _itemView);

        }
        Trans[ScrollGrid].grid.Reposition();
    }

    public void UpdateView(UnLockBuildVO vo)
    {
        // A VO whose ItemID has no row is ignored.
        if (_itemDict.TryGetValue(vo.ItemID, out UnLockBuildItem item))
        {
            item.InitView(vo);
        }
    }
}
