/*
 * Shows what a BuildingDetailBuilder carries and turns each button click into a broadcast that the
 * listening mediator routes to the builder's callbacks. Trans.Init must run before any lookup.
 * Builder must be set before InitWindow, which reads it with no null check. InitWindow can run
 * again on the same window.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Common building detail window: title, level, description and one row per builder line. The
/// remove button stands for the builder's detailType and is hidden when that is Null.
/// </summary>
public class BuildingDetailWindow : UIFullScreen
{
    #region ui路径
    const string back_btn = "Top/BackButton";
    const string close_btn = "Top/CloseButton";
    const string name_lbl = "Top/NameLabel";
    const string level_lbl = "Level/Label";
    const string desc_lbl = "Desc/Label";
    const string grid = "Description/DescriptionScroll/DescriptionGrid";
    const string item = "Description/DescriptionScroll/DescriptionGrid/DescriptionItem";
    const string more_info_btn = "MoreInfoButton";
    const string remove_btn = "RemoveButton";
    const string remove_lbl = "RemoveButton/Label";
    #endregion
    public const string msg_back = "BackBtnClick";
    public const string msg_more_info = "MoreInfoBtnClick";
    public const string msg_remove = "RemoveBtnClick";

    BuildingDetailBuilder m_builder;
    public BuildingDetailBuilder Builder
    {
        get
        {
            return m_builder;
        }
        set
        {
            m_builder = value;
        }
    }

    List<GameObject> itemList = new List<GameObject>();

    protected override void OnInit()
    {
        Trans.Init(back_btn, close_btn, name_lbl, level_lbl, desc_lbl, grid, item, more_info_btn, remove_btn, remove_lbl);
        // The template row stays hidden and is only a source for clones, so it never shows as a
        // line itself.
        Trans[item].activeSelf = false;

        // Back and close both go through the builder's back callback, which also returns the
        // camera from the building.
        Trans[back_btn].onClick = OnBackBtnClick;
        Trans[close_btn].onClick = OnCloseBtnClick;
        Trans[more_info_btn].onClick = OnMoreInfoBtnClick;
        Trans[remove_btn].onClick = OnRemoveBtnClick;
    }

    public override void OnBackBtnClick()
    {
        Broadcast(msg_back);
    }

    public override void OnCloseBtnClick()
    {
        Broadcast(msg_back);
    }

    void OnMoreInfoBtnClick()
    {
        Broadcast(msg_more_info);
    }

    void OnRemoveBtnClick()
    {
        Broadcast(msg_remove);
    }

    /// <summary>
    /// Broadcasting PreClose lets the mediator drop its listeners and its View reference, so the
    /// next show message builds a new window.
    /// </summary>
    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void InitWindow()
    {
        Trans[name_lbl].text = m_builder.StrTitle;
        Trans[level_lbl].text = m_builder.StrLevel;
        Trans[desc_lbl].text = m_builder.StrDesc;
        InitItems();
        InitRemoveButton();
    }

    void InitItems()
    {
        // Rows from an earlier InitWindow are destroyed first. Without this, each refresh with a
        // new builder would keep the old lines beside the new ones.
        for (int i = 0; i < itemList.Count; i++)
        {
            Destroy(itemList[i]);
        }
        itemList.Clear();

        List<string> lines = m_builder.ListItem;
        for (int i = 0; i < lines.Count; i++)
        {
            GameObject obj = Instantiate(Trans[item].gameObject);
            ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
            obj.SetActive(true);
            ComUtil.GetSafeComponent<DescriptionItem>(obj).InitView(lines[i]);
            itemList.Add(obj);
        }
        // Reposition runs once, after all clones are added. An empty ListItem leaves the grid with
        // no rows.
        Trans[grid].grid.Reposition();
    }

    void InitRemoveButton()
    {
        // The same msg_remove is broadcast for all three shown cases, so what a click does rests
        // on the builder's RemoveCallbackFunc. CancelRemove and CancleUpgrade share the Cancel
        // label. Every other value, Construct and Upgrade included, hides the button.
        switch (m_builder.detailType)
        {
            case BuildOperationType.Remove:
                Trans[remove_btn].activeSelf = true;
                Trans[remove_lbl].text = UIUtil.XLAT("Remove", true, true);
                break;
            case BuildOperationType.CancelRemove:
            case BuildOperationType.CancleUpgrade:
                Trans[remove_btn].activeSelf = true;
                Trans[remove_lbl].text = UIUtil.XLAT("Cancel", true, true);
                break;
            default:
                Trans[remove_btn].activeSelf = false;
                break;
        }
    }
}
