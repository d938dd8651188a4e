/*
 * Shared singleton holding union badge counters and a check for the union apply requirements.
 * NoticeNum counts invites for a player without a union and fight plus help notices otherwise.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class UnionHelper : Singleton<UnionHelper>
{
    public int beInvitedNum { get; set; }
    public int fightNum { get; set; }
    public int helpNum { get; set; }

    public int NoticeNum
    {
        get
        {
            // A union id of 0 means the player has no union, so only invites count.
            if (Singleton<UserDataMgr>.Instance.UnionID == 0)
            {
                return beInvitedNum;
            }
            return fightNum + helpNum;
        }
    }

    /// <summary>
    /// 联盟申请的特定条件
    /// </summary>
    public bool CheckApplyCondition(int cityLevel, int power)
    {
        // Without a castle entity the requirements fail.
        var cityItem = CityMgr.GetEntitySingle(BuildType.Castle);
        if (cityItem == null)
        {
            return false;
        }
        int curCityLevel = cityItem.EntityVO.Level;
        int curPower = Singleton<UserDataMgr>.Instance.Power;
        // True only when both the castle level and power reach the thresholds, e.g. castle level 8
        // with 5000 power fails a requirement of level 10.
        return !(curCityLevel < cityLevel || curPower < power);
    }
}
