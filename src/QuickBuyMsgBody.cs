/// <summary>
/// 快速购买使用消息体
/// </summary>
public class QuickBuyMsgBody
{
    /// <summary>
    /// The title is looked up through QuickBuyUseDataMgr when the object is built and is null if
    /// that lookup fails. Both counts start at 0.
    /// </summary>
    public QuickBuyMsgBody(int sub_type,bool levelUpItem = false)
    {
        subType = sub_type;
        title = Singleton<QuickBuyUseDataMgr>.Instance.GetSubjectForSubType(subType);
        needNum = ownNum = 0;

        if (levelUpItem)
        {
            // The level data starts with all fields 0. Its setter is private, so callers fill it
            // through lvlUpVO.Init.
            lvlUpVO = new LevelUpVO();
        }
        else 
        {
            lvlUpVO = null;
        }
        
    }

    public int subType
    {
        get;
        private set;
    }

    public string title
    {
        get;
        private set;
    }

    public int needNum
    {
        get;
        set;
    }

    public int ownNum
    {
        get;
        set;
    }

    /// <summary>
    /// This is null for items that are not level-up items; QuickBuyAndUseWindow picks its subtitle
    /// format from that.
    /// </summary>
    public LevelUpVO lvlUpVO 
    {
        get;
        private set;
    }
}

/// <summary>
/// 升级检查用 升级道具检查
/// </summary>
public class LevelUpVO 
{
    /// <summary>
    /// All fields stay 0 until Init is called.
    /// </summary>
    public LevelUpVO(){}

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="curExp"></param>
    /// <param name="maxExp"></param>
    public void Init(int lv, int curExp, int maxExp)
    {
        curLevel = lv;
        curExpNum = curExp;
        curMaxExp = maxExp;
    }
    /// <summary>
    /// 当前等级
    /// </summary>
    public int curLevel 
    {
        get;
        private set;
    }

    /// <summary>
    /// 当前经验值
    /// </summary>
    public int curExpNum
    {
        get;
        private set;
    }

    /// <summary>
    /// 当前等级的最大经验值
    /// </summary>
    public int curMaxExp
    {
        get;
        private set;
    }
}
