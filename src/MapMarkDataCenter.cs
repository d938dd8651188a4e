/*
 * Caches the player's map marks in one main list plus per-type lists for types 1 to 3. The lists
 * are filled from server responses that MapMarkProxy hands in. Init must run first, because it
 * creates the list and buckets that every other method uses. The fetch response seeds the cache, a
 * mark response prepends one entry, and a delete response removes entries by coordinate from both
 * the main list and the matching bucket; GetDataList serves either view to the UI.
 */
using SoltaTo.PB.Proto;
using System.Collections.Generic;

public class MapMarkDataCenter : Singleton<MapMarkDataCenter>
{

    private List<MapMarkItemVO> dataList;

    /// <summary>
    /// Buckets keyed by mark type; each holds the same item objects as dataList, so a flag set on
    /// an item through one list shows in the other.
    /// </summary>
    private Dictionary<int, List<MapMarkItemVO>> dic;

    // 总缓存上限
    private int MaxCollectionNum = 100;

    public bool bInit { get; private set; }

    public bool netInit { get; private set; }

    public MapMarkProxy proxy { get; private set; }

    public void Init()
    {
        dataList = new List<MapMarkItemVO>();
        dic = new Dictionary<int, List<MapMarkItemVO>>();

        for (int i = 1; i <= 3; i++)
        {
            dic[i] = new List<MapMarkItemVO>();
        }

        proxy = proxy ?? AppFacade.Instance.RetrieveProxy(MapMarkProxy.NAME) as MapMarkProxy;

        bInit = true;
    }

    public void ClearData()
    {
        dataList.Clear();
        foreach (KeyValuePair<int, List<MapMarkItemVO>> kvp in dic)
        {
            kvp.Value.Clear();
        }

        netInit = false;
    }

    public List<MapMarkItemVO> GetDataList()
    {
        return dataList;
    }

    // 通过类型筛选
    public List<MapMarkItemVO> GetDataList(int type)
    {
        // Type 0 is the full list and 1 to 3 are buckets; anything else, such as the main window's
        // None value 4 or its unset -1, returns null.
        if (type < 0 || type > 3)
        {
            return null;
        }

        if (type == 0)
        {
            return dataList;
        }

        // A missing or null bucket is rebuilt by scanning dataList, which keeps dataList's order.
        if (dic.ContainsKey(type) && dic[type] != null)
        {
            return dic[type];
        }
        dic[type] = new List<MapMarkItemVO>();
        for (int i = 0; i < dataList.Count; i++)
        {
            MapMarkItemVO mvo = dataList[i];
            if (mvo.Info.type == type)
            {
                dic[type].Add(mvo);
            }
        }

        return dic[type];
    }

    // 网络分发初始化
    public void NetMarkListInit(FetchMarkResp resp)
    {
        List<MapLabel> netList = resp.marks;
        List<MapMarkItemVO> mailitemVOList = new List<MapMarkItemVO>();
        for (int i = 0; i < netList.Count; i++)
        {
            MapMarkItemVO itemVO = new MapMarkItemVO();
            itemVO.Info = netList[i];
            itemVO.IsSelected = false;
            mailitemVOList.Add(itemVO);
        }

        // The whole list is reversed after appending, so server order A, B, C becomes C, B, A;
        // buckets are then filled in that reversed order, appended to rather than cleared.
        dataList.AddRange(mailitemVOList);
        dataList.Reverse();
        

        for (int i = 0; i < dataList.Count; i++)
        {
            MapMarkItemVO mvo = dataList[i];
            for (int j = 1; j <= 3; j++)
            {
                if (mvo.Info.type == j)
                {
                    dic[j].Add(mvo);
                }
            }
        }

        netInit = true;
    }

    public void AddNewMark(MarkLocationResp resp)
    {
        MapLabel data = resp.mark;
        MapMarkItemVO itemVO = new MapMarkItemVO();
        itemVO.Info = data;
        itemVO.IsSelected = false;

        int total = resp.total;
        // When the response's total exceeds MaxCollectionNum (100), the mark is logged and neither
        // list changes.
        if (total > MaxCollectionNum)
        {
            Debuger.LogError("wocao 收藏上限！！！");
            return;
        }
       
        // Inserting at index 0 in both lists puts each new mark at the front.
        dataList.Insert(0, itemVO);
        

        int type = itemVO.Info.type;
        if (dic[type] == null)
        {
            dic[type] = new List<MapMarkItemVO>();
        }
        
        dic[type].Insert(0, itemVO);
    }

    public void DeleteMark(DeleteMarkResp resp)
    {
        List<Position> posList = resp.ids;
        for (int i = 0; i < posList.Count; i++)
        {
            Position posData = posList[i];

            int type = 0;
            // Marks match on x and y only; the first match is removed and its type kept to find
            // the bucket, and type stays 0 when nothing matches, which skips the bucket step.
            for (int j = 0; j < dataList.Count; j++)
            {
                Position orginalPosData = dataList[j].Info.position;
                if (posData.x == orginalPosData.x && posData.y == orginalPosData.y)
                {
                    type = dataList[j].Info.type;
                    dataList.RemoveAt(j--);
                    break;
                }
            }

            if (type == 0 || dic[type] == null)
            {
                continue;
            }

            for (int j = 0; j < dic[type].Count; j++)
            {
                Position orginalPosData = dic[type][j].Info.position;
                if (posData.x == orginalPosData.x && posData.y == orginalPosData.y)
                {
                    dic[type].RemoveAt(j--);
                    break;
                }
            }  
        }
    }

    public void PrintTest()
    {
        Debuger.Log("------total-------");
        foreach (MapMarkItemVO mvo in dataList)
        {
            Debuger.Log(mvo.Info.name + "----" + mvo.Info.type);
        }

        foreach (KeyValuePair<int, List<MapMarkItemVO>> kvp in dic)
        {
            foreach (MapMarkItemVO mvo in kvp.Value)
            {
                Debuger.Log(kvp.Key.ToString() + ":======" + mvo.Info.name + "----" + mvo.Info.type);
            }
        }

    }


}
