/*
 * Builds one building-type section of the territory list. It fills and resizes the type
 * description, then clones a hidden template entry for each plan row of that type. Each clone is
 * filled from its plan's server data and given a state. TerritoryMgr supplies rows, plan data and
 * states, and TerritoryBuildItem handles the per-entry display. An odd number of entries gets one
 * placeholder, and the grid and enclosing table are repositioned after all clones are attached.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TerritoryItem : FindNoder
{
    #region Prefab Path

    private const string grid = "grid";
    private const string type_desc_lbl = "itemTypeDesc/lbl";
    private const string type_desc_spr = "itemTypeDesc";
    private const string item_build = "grid/itemBuild";
    private const string item_holder = "grid/itemHolder";
    #endregion
    #region Component
    #endregion
    #region Script Data
    #endregion
    #region Client Data
    #endregion
    #region Funciton
    protected override void OnInit()
    {

    }

    private void RefreshDesc(UnionBuildType Type)
    {
        Trans[type_desc_lbl].text = TerritoryMgr.Instance.GetTypeDesc((int)Type);
        var rect = NGUIMath.CalculateRelativeWidgetBounds(Trans[type_desc_lbl].transform);
        // The background grows to the text's measured height plus 30, e.g. 41.2 → 42 + 30 = 72.
        Trans[type_desc_spr].sprite.height = Mathf.CeilToInt(rect.size.y) + 30;
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    /// <param name="Type"></param>
    public void Refresh(UnionBuildType Type)
    {
        RefreshDesc(Type);
        List<UnionCityPlanPB> Ds = TerritoryMgr.Instance.GetTableDataByType((int)Type);
        TerritoryMgr.Instance.Sort(Ds);
        int count = Ds.Count;
        for (int i = 0; i < count; i++)
        {
            // The clone is activated, so the template can stay inactive in the prefab.
            GameObject go = GameObject.Instantiate(Trans[item_build].gameObject);
            go.SetActive(true);
            ComUtil.AttachIdentity(Trans[grid].transform, go.transform);
            TerritoryBuildItem item = ComUtil.GetSafeComponent<TerritoryBuildItem>(go);

            WorldPB wPb = TableDataMgr.GetTable<WorldTable>().GetData(Ds[i].BuildID);
            item.SetTitle(UIUtil.XLAT(wPb.Name));
            int cfgID = 0;
            // A placed plan takes its position, defence value and config id from its entity. Plan
            // data without an entity takes build and plan ids from the table row. With no plan
            // data, only the plan id is set. The icon uses the entity's config id if there is one,
            // otherwise the table's build id.
            var PlanData = TerritoryMgr.Instance.GetDataByPlanID(Ds[i].ID);
            if (PlanData != null && PlanData.entity != null)
            {
                item.Pos = new Vector2(PlanData.entity.pos.x, PlanData.entity.pos.y);
                item.DefendVal = PlanData.entity.pp;
                cfgID = PlanData.entity.cfg_id;
            }
            else if (PlanData != null && PlanData.entity == null)
            {
                item.BuildID = Ds[i].BuildID;
                item.PlanID = Ds[i].ID;
                cfgID = Ds[i].BuildID;
            }
            else
            {
                item.PlanID = Ds[i].ID;
                cfgID = Ds[i].BuildID;
            }

            item.SetBuildSpr(TerritoryMgr.Instance.GetIconNameByBuildID(cfgID));

            // The state is applied after the fields above are set, because the Enable…State calls
            // read them.
            UnionBuildListState State = TerritoryMgr.Instance.GetState(Ds[i].ID);
            HandleState(State, item);
        }
        // The holder is added after all entries, so it is attached last in the grid.
        CreateHolder(count);
        // Both repositions run after every clone is attached: first the grid, then the table that
        // contains this section.
        Trans[grid].grid.Reposition();
        Trans.Root.table.Reposition();
    }

    /// <summary>
    /// Example: 3 entries add one holder, while 4 entries or an empty list add none.
    /// </summary>
    private void CreateHolder(int Count)
    {
        //奇数时添加占位符号
        if (Count != 0 && Count % 2 == 1)
        {
            GameObject go = UnityEngine.GameObject.Instantiate(Trans[item_holder].gameObject);
            go.SetActive(true);
            ComUtil.AttachIdentity(Trans[grid].transform, go.transform);
        }
    }

    public void HandleState(UnionBuildListState State, TerritoryBuildItem Item)
    {
        // There is no default case, so an unlisted state leaves the item in its prefab layout.
        switch (State)
        {
            case UnionBuildListState.NotOpen:
                Item.EnableNotOpenState();
                break;
            case UnionBuildListState.CanPlace:
                Item.EnableCanPlaceState();
                break;
            case UnionBuildListState.Placed:
                Item.EnablePlacedState();
                break;
            case UnionBuildListState.NoDefense:
                Item.EnableNoDefenseState();
                break;
            case UnionBuildListState.HasDefense:
                Item.EnableDefenseState();
                break;
        }
    }
    #endregion
}
