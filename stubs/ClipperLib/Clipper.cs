// Stand-in for the Clipper polygon library (ClipperLib): Clipper and IntPoint, handing the clipping on to the Clipper2 package.
using System.Collections.Generic;
using Clipper2Lib;

namespace ClipperLib
{
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(double x, double y)
        {
            X = (long)x;
            Y = (long)y;
        }
    }

    /// <summary>
    /// Collects subject and clip polygons and combines them with Clipper2's Clipper64.
    /// </summary>
    public class Clipper
    {
        readonly Clipper64 clipper64 = new Clipper64();

        /// <summary>
        /// The polygons that the last Execute produced.
        /// </summary>
        public List<List<IntPoint>> m_PolyOuts = new List<List<IntPoint>>();

        public void AddPath(IEnumerable<IntPoint> pg, PolyType polyType, bool closed)
        {
            var path = new Path64();
            foreach (IntPoint p in pg)
                path.Add(new Point64(p.X, p.Y));
            if (polyType == PolyType.ptClip)
                clipper64.AddClip(path);
            else if (closed)
                clipper64.AddSubject(path);
            else
                clipper64.AddOpenSubject(path);
        }

        /// <summary>
        /// Removes every subject and clip path.
        /// </summary>
        public void Clear()
        {
            clipper64.Clear();
        }

        /// <summary>
        /// Clipper64 keeps no sweep state between Execute calls, so there is nothing to reset.
        /// </summary>
        public void Reset()
        {
        }

        /// <summary>
        /// Clipper2 takes one fill rule for subjects and clips alike; the subject's is used.
        /// </summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
        {
            var paths = new Paths64();
            bool ok = clipper64.Execute(ToClipType(clipType), (FillRule)subjFillType, paths);
            solution.Clear();
            m_PolyOuts.Clear();
            foreach (Path64 path in paths)
            {
                var poly = new List<IntPoint>(path.Count);
                foreach (Point64 p in path)
                    poly.Add(new IntPoint(p.X, p.Y));
                solution.Add(poly);
                m_PolyOuts.Add(poly);
            }
            return ok;
        }

        static Clipper2Lib.ClipType ToClipType(ClipType clipType)
        {
            switch (clipType)
            {
                case ClipType.ctUnion: return Clipper2Lib.ClipType.Union;
                case ClipType.ctDifference: return Clipper2Lib.ClipType.Difference;
                case ClipType.ctXor: return Clipper2Lib.ClipType.Xor;
                default: return Clipper2Lib.ClipType.Intersection;
            }
        }
    }
}
