/// <summary>
/// Notification names shared by the tech mediators for opening windows and starting research
/// speed-ups.
/// </summary>
public class TechNotifyPublic
{
    public const string ShowTechTreeWindow = "ShowTechTreeWindow";
    public const string ShowToResearchPopup = "ShowToResearchPopup";
    public const string ShowResearchDetailPopup = "ShowResearchDetailPopup";

    public const string RESEARCH_PROP_ACCE = "research_prop_acce";
    public const string GOLD_FINISH_RESEARCH = "gold_finish_research";
}
