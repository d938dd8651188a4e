/*
 * Builds the entries for the main-screen worker panel. The first entry is a single worker entry,
 * marked idle when the user data reports more than zero idle people and busy otherwise. Up to
 * three build entries follow, each copying name, icon, position and build TimeInfo from the city
 * entity looked up by id. The singleton also holds the panel's open flag, which MainWorkerWindow
 * reads on enable and writes back on disable, so the flag outlives the window's inactive periods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主界面 工作队 model
/// </summary>
public class WorkerMainVO
{
    public string Name { get; set; }

    public string Icon { get; set; }

    public Vector3 Position { get; set; }

    public TimeInfo WorkProgress { get; set; }

    public WorkerMainType Type { get; set; }
}

/// <summary>
/// 主界面工作队 controller
/// </summary>
public class MainWorkerController : Singleton<MainWorkerController>
{
    /// <summary>
    /// 展开收缩状态
    /// </summary>
    public bool IsOpen { get; set; }

    /// <summary>
    /// 获取工作队VO
    /// </summary>
    /// <returns></returns>
    public List<WorkerMainVO> GetWorkerMainVO()
    {
        // Both branches below add the worker entry first, so index 0 is always that entry and
        // every later index is a build entry; callers rely on this split.
        var workerList = new List<WorkerMainVO>();

        var cnt = Singleton<UserDataMgr>.Instance.IdlePeople;
        if (cnt > 0)
        {
            //加入闲置工人
            WorkerMainVO idle = new WorkerMainVO();
            idle.Name = "Worker";
            idle.Type = WorkerMainType.Idel;
            workerList.Add(idle);
        }
        else
        {
            WorkerMainVO idle = new WorkerMainVO();
            idle.Name = "Worker";
            idle.Type = WorkerMainType.Busy;
            workerList.Add(idle);
        }

        //展示建造工作队
        List<int> uidList = Singleton<WorkerDataMgr>.Instance.GetWorkerList(WorkerShowType.Development);
        if (uidList != null && uidList.Count > 0)
        {
            for (int i = 0; i < uidList.Count; i++)
            {
                //最大只可展示3个工作队
                if (i > 2)
                {
                    break;
                }

                CityEntity entity = CityMgr.GetEntityBySID(uidList[i]);
                if (entity != null && entity.EntityVO != null)
                {
                    WorkerMainVO worker = new WorkerMainVO();
                    worker.Name = entity.EntityVO.BuildData.Name;
                    worker.Icon = entity.EntityVO.LvData.BuildIcon;
                    worker.Position = entity.EntityVO.Position;
                    worker.WorkProgress = entity.EntityVO.BuildTimeInfo;
                    worker.Type = WorkerMainType.Build;

                    workerList.Add(worker);
                }
            }
        }

        return workerList;
    }
}
