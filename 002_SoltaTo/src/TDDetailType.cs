/// <summary>
/// 部队详情界面的各块
/// </summary>
public enum TDDetailType
{
    Statics = 0,    //统计
    SoldierTip,     //士兵提示
    InfantryGroup,  //步兵
    CavalryGroup,   //骑兵
    ArcherGroup,    //弓兵
    ChariotGroup,   //车兵
    TrapTip,        //陷阱提示
    TrapGroup,      //陷阱
}
