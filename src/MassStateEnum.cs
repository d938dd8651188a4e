/// <summary>
/// 集结状态条的类型
/// </summary>
public enum MassStateEnum
{
    /// <summary>
    /// Attack is 0, so a value that was never set reads as attack.
    /// </summary>
    Attack = 0,     //进攻
    Defend,         //防守
    Dismantling,    //拆除中
    Dismantled,     //已拆除
}
