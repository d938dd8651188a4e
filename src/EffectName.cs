using System;
using UnityEngine;


/// <summary>
/// Asset paths under Resources, passed to EffectMgr as effect names.
/// </summary>
public class EffectName
{
    /// <summary>
    /// 城点击
    /// </summary>
    public const String CityClick = "Prefabs/Effect/Scene/City/EF_clikinfloor";
    /// <summary>
    /// 升级
    /// </summary>
    public const String CityUpgrade = "Prefabs/Effect/Scene/City/CityUpgrade";
    /// <summary>
    /// 指示箭头
    /// </summary>
    public const String BuildIdle = "Prefabs/Effect/Scene/City/BuildIdle";
    /// <summary>
    /// 采集粮食
    /// </summary>
    public const String HarvestFood = "Prefabs/Effect/UI/HarvestFood";
    /// <summary>
    /// 采集木材
    /// </summary>
    public const String HarvestWood = "Prefabs/Effect/UI/HarvestWood";
    /// <summary>
    /// 采集石材
    /// </summary>
    public const String HarvestStone = "Prefabs/Effect/UI/HarvestStone";
    /// <summary>
    /// 采集铁矿
    /// </summary>
    public const String HarvestIron = "Prefabs/Effect/UI/HarvestIron";
    /// <summary>
    ///　练兵所 = 2000,
    /// </summary>
    public const String BuildWork01 = "Prefabs/Effect/Scene/City/BuildWork01";
    /// <summary>
    ///　城墙 = 2001,
    /// </summary>
    public const String BuildWork02 = "Prefabs/Effect/Scene/City/BuildWork02";
    /// <summary>
    /// 农田 = 2002,
    /// </summary>
    public const String BuildWork03 = "Prefabs/Effect/Scene/City/BuildWork03";
    /// <summary>
    /// 木工坊 = 2003,
    /// </summary>
    public const String BuildWork04 = "Prefabs/Effect/Scene/City/BuildWork04";
    /// <summary>
    /// 锯石厂 = 2004,
    /// </summary>
    public const String BuildWork05 = "Prefabs/Effect/Scene/City/BuildWork05";
    /// <summary>
    /// 铁匠铺 = 2005,
    /// </summary>
    public const String BuildWork06 = "Prefabs/Effect/Scene/City/BuildWork06";
    /// <summary>
    /// 建造未完成时提示图标
    /// </summary>
    public const String BuildUnFinished = "Prefabs/Effect/Scene/Map/BuildUnFinished";
    /// <summary>
    /// 建造未完成时提示图标
    /// </summary>
    public const String BuildWorking = "Prefabs/Effect/Scene/Map/BuildWorking";
    /// <summary>
    /// 战斗失败
    /// </summary>
    public const String BattleDefeat = "Prefabs/Effect/Scene/Map/BattleDefeat";
    /// <summary>
    /// 战斗胜利
    /// </summary>
    public const String BattleVictory = "Prefabs/Effect/Scene/Map/BattleVictory";
    /// <summary>
    /// 战斗失败
    /// </summary>
    public const String BattleDefeat2 = "Prefabs/Effect/Scene/Map/BattleDefeat2";
    /// <summary>
    /// 战斗胜利
    /// </summary>
    public const String BattleVictory2 = "Prefabs/Effect/Scene/Map/BattleVictory2";
    /// <summary>
    /// 战斗烟雾
    /// </summary>
    public const String BattleSmoke = "Prefabs/Effect/Scene/Map/EF_battlefire";
    /// <summary>
    /// 野蛮人城烟火特效
    /// </summary>
    public const String BattleFire = "Prefabs/Effect/Scene/Map/EF_fireinhole";
    /// <summary>
    /// 战斗移动烟尘
    /// </summary>
    public const String BattleMoveSmoke = "Prefabs/Effect/Scene/Map/EF_movesmoke";
    /// <summary>
    /// 伐木
    /// </summary>
    public const String Lumber = "Prefabs/Effect/Scene/City/Lumber";
    /// <summary>
    /// 许愿树特效
    /// </summary>
    public const String WishingTreeReady = "Prefabs/Effect/Scene/City/EF_WishingTreeReady";
    /// <summary>
    /// 有伤兵
    /// </summary>
    public const String HaveHurtSoldier = "Prefabs/Effect/Scene/City/EF_healspark_1";
    /// <summary>
    /// 有伤兵
    /// </summary>
    public const String HealHurtSoldier = "Prefabs/Effect/Scene/City/EF_healspark_2";

    /// <summary>
    /// UI界面每日任务特效
    /// </summary>
    public const String UI_DailyTask = "Prefabs/Effect/UI/EF_UI_dailytaskeffect";
    /// <summary>
    /// UI界面物品滑动选择圆形特效
    /// </summary>
    public const String UI_ItemRound = "Prefabs/Effect/UI/EF_UI_roundeffect";
    /// <summary>
    /// UI界面物品滑动选择方形特效
    /// </summary>
    public const String UI_ItemSquare = "Prefabs/Effect/UI/EF_UI_squareeffect";

    /// <summary>
    /// pve解锁特效
    /// </summary>
    public const String PveStageNewUnlock = "Prefabs/Effect/Scene/City/EF_newstagelockeffect";
}
