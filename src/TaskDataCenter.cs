/*
 * Holds the player's quest list on the client, split into one main quest record and a dictionary
 * of the other quests keyed by config ID. ResetData clears the dictionary and reloads it from a
 * full list, while UpdateItem and UpdateItems merge updates. All of these go through UpdateTask,
 * which looks up each quest's TaskTable Type to decide where it is stored. Readers fetch entries
 * by position, by config ID, or as the top entry to feature. IsOpenWnd records whether the quest
 * window is meant to be open.
 */
using System.Collections.Generic;
using System.Linq;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

internal class TaskDataCenter : Singleton<TaskDataCenter>
{
    /// <summary>
    /// TaskTable Type value that marks a main quest; TaskDetailMediator compares against the same
    /// literal 1.
    /// </summary>
    private const int cMainLineType = 1;
    private Dictionary<int, TaskItemData> dicTaskData = new Dictionary<int, TaskItemData>();
    /// <summary>
    /// Reused for every main quest update: UpdateTask overwrites its fields instead of replacing
    /// the object, so references handed out by GetMainlineData stay current.
    /// </summary>
    private TaskItemData mainlineTaskData = new TaskItemData();

    public bool IsOpenWnd { get; set; }

    public int GetDataCount()
    {
        return dicTaskData.Count;
    }

    public int GetFinishedTaskNum()
    {
        int num = 0;
        // Skipped if no main quest has been stored yet, since mainlineTaskData.task starts null.
        if (mainlineTaskData.task != null && mainlineTaskData.task.state == Task.TaskState.FINISHED)
        {
            num += 1;
        }
        List<int> keys = new List<int>(dicTaskData.Keys);
        for(int i=0;i< keys.Count; i++)
        {
            if (dicTaskData[keys[i]].task.state == Task.TaskState.FINISHED)
            {
                num += 1;
            }
        }
        return num;
    }

    public TaskItemData GetTopData()
    {
        if (mainlineTaskData == null || mainlineTaskData.task == null)
        {
            return null;
        }
        if (mainlineTaskData.task.state == Task.TaskState.FINISHED)
        {
            return mainlineTaskData;
        }
        // While the main quest is unfinished, the featured entry is the finished side quest with
        // the highest config ID: finished IDs 1003 and 1010 sort with 1010 first.
        List<TaskItemData> lst = dicTaskData.Values.ToList().FindAll(x =>
        {
            return x.task.state == Task.TaskState.FINISHED;
        });

        lst.Sort((TaskItemData data1,TaskItemData data2)=> {
            int id1 = data1.task.cfg_id;
            int id2 = data2.task.cfg_id;
            return id2.CompareTo(id1);
        });

        if (lst.Count != 0)
        {
            return lst[0];
        }

        return mainlineTaskData;
    }

    public TaskItemData GetItemDataByIndex(int index)
    {
        // Positions follow the dictionary's key enumeration, the same order GetFinishedTaskNum
        // walks.
        List<int> keys = new List<int>(dicTaskData.Keys);
        if (index >= keys.Count)
        {
            Debuger.LogError("TaskDataCenter GetItemDataByIndex() index more than border");
            return null;
        }
        return dicTaskData[keys[index]];
    }

    public TaskItemData GetItemDataByCfgID(int cfgID)
    {
        if (!dicTaskData.ContainsKey(cfgID))
        {
            Debuger.LogError("TaskDataCenter GetItemDataByCfgID() No Find Data By CfgID "+cfgID);
            return null;
        }
        return dicTaskData[cfgID];
    }

    public void RemoveData(int cfgID)
    {
        if (dicTaskData.ContainsKey(cfgID))
        {
            dicTaskData.Remove(cfgID);
        }
    }

    public void ResetData(List<Task> taskLst)
    {
        // Only the dictionary is cleared; the main quest record keeps its last value unless the
        // new list contains a main quest.
        dicTaskData.Clear();
        UpdateItems(taskLst);
        AssertMainLine(taskLst);
    }

    public TaskItemData GetMainlineData()
    {
        return mainlineTaskData;
    }

    public void UpdateItem(Task task)
    {
        if (task == null)
        {
            Debuger.LogError("TaskDataCenter UpdateItem() task is null!");
            return;
        }
        UpdateTask(task);
    }

    private void AssertMainLine(List<Task> taskLst)
    {
        if (taskLst == null)
        {
            Debuger.LogError("TaskDataCenter AssertMainLine() taskLst is null!");
            return;
        }
        int mainLineTask = 0;
        for(int i=0;i<taskLst.Count; i++)
        {
            TaskPB pb = TableDataMgr.GetTable<TaskTable>().GetData(taskLst[i].cfg_id);
            if (pb == null)
                continue;
            if (pb.Type == cMainLineType)
            {
                mainLineTask++;
            }
        }
        // Zero or several main quests in the list are only logged; the data already loaded is
        // kept.
        if (mainLineTask != 1)
        {
            Debuger.LogError("TaskDataCenter AssertMainLine() MainLine Task amt is not 1!");
            return;
        }
    }

    public void UpdateItems(List<Task> taskLst)
    {
        for(int i=0;i<taskLst.Count; i++)
        {
            if (taskLst[i] == null)
            {
                Debuger.LogError("TaskDataCenter UpdateItems() task is null! " + i);
                // Stops at the first null entry, so the quests after it in the list are not
                // applied.
                return;
            }
            UpdateTask(taskLst[i]);
        }
    }

    private void UpdateTask(Task task)
    {
        TaskPB taskPB = TableDataMgr.GetTable<TaskTable>().GetData(task.cfg_id);
        // Quests without a TaskTable row are dropped, because their kind cannot be decided.
        if (taskPB == null)
        {
            Debuger.LogError("TaskDataCenter UpdateTask() No Find taskPB, id "+ task.cfg_id);
            return;
        }
        if (taskPB.Type == cMainLineType)
        {
            mainlineTaskData.task = task;
            mainlineTaskData.taskPB = taskPB;
        }
        else
        {
            if (dicTaskData.ContainsKey(task.cfg_id))
            {
                TaskItemData data = dicTaskData[task.cfg_id];
                // An existing side quest gets only the new Task; the TaskPB stored on first
                // insertion is kept, since the config ID is the same.
                data.task = task;
            }
            else
            {
                TaskItemData data = new TaskItemData();
                data.task = task;
                data.taskPB = taskPB;
                dicTaskData.Add(task.cfg_id, data);
            }   
        }
    }
}
