/*
 * Pairs a server task record with its table configuration row.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TaskItemData
{
    public SoltaTo.PB.Proto.Task task;
    public TaskPB taskPB;
}
