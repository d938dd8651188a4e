/*
 * Keeps two kinds of overview data: the static overview table rows, indexed by ID, and the current
 * list of active march queues. The march list is rebuilt whenever the server pushes queue info.
 * The same list instance is handed to listeners and to GetMarchQueueAll callers, so they always
 * see the latest contents. InitTableData must run before GetOverviewDataByID can find anything.
 */
using System.Collections.Generic;
using SoltaTo;
using SoltaTo.Map;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

class OverviewDataMgr : Singleton<OverviewDataMgr>
{
    /// <summary>
    /// Filled once by InitTableData from the overview table. It stays empty until then, and lookups
    /// return null.
    /// </summary>
    public Dictionary<int, OverviewPB> OverviewDataDic = new Dictionary<int, OverviewPB>();

    /// <summary>
    /// Holds only the queues that pass the filter in UpdateMarchQueue. The data manager owns these
    /// objects: ClearMarchQueue disposes them before each rebuild.
    /// </summary>
    private List<MapMarchQueueVO> marhingQueueList = new List<MapMarchQueueVO>();

    public event System.Action<List<MapMarchQueueVO>> OnMarchQueueChanged;

    /// <summary>
    /// Disposes and clears the old list, then rebuilds it from the pushed queues. Next it plays a
    /// march sound for each forward attack, gather or recon queue, and finally raises
    /// OnMarchQueueChanged with the rebuilt list.
    /// </summary>
    public void UpdateMarchQueue(List<MarchQueue> queueList)
    {
        ClearMarchQueue();

        for (int i = 0; i < queueList.Count; i++)
        {
            MarchQueue recQueue = queueList[i];
            // Entries whose client_action is 0 are never listed, though the sound loop below still
            // looks at them.
            if (recQueue.client_action == 0)
            {
                continue;
            }
            MapMarchQueueVO marchQueue = new MapMarchQueueVO(recQueue);
            // A queue is kept while it has time left. For example, total 60 and pass 20 leaves 40,
            // so it is kept; total 60 and pass 60 leaves 0, so it is dropped.
            if (recQueue.progress.total_time - recQueue.progress.pass_time > 0)
            {
                marhingQueueList.Add(marchQueue);
            }
            else if (recQueue.progress.total_time == -1 && recQueue.progress.pass_time == 0)
            {
                marhingQueueList.Add(marchQueue);
            }
        }

        // Walks the full pushed list, not the filtered one, building a separate view object per
        // entry just to read its action and step types.
        for (int i = 0; i < queueList.Count; i++)
        {
            MarchQueue recQueue = queueList[i];
            MapMarchQueueVO marchQueue = new MapMarchQueueVO(recQueue);
            // Sounds play only when the map scene is current; in any other scene this loop does
            // nothing.
            if (Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.Map)
            {
                if (marchQueue.ActionType == MarchActionType.Attack && marchQueue.StepType == MarchStepType.Forward)
                {
                    SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.WORLD_MARCH, null);
                }
                else if (marchQueue.ActionType == MarchActionType.Collection && marchQueue.StepType == MarchStepType.Forward)
                {
                    SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.WORLD_MARCH_GATHER, null);
                }
                else if (marchQueue.ActionType == MarchActionType.Recon && marchQueue.StepType == MarchStepType.Forward)
                {
                    SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.WORLD_MARCH_SCOUT, null);
                }
            }
        }

        if (OnMarchQueueChanged != null)
        {
            OnMarchQueueChanged(marhingQueueList);
        }
    }

    public List<MapMarchQueueVO> GetMarchQueueAll()
    {
        // Returns the live internal list rather than a copy, so the next UpdateMarchQueue or
        // ClearMarchQueue changes what callers hold.
        return marhingQueueList;
    }

    public void ClearMarchQueue()
    {
        for (int i = 0; i < marhingQueueList.Count; i++)
        {
            marhingQueueList[i].Dispose();
            // Each slot is disposed and nulled before the list is emptied, so no disposed object
            // stays reachable through the list.
            marhingQueueList[i] = null;
        }
        marhingQueueList.Clear();
    }

    public void InitTableData()
    {
        // Loads only when the dictionary is empty, so repeated window openings reuse the first
        // load. If two rows share an ID, the first one is kept.
        if (OverviewDataDic.Count == 0)
        {
            List<OverviewPB> list = TableDataMgr.GetTable<OverviewTable>().GetAllData();
            for (int i = 0; i < list.Count; i++)
            {
                if (!OverviewDataDic.ContainsKey(list[i].ID))
                {
                    OverviewDataDic.Add(list[i].ID, list[i]);
                }
            }
        }
    }

    public OverviewPB GetOverviewDataByID(int id)
    {
        if (OverviewDataDic.ContainsKey(id))
            return OverviewDataDic[id];
        else
            return null;
    }
}
