using System.Collections.Generic;
using UnityEngine;

namespace SoltaTo.Map
{
    /// <summary>
    /// 地图数学工具
    /// </summary>
    public static class MapMathUtil
    {
        /// <summary>
        /// 各分量限制在min和max之间
        /// </summary>
        public static Vector2 ClampVector2(Vector2 value, Vector2 min, Vector2 max)
        {
            return new Vector2(Mathf.Clamp(value.x, min.x, max.x), Mathf.Clamp(value.y, min.y, max.y));
        }

        /// <summary>
        /// 点集的中心 (the mean of the points)
        /// </summary>
        public static Vector2 Centroid(List<Vector2> points)
        {
            Vector2 sum = Vector2.zero;
            foreach (Vector2 p in points)
            {
                sum += p;
            }
            // An empty list returns the zero sum instead of dividing by zero. Any other count
            // gives the plain mean.
            return points.Count == 0 ? sum : sum / points.Count;
        }
    }
}
