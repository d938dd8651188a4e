/*
 * Keeps guild donation rankings for each rank type and answers count, item and self-rank queries
 * for the currently selected RankType. SendUnionDonateRankReq sends the request. The response is
 * filed under RankType as it stands when the response arrives, not under the int that was sent,
 * and then the list is sorted and "update_union_donate_rank_data" is sent with that type.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;

class UnionDonateRankProxy : BaseProxy<UnionDonateRankProxy>
{
    /// <summary>
    /// 公会捐献排行
    /// </summary>
    public Dictionary<UnionDonateRankType, List<UnionDonateRank>> UnionDonateRankDic = new Dictionary<UnionDonateRankType, List<UnionDonateRank>>();
    /// <summary>
    /// 默认每日公会捐献排行
    /// </summary>
    private UnionDonateRankType mRankType = UnionDonateRankType.Daily;

    public UnionDonateRankProxy()
    {

    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<UnionDonateRankReq, UnionDonateRankResp>(HandleUnionDonateRankResp);
    }
    /// <summary>
    /// 默认排行类型属性
    /// </summary>
    public UnionDonateRankType RankType
    {
        get { return mRankType; }
        set { mRankType = value; }
    }

    /// <summary>
	/// 请求每日，每周公会捐献排行
	/// </summary>
	public void SendUnionDonateRankReq(int rankType)
    {
        UnionDonateRankReq send = new UnionDonateRankReq();
        send.type = rankType;
        SendRequest(send);
    }

    /// <summary>
    /// 公会捐献排行返回
    /// </summary>
    private void HandleUnionDonateRankResp(UnionDonateRankResp resp)
    {
        // Items are stored under mRankType, so the caller's RankType choice decides which slot a
        // response fills.
        UpdateDonateRankData(mRankType, resp.items);
        AppFacade.Instance.SendNotification("update_union_donate_rank_data", mRankType);
    }

    public void UpdateDonateRankData(UnionDonateRankType type, List<UnionDonateRank> donateRankLst)
    {
        // The list is stored by reference and then sorted in place, so the dictionary entry ends
        // up sorted.
        UnionDonateRankDic[type] = donateRankLst;
        SortDonateRank(donateRankLst);
    }

    private void SortDonateRank(List<UnionDonateRank> lst)
    {
        // Order is score descending, ties broken by normal_grade descending, then power
        // descending; e.g. two entries with score 10 and grades 3 and 5 put the grade-5 entry
        // first.
        lst.Sort((item1, item2) =>
        {
            if (item1.score == item2.score)
            {
                if (item1.normal_grade == item2.normal_grade)
                {
                    return item2.power.CompareTo(item1.power);
                }
                return item2.normal_grade.CompareTo(item1.normal_grade);
            }
            return item2.score.CompareTo(item1.score);
        });
    }

    public int GetDonateRankDataCount()
    {
        // The Dictionary indexer throws KeyNotFoundException until a response for the current
        // RankType has been stored.
        return UnionDonateRankDic[mRankType].Count;
    }

    public UnionDonateRank GetItemDataByIndex(int index)
    {
        List<UnionDonateRank> tmpLst = UnionDonateRankDic[mRankType];
        // Indices at or past the end log an error and yield null.
        if (index >= tmpLst.Count)
        {
            Debuger.LogError("UnionDataMgr GetItemDataByIndex() index more than count");
            return null;
        }
        return tmpLst[index];
    }

    /// <summary>
    /// 获取自身排名
    /// </summary>
    public int GetSelfRank()
    {
        List<UnionDonateRank> tmpLst = UnionDonateRankDic[mRankType];
        int mUserID = UserDataMgr.Instance.UserID;
        for (int i = 0; i < tmpLst.Count; i++)
        {
            if (tmpLst[i].user_id == mUserID)
            {
                // Rank is 1-based on the sorted list; -1 means the user is not in it.
                return i + 1;
            }
        }
        return -1;
    }
}
