using System;
using System.IO;
using UnityEngine;
using LitJson;

/// <summary>
/// 地图格子数据: the gid of every tile, row by row (index x + y * Wight), read from a JSON TileDataJson
/// </summary>
public class MapTileDataJsonLoader : Singleton<MapTileDataJsonLoader>
{
    public const string DataPath = "GameMaps/MapTileData.json";

    public TileDataJson datas = new TileDataJson { Datas = new int[0] };

    public int this[int index]
    {
        get { return datas.Datas[index]; }
    }

    public int this[int x, int y]
    {
        get { return datas.Datas[x + y * datas.Wight]; }
    }

    /// <summary>
    /// Reads the tile data; callback (may be null) gets whether it loaded.
    /// </summary>
    public void LoadMapData(Action<bool> callback)
    {
        bool loaded = false;
        string path = Path.Combine(Application.streamingAssetsPath, DataPath);
        if (File.Exists(path))
        {
            datas = JsonMapper.ToObject<TileDataJson>(File.ReadAllText(path));
            loaded = true;
        }
        else
        {
            Debuger.LogError("MapTileData not found: " + path);
        }
        if (callback != null)
        {
            callback(loaded);
        }
    }

    public void Clear()
    {
        datas = new TileDataJson { Datas = new int[0] };
    }
}
