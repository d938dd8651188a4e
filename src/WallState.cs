using UnityEngine;

public enum WallState
{
    /// <summary>
    /// none is 0 and hides the wall; count is 5, one past fire.
    /// </summary>
    none = 0,       //不显示
    no_data,        //无数据，显示默认值
    normal_full,    //和平状态-----我的城墙满
    normal_not_full,//和平状态-----我的城墙不满
    fire,           //被攻击中（战斗状态）
    count,
}
