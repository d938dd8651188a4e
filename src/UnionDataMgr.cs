/*
 * Holds the client's union state in one shared singleton: the own union's info and scores, a tech
 * manager, grade head counts and titles, announcements, and help bookkeeping. The dictionary and
 * list wrappers keep keys unique: add methods overwrite or skip duplicates, and remove methods do
 * nothing for absent entries. ClearData resets basic data, tech data, titles and grade counts. It
 * leaves the help records, massDict and announcements untouched. The class also maps language
 * codes to localized labels and flag sprite names, and builds a flag sprite name from a flag
 * string.
 */
using System;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

/// <summary>
/// 联盟相关数据管理器,虽然基础数据类只存联盟，但该数据管理器可存储所有其它联盟相关数据和请求
/// </summary>
public class UnionDataMgr : Singleton<UnionDataMgr>
{
	/// <summary>
	/// Created once and cleared in place by ClearData rather than replaced.
	/// </summary>
	public SelfUnionData BasicData = new SelfUnionData();

	public UnionTechMgr TechDataMgr = new UnionTechMgr ();

    //每个等级的人数记录<等级,人数>
    public Dictionary<int, int> UnionGradeNum = new Dictionary<int, int>();

    //<等级, 称谓>
    public Dictionary<int, string> UnionNormalGradeCall = new Dictionary<int, string>();

    private List <UnionNoticePack> unionAnnouncePack; //联盟公告

    public Dictionary<int, int> massDict = new Dictionary<int, int>();

    #region 联盟帮助数据记录，用于权限和邮件
    //记录符合联盟帮助条件的Build <buildID>
    public List<int> UnionHelpQualifyLst = new List<int>();
    //记录执行帮助操作的Member <userID, List<buildID>>
    public Dictionary<int, List<int>> UnionHelpMemberDic = new Dictionary<int, List<int>>();

    /// <summary>
    /// Returns true as soon as any recorded helper is someone other than the current user; an empty
    /// or self-only record gives false.
    /// </summary>
    public bool CheckValidHelpMemberData()
    {
        List<int> KeyLst = new List<int>(UnionHelpMemberDic.Keys);
        for (int i = 0; i < KeyLst.Count; i++)
        {
            if (KeyLst[i] != Singleton<UserDataMgr>.Instance.UserID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 移除执行帮助操作的成员数据
    /// </summary>
    public void RemoveHelpMemberData(int userID, int buildID)
    {
        // Dropping a user's last building also drops the user key, so for entries made through
        // these methods a present key has a non-empty list.
        if(UnionHelpMemberDic.ContainsKey(userID))
        {
            List<int> List = UnionHelpMemberDic[userID];
            if (List.Contains(buildID))
                List.Remove(buildID);
            if (List.Count == 0)
                UnionHelpMemberDic.Remove(userID);
        }
    }

    /// <summary>
    /// 更新执行帮助操作的成员数据
    /// </summary>
    public void UpdateHelpMemberData(int userID, int buildID)
    {
        // Building IDs stay unique per user, so repeating a call with the same pair changes
        // nothing.
        if (!UnionHelpMemberDic.ContainsKey(userID))
        {
            List<int> List = new List<int>();
            List.Add(buildID);
            UnionHelpMemberDic.Add(userID, List);
        }
        else
        {
            List<int> List = UnionHelpMemberDic[userID];
            if(!List.Contains(buildID))
            {
                List.Add(buildID);
            }
        }
    }

    /// <summary>
    /// 更新符合帮助条件的数据
    /// </summary>
    public void UpdateHelpQualifyData(int buildID)
    {
        // Duplicates are skipped, so each building ID appears at most once among entries added
        // here.
        if (!UnionHelpQualifyLst.Contains(buildID))
        {
            UnionHelpQualifyLst.Add(buildID);
        }
    }

    /// <summary>
    /// 移除符合帮助条件的数据
    /// </summary>
    public void RemoveHelpQualifyData(int buildID)
    {
        if (UnionHelpQualifyLst.Contains(buildID))
        {
            UnionHelpQualifyLst.Remove(buildID);
        }
    }

    /// <summary>
    /// 根据建筑ID判断是否存在帮助符合条件
    /// </summary>
    public bool CheckBuildHasHelpQualify(int buildID)
    {
        if (UnionHelpQualifyLst.Contains(buildID))
            return true;
        return false;
    }
    #endregion

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        TechDataMgr.Init();
    }

    /// <summary>
    ///  缓存联盟成员等级数量
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void AddUnionGradeNum(int key, int value)
    {
        // Remove followed by Add has the same effect as an overwrite: the last value given for a
        // grade wins.
        if (UnionGradeNum.ContainsKey(key))
        {
            UnionGradeNum.Remove(key);
        }

        UnionGradeNum.Add(key, value);
    }


    /// <summary>
    /// 清除联盟等级数量
    /// </summary>
    public void CliearUnionGradeNum()
    {
        UnionGradeNum.Clear();
    }


    /// <summary>
    ///  缓存联盟普通等级称谓
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void AddUnionNormalGradeCall(int key, string value)
    {
        if (UnionNormalGradeCall.ContainsKey(key))
        {
            UnionNormalGradeCall[key] = value;
        }
        else
        {
            UnionNormalGradeCall.Add(key, value);
        }
    }

    /// <summary>
    /// 清除联盟等级称谓
    /// </summary>
    public void ClearUnionNormalGradeCall()
    {
        UnionNormalGradeCall.Clear();
    }

    /// <summary>
    /// 更新联盟数据
    /// </summary>
    /// <param name="info">Info.</param>
    public void UpdateUnionInfo(UnionInfo info)
    {
        // The scores are copied out of info when it is set. A null argument throws on the score
        // read, after BasicData.info has already been set to null.
        BasicData.info = info;
        BasicData.PlayerScore = info.self_score;
        BasicData.UnionScore = info.union_score;
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public void ClearData()
    {
        // BasicData.Clear nulls only info, so UnionScore and PlayerScore keep their last values
        // until the next UpdateUnionInfo.
        BasicData.Clear();
        TechDataMgr.Clear();
        ClearUnionNormalGradeCall();
        CliearUnionGradeNum();
    }

	/// <summary>
	/// 语言集合
	/// </summary>
	/// <returns>The type.</returns>
	/// <param name="lang">Lang.</param>
	public string LangType(int lang)
	{
		// -1 maps to the all-languages label; any code not listed falls through to the default
		// key.
		switch (lang)
		{
		case -1:
			return UIUtil.XLAT("AllLanguage");
		case (int)(LanType.English):
			return UIUtil.XLAT("English");
		case (int)(LanType.Chinese):
			return UIUtil.XLAT("SimplifiedChinese");
		case (int)(LanType.German):
			return UIUtil.XLAT("Arabic");
		case (int)(LanType.Japanses):
			return UIUtil.XLAT("Japanese");
		case (int)(LanType.Korean):
			return UIUtil.XLAT("Korean");
		case (int)(LanType.Pakistan):
			return UIUtil.XLAT("Spanish");
		case (int)(LanType.Turkey):
			return UIUtil.XLAT("Portuguese");
		case (int)(LanType.France):
			return UIUtil.XLAT("French");
		default:
			return UIUtil.XLAT("中文");
		}
	}

	/// <summary>
	/// Unknown codes, including -1, fall back to the English flag sprite.
	/// </summary>
	public string GetFlagNameByLanType(int lang)
	{
		switch (lang)
		{
		case (int)(LanType.English):
			return "YuYan_English";
		case (int)(LanType.Chinese):
			return "YuYan_China";
		case (int)(LanType.German):
			return "YuYan_Germany";
		case (int)(LanType.Japanses):
			return "YuYan_Japan";
		case (int)(LanType.Korean):
			return "YuYan_Korea";
		case (int)(LanType.Pakistan):
			return "YuYan_Pakistan";
		case (int)(LanType.Turkey):
			return "YuYan_Turkey";
		case (int)(LanType.France):
			return "YuYan_France";
		default:
			return "YuYan_English";
		}
	}

    public string DefaultFlagName
    {
        get { return "TY_QiZhi01"; }
    }

    public List <UnionNoticePack> UnionAnnouncePack
    {
        get { return unionAnnouncePack; }
        set
        {
            unionAnnouncePack = value;
        }
    }

    /// <summary>
    /// Indexes at or past Count give null; the list must already be set and the index must not be
    /// negative, since only the upper bound is tested.
    /// </summary>
    public UnionNoticePack GetUnionNoticePack (int index)
    {
        if(index < unionAnnouncePack.Count)
            return unionAnnouncePack[index];
        return null;
    }

    /// <summary>
    /// Single-character flags get a leading zero to match DefaultFlagName's two-digit form: "3"
    /// gives "TY_QiZhi03", while "12" gives "TY_QiZhi12".
    /// </summary>
    public string GetFlagName (string flag)
    {
        if(flag.Length == 1)
            return string.Format ("TY_QiZhi0{0}", flag);
        return string.Format ("TY_QiZhi{0}", flag);
    }
}
