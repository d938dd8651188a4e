/// <summary>
/// 大使馆类型的通知处理
/// </summary>
public class EmbassyNotifyPublic
{
    //军备处
    public const string ShowReinforceInfoWindow = "ShowReinforceInfoWindow";
    /// <summary>
    /// Each value is the same text as its constant's name, so a lookup by either gives the same
    /// key.
    /// </summary>
    public const string HideReinforceInfoWindow = "HideReinforceInfoWindow";
    public const string ShowReinforceItems = "ShowReinforceItems";
    public const string HideReinforceItems = "HideReinforceItems";
    public const string ResetReinforceTablePos = "ResetReinforceTablePos";
    public const string RemoveOneReinforceItem = "RemoveOneReinforceItem";
    public const string RemoveOneReinforceFromPlayerId = "RemoveOneReinforceFromPlayerId";

    //军备处援助
    public const string ShowSoliderAidWindow = "ShowSoliderAidWindow";
    public const string HideSoliderAidWindow = "HideSoliderAidWindow";

    /// <summary>
    /// These are separate keys from the Show/HideSoliderAidWindow pair above, so the detail window
    /// is shown and hidden on its own.
    /// </summary>
    public const string ShowSoliderAidDetailWindow = "ShowSoliderAidDetailWindow";
    public const string HideSoliderAidDetailWindow = "HideSoliderAidDetailWindow";
    public const string ResetSoliderAidDetailTablePos = "ResetSoliderAidDetailTablePos";
}
