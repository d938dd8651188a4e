using UnityEngine;

namespace SoltaTo.Map
{
    /// <summary>
    /// 地图的Mesh组件, on the root of the map prefab
    /// </summary>
    public class MeshMapComponent : MonoBehaviour
    {
    }
}
