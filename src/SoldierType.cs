/// <summary>
/// 兵种; the value is SoldierPB.Type.
/// </summary>
public enum SoldierType
{
    Infantry = 1,           //步兵
    Cavalry = 2,            //骑兵
    Range = 3,              //弓兵
    Chariot = 4,            //车兵
    Trap = 5,               //陷阱
    SOLDIER_TYPE_TRAP = 5,
    EngineeringSoldier = 6, //工程兵
}
