/*
 * Six union building states with explicit values 0 to 5, where zero is UnFinished.
 */
namespace SoltaTo.Map
{
    public enum MapUnionBuildingGlobalState
    {
        UnFinished = 0,
        Finished = 1,
        Damaged = 2,//损毁的
        DeActived = 3,//未激活
        Actived = 4,//激活了
        UnderBuilding = 5,
    }

}
