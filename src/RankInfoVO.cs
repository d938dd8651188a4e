/// <summary>
/// Pairs a rank type with a ranking value.
/// </summary>
public class RankInfoVO
{
	public RankInfoType type;

	public int ranking;
}
