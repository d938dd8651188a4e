/// <summary>
/// 部队行军目的 (WarnPlayer.purpose); the first four follow the march target kinds.
/// </summary>
public enum TroopModeType
{
    TROOP_MODE_ATTACK_RES = 1,          //攻击资源点
    TROOP_MODE_ATTACK_CITY = 2,         //攻击城池
    TROOP_MODE_ATTACK_MONSTER = 3,      //攻击野怪
    TROOP_MODE_ATTACK_UNION = 4,        //攻击联盟领地
    TROOP_MODE_ATTACK_HEADQUARTER = 5,  //攻击联盟总部
    TROOP_MODE_RALLY = 6,               //集结
}
