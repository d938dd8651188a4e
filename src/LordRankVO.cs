/// <summary>
/// One lord ranking row, built by RankDataCenter; Ranking is displayed plus one.
/// </summary>
public class LordRankVO
{
	public int Ranking;

	public string UnionAbbr;

	public string PlayerName;

	public int Val;

	public int icon;
}
