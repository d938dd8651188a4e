using UnityEngine;

public enum WorldButtonType
{
    /// <summary>
    /// Null is 0 and the real buttons start at 101, so Upgrade is 102, Accelerate 103 and so on;
    /// inserting a member shifts every later value.
    /// </summary>
    Null = 0,
    Details = 101,      //查看
    Upgrade ,			//内政升级
    Accelerate,			//加速
    GoldAccelerate,		// 元宝加速
    Train ,				//征兵
    Medical ,			//治疗
    Defense ,			//防御
    CityInfo ,			//城主信息
    CityGain ,			//发展加成
    ForceDetails,       //队伍详情
    CollectAddition,    //收集加成
    Monitor ,			//监控
    Enter ,				//进入
    Research ,			//研究
    Forge,				//强化锻造
    Dispatch ,			//派遣
    Collect ,			//收集
    Gain ,				//领取
    Garrison ,			//驻防
    Wish ,              //许愿
    Resource,           //资源
}
