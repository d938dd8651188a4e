using System.IO;
using UnityEngine;
using TiledSharp;

namespace SoltaTo.Map
{
    /// <summary>
    /// 地图场景数据: the main map read from its TMX file on first use
    /// </summary>
    public class MapScenceDataCenter : Singleton<MapScenceDataCenter>
    {
        public const string MainMapPath = "GameMaps/WorldMap.tmx";

        private TmxMap mainMap;

        public TmxMap MainMap
        {
            get
            {
                if (mainMap == null)
                {
                    mainMap = new TmxMap(Path.Combine(Application.streamingAssetsPath, MainMapPath));
                }
                return mainMap;
            }
        }
    }
}
