/*
 * Builds one group in the notification settings, made of a title and a grid of child rows. Each
 * row is a pooled MagInformItem prefab that its InformItemB component fills in. UpdateView passes
 * the InformType value to TypeJudging, which adds rows for types in the
 * UpgradeAndTraining..NationalNews range and sets the localized title. UpdateView then repositions
 * the grid so the new rows are laid out.
 */
using UnityEngine;

/// <summary>
/// 消息推送item
/// </summary>
public class InformItemA : UIBase
{
    #region 组件
    private const string titleLbl = "titleLbl";
    private const string Gird = "Gird";
    #endregion


    protected override void OnInit()
    {
        Trans.Init(
            titleLbl,
            Gird
            );
    }

    public void UpdateView(int index)
    {
        // Rows are appended without removing any existing ones, so a second call on the same item
        // adds another set of rows.
        TypeJudging(index);
        // Reposition runs only after all rows are attached, so the grid lays out every row that
        // was just added in one pass.
        Trans[Gird].grid.Reposition();
    }

    private void AddItem(int index)
    {
        // Two group types expand into a run of sub-types, and both bounds are inclusive, hence the
        // "+ 1". RewardReminders becomes RewardsCode through ActivityRewards, and NationalNews
        // becomes NationalNewsVictoryResults through NewMysterySoldier. Any other type gets a
        // single row for itself.
        if (index == (int)InformType.RewardReminders)
        {
            for (int i = (int)InformType.RewardsCode; i < (int)InformType.ActivityRewards + 1; i++)
            {
                AddPrefab(i);
            }
        }
        else if (index == (int)InformType.NationalNews)
        {
            for (int i = (int)InformType.NationalNewsVictoryResults; i < (int)InformType.NewMysterySoldier + 1; i++)
            {
                AddPrefab(i);
            }
        }
        else
        {
            AddPrefab(index);
        }
    }

    private void TypeJudging(int type)
    {
        // The range test relies on the enum order from UpgradeAndTraining to NationalNews. A type
        // outside that range adds no rows, and a type with no case below leaves the title text
        // unchanged.
        if (type <= (int)InformType.NationalNews && type >= (int)InformType.UpgradeAndTraining)
        {
            AddItem(type);
        }


        switch ((InformType)type)
        {
            case InformType.UpgradeAndTraining:
                Trans[titleLbl].text = UIUtil.XLAT("UpgradeAndTraining", true, false);
                break;
            case InformType.Fightings:
                Trans[titleLbl].text = UIUtil.XLAT("Fightings", true, false);
                break;
            case InformType.PostalMatter:
                Trans[titleLbl].text = UIUtil.XLAT("PostalMatter", true, false);
                break;
            case InformType.Alliance:
                Trans[titleLbl].text = UIUtil.XLAT("Alliance", true, false);
                break;
            case InformType.EventReminder:
                Trans[titleLbl].text = UIUtil.XLAT("EventReminder", true, false);
                break;
            case InformType.ResourceProduction:
                Trans[titleLbl].text = UIUtil.XLAT("ResourceProduction", true, false);
                break;
            case InformType.AllianceChat:
                Trans[titleLbl].text = UIUtil.XLAT("AllianceChat", true, false);
                break;
            case InformType.RewardReminders:
                Trans[titleLbl].text = UIUtil.XLAT("RewardReminders", true, false);
                break;
            case InformType.TroopsReturn:
                Trans[titleLbl].text = UIUtil.XLAT("TroopsReturn", true, false);
                break;
            case InformType.VipOrSvipStatus:
                Trans[titleLbl].text = UIUtil.XLAT("VipOrSvipStatus", true, false);
                break;
            case InformType.NationalNews:
                Trans[titleLbl].text = UIUtil.XLAT("NationalNews", true, false);
                break;
            default:
                break;
        }
    }

    private void AddPrefab(int index)
    {
        // Each call loads a fresh instance from Resources through the UI pool, parents it under
        // the grid, and then passes it the sub-type so that InformItemB fills in its own content.
        var prefabItem = Singleton<ResourceMgr>.Instance.LoadObject(
            "Prefabs/UI/Panel/Set/MagInformItem",
            ResourceMgr.PoolType.ui,
            LoadType.Resources
            );
        Trans[Gird].grid.transform.AttachIdentity(prefabItem.transform);
        prefabItem.GetSafeComponent<InformItemB>().UpdateView(index);

    }
}
