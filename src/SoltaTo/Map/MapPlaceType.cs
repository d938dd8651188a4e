/*
 * Two placement modes; PlaceUnionBuilding implicitly takes 1, after MoveCity at 0.
 */
namespace SoltaTo.Map
{
    public enum MapPlaceType
    {
        /// <summary>迁城</summary>
        MoveCity = 0,
        /// <summary>联盟建筑</summary>
        PlaceUnionBuilding,//放置联盟建筑
    }
}
