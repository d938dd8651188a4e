namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// 战报的行为类型 (FightingReport.action_type); the rally and dismantle values are those of
    /// MarchActionType
    /// </summary>
    public enum ActionType
    {
        ActionMassAttack = 1004,        //集结进攻
        ActionDisarmUnionBuild = 1015,  //拆除联盟建筑
        ActionMassAttackBounce = 1017,  //集结进攻被弹回
        ActionMassAttackRecall = 1018,  //集结进攻召回
    }

    /// <summary>
    /// 战报的行为阶段 (FightingReport.step)
    /// </summary>
    public enum ActionStepType
    {
        ActionStepTypeSetting = 1,  //集结中
        ActionStepTypeGoing = 2,    //行军中
    }
}
