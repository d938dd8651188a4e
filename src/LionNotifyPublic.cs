/// <summary>
/// Holds the string notification names for the lion screens, location changes and level-ups, each
/// value equal to its constant's name.
/// </summary>
public class LionNotifyPublic
{
    public const string ShowLionMain = "ShowLionMain";
    public const string ShowLionDetail = "ShowLionDetail";
    public const string ShowLionSkill = "ShowLionSkill";
    public const string ShowLionSkillUpgrade = "ShowLionSkillUpgrade";
    public const string ShowLionChangeName = "ShowLionChangeName";
    public const string ShowLionLvPlus = "ShowLionLvPlus";

    public const string LionLocationChange = "LionLocationChange";

    public const string OnLionLvUp = "OnLionLvUp";

}
