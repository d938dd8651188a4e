namespace SoltaTo.Map
{
    /// <summary>行军行为类型</summary>
    public enum MarchActionType
    {
        /// <summary>无</summary>
        None = 0,
        /// <summary>采集-允许带运输</summary>
        Collection = 1001,
        /// <summary>攻击(主动攻击)</summary>
        Attack = 1002,
        /// <summary>侦查</summary>
        Recon = 1003,
        /// <summary>发起集结</summary>
        LaunchRallyAttack = 1004,
        /// <summary>参与集结(发起者)</summary>
        PartakeRally = 1005,
        /// <summary>参与集结(参加者)</summary>
        PartakeRallyAttack = 1006,
        /// <summary>援助</summary>
        Reinforce = 1007,
        /// <summary>运输</summary>
        Trade = 1008,
        /// <summary>占领</summary>
        Occupy = 1009,
        /// <summary>联盟建筑驻防(修改 不可带运输)</summary>
        UnionGarrison = 1010,
        /// <summary>魔法矿驻防(不可带运输)</summary>
        MagicMineGarrison = 1011,
        /// <summary>魔法矿投资兵(不可带运输)</summary>
        MagicMineInvestment = 1012,
        /// <summary>仅搬运资源到地块(修改 不可带运输)</summary>
        StorageResources = 1013,
        /// <summary>联盟建筑建设(不可带运输)</summary>
        UnionConstruct = 1014,
        /// <summary>联盟建筑拆除(目前只是代表联盟建筑目标，行军支持转移带运输)</summary>
        UnionDismantle = 1015,
        /// <summary>王位占领</summary>
        OccupyThrone = 1016,
        /// <summary>PVE关卡攻击</summary>
        PVEStageAttack = 2001,
    }
}
