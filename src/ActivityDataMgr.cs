/*
 * Holds the activity-center state shared by the proxy, the mediators and the list items. This
 * covers the started and not-started activity lists, the gold-activity response, personal and
 * guild ranks with their points, the rank lists, the id-to-notification map for activity buttons
 * and three box draw states. The proxy writes these from server responses, and the UI reads them
 * back by index.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using System.Collections.Generic;
using ProtoBuf;
using SoltaTo.PB.Table;
using System.Linq;

public class ActivityDataMgr : Singleton<ActivityDataMgr>
{
    /// <summary>
    /// Starts as an empty response, so readers see default values until the first gold-activity
    /// reply replaces it.
    /// </summary>
    private GoldActivityResp myGoldActivityInfo = new GoldActivityResp();

    //自己的个人排名
    private int myGoldRank = 0;

    //自己的公会排名
    private int myGoldUNionRank = 0;

    //我的积分
    private int myIntegral = 0;

    //工会积分
    private int myUnionIntegral = 0;

    private List<ActivityInfo> startActivitList = new List<ActivityInfo>();

    private List<ActivityInfo> notStartActivityList = new List<ActivityInfo>();

    private List<GoldActivityInfo> myGoldActivityRankInfo = new List<GoldActivityInfo>();

    private List<GoldActivityInfo> unionGoldActivityRankInfo = new List<GoldActivityInfo>();

    /// <summary>
    /// Maps an activity id to the notification name that ActivityItem sends when that activity's
    /// button is pressed.
    /// </summary>
    private Dictionary<int, string> activityPath = new Dictionary<int, string>();

    /// <summary>
    /// Holds one state per gold-activity box. Each slot starts at 1, and the proxy sets a slot to 3
    /// when the server lists that box as drawn.
    /// </summary>
    private int[] boxDrawState = new int[] { 1, 1, 1 };

    public int MyGoldRank
    {
        get
        {
            return myGoldRank;
        }

        set
        {
            myGoldRank = value;
        }
    }

    public int MyGoldUNionRank
    {
        get
        {
            return myGoldUNionRank;
        }

        set
        {
            myGoldUNionRank = value;
        }
    }

    public int MyIntegral
    {
        get
        {
            return myIntegral;
        }

        set
        {
            myIntegral = value;
        }
    }

    public int MyUnionIntegral
    {
        get
        {
            return myUnionIntegral;
        }

        set
        {
            myUnionIntegral = value;
        }
    }

    public GoldActivityResp MyGoldActivityInfo
    {
        get
        {
            return myGoldActivityInfo;
        }

        set
        {
            myGoldActivityInfo = value;
        }
    }

    public List<ActivityInfo> StartActivitList
    {
        get
        {
            return startActivitList;
        }

        set
        {
            startActivitList = value;
        }
    }

    public List<ActivityInfo> NotStartActivityList
    {
        get
        {
            return notStartActivityList;
        }

        set
        {
            notStartActivityList = value;
        }
    }

    public List<GoldActivityInfo> MyGoldActivityRankInfo
    {
        get
        {
            return myGoldActivityRankInfo;
        }

        set
        {
            myGoldActivityRankInfo = value;
        }
    }

    public List<GoldActivityInfo> UnionGoldActivityRankInfo
    {
        get
        {
            return unionGoldActivityRankInfo;
        }

        set
        {
            unionGoldActivityRankInfo = value;
        }
    }

    public Dictionary<int, string> ActivityPath
    {
        get
        {
            return activityPath;
        }

        set
        {
            activityPath = value;
        }
    }

    public int[] BoxDrawState
    {
        get
        {
            return boxDrawState;
        }

        set
        {
            boxDrawState = value;
        }
    }

    public void ActivityListSort()
    {
        // OrderBy sorts ascending and keeps the server order among equal priorities. Activities
        // absent from the table sort as priority 0, so priorities 5, absent, 2 come out as absent,
        // 2, 5. The results are new lists, assigned back through the setters.
        StartActivitList = StartActivitList.OrderBy(a => GetPriority(a)).ToList();
        NotStartActivityList = NotStartActivityList.OrderBy(a => GetPriority(a)).ToList();
    }

    private static int GetPriority(ActivityInfo a)
    {
        ActivityDataPB pb = TableDataMgr.GetTable<ActivityDataTable>().GetDataById(a.activity_id);
        return pb == null ? 0 : pb.Priority;
    }

    /// <summary>
    /// 金币活动
    /// </summary>
    public void AddActivityPath()
    {
        // Dictionary.Add throws on a duplicate key, and OpenWnd calls this method on every show.
        // The guard keeps repeat opens from throwing.
        if (!ActivityPath.ContainsKey(1))
            ActivityPath.Add(1, ActivityNotifyPublic.SHOW_GOLD_ACTIVITY_WIN);
    }
}
