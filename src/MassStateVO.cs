/*
 * Holds a state type and an end time, both set by MassDataMgr.CreateStateVO.
 */
using UnityEngine;

public class MassStateVO 
{
    // 状态类型
    public MassStateEnum StateType { get; set; }
    // 时间
    public int Time { get; set; }
}
