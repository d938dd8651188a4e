/*
 * Caches sprite arrays loaded from Resources by path, so each path loads once. A failed load is
 * not cached, so the next call for that path tries again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 城市场景资源
/// </summary>
public class CitySceneRes : Singleton<CitySceneRes> {
    private Dictionary<string, Object[]> _spriteDict = new Dictionary<string, Object[]>();

    /// <summary>
    /// 获得Sprite数组
    /// </summary>
    public T[] GetSprite<T>(string path) where T : Object {
        if (_spriteDict.ContainsKey(path)) {
            // The cache holds Sprite arrays. as T[] gives them back for T = Sprite or a base type
            // such as Object, and yields null for an unrelated type such as Texture2D.
            return _spriteDict[path] as T[];
        }

        Sprite[] spriteArray = Singleton<ResourceMgr>.Instance.LoadAll<Sprite>(path, LoadType.Resources);
        if (spriteArray == null) {
            Debuger.LogError("Not Find SpriteArray Path=>{0}", path);
            return null;
        }

        _spriteDict.Add(path, spriteArray);
        // The cast goes through object because a Sprite[] cannot be converted to an unconstrained
        // generic array type directly.
        return (object)spriteArray as T[];
    }
}
