/// <summary>
/// Message names of the building screens under the name CityMediator uses; each value is the one
/// their mediators listen to.
/// </summary>
public class UIConstruction
{
    public const string SHOW_BUILD_CONSTRUCT = NotifyPublic.SHOW_BUILD_CONSTRUCT;
    public const string SHOW_BUILD_FUNCTION = NotifyPublic.SHOW_BUILD_FUNCTION;
    public const string HIDE_BUILD_FUNCTION = NotifyPublic.HIDE_BUILD_FUNCTION;
    public const string SHOW_BUILD_UNLOCK = NotifyPublic.SHOW_BUILD_UNLOCK;
    public const string SHOW_MAIN_WINDOW = "ShowMainWindow";
}
