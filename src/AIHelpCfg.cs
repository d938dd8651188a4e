/// <summary>
/// UI paths handed to AIHelpMgr.ProcessUIPath.
/// </summary>
public class AIHelpCfg
{
    public const string HelpBar = CityNotifyPublic.HelpBar;
}
