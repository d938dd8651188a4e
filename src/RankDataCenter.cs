/*
 * Holds ranking data for the rank windows as a singleton: the viewer's own rank, whether lord or
 * union rankings are shown and of which type, the current list of rows, and ranks per type.
 * AdaptLordRank and AdaptUnionRank replace the matching list from a server response and set rank.
 * rankState picks which list GetDataCount reports, and RankItem reads rows back by one-based
 * index.
 */
using System;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
internal class RankDataCenter : Singleton<RankDataCenter>
{
	/// <summary>
	/// Displayed plus one; RankDetailWindow shows a separate text for -1.
	/// </summary>
	public int rank
	{
		get;
		set;
	}

	public RankState rankState
	{
		get;
		set;
	}

	public LordRankType lordRankType
	{
		get;
		set;
	}

	public UnionRankType unionRankType
	{
		get;
		set;
	}

	private List<LordRankVO> lordRankVOLst = new List<LordRankVO>();

	private List<UnionRankVO> unionRankVOLst = new List<UnionRankVO>();

	/// <summary>
	/// Maps a rank type to the ranking value received in UpdateRankInfo.
	/// </summary>
	private Dictionary<int, int> dicRankInfo = new Dictionary<int, int>();

	/// <summary>
	/// type must already be stored by UpdateRankInfo, or the dictionary indexer throws. Example: a
	/// stored 4 returns 5, and a stored -1 stays -1.
	/// </summary>
	public int GetRank(int type)
	{
		if (this.dicRankInfo[type] == -1)
		{
			return -1;
		}
		return this.dicRankInfo[type] + 1;
	}

	/// <summary>
	/// Entries are inserted or overwritten, so types missing from resp keep their old values.
	/// </summary>
	public void UpdateRankInfo(RankChartInfoResp resp)
	{
		for (int i = 0; i < resp.rank_info_lst.Count; i++)
		{
			if (this.dicRankInfo.ContainsKey(resp.rank_info_lst[i].type))
			{
				this.dicRankInfo[resp.rank_info_lst[i].type] = resp.rank_info_lst[i].ranking;
			}
			else
			{
				this.dicRankInfo.Add(resp.rank_info_lst[i].type, resp.rank_info_lst[i].ranking);
			}
		}
	}

	/// <summary>
	/// index is one-based: index 1 returns the first row.
	/// </summary>
	public UnionRankVO GetUnionRankDataByIndex(int index)
	{
		return this.unionRankVOLst[index - 1];
	}

	public LordRankVO GetLordRankDataByIndex(int index)
	{
		return this.lordRankVOLst[index - 1];
	}

	public int GetDataCount()
	{
		if (this.rankState == RankState.Lord)
		{
			return this.lordRankVOLst.Count;
		}
		return this.unionRankVOLst.Count;
	}

	public void AdaptLordRank(RankChartLordResp resp)
	{
		// The own rank and the list are both replaced, so the union list keeps its previous
		// contents.
		this.rank = resp.self_rank;
		this.lordRankVOLst.Clear();
		for (int i = 0; i < resp.rank_lst.Count; i++)
		{
			LordRankPack lordRankPack = resp.rank_lst[i];
			LordRankVO lordRankVO = new LordRankVO();
			lordRankVO.Ranking = lordRankPack.ranking;
			lordRankVO.UnionAbbr = lordRankPack.union_abbr;
			lordRankVO.Val = lordRankPack.val;
			lordRankVO.PlayerName = lordRankPack.player_name;
			lordRankVO.icon = lordRankPack.icon_id;
			this.lordRankVOLst.Add(lordRankVO);
		}
	}

	public void AdaptUnionRank(RankChartUnionResp resp)
	{
		this.rank = resp.union_rank;
		this.unionRankVOLst.Clear();
		for (int i = 0; i < resp.rank_lst.Count; i++)
		{
			UnionRankPack unionRankPack = resp.rank_lst[i];
			UnionRankVO unionRankVO = new UnionRankVO();
			unionRankVO.Ranking = unionRankPack.ranking;
			unionRankVO.Flag = unionRankPack.flag;
			unionRankVO.UnionAbbr = unionRankPack.union_abbr;
			unionRankVO.UnionLeaderName = unionRankPack.union_leader_name;
			unionRankVO.UnionName = unionRankPack.union_name;
			unionRankVO.Val = unionRankPack.val;
			this.unionRankVOLst.Add(unionRankVO);
		}
	}

	private void SortLordRankLst()
	{
		// Sorts by Ranking descending, since vo2 is compared to vo1.
		this.lordRankVOLst.Sort((LordRankVO vo1, LordRankVO vo2) => vo2.Ranking.CompareTo(vo1.Ranking));
	}

	private void SortUnionRankLst()
	{
		this.unionRankVOLst.Sort((UnionRankVO vo1, UnionRankVO vo2) => vo2.Ranking.CompareTo(vo1.Ranking));
	}

	private void ResetLordRankLst()
	{
		this.lordRankVOLst.Clear();
	}

	private void ResetUnionRankLst()
	{
		this.unionRankVOLst.Clear();
	}
}
