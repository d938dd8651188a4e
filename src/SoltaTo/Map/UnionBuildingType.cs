namespace SoltaTo.Map
{
    /// <summary>联盟建筑类型</summary>
    public enum UnionBuildingType
    {
        /// <summary>联盟将领府</summary>
        UnionCastle = 1,
        /// <summary>联盟箭塔</summary>
        UnionTower = 2,
        ///<summary> 联盟资源矿</summary>
        UnionMine = 3,
        ///<summary> 联盟超级农场</summary>
        UnionSuperFood = 4,
        ///<summary> 联盟超级伐木场</summary>
        UnionSuperWood = 5,
        ///<summary> 联盟超级铁矿场</summary>
        UnionSuperiron = 6,
        ///<summary> 联盟超级银矿场</summary>
        UnionSuperSilver = 7,
    }
}
