namespace SoltaTo.Map
{
    /// <summary>
    /// 联盟建筑状态的StateKVS键: the first key, building, and the next six in the order of
    /// MapDataUtil.GetUnionBuildingState (dismantling, garrison, active, finished, damaged, repairing)
    /// </summary>
    public enum UnionBuildingState
    {
        UnionBuildingSelfState = 1,
    }
}
