namespace SoltaTo.PB.Table
{
    /// <summary>
    /// World表的Type (and MapEntity.type): the same numbers as MapEntityType
    /// </summary>
    public static class WorldType
    {
        public const int WorldResource = 1;     //资源田
        public const int WorldCastle = 2;       //城堡
        public const int WorldMonster = 3;      //怪物
        public const int WorldUnion = 4;        //联盟建筑
        public const int Union = WorldUnion;
        public const int WorldCityBuilding = 5; //军营
    }
}
