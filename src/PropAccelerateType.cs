/// <summary>
/// 道具加速类型; PropAccelerateWindow picks the item kind from the args table by it.
/// </summary>
public enum PropAccelerateType
{
    BUILD = 0,          //建造
    BARRACKS_TRAIN,     //兵营训练
    WAR_FORT,           //要塞训练
    HEAL_HURT_SOLDIER,  //治疗伤兵
    RESEARCH,           //研究
    FORGE_EQUIP,        //锻造装备
}
