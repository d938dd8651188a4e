/// <summary>
/// Fills one requirement row from a DemandItemVO and adds a tech icon, registered in OnInit, to the
/// icons of DemandItem. InitView first hides all three icons, then shows exactly one based on
/// ItemSubType: 0 picks the building icon, -1 the tech icon, and any other value the resource icon.
/// When the demand is not met, the demand text is wrapped in a red color tag and the unmet marker
/// and button appear. The button caption follows Function: Jump, GetMore or ResearchAcce. Any other
/// function hides the button and moves the unmet marker onto the met marker's position.
/// </summary>
public class TechDemandItem : DemandItem {
    protected const string TechIcon = "TechIcon";

    public TechDemandItem() : base() { }

    protected override void OnInit() {
        base.OnInit();
        Trans.Init(TechIcon);
    }

    public override void InitView(DemandItemVO vo) {
        this.vo = vo;
        Trans[BuildIcon].activeSelf = false;
        Trans[ResIcon].activeSelf = false;
        Trans[TechIcon].activeSelf = false;

        if (vo.ItemSubType == 0) {
            Trans[BuildIcon].spriteName = vo.Icon;
            Trans[BuildIcon].activeSelf = true;
        } else if (vo.ItemSubType == -1) {
            Trans[TechIcon].spriteName = vo.Icon;
            Trans[TechIcon].activeSelf = true;
        } else {
            Trans[ResIcon].spriteName = vo.Icon;
            Trans[ResIcon].activeSelf = true;
        }

        Trans[DemandLabel].text = vo.IsEnough ? vo.Demand : "[FF0024]" + vo.Demand + "[-]";
        Trans[Meet].activeSelf = vo.IsEnough;
        Trans[UnMeet].activeSelf = !vo.IsEnough;
        Trans[UnMeetButton].activeSelf = !vo.IsEnough;

        if (!vo.IsEnough) {
            if (vo.Function == UpgradeFunction.Jump)
                Trans[UnMeetLabel].text = UIUtil.XLAT("Skip");
            else if (vo.Function == UpgradeFunction.GetMore)
                Trans[UnMeetLabel].text = UIUtil.XLAT("GainMore");
            else if (vo.Function == UpgradeFunction.ResearchAcce)
                Trans[UnMeetLabel].text = UIUtil.XLAT("Accelerate");
            else {
                Trans[UnMeet].transform.localPosition = Trans[Meet].transform.localPosition;
                Trans[UnMeetButton].activeSelf = false;
            }
        }
    }
}
