namespace SoltaTo.Map
{
    /// <summary>
    /// 联盟建筑格子的状态 (TileData.State), matched against WorldAllianceFunc's BiuldFinish; the
    /// numbers of MapUnionBuildingGlobalState
    /// </summary>
    public enum MapUnionStateType
    {
        UnFinished = 0,     //未完成
        Finished = 1,       //完成
        Destroyed = 2,      //损毁
        Unopend = 3,        //未开启
        Gather = 4,         //占领中
        UnderBuilding = 5,  //建造中
    }
}
