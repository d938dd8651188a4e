/*
 * Lists the conditions for placing a union building. The server's AttrItem list is matched by
 * index and name against the PutCondition rows of the plan's table entry. Each condition name
 * chooses a localized format string and whether it takes one or two table values. Each row is
 * cloned from a template and shows a description, a value/target text and a progress bar.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using SoltaTo.Map;

/// <summary>
/// Format string for one condition and whether it is filled with one table value or two.
/// </summary>
internal class RelatedData
{
    public string languageKey;
    public NumType validDataCount;
}

/// <summary>
/// Condition names as they appear in AttrItem.name and PutCondition.Name.
/// </summary>
internal class Requirement
{
    public const string UnionLevel = "union_level";
    public const string UnionNum = "union_num";
    public const string UnionPower = "union_power";
    public const string UnionBuildLv = "union_build_level";
    public const string UnionBuildNum = "union_build_num";
    public const string UnionBuildUpper = "union_build_upper";
}

/// <summary>
/// Translated once, when the class is first used.
/// </summary>
internal static class LanguageKey
{
    public static readonly string UnionLevel = UIUtil.XLAT("UnionLvReq"); //联盟等级{0}
    public static readonly string UnionNum = UIUtil.XLAT("UnionMemberReq"); //联盟人数{0}
    public static readonly string UnionPower = UIUtil.XLAT("UnionPowerReq");  //联盟战力
    public static readonly string UnionBuildLv = UIUtil.XLAT("UnionBuildLvReq");   //联盟建筑Lv.{0}数量{1}
    public static readonly string UnionBuildNum = UIUtil.XLAT("UnionBuildAmtReq");     //联盟建筑数量{0}/{1}
    public static readonly string UnionBuildUpper = UIUtil.XLAT("UnionBuildAmtLimitReq");    //建造数量已达上限
}

public class UnionBuildOpenWindow : UIPopup
{
    private const string title_lbl = "bgSpr/titleLbl";
    private const string scrollview = "bgSpr/scrollview";
    private const string grid = "bgSpr/scrollview/grid";
    private const string itemPath = "bgSpr/scrollview/grid/itemUnionBuildOpen";

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            title_lbl,      //标题
            scrollview,     //Scrollview
            grid,           //Grid
            itemPath
        });
    }

    RelatedData CreateRealatedData(string languageKey, NumType type)
    {
        return new RelatedData() { languageKey = languageKey, validDataCount = type };
    }

    /// <summary>
    /// Logs and returns null for a name with no case here.
    /// </summary>
    RelatedData GetReleatedData(string str)
    {
        switch (str)
        {
            case Requirement.UnionLevel:
                return CreateRealatedData(LanguageKey.UnionLevel, NumType.Single);
            case Requirement.UnionNum:
                return CreateRealatedData(LanguageKey.UnionNum, NumType.Single);
            case Requirement.UnionPower:
                return CreateRealatedData(LanguageKey.UnionPower, NumType.Single);
            case Requirement.UnionBuildLv:
                return CreateRealatedData(LanguageKey.UnionBuildLv, NumType.Even);
            case Requirement.UnionBuildNum:
                return CreateRealatedData(LanguageKey.UnionBuildNum, NumType.Even);
            case Requirement.UnionBuildUpper:
                return CreateRealatedData(LanguageKey.UnionBuildUpper, NumType.Single);
        }

        Debuger.LogError("UnionBuildOpenWindow GetReleatedData() key not find! " + str);
        return null;
    }

    /// <summary>
    /// Goes from the plan to its BuildID and then to the World table Name. If either table row is
    /// missing, the title is left unchanged.
    /// </summary>
    public void SetTitle(int planID)
    {
        var unionCityPlanPB = SoltaTo.PB.Table.TableDataMgr.GetTable<UnionCityPlanTable>().GetData(planID) as UnionCityPlanPB;
        if (unionCityPlanPB == null) { return; }
        var worldPB = SoltaTo.PB.Table.TableDataMgr.GetTable<WorldTable>().GetData(unionCityPlanPB.BuildID) as WorldPB;
        if (worldPB == null) { return; }
        Trans[title_lbl].text =UIUtil.XLAT(worldPB.Name);
    }

    /// <summary>
    /// 更新View
    /// </summary>
    /// <param name="lst"></param>
    public void UpdateView(List<AttrItem> lst, int PlanID)
    {
        // A missing plan, or a count that differs from the server list, returns before any row is
        // created. A name mismatch stops at that index, and the rows already added stay in the
        // grid.
        var unionCityPlanPB = SoltaTo.PB.Table.TableDataMgr.GetTable<UnionCityPlanTable>().GetData(PlanID) as UnionCityPlanPB;
        if (unionCityPlanPB == null) { return; }

        // 数量不相同，信息不完整，报错
        if (lst.Count != unionCityPlanPB.PutCondition.Count)
        {
            Debuger.LogError("UnionBuildOpenWindow UpdateView() Table Data Count Not Equal Server Data Count!");
            return;
        }

        for (int i = 0; i < unionCityPlanPB.PutCondition.Count; i++)
        {
            var attrItem = lst[i];
            var putCondition = unionCityPlanPB.PutCondition[i];

            // field name must match
            if (attrItem.name != putCondition.Name)
            {
                Debuger.LogError("UnionBuildOpenWindow UpdateView() name not match!" + attrItem.name + " " + putCondition.Name);
                return;
            }

            RelatedData relatedData = GetReleatedData(attrItem.name);
            string languageKey = relatedData.languageKey;
            NumType validDataCount = relatedData.validDataCount;
            string desc;
            // Single fills {0} with AttrTwo, and Even fills {0} and {1} with AttrOne and AttrTwo.
            // For example, AttrOne 3 and AttrTwo 2 give {0}=3, {1}=2.
            if (validDataCount == NumType.Single)
            {
                desc = string.Format(languageKey, putCondition.AttrTwo);
            }
            else
            {
                desc = string.Format(languageKey, putCondition.AttrOne, putCondition.AttrTwo);
            }

            GameObject asset = GameObject.Instantiate(Trans[itemPath].gameObject);
            asset.transform.Find("lbl").GetComponent<UILabel>().text = desc;
            // Progress is value over AttrTwo. For example, value 5 against 10 shows "5/10" and a
            // half-full bar. The float division means a target of 0 does not throw.
            asset.transform.Find("progressBar/lbl").GetComponent<UILabel>().text = attrItem.value + "/" + putCondition.AttrTwo;
            asset.transform.Find("progressBar").GetComponent<UIProgressBar>().value = attrItem.value / (float)putCondition.AttrTwo;
            asset.SetActive(true);
            ComUtil.Attach(Trans[grid].transform, asset.transform);
        }

        // Laid out once after all rows are attached, and the scroll view is then reset to the
        // start.
        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }
}
