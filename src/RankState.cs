/// <summary>
/// Which board the rank detail shows.
/// </summary>
public enum RankState
{
    Lord,
    Union,
}
