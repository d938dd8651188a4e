using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
/// <summary>
/// One fight history row, seen from the player's own alliance.
/// </summary>
public class FightRecordVO 
{
    /// <summary>
    /// 是否是我方攻击,true为我方攻击
    /// </summary>
    /// <value><c>true</c> is attack.</value>
    public bool IsAttack{ get ; set; }
    /// <summary>
    /// 是否是我方胜利,true为我方胜利
    /// </summary>
    /// <value><c>true</c> if is member win.</value>
    public bool IsMemberWin { get; set; }

    /// <summary>
    /// 成员的名字
    /// </summary>
    /// <value>The name of the member.</value>
    public string MemberName { get; set; }
    /// <summary>
    /// 成员的联盟名字
    /// </summary>
    /// <value>The name of the member union.</value>
    public string MemberUnionName { get; set; }
    /// <summary>
    /// 敌人的名字
    /// </summary>
    /// <value>The name of the enemy.</value>
    public string EnemyName { get; set; }
    /// <summary>
    /// 敌人联盟的名字
    /// </summary>
    /// <value>The name of the enemy union.</value>
    public string EnemyUnionName { get; set; }
    /// <summary>
    /// 战斗发生的时间
    /// </summary>
    /// <value>The create time.</value>
    public int CreateTime{ get; set; }
}
