/// <summary>
/// 集结行军状态, from MassDataMgr.GetMassMarchState
/// </summary>
public enum MassMarchStateEnum
{
    None = 0,       //无
    MassAttack,     //集结进攻
    MarchAttack,    //行军进攻
    MassDefend,     //集结防守
}
