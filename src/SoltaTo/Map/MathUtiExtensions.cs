using System.Collections.Generic;
using UnityEngine;

namespace SoltaTo.Map
{
    /// <summary>
    /// 平面几何计算: directions, angles and intersections in the xy plane of the map
    /// </summary>
    public static class MathUtiExtensions
    {
        /// <summary>
        /// 垂直方向的单位向量 (dir turned 90 degrees counter-clockwise)
        /// </summary>
        public static Vector2 VerticalNormalize(Vector2 dir)
        {
            // A zero dir yields the zero vector, since Unity's normalized returns zero for very
            // small lengths.
            return new Vector2(-dir.y, dir.x).normalized;
        }

        /// <summary>
        /// 与x正方向的夹角, in degrees from 0 up to 360, counter-clockwise
        /// </summary>
        public static float AngleFromPositiveXAxis(Vector2 dir)
        {
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // Atan2 gives -180 to 180 and negatives are shifted up, so (0, -1) gives 270.
            return angle < 0 ? angle + 360f : angle;
        }

        /// <summary>
        /// 线段与圆是否相交 (the circle's centre taken in the xy plane)
        /// </summary>
        public static bool LineInterCircle(Vector3 center, float radius, Vector2 start, Vector2 end)
        {
            Vector2 c = new Vector2(center.x, center.y);
            Vector2 seg = end - start;
            float len2 = seg.sqrMagnitude;
            // t projects the centre onto the segment, clamped to its ends. Start (0,0), end (10,0)
            // and centre (4,3) give t 0.4 and a distance of 3.
            float t = len2 > 0 ? Mathf.Clamp01(Vector2.Dot(c - start, seg) / len2) : 0f;
            Vector2 nearest = start + seg * t;
            // Squared lengths avoid a square root; a circle that just touches the segment counts
            // as crossing.
            return (c - nearest).sqrMagnitude <= radius * radius;
        }

        /// <summary>
        /// 点是否在多边形内 (even-odd rule)
        /// </summary>
        public static bool PointInPolygon(Vector2 point, List<Vector2> polygon)
        {
            bool inside = false;
            // j trails i, so the last pass tests the closing edge from the last point back to the
            // first. An empty list returns false.
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                Vector2 a = polygon[i], b = polygon[j];
                // The half-open y test counts a vertex on the ray once and ensures a.y differs
                // from b.y before the division.
                if ((a.y > point.y) != (b.y > point.y) &&
                    point.x < (b.x - a.x) * (point.y - a.y) / (b.y - a.y) + a.x)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// 线段(from->to)与UI相机可视矩形边界的交点; false when the segment does not cross the edge
        /// </summary>
        public static bool MainCameraRectIntersection(Vector2 point, Vector3 from, Vector3 to, ref Vector2 result)
        {
            Camera uicam = Singleton<UIMgr>.Instance.GetUICamera();
            if (uicam == null)
            {
                return false;
            }
            Vector3 min = uicam.ViewportToWorldPoint(Vector3.zero);
            Vector3 max = uicam.ViewportToWorldPoint(Vector3.one);
            Vector2[] corners =
            {
                new Vector2(min.x, min.y), new Vector2(max.x, min.y),
                new Vector2(max.x, max.y), new Vector2(min.x, max.y),
            };
            // Corners are listed in order around the rectangle, so (i + 1) % 4 forms its four
            // edges; the first edge hit wins.
            for (int i = 0; i < 4; i++)
            {
                if (SegmentIntersection(from, to, corners[i], corners[(i + 1) % 4], ref result))
                {
                    return true;
                }
            }
            return false;
        }

        static bool SegmentIntersection(Vector2 p1, Vector2 p2, Vector2 q1, Vector2 q2, ref Vector2 result)
        {
            Vector2 r = p2 - p1, s = q2 - q1;
            float denom = r.x * s.y - r.y * s.x;
            // Parallel or collinear segments count as not intersecting.
            if (Mathf.Abs(denom) < 1e-6f)
            {
                return false;
            }
            Vector2 qp = q1 - p1;
            float t = (qp.x * s.y - qp.y * s.x) / denom;
            float u = (qp.x * r.y - qp.y * r.x) / denom;
            // t and u are the fractions along each segment; both must lie in 0..1.
            if (t < 0 || t > 1 || u < 0 || u > 1)
            {
                return false;
            }
            result = p1 + r * t;
            return true;
        }
    }
}
