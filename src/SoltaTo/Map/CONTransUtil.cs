/*
 * Converts between tile coordinates and world points on MapScenceDataCenter's MainMap, so each
 * call needs that map to be set; each method forwards to a single tile-map extension.
 */
using UnityEngine;
using TiledSharp.Extensions;

namespace SoltaTo.Map
{
    /// <summary>
    /// 地图坐标与世界坐标的转换, on the main map's tile sizes (MapMathUtilExtensions)
    /// </summary>
    public static class CONTransUtil
    {
        //格子中心坐标转世界坐标
        public static Vector2 MapToWorldPosition(Vector2 tilePos)
        {
            return Singleton<MapScenceDataCenter>.Instance.MainMap.TiledCenterPositionToWorldPoint(tilePos);
        }

        //格子顶部坐标转世界坐标
        public static Vector2 MapToWorldTopPosition3(Vector2 tilePos)
        {
            // Passes the tile position unchanged, unlike the centre conversion above.
            return Singleton<MapScenceDataCenter>.Instance.MainMap.TiledPositionToWorldPoint(tilePos);
        }

        //格子底部坐标转世界坐标
        public static Vector2 MapToWorldTopPosition2(Vector2 tilePos)
        {
            // Shifts the tile by one on both axes, so tile (3,5) is converted as (4,6).
            return Singleton<MapScenceDataCenter>.Instance.MainMap.TiledPositionToWorldPoint(tilePos.x + 1, tilePos.y + 1);
        }

        //世界坐标转格子坐标
        public static Vector2 WorldToMapPosition(Vector2 worldPos)
        {
            // The reverse direction: a world point gives the index of the tile containing it.
            return Singleton<MapScenceDataCenter>.Instance.MainMap.WorldPointToTileIndex(worldPos);
        }
    }
}
