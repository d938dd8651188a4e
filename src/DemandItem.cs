/*
 * Renders one upgrade-requirement row and turns its action button into a notification. InitView
 * stores the given DemandItemVO, picks the building or resource icon, and shows the met or unmet
 * state. Only unmet rows whose function is Jump, GetMore or ResearchAcce keep the button visible.
 * A click reads the same stored vo, so InitView must run before a click does anything. When
 * FuncOverride is set, it replaces the default notification for those three functions.
 */
using UnityEngine;

public class DemandItem : UIBase
{
    protected const string ResIcon = "ResIcon";
    protected const string BuildIcon = "BuildIcon";
    protected const string DemandLabel = "DemandLabel";
    protected const string Meet = "Meet";
    protected const string UnMeet = "UnMeet";
    protected const string UnMeetButton = "UnMeetBtn";
    protected const string UnMeetLabel = "UnMeetBtn/Label";
    public DemandItemVO vo;
    
    /// <summary>
    /// When non-null, this is called instead of the default notification for Jump, GetMore and
    /// ResearchAcce clicks; other functions never reach it.
    /// </summary>
    public System.Action FuncOverride;

    public const string ConstructClick = "ConstructClick";
    public const string SelectConstruct = "SelectConstruct";

    protected override void OnInit()
    {
        Trans.Init(ResIcon, BuildIcon, DemandLabel, Meet, UnMeet, UnMeetButton, UnMeetLabel);
        Trans[UnMeetButton].onClick = OnFunctionButtonClick;
    }

    public virtual void OnFunctionButtonClick()
    {
        if (vo != null)
        {
            if (vo.Function == UpgradeFunction.Jump)
            {
                if (FuncOverride != null)
                {
                    FuncOverride();
                    return;
                }
                // Closes the upgrade panel before asking for a jump to the building of vo.Type.
                AppFacade.Instance.SendNotification("HideBuildUpgrade");
                AppFacade.Instance.SendNotification<BuildType>("BUILD_DEMAND_JUMP", vo.Type);
            }
            else if (vo.Function == UpgradeFunction.GetMore)
            {
                if (FuncOverride != null)
                {
                    FuncOverride();
                    return;
                }
                // The quick-buy window receives the shortfall as the owned and needed counts for
                // this item subtype.
                QuickBuyMsgBody body = new QuickBuyMsgBody(vo.ItemSubType, false)
                {
                    ownNum = vo.OwnNum,
                    needNum = vo.NeedNum
                };
                AppFacade.Instance.SendNotification<QuickBuyMsgBody>("open_quickbuyuse_window", body);
            }
            else if (vo.Function == UpgradeFunction.ResearchAcce)
            {
                if (FuncOverride != null)
                {
                    FuncOverride();
                    return;
                }
                int id;
                SoltaTo.PB.Proto.Progress progress;
                // Both values come back through out parameters and are passed unchanged to the
                // detail popup.
                Singleton<TechMgr>.Instance.GetResearchingInfo(out id, out progress);

                AppFacade.Instance.SendNotification<int, SoltaTo.PB.Proto.Progress>("ShowResearchDetailPopup", id, progress);
            }
        }
    }

    public virtual void InitView(DemandItemVO vo)
    {
        this.vo = vo;
     
        // ItemSubType 0 marks a building requirement and uses BuildIcon; any other value uses
        // ResIcon.
        if (vo.ItemSubType == 0)
        {
            Trans[BuildIcon].spriteName = vo.Icon;
            Trans[BuildIcon].activeSelf = true;
            Trans[ResIcon].activeSelf = false;
        }
        else
        {
            Trans[ResIcon].spriteName = vo.Icon;
            Trans[ResIcon].activeSelf = true;
            Trans[BuildIcon].activeSelf = false;
        }

        // The text of an unmet demand is wrapped in the inline color prefix and the "[-]" closing
        // tag; a met demand is shown plain.
        Trans[DemandLabel].text = vo.IsEnough ? vo.Demand : "[FF0024]" + vo.Demand + "[-]";

        Trans[Meet].activeSelf = vo.IsEnough;
        Trans[UnMeet].activeSelf = !vo.IsEnough;
        Trans[UnMeetButton].activeSelf = !vo.IsEnough;

        if (!vo.IsEnough)
        {
            if (vo.Function == UpgradeFunction.Jump)
            {
                Trans[UnMeetLabel].text = UIUtil.XLAT("Skip");
            }
            else if (vo.Function == UpgradeFunction.GetMore)
            {
                Trans[UnMeetLabel].text = UIUtil.XLAT("GainMore");
            }
            else if (vo.Function == UpgradeFunction.ResearchAcce)
            {
                Trans[UnMeetLabel].text = UIUtil.XLAT("Accelerate");
            }
            else
            {
                // For any other function there is no action: the unmet marker moves onto the met
                // marker's position and the button stays hidden.
                Trans[UnMeet].transform.localPosition = Trans[Meet].transform.localPosition;
                Trans[UnMeetButton].activeSelf = false;
            }
        }
    }
}
