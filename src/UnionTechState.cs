using UnityEngine;

public enum UnionTechState
{
    /// <summary>
    /// The numbers follow the order of the tech states, from not opened to the top level.
    /// </summary>
    NotOpen = 0,//未开启
    Normal = 1,//普通状态
    ToUpgrade = 2,//可升级
    InUpgrade = 3,//升级中
    FullLevel = 4,//满阶
}
