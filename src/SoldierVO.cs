using SoltaTo.PB.Table;
using System.Collections.Generic;

/// <summary>
/// A soldier type with its stats, training costs and skills.
/// </summary>
public class SoldierVO
{
    public int Index { get; set; }

    /// <summary>
    /// How many of this soldier the player has.
    /// </summary>
    public int OwnNum { get; set; }

    public SoldierBase BaseData { get; set; }
    public SoldierAttribute Attribute { get; set; }
    /// <summary>
    /// Item cost needed to train one soldier, by item type.
    /// </summary>
    public Dictionary<ItemBaseType, int> NeedItemDict { get; set; }
    public List<SoldierSkill> SkillList { get; set; }
}


/// <summary>
/// A struct, so copies made by assignment or returned from properties don't change the stored
/// value.
/// </summary>
public struct SoldierBase
{
    /// <summary>
    /// 配置id
    /// </summary>
    public int ConfigID { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// 图标
    /// </summary>
    public string Icon { get; set; }
    /// <summary>
    /// 图片
    /// </summary>
    public string Picture { get; set; }

    /// <summary>
    /// 士兵等级
    /// </summary>
    public int Level { set; get; }
    /// <summary>
    /// 战力
    /// </summary>
    public int Power { set; get; }
    /// <summary>
    /// 训练时间
    /// </summary>
    public float TrainTime { get; set; }
    /// <summary>
    /// 是否锁定
    /// </summary>
    public bool IsLock { get; set; }
    /// <summary>
    /// 锁定文本
    /// </summary>
    public string LockDesc { get; set; }
    /// <summary>
    /// 描述
    /// </summary>
    public KvString SoldierDesc { get; set; }
}

public struct SoldierAttribute
{
    /// <summary>
    /// 攻击
    /// </summary>
    public int Attack { get; set; }
    /// <summary>
    /// Upper bound used alongside Attack; the same pairing holds for defense and health.
    /// </summary>
    public int AttackMax { get; set; }
    /// <summary>
    /// 防御
    /// </summary>
    public int Defense { get; set; }
    public int DefenseMax { get; set; }
    /// <summary>
    /// 生命
    /// </summary>
    public int Health { get; set; }
    public int HealthMax { get; set; }
    /// <summary>
    /// 移动速度
    /// </summary>
    public int Speed { get; set; }
    /// <summary>
    /// 负重
    /// </summary>
    public int Load { get; set; }
    /// <summary>
    /// 攻击距离
    /// </summary>
    public int Range { get; set; }

    /// <summary>
    /// 开支
    /// </summary>
    public float UpKeep { set; get; }
}

public struct SoldierSkill
{
    /// <summary>
    /// 图标
    /// </summary>
    public string Icon { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// 描述
    ///</summary>
    public string Desc { get; set; }
}
