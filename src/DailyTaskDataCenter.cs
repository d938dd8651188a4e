/*
 * Holds the client's daily task state: the total score, the finished count per task and a received
 * flag per box. The task list response replaces all three, and the windows read them. Unknown
 * tasks read as 0 finished and unknown boxes read as received (true). UpdateBoxState changes only
 * boxes that are already known.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;

class DailyTaskDataCenter : Singleton<DailyTaskDataCenter>
{
    int total_score;

    Dictionary<int, int> dicTaskFinishedNum = new Dictionary<int, int>();
    Dictionary<int, bool> dicBoxState = new Dictionary<int, bool>();

    public void UpdateTotalScore(int score)
    {
        total_score = score;
    }

    public int GetTotalScore()
    {
        return total_score;
    }

    /// <summary>
    /// 通过id获取任务数据量
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetDicData(int id)
    {
        if (!dicTaskFinishedNum.ContainsKey(id))
            return 0;
        return dicTaskFinishedNum[id];
    }

    public bool GetBoxState(int id)
    {
        // Returns true for a missing id, so boxes absent from the last ResetBoxState count as
        // received.
        if (!dicBoxState.ContainsKey(id))
            return true;
        return dicBoxState[id];
    }

    /// <summary>
    /// 领取礼包成功后更新状态
    /// </summary>
    /// <param name="id"></param>
    public void UpdateBoxState(int id)
    {
        // An id not in the dictionary is ignored and gets no entry.
        if (dicBoxState.ContainsKey(id))
            dicBoxState[id] = true;
    }

    /// <summary>
    /// 重置宝箱状态
    /// </summary>
    /// <param name="boxStateList"></param>
    public void ResetBoxState(List<BoxState> boxStateList)
    {
        dicBoxState.Clear();
        for (int i = 0; i < boxStateList.Count; i++)
        {
            if (boxStateList[i] == null)
            {
                Debuger.LogError("DailyTaskDataCenter ResetBoxState() boxState is null! " + i);
                // A null entry stops the load: earlier boxes stay in the dictionary and later ones
                // are dropped.
                return;
            }
            // Dictionary.Add throws ArgumentException if the same box_id appears twice in one
            // list.
            dicBoxState.Add(boxStateList[i].box_id, boxStateList[i].state);
        }
    }


    /// <summary>
    /// 重置并设置服务端推来的数据
    /// </summary>
    /// <param name="taskItemList"></param>
    public void ResetData(List<DailyTaskItem> taskItemList)
    {
        // Clearing first lets UpdateItems use Add without hitting ids from the previous response.
        dicTaskFinishedNum.Clear();
        UpdateItems(taskItemList);
    }

    /// <summary>
    /// 更新任务数据
    /// </summary>
    /// <param name="taskItemList"></param>
    public void UpdateItems(List<DailyTaskItem> taskItemList)
    {
        for (int i = 0; i < taskItemList.Count; i++)
        {
            if (taskItemList[i]==null)
            {
                Debuger.LogError("DailyTaskDataCenter UpdateItems() taskItem is null! "+i);
                return;
            }
            // Add throws on a task_id already present, so calling UpdateItems without a prior
            // clear fails on repeated ids.
            dicTaskFinishedNum.Add(taskItemList[i].task_id, taskItemList[i].finished_num);
        }
    }
}
