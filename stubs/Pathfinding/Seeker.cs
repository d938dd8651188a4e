// Stand-in for the A* Pathfinding Project (Pathfinding): there is no navigation graph, so a Seeker's path is the straight line from start to end.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public class Path
    {
        public bool error;
        public string errorLog = "";
        public List<Vector3> vectorPath = new List<Vector3>();
    }

    public class Seeker : MonoBehaviour
    {
        // The path is handed to the callback before this returns.
        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback = null)
        {
            var p = new Path();
            p.vectorPath.Add(start);
            p.vectorPath.Add(end);
            if (callback != null) callback(p);
            return p;
        }
    }
}
