/// <summary>
/// The wall's level bounds, as the building's more-info table reads them.
/// </summary>
public enum BuildWallType
{
    LVMAX = 30,
}
