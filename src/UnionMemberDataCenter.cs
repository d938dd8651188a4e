/*
 * Singleton store for the union's members, its R4 members, members with a special grade, rank
 * counts, the local player's permission push, and help requests from others and from the player.
 * Members are added one at a time into dic and, depending on their grades, also into R4Dic and
 * specialGradeDic. The index getters read dictionary values by 1-based position, so they follow
 * the order the last sort left. Help requests from others are keyed by user and building, and the
 * player's own requests by building; a combined help list puts the player's own entries first.
 * ClearData resets member data and counts but keeps help data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;


public class UnionMemberDataCenter : Singleton<UnionMemberDataCenter>
{
    private Dictionary<int,UnionMemberInfo> dic=new Dictionary<int, UnionMemberInfo>();
    public Dictionary<int, UnionMemberInfo> specialGradeDic = new Dictionary<int, UnionMemberInfo>();
    private Dictionary<int, UnionMemberInfo> R4Dic = new Dictionary<int, UnionMemberInfo>();
    public int userId;
    public int buildId;
    public Dictionary<string, UnionHelpPack> helpInfoDic = new Dictionary<string, UnionHelpPack>();
    public Dictionary<int, UnionHelpPack> MyHelpInfoDic = new Dictionary<int, UnionHelpPack>();
    private string m_helpStr = "help";
    bool is_member_update;

    public bool Is_member_update {
        get { return is_member_update; }
        set { is_member_update = value; }
    }

    /// <summary>
    /// Index is 1-based over a combined list with the player's own requests first. For example,
    /// with 2 own entries and index 3, index becomes 1 and returns the first request from others.
    /// An index past the end returns null.
    /// </summary>
    public UnionHelpPack GetHelpInfo(int index)
    {
        index -= MyHelpInfoDic.Count;
        List<UnionHelpPack> helpList = new List<UnionHelpPack>(helpInfoDic.Values);
        if (index <= helpList.Count)
        {
            return helpList[index - 1];
        }
        return null;
    }

    /// <summary>
    /// 1-based: index 1 returns the first of the player's own requests, and an index beyond the
    /// count returns null.
    /// </summary>
    public UnionHelpPack GetMyHelpInfo(int index)
    {
        List<UnionHelpPack> helpList = new List<UnionHelpPack>(MyHelpInfoDic.Values);
        if (index <= helpList.Count)
        {
            return helpList[index - 1];
        }
        return null;
    }

    public void ClearHelpInfoDic()
    {
        helpInfoDic.Clear();
    }

    public void UpdateHelpInfoDic(UnionHelpPack push)
    {
        // Joins the user id, the text "help" and the build id; for example, user 12 and build 7
        // give "12help7". A later push for the same pair overwrites the earlier one.
        string key = push.user_id + m_helpStr + push.build_id;
        if (helpInfoDic.ContainsKey(key))
        {
            helpInfoDic[key] = push;
        }
        else
        {
            helpInfoDic.Add(key, push);
        }
    }

    public void UpdateMyHelpInfoDic(UnionHelpPack push)
    {
        // One entry per building, so a new push for a building replaces the old one.
        if (MyHelpInfoDic.ContainsKey(push.build_id))
        {
            MyHelpInfoDic[push.build_id] = push;
        }
        else
        {
            MyHelpInfoDic.Add(push.build_id, push);
        }
    }

    public void RemoveHelpInfoDic(int userId, int buildId)
    {
        string key = userId + m_helpStr + buildId;
        if (helpInfoDic.ContainsKey(key))
        {
            helpInfoDic.Remove(key);
        }
    }

    public void RemoveMyHelpInfoDic(int buildId)
    {
        if (MyHelpInfoDic.ContainsKey(buildId))
        {
            MyHelpInfoDic.Remove(buildId);
        }
    }

    public void SortUnionHelpDic()
    {
        // The timestamp sorts are descending and each dictionary is rebuilt from the sorted pairs.
        // The positional getters then read them in that rebuilt order.
        helpInfoDic = helpInfoDic.OrderByDescending(data => data.Value.timestamp).ToDictionary(p => p.Key, p => p.Value);
        MyHelpInfoDic = MyHelpInfoDic.OrderByDescending(data => data.Value.timestamp).ToDictionary(p => p.Key, p => p.Value);
    }
    //R4 num
    private int m_R4Num;
    public int R4Num { get { return m_R4Num; } set { m_R4Num = value; } }
    private int m_R3Num;
    public int R3Num { get { return m_R3Num; } set { m_R3Num = value; } }
    private int m_R2Num;
    public int R2Num { get { return m_R2Num; } set { m_R2Num = value; } }
    private int m_R1Num;
    public int R1Num { get { return m_R1Num; } set { m_R1Num = value; } }

    //MyMemberMsg
    private PermissionPush m_myMemberMsg;

    public PermissionPush MyMemberMsg { get { return m_myMemberMsg; } set { m_myMemberMsg = value; } }
    /// <summary>
    /// Returns false and logs an error while no permission push is stored or its list is null.
    /// Otherwise it checks whether the id is in the list.
    /// </summary>
    public bool CheckPerms(int permissionId)
    {
        if (m_myMemberMsg == null) {
            Debuger.LogError("UnionMemberDataCenter m_myMemberMsg is null");
            return false;
        }
        if (m_myMemberMsg.permission == null) {
            Debuger.LogError("UnionMemberDataCenter permission lst is null");
            return false;
        }
        return m_myMemberMsg.permission.Contains(permissionId);
    }

    public int DicCount()
    {
        return dic.Count;
    }

    /// <summary>
    /// Counts the R4 members held in R4Dic.
    /// </summary>
    public int SpecialGradeDicCount()
    {
        return R4Dic.Count;
    }
    /// <summary>
    /// 添加成员
    /// </summary>
    /// <param name="id"></param>
    /// <param name="unionMember"></param>
    public void AddDictionary(int id, UnionMemberInfo unionMember) {
        // Removes only from dic; the R4Dic and specialGradeDic entries stay until the updates
        // below handle them.
        if (dic.ContainsKey(id)) {
            RemoveDictionary(id);
        }

        // A member already in R4Dic is replaced with the new data.
        if (unionMember.normal_grade == (int)UnionRGrade.R4) {
            if (R4Dic.ContainsKey(id)) {
                R4Dic[id] = unionMember;
            } else {
                R4Dic.Add(id, unionMember);
            }
        }

        if (unionMember.special_grade != 0) {
            // Keyed by special grade, so one member per grade; a repeat add of that grade replaces
            // the existing entry with the new one.
            if (specialGradeDic.ContainsKey(unionMember.special_grade)) {
                specialGradeDic[unionMember.special_grade] = unionMember;
            } else {
                specialGradeDic.Add(unionMember.special_grade, unionMember);
            }
        }
        dic.Add(id, unionMember);
    }
    /// <summary>
    /// 删除成员
    /// </summary>
    /// <param name="id"></param>
    public void RemoveDictionary(int id) {
        dic.Remove(id);
    }

    public UnionMemberInfo GetMemberData(int index)
    {
        // Index is 1-based, so index 1 returns the first member. An index greater than the count
        // logs an error and returns null.
        if (index > dic.Count) {
            Debuger.LogError("UnionMemberDataCenter  GetMemberData  Error!");
            return null;
        }

        List<UnionMemberInfo> _userList = new List<UnionMemberInfo>(dic.Values);
        return _userList[index - 1];
    }

    public UnionMemberInfo GetSpecialGradeData(int index)
    {
        // Same 1-based rule as GetMemberData, applied to the R4 members.
        if (index > R4Dic.Count) {
            Debuger.LogError("UnionMemberDataCenter  GetSpecialGradeData  Error!");
            return null;
        }

        List<UnionMemberInfo> _userList = new List<UnionMemberInfo>(R4Dic.Values);
        return _userList[index - 1];
    }

    /// <summary>
    /// A value of 1 sorts by grade, then power, then login state, all descending. Any other value
    /// puts login state first, then grade, then power.
    /// </summary>
    public void PositionSort(int onLIne)
    {
        if (onLIne == 1)
            dic = dic.OrderByDescending(data => data.Value.normal_grade).ThenByDescending(data => data.Value.power).ThenByDescending(data => data.Value.login_state).ToDictionary(p => p.Key, p => p.Value);
        else
            dic = dic.OrderByDescending(data => data.Value.login_state).ThenByDescending(data => data.Value.normal_grade).ThenByDescending(data => data.Value.power).ToDictionary(p => p.Key, p => p.Value);
    }

    /// <summary>
    /// The help dictionaries, MyMemberMsg, userId and buildId are not touched here.
    /// </summary>
    public void ClearData()
    {
        dic.Clear();
        specialGradeDic.Clear();
        R4Dic.Clear();
        m_R4Num = 0;
        m_R3Num = 0;
        m_R2Num = 0;
        m_R1Num = 0;
    }
}
