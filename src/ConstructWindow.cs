using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Table;

/// <summary>
/// Full-screen list of the buildings a plot can take; one row per BuildTable row, cloned from the
/// grid's template item. Clicking a row broadcasts its build type.
/// </summary>
public class ConstructWindow : UIFullScreen
{
    #region CONST
    private const string CloseButton = "Top/CloseButton";
    private const string NameLabel = "Top/NameLabel";
    private const string BuildGrid = "Build/BuildScroll/BuildGrid";
    private const string BuildItem = "Build/BuildScroll/BuildGrid/BuildItem";

    private const string ItemName = "NameLabel";
    private const string ItemDesc = "DescLabel";
    private const string ItemSelected = "Selected";

    public const string ConstructSelect = "ConstructSelect";
    #endregion

    private List<GameObject> itemList = new List<GameObject>();

    /// <summary>
    /// Sent with PreClose: false when the window is left for the construct page, true when it is
    /// closed outright.
    /// </summary>
    bool _isClose = true;

    protected override void OnInit()
    {
        Trans.Init(CloseButton, NameLabel, BuildGrid, BuildItem);
        Trans[CloseButton].onClick = OnCloseBtnClick;
        Trans[BuildItem].activeSelf = false;
        SetTitleName(NameLabel, "BuildConstruct");
    }

    public override void OnPreClose()
    {
        this.Broadcast(PreClose, _isClose);
    }

    public override void OnCloseBtnClick()
    {
        _isClose = true;
        base.OnCloseBtnClick();
    }

    /// <summary>
    /// Closes the window without counting as a close, for going on to the construct page.
    /// </summary>
    public void Leave()
    {
        _isClose = false;
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }

    /// <summary>
    /// Rebuilds the rows; the row of selectType, if any, shows its selected mark.
    /// </summary>
    public void InitView(List<BuildPB> builds, BuildType selectType)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            Destroy(itemList[i]);
        }
        itemList.Clear();

        for (int i = 0; i < builds.Count; i++)
        {
            GameObject item = Instantiate(Trans[BuildItem].gameObject);
            ComUtil.AttachIdentity(Trans[BuildGrid].transform, item.transform);
            item.SetActive(true);
            new UITransform(item.transform.Find(ItemName)).text = UIUtil.XLAT(builds[i].Name);
            new UITransform(item.transform.Find(ItemDesc)).text = UIUtil.XLAT(builds[i].Txt);
            new UITransform(item.transform.Find(ItemSelected)).activeSelf = builds[i].ID == (int)selectType;
            new UITransform(item.transform).AddClickEx(OnItemClick, builds[i].ID);
            itemList.Add(item);
        }
        Trans[BuildGrid].grid.Reposition();
    }

    void OnItemClick(GameObject go, int buildType)
    {
        this.Broadcast(ConstructSelect, buildType);
    }
}
