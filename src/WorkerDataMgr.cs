/*
 * Keeps the server IDs of city buildings in three worker tabs (development, military and resource)
 * and builds WorkerVO lists for those tabs on demand. Init sorts every city entity once.
 * AddBuildList and RemoveBuildList move a single building between development and its manage-type
 * list and send BUILD_WORKER_UPDATE. InitList must then run to rebuild the per-tab WorkerVO lists
 * and worker totals. GetList, GetListCount and GetItemVO read those lists for the current TabType,
 * and InitList can also pick that tab.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WorkerDataMgr : Singleton<WorkerDataMgr>
{
    /// <summary>
    /// Each tab keeps server IDs plus a worker total that InitListData sums from the matching
    /// WorkerVOs.
    /// </summary>
    List<int> _developmentList = new List<int>();
    int _developmentNum = 0;

    List<int> _militaryList = new List<int>();
    int _militaryNum = 0;

    List<int> _resourceList = new List<int>();
    int _resourceNum = 0;

    /// <summary>
    /// Filled only by InitList; until then GetList finds nothing and returns null.
    /// </summary>
    Dictionary<WorkerShowType, List<WorkerVO>> _workerDict = new Dictionary<WorkerShowType, List<WorkerVO>>();
    public WorkerShowType TabType
    {
        get;
        set;
    }

    public void Init()
    {
        _developmentList.Clear();
        _militaryList.Clear();
        _resourceList.Clear();

        List<CityEntity> entityList = CityMgr.GetAllEntity();
        for (int i = 0; i < entityList.Count; i++)
        {
            if (entityList[i] == null || entityList[i].EntityVO == null) continue;

            CityEntityVO item = entityList[i].EntityVO;
            // A building under construction or upgrade goes to development whatever its manage
            // type; otherwise manage type 1 is military and 2 is resource, and other values go
            // into no list.
            if (item.State == CityState.Construct || item.State == CityState.Upgrade)
            {
                _developmentList.Add(item.ServerID);
            }
            else if (item.BuildData.ManageType == 1)
            {
                _militaryList.Add(item.ServerID);
            }
            else if (item.BuildData.ManageType == 2)
            {
                _resourceList.Add(item.ServerID);
            }
        }
    }
    public void AddBuildList(CityEntityVO vo)
    {
        // Moves the building into development and out of its manage-type list; the Contains checks
        // keep each ID at most once.
        if (!_developmentList.Contains(vo.ServerID))
        {
            _developmentList.Add(vo.ServerID);
        }
        if (vo.BuildData.ManageType == 1)
        {
            if (_militaryList.Contains(vo.ServerID))
            {
                _militaryList.Remove(vo.ServerID);
            }
        }
        else if (vo.BuildData.ManageType == 2)
        {
            if (_resourceList.Contains(vo.ServerID))
            {
                _resourceList.Remove(vo.ServerID);
            }
        }
        AppFacade.Instance.SendNotification("BUILD_WORKER_UPDATE");
    }
    public void RemoveBuildList(CityEntityVO vo)
    {
        // The reverse of AddBuildList: out of development and back into the list for its manage
        // type.
        if (_developmentList.Contains(vo.ServerID))
        {
            _developmentList.Remove(vo.ServerID);
        }
        if (vo.BuildData.ManageType == 1)
        {
            if (!_militaryList.Contains(vo.ServerID))
            {
                _militaryList.Add(vo.ServerID);
            }
        }
        else if (vo.BuildData.ManageType == 2)
        {
            if (!_resourceList.Contains(vo.ServerID))
            {
                _resourceList.Add(vo.ServerID);
            }
        }
        AppFacade.Instance.SendNotification("BUILD_WORKER_UPDATE");
    }
    public void InitList(bool isShowType = false)
    {
        // Clearing first is required because AddShopDict never replaces an existing key.
        _workerDict.Clear();
        _developmentNum = InitListData(WorkerShowType.Development, _developmentList);
        _militaryNum = InitListData(WorkerShowType.Military, _militaryList);
        _resourceNum = InitListData(WorkerShowType.Resource, _resourceList);
        if (isShowType)
        {
            TabType = GetWorkerShowType();
        }
    }
    /// <summary>
    /// Returns the stored list itself, so a caller's changes alter this manager's state; an
    /// unlisted type gives null.
    /// </summary>
    public List<int> GetWorkerList(WorkerShowType type)
    {
        if(type == WorkerShowType.Development)
        {
            return _developmentList;
        }
        else if (type == WorkerShowType.Military)
        {
            return _militaryList;
        }
        else if (type == WorkerShowType.Resource)
        {
            return _resourceList;
        }
        return null;
    }
    public List<WorkerVO> GetList()
    {
        List<WorkerVO> list;
        if (_workerDict.TryGetValue(TabType, out list))
        {
            return list;
        }
        return null;
    }
    public int GetListCount()
    {
        List<WorkerVO> list = GetList();
        return list == null ? 0 : list.Count;
    }
    public WorkerVO GetItemVO(int index)
    {
        List<WorkerVO> list = GetList();
        if (list != null && index < list.Count)
        {
            return list[index];
        }
        return null;
    }
    int InitListData(WorkerShowType tabType, List<int> list)
    {
        List<WorkerVO> workerList = new List<WorkerVO>();
        int workerNum = 0;
        // IDs whose entity or EntityVO is gone are skipped and add nothing to the worker total.
        for (int i = 0, max = list.Count; i < max; i++)
        {
            int sid = list[i];
            CityEntity entity = CityMgr.GetEntityBySID(sid);
            if (entity != null && entity.EntityVO != null)
            {
                WorkerVO vo = new WorkerVO(entity.EntityVO);
                if (vo != null)
                {
                    workerNum += vo.WorkerNum;
                    workerList.Add(vo);
                }
            }
        }
        AddShopDict(tabType, workerList);
        return workerNum;
    }
    void AddShopDict(WorkerShowType tabType, List<WorkerVO> list)
    {
        // Only the first list for a tab is kept until _workerDict is cleared.
        if (!_workerDict.ContainsKey(tabType))
        {
            _workerDict.Add(tabType, list);
        }
    }

    /// <summary>
    /// Chooses the default tab: the first tab with workers, in the order development, military,
    /// resource. The weights 15, 10 and 5 on top of the enum values give that priority. Ties fall
    /// through to Resource.
    /// </summary>
    public WorkerShowType GetWorkerShowType()
    {
        int developmentScore = (int)WorkerShowType.Development;
        developmentScore += _developmentNum > 0 ? 15 : 0;
        int militaryScore = (int)WorkerShowType.Military;
        militaryScore += _militaryNum > 0 ? 10 : 0;
        int resourceScore = (int)WorkerShowType.Resource;
        resourceScore += _resourceNum > 0 ? 5 : 0;
        // Development is compared with military first; the winner is then compared with resource.
        // The comparisons are strict, so an equal score goes to the later tab.
        return developmentScore > militaryScore ? developmentScore > resourceScore ? WorkerShowType.Development : WorkerShowType.Resource : militaryScore > resourceScore ? WorkerShowType.Military : WorkerShowType.Resource;
    }
}
