/*
 * Eight map layers numbered 0 to 7, from Model through UnionManor.
 */
namespace SoltaTo.Map
{
    public enum MapLayerType
    {
        Model = 0,
        HUD = 1,
        Army = 2, //部队
        ArmyLine = 3,
        Entity = 4,//实体怪物（城堡，资源地块，行军帐篷)
        Terrian = 5,//地形
        Ground = 6,
        UnionManor = 7,   //领地层
    }
}
