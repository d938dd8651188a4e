/*
 * Keeps a map from player ID to union privilege grade, rebuilt in full from grade groups and then
 * patched by single-player change pushes. Lookups give the visitor grade for any player not in the
 * map. The recall check combines this map with the current user's ID and union from UserDataMgr
 * and with UnionMemberDataCenter.CheckPerms(132). The user may always recall their own player.
 * Anyone else needs to be in the user's union, on a building owned by that union, and to hold a
 * grade strictly below the user's.
 */
using SoltaTo.PB.Proto;
using System.Collections.Generic;

public class PrivilegeMgr : Singleton<PrivilegeMgr>
{
    /// <summary>
    /// 联盟权限列表
    /// 键为玩家ID
    /// 值为玩家权限值
    /// </summary>
    private Dictionary<int, int> mDict = new Dictionary<int, int>();

    /// <summary>
    /// 初始化联盟权限列表
    /// </summary>
    /// <param name="Lst"></param>
    public void UpdatePrivilegeLst(List<UnionPrivilegesInfo> Lst)
    {
        // Clearing first makes this a full replace, so players absent from the new list fall back
        // to the visitor grade.
        mDict.Clear();
        foreach (var Item in Lst)
        {
            foreach (var Key in Item.member_list)
            {
                // A player listed under two grades keeps the first grade seen; later ones are only
                // logged.
                if (mDict.ContainsKey(Key))
                {
                    Debuger.LogError("PrivilegeMgr InitPrivilegeLst() ID has many privilege", Key);
                }
                else
                {
                    mDict.Add(Key, Item.grade);
                }
            }
        }
    }

    /// <summary>
    /// 监听联盟权限列表内容变动
    /// </summary>
    /// <param name="ChangedData"></param>
    public void OnChange(PushUnionPrivilegesChange ChangedData)
    {
        // A new grade of 0 means removal; any other value inserts the player or overwrites their
        // grade.
        if (ChangedData.new_grade == 0)
        {
            if (mDict.ContainsKey(ChangedData.player_id))
            {
                mDict.Remove(ChangedData.player_id);
            }
            else
            {
                Debuger.LogError("PrivilegeMgr OnChange() No Find player ID", ChangedData.player_id);
            }
        }
        else
        {
            if (!mDict.ContainsKey(ChangedData.player_id))
            {
                mDict.Add(ChangedData.player_id, ChangedData.new_grade);
            }
            else
            {
                mDict[ChangedData.player_id] = ChangedData.new_grade;
            }
        }
    }

    #region 活动相关
    /// <summary>
    /// 根据玩家ID获取玩家权限等级
    /// </summary>
    /// <param name="PID"></param>
    /// <returns></returns>
    public int GetRGradeByPID(int PID)
    {
        if (mDict.ContainsKey(PID))
        {
            return mDict[PID];
        }
        // Unknown IDs, including players removed by a zero-grade change, read as the visitor grade
        // rather than failing.
        return (int)UnionPostType.Vistor;
    }

    /// <summary>
    /// 校验是否是可召回的玩家
    /// </summary>
    /// <returns></returns>
    public bool IsCorrespondRepatriate(BitPlayer PlayerInfo, int BuildOwerUnionID)
    {
        // The user's own player passes before any union, permission or grade check.
        if (PlayerInfo.id == Singleton<UserDataMgr>.Instance.UserID) return true;
        // The user's union ID must also differ from ComConst.ZeroNum. Example: my grade 4, target
        // grade 3, both in union 7, building owned by union 7, and CheckPerms passes, so the
        // result is true; with equal grades it is false.
        if (BuildOwerUnionID == Singleton<UserDataMgr>.Instance.UnionID
            && Singleton<UserDataMgr>.Instance.UnionID != ComConst.ZeroNum
            && IsUnionMember(PlayerInfo) && HasRepatriate() && IsRLvLowThanMe(PlayerInfo))
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 权限相关
    /// <summary>
    /// 校验是否有召回权限
    /// </summary>
    /// <returns></returns>
    public bool HasRepatriate()
    {
        return Singleton<UnionMemberDataCenter>.Instance.CheckPerms(132);
    }

    /// <summary>
    /// 校验是否是联盟成员
    /// </summary>
    /// <returns></returns>
    public bool IsUnionMember(BitPlayer PlayerInfo)
    {
        if (Singleton<UserDataMgr>.Instance.UnionID == PlayerInfo.union_id
            && Singleton<UserDataMgr>.Instance.UnionID != ComConst.ZeroNum)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 校验玩家权限是否小于自己
    /// </summary>
    /// <returns></returns>
    public bool IsRLvLowThanMe(BitPlayer PlayerInfo)
    {
        int PlayerRLv = GetRGradeByPID(PlayerInfo.id);
        int MyRLv = GetRGradeByPID(Singleton<UserDataMgr>.Instance.UserID);
        // The comparison is strict, so equal grades fail; if neither player is in the map, both
        // read as visitor and the result is false.
        if (MyRLv > PlayerRLv)
        {
            return true;
        }
        return false;
    }
    #endregion
}
