/*
 * Singleton registry of AreaGroup components keyed by name, used to look up, show or hide, and
 * destroy groups in one place.
 */
using System.Collections.Generic;
using UnityEngine;

public class AreaGroupMgr : Singleton<AreaGroupMgr>
{
    private Dictionary<string, AreaGroup> _areaGroupDict = new Dictionary<string, AreaGroup>();

    /// <summary>
    /// The first registration for a name wins; later calls with the same name are ignored without a
    /// log.
    /// </summary>
    public void AddAreaGroup(string name, AreaGroup areaGroup)
    {
        if (!_areaGroupDict.ContainsKey(name))
        {
            _areaGroupDict.Add(name, areaGroup);
        }
    }

    public void SetAreaGroupActive(string name, bool isActive)
    {
        AreaGroup areaGroup;
        if (_areaGroupDict.TryGetValue(name, out areaGroup))
        {
            areaGroup.gameObject.SetActive(isActive);
        }
    }

    /// <summary>
    /// Logs an error and returns null for an unknown name, so callers must check the result.
    /// </summary>
    public AreaGroup GetAreaGroup(string name)
    {
        AreaGroup areaGroup;
        if (!_areaGroupDict.TryGetValue(name, out areaGroup))
        {
            Debuger.LogError("AreaGroup Name=" + name + " Not Find");
        }

        return areaGroup;
    }

    /// <summary>
    /// Destroys each stored group's GameObject, skipping entries that are already null, then
    /// empties the dictionary so names can be registered again.
    /// </summary>
    public void DestroyAll()
    {
        var enumerator = _areaGroupDict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value != null)
            {
                GameObject.Destroy(enumerator.Current.Value.gameObject);
            }
        }

        _areaGroupDict.Clear();
    }
}
