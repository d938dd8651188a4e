/*
 * Caches UITransform wrappers for the child nodes of one root, keyed by the hash code of each
 * path. Init can preload a set of paths. The indexer looks a path up, creates and caches its
 * wrapper on first use, and logs an error when the node is missing.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITransContainer
{
    private Dictionary<int, UITransform> _transDict = new Dictionary<int, UITransform>();

    public UITransContainer(Transform root)
    {
        Root = new UITransform(root);
        Init();
    }
    public UITransform Root { get; private set; }

    ~UITransContainer()
    {
        if (_transDict != null) _transDict.Clear();
        Root = null;
    }

    public void Init(params string[] paths)
    {
        if (paths == null || paths.Length == 0) return;
        for (int i = 0; i < paths.Length; i++)
        {
            string path = paths[i];
            // Keys are string hash codes, so two different paths with the same hash would share
            // one entry.
            int hashKey = path.GetHashCode();
            if (_transDict.ContainsKey(hashKey))
            {
                Debuger.LogError("Trans Path Is Exist Path=" + path);
                continue;
            }
            // Paths whose node is missing are skipped and not cached, so later lookups try Root
            // again.
            var trans = Root[paths[i]];
            if (trans == null) continue;
            _transDict.Add(hashKey, trans);
        }
    }

    public UITransform this[string path]
    {
        get
        {
            var uitrans = GetTrans(path);
            if (uitrans == null)
            {
                Debuger.LogError("Trans Node Path Is Null Path=" + path);
            }
            return uitrans;
        }
    }

    UITransform GetTrans(string path)
    {
        if (string.IsNullOrEmpty(path)) return null;
        int hashKey = path.GetHashCode();
        if (_transDict.ContainsKey(hashKey)) return _transDict[hashKey];
        var trans = Root[path];
        // Only nodes that were found are stored, so a node added to the hierarchy later can still
        // be found on a later lookup.
        if (trans != null) _transDict[hashKey] = trans;
        return trans;
    }
}
