/*
 * March target kinds with None at -1 and FootPrint at 0, so the default value 0 is FootPrint, not
 * None.
 */
namespace SoltaTo.Map
{
    public enum MarchTargetType
    {
        None = -1,
        ///<summary>脚印</summary>
        FootPrint = 0,
        ///<summary>资源地块</summary>
        ResField = 1,
        ///<summary>城市</summary>
        Castle = 2,
        ///<summary>一般怪物</summary>
        OrdinarMonster = 3,
        ///<summary>联盟建筑</summary>
        UnionBuild = 4,
        ///<summary>行军帐篷</summary>
        MarchRent = 5,
    }
}
