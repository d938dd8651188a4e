/*
 * Shows one investor's invested and returned amounts of food, wood, iron and silver in two label
 * columns under localized titles. Init must run once before either setter. It binds the label
 * paths to UI handles, writes the fixed titles, moves the object to sibling index 1 and fills two
 * dictionaries that map each resource type to its label path. SetInvestView and SetReturnView then
 * look up each list entry by its item id and write its count into the matching label.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class ItemInvestDetailView : UnityEngine.MonoBehaviour {

    /// <summary>
    /// Label handles keyed by the path constants below. This is null until InitTrans runs, and the
    /// view and setter methods read every label through it.
    /// </summary>
    UITransContainer Trans;

    private const string title_lbl = "titleLbl";
    private const string invest_title_lbl = "containerInvest/titleLbl";
    private const string return_title_lbl = "containerReturn/titleLbl";

    private const string invest_food_lbl = "containerInvest/containerFood/lbl";
    private const string invest_wood_lbl = "containerInvest/containerWood/lbl";
    private const string invest_iron_lbl = "containerInvest/containerIron/lbl";
    private const string invest_silver_lbl = "containerInvest/containerSilver/lbl";

    private const string return_food_lbl = "containerReturn/containerFood/lbl";
    private const string return_wood_lbl = "containerReturn/containerWood/lbl";
    private const string return_iron_lbl = "containerReturn/containerIron/lbl";
    private const string return_silver_lbl = "containerReturn/containerSilver/lbl";

    /// <summary>
    /// Init fills these with Add, which throws on a duplicate key, so a second Init call on the
    /// same object would fail here.
    /// </summary>
    public Dictionary<ItemBaseType, string> InvestDict = new Dictionary<ItemBaseType, string>();
    public Dictionary<ItemBaseType, string> ReturnDict = new Dictionary<ItemBaseType, string>();

    public void Init() {
        // InitTrans comes first because InitView and the setters read labels through Trans.
        InitTrans();

        InitView();

        InitSiblingIndex();

        InitInvestDict();
        InitReturnDict();
    }

    public void InitTrans() {
        Trans = new UITransContainer(base.transform);
        Trans.Init(new string[] {
            title_lbl,
            invest_title_lbl,
            return_title_lbl,

            // invest
            invest_food_lbl,
            invest_wood_lbl,
            invest_silver_lbl,
            invest_iron_lbl,

            // return
            return_food_lbl,
            return_wood_lbl,
            return_silver_lbl,
            return_iron_lbl
        });
    }

    void InitView() {
        Trans[title_lbl].text = UIUtil.XLAT("InvestDetail");
        Trans[invest_title_lbl].text = UIUtil.XLAT("InvestCost");
        Trans[return_title_lbl].text = UIUtil.XLAT("MaxRepay");
    }

    void InitSiblingIndex() {
        // Index 1 puts this panel right after the first child of its parent, the slot that
        // ItemInvestorView claims for the local player's row through SetAsFirstSibling.
        base.transform.SetSiblingIndex(1);
    }

    void InitInvestDict() {
        InvestDict.Add(ItemBaseType.Food, invest_food_lbl);
        InvestDict.Add(ItemBaseType.Wood, invest_wood_lbl);
        InvestDict.Add(ItemBaseType.Iron, invest_iron_lbl);
        InvestDict.Add(ItemBaseType.Silver, invest_silver_lbl);
    }

    void InitReturnDict() {
        ReturnDict.Add(ItemBaseType.Food, return_food_lbl);
        ReturnDict.Add(ItemBaseType.Wood, return_wood_lbl);
        ReturnDict.Add(ItemBaseType.Iron, return_iron_lbl);
        ReturnDict.Add(ItemBaseType.Silver, return_silver_lbl);
    }

    public void SetInvestView(List<ItemsField> lst) {
        for (int i = 0; i < lst.Count; ++i) {
            // Item ids are cast straight to ItemBaseType. An id outside the four mapped types logs
            // and returns, so entries after it stay unwritten, and labels not named in the list
            // keep their earlier text.
            if (!InvestDict.ContainsKey((ItemBaseType)lst[i].item_id)) {
                Debuger.LogError("ItemInvestDetailView SetInvestView() No Find {0}", lst[i].item_id);
                return;
            }
            // Example: an entry with Wood's id and count 1200 sets
            // containerInvest/containerWood/lbl to "1200".
            Trans[InvestDict[(ItemBaseType)lst[i].item_id]].text = lst[i].count.ToString();
        }
    }

    public void SetReturnView(List<ItemsField> lst) {
        for (int i = 0; i < lst.Count; ++i) {
            // Same early return as SetInvestView, applied to the return column.
            if (!ReturnDict.ContainsKey((ItemBaseType)lst[i].item_id)) {
                Debuger.LogError("ItemInvestDetailView SetReturnView() No Find {0}", lst[i].item_id);
                return;
            }
            Trans[ReturnDict[(ItemBaseType)lst[i].item_id]].text = lst[i].count.ToString();
        }
    }
}
