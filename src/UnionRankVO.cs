/// <summary>
/// One union ranking row; Ranking is displayed plus one.
/// </summary>
public class UnionRankVO
{
	public int Ranking;

	public int Flag;

	public string UnionName;

	public string UnionAbbr;

	public string UnionLeaderName;

	public int Val;
}
