// Stand-in for the X-UniTMX Unity plug-in: the point flip and rotate helpers that the map mesh code calls.
using UnityEngine;

namespace X_UniTMX.Utils
{
    public static class PointExtensions
    {
        public static Vector3 FlipPointHorizontally(this Vector3 point, Vector3 origin)
        {
            return new Vector3(2 * origin.x - point.x, point.y, point.z);
        }

        public static Vector3 FlipPointVertically(this Vector3 point, Vector3 origin)
        {
            return new Vector3(point.x, 2 * origin.y - point.y, point.z);
        }

        /// <summary>
        /// Both flips at once, the same as half a turn about origin.
        /// </summary>
        public static Vector3 FlipPointDiagonally(this Vector3 point, Vector3 origin)
        {
            return new Vector3(2 * origin.x - point.x, 2 * origin.y - point.y, point.z);
        }

        public static Vector3 RotatePoint(this Vector3 point, Vector3 pivot, Vector3 angles)
        {
            return Quaternion.Euler(angles) * (point - pivot) + pivot;
        }
    }
}
