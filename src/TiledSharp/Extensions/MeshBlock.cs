using UnityEngine;

namespace TiledSharp.Extensions
{
    /// <summary>
    /// A block of map tiles, from StartPos up to EndPos, whose mesh is rebuilt as one.
    /// </summary>
    public class MeshBlock
    {
        public Vector2 StartPos;
        public Vector2 EndPos;
    }
}
